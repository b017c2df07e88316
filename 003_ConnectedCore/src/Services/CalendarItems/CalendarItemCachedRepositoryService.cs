/*
 * Caches calendar items in memory per month, keyed by the first day of that month, with one expiry
 * time shared by all months. Reads for a day or a month use the cache while the key exists and the
 * expiry has not passed. On a miss they fetch the month through ICalendarItemService and store any
 * non-null result, raising RequestPending with true before the fetch and false after it so a
 * loader can be shown. The expiry starts at the first store into an empty cache, later stores do
 * not extend it, and once it passes the next check clears every month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Connected.Core.Models.CalendarItems;
using Connected.Core.ViewModels;

namespace Connected.Core.Services.CalendarItems
{
    /// <summary>
    /// The class is itself the dictionary from month key to that month's items, so ContainsKey,
    /// Add, Clear and the indexer act directly on the cache.
    /// </summary>
    public class CalendarItemCachedRepositoryService : Dictionary<DateTime, List<CalendarItem>>, ICalendarItemCachedRepositoryService
    {
        private const int CacheTimeInMinutes = 5;

        private readonly ICalendarItemService _calendarItemService;

        public event EventHandler<ShowLoaderEvent> RequestPending;

        /// <summary>
        /// Null means nothing has been stored since construction or since the last clear.
        /// </summary>
        DateTime? CacheTimeOut;

        public CalendarItemCachedRepositoryService(ICalendarItemService calendarItemService)
        {
            _calendarItemService = calendarItemService;
        }

        /// <summary>
        /// Replaces rather than merges a month's items; an existing list is cleared and refilled in
        /// place, so callers still holding it from GetCalendarItemsForMonth see the new contents.
        /// </summary>
        public void AddCalendarItems(int month, int year, List<CalendarItem> calendarItems)
        {
            // The day is dropped, so every day of month 3 maps to the key for day 1 of month 3.
            var key = new DateTime(year, month, 1);

            if (!ContainsKey(key))
            {
                Add(key, new List<CalendarItem>());
            }
            else
            {
                this[key].Clear();
            }

            foreach (var item in calendarItems)
            {
                this[key].Add(item);
            }

            SetCacheTimeOut();
        }

        /// <summary>
        /// Only the first store after a clear starts the five-minute window; months added at minute
        /// 0 and at minute 4 both expire at minute 5.
        /// </summary>
        private void SetCacheTimeOut()
        {
            if (!CacheTimeOut.HasValue)
            {
                CacheTimeOut = DateTime.Now.AddMinutes(CacheTimeInMinutes);
            }
        }

        public async Task<List<CalendarItem>> GetCalendarItemsForDate(int year, int month, int day)
        {
            // The DateTime constructor throws ArgumentOutOfRangeException for an impossible day,
            // such as day 31 in month 4.
            var date = new DateTime(year, month, day);

            var key = new DateTime(year, month, 1);

            if (HasValidKey(key))
            {
                // Only the date part of StartEventDate is compared, so items starting at any time
                // on that day match.
                return this[key].Where(x => x.StartEventDate.Date == date).ToList();
            }
            else
            {
                if (RequestPending != null)
                {
                    RequestPending(this, new ShowLoaderEvent(true));
                }

                // GetCalendarItemsForMonth raises its own true/false loader pair inside this one
                // and already caches a non-null result.
                var calendarResult = await GetCalendarItemsForMonth(year, month);

                // Only a month that the fetch cached is stored again; a failed fetch stays uncached.
                if (ContainsKey(key))
                    AddCalendarItems(month, year, calendarResult);

                if (RequestPending != null)
                {
                    RequestPending(this, new ShowLoaderEvent(false));
                }

                // The list is never null here, because GetCalendarItemsForMonth returns an empty
                // list in place of null.
                return calendarResult.Where(x => x.StartEventDate.Date == date).ToList();
            }
        }

        public async Task<List<CalendarItem>> GetCalendarItemsForMonth(int year, int month)
        {
            var key = new DateTime(year, month, 1);

            if (HasValidKey(key))
            {
                // This is the cached list itself, not a copy, so a caller that changes it changes
                // the cache.
                return this[key];
            }

            if (RequestPending != null)
            {
                RequestPending(this, new ShowLoaderEvent(true));
            }

            List<CalendarItem> response;
            try
            {
                response = await _calendarItemService.GetCalendarItems(month, year);

                if (response != null)
                {
                    AddCalendarItems(month, year, response);
                }
            }
            finally
            {
                // Also when the fetch throws, so the loader is always hidden again.
                if (RequestPending != null)
                {
                    RequestPending(this, new ShowLoaderEvent(false));
                }
            }

            // A null response is not stored, so the next call fetches again; the caller gets an
            // empty list meanwhile.
            return response ?? new List<CalendarItem>();
        }

        public CalendarItem GetCalendarItemById(int id)
        {
            // Searches every cached month for the first one holding the id; First throws
            // InvalidOperationException when no month has it, and Single throws when that month
            // holds the id more than once.
            var response = this.Where(pair => pair.Value.Any(x => x.Id == id))
                             .First();

            return response.Value.Single(x => x.Id == id);
        }

        private bool HasValidKey(DateTime key)
        {
            return ContainsKey(key) && IsCacheValid();
        }

        /// <summary>
        /// Checking has a side effect: once the timeout has passed, all months are cleared, not
        /// only the one requested.
        /// </summary>
        private bool IsCacheValid()
        {
            if (CacheTimeOut.HasValue && CacheTimeOut < DateTime.Now)
            {
                ClearCache();
                return false;
            }

            if (CacheTimeOut.HasValue)
                return true;

            return false;
        }

        private void ClearCache()
        {
            CacheTimeOut = null;
            Clear();
        }
    }
}
