/*
 * Fetches one page of messages from the server, paged by skip and take. The public overload starts
 * a private version with a retry count of zero. That version gets a session id and the user
 * account through base-class helpers, then posts a list request. On a session-expired answer it
 * re-authenticates and calls itself with the count raised by one. Failures before the post give an
 * empty list, while a null response or an unhandled answer gives null, so callers must handle
 * both.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.MvvmCross.Plugins.DeviceInfo;
using Connected.Core.Configurations;
using Connected.Core.Helpers;
using Connected.Core.Models;
using Connected.Core.Models.Messages;
using Connected.Core.Services.Storage;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;

namespace Connected.Core.Services.Messages
{
    public class MessageDataService : AuthorizedServiceBase, IMessageDataService
    {
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IDeviceIdService _deviceIdService;
                
        public MessageDataService( IDeviceInfoService deviceInfoService,
            ILoginService loginService,
            ISecureStorageService storageService,
            IAuthorizeTokenService authorizeTokenService,
            IDeviceIdService deviceIdService )
            : base( authorizeTokenService, loginService, storageService )
        {
            _deviceInfoService = deviceInfoService;
            _deviceIdService = deviceIdService;
        }

        public async Task<List<Message>> GetMessages( int skip, int take )
        {
            return await GetMessages( skip, take, 0 );
        }

        /// <summary>
        /// retryCount is handed to ReAuthenticate and grows by one on each recursive call, but this
        /// method never compares it to a limit itself. Recursion stops only when a response is not
        /// SessionExpired or when re-authentication fails.
        /// </summary>
        private async Task<List<Message>> GetMessages(int skip, int take, int retryCount)
        {
            var sessionResult = await TryGetSessionId(0);
            if ( !sessionResult.Success )
            {
                return new List<Message>();
            }

            var accountResult = GetUserAccount(0);
            if (!accountResult.Success)
            {
                return new List<Message>();
            }

            // skip and take travel as strings in offset and length, so skip 20 with take 10 sends
            // offset "20" and length "10". userName comes from the account's email address.
            var request = new MessageListRequest
            {
                deviceID = _deviceIdService.GetDeviceId(),
                length = take.ToString(),
                offset = skip.ToString(),
                sessionID = sessionResult.SessionId,
                userName = accountResult.UserAccount.EmailAddress
            };

            var response = await PostAsync<MessageListResponse>( ApiConfiguration.MessageServiceUrl, request );
            if ( response == null )
            {
                return null;
            }

            if ( response.MessageListResponseEnum == MessageListResponseEnum.Success )
            {
                return response.MessageListItems;
            }

            // this means the session has expired on the server, and i need to start over.
            if (response.MessageListResponseEnum == MessageListResponseEnum.SessionExpired)
            {
                var reAuthResult = await ReAuthenticate(retryCount);
                if (reAuthResult.Success)
                {
                    return await GetMessages(skip, take, retryCount + 1);
                }
            }
            // Reached for any answer other than Success or SessionExpired, and also when
            // re-authentication fails.
            return null;
        }      
    }
}
