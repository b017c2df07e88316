/*
 * Fetches one month of calendar items from the remote API for the signed-in user. It first needs a
 * session id and the user account from the base class, then posts a request filtered from the
 * first day of the month to the first day of the next. A session-expired reply triggers
 * re-authentication and a recursive retry with the retry count raised by one, and a failed
 * re-authentication publishes a ReAuthenticateMessage. It returns an empty list when the session
 * or account cannot be had, and null for other unsuccessful replies.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using Connected.Core.Configurations;
using Connected.Core.EventMessaging;
using Connected.Core.Models;
using Connected.Core.Helpers;
using Connected.Core.Models.CalendarItems;
using Connected.Core.Services.Storage;

namespace Connected.Core.Services.CalendarItems
{
    public class CalendarItemService : AuthorizedServiceBase, ICalendarItemService
    {
        private readonly IDeviceIdService _deviceIdService;

        public CalendarItemService(IAuthorizeTokenService authorizeTokenService, ISecureStorageService secureStorageService, 
                                   ILoginService loginService, IDeviceIdService deviceIdService) 
            : base(authorizeTokenService, loginService, secureStorageService)
        {
            _deviceIdService = deviceIdService;
        }

        public async Task<List<CalendarItem>> GetCalendarItems(int month, int year)
        {
            // The public entry point starts the retry count at zero.
            return await GetCalendarItems(month, year, 0);
        }

        /// <summary>
        /// retryCount is only passed on to ReAuthenticate; this method sets no limit of its own, so
        /// whether retries stop depends on that call failing.
        /// </summary>
        private async Task<List<CalendarItem>> GetCalendarItems(int month, int year, int retryCount)
        {
            var sessionResult = await TryGetSessionId(0);

            // These early exits return an empty list, which the cached repository then stores as
            // that month's items.
            if (!sessionResult.Success)
                return new List<CalendarItem>();

            var accountResult = GetUserAccount(0);

            if (!accountResult.Success)
                return new List<CalendarItem>();

            var firstDayOfMonth = new DateTime(year, month, 1);
            // The until-date is the first day of the following month, not the last day; for month
            // 12 it becomes day 1 of month 1 of the next year, because AddMonths rolls the year
            // over.
            var lastDayOfMonth = firstDayOfMonth.AddMonths(1);

            var request = new CalendaritemsRequest
            {
                deviceID = _deviceIdService.GetDeviceId(),
                sessionID = sessionResult.SessionId,
                userName = accountResult.UserAccount.EmailAddress,
                FilterFromDay = firstDayOfMonth.Day,
                FilterFromMonth = firstDayOfMonth.Month,
                FilterFromYear = firstDayOfMonth.Year,
                FilterUntilDay = lastDayOfMonth.Day,
                FilterUntilMonth = lastDayOfMonth.Month,
                FilterUntilYear = lastDayOfMonth.Year
            };

            try
            {
                var response = await PostAsync<CalendarItemResponse>(ApiConfiguration.CalendarItemsServiceUrl, request);

                // A null result leaves the month uncached in the repository, so the month is
                // requested again on the next read.
                if (response == null)
                    return null;

                if (response.CalendaritemsRespone == CalendaritemsResponseEnum.Success)
                {
                    return response.CalendarItems;
                }

                if (response.CalendaritemsRespone == CalendaritemsResponseEnum.SessionExpired)
                {
                    var reAuthResult = await ReAuthenticate(retryCount);

                    if (reAuthResult.Success)
                    {
                        // The recursive call gets a new session id and rebuilds the whole request.
                        return await GetCalendarItems(month, year, retryCount + 1);
                    }

                    // Listeners are told that the user must authenticate again, while this caller
                    // still receives null.
                    _mvxMessenger.Publish(new ReAuthenticateMessage(this));
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
