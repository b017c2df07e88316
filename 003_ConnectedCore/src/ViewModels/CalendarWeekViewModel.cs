/*
 * Holds a selected date and the seven-day week around it, loads that week's calendar items from a
 * cached repository service, and narrows them to the selected day's list for display. Init,
 * SetNewSelectedWeekDate and ReloadCalendarItemsForDate first reset the shared DateToShow,
 * FirstDayInWeek and LastDayInWeek fields, and later loads read those fields, so the range must be
 * set before any fetch. Assigning the day list stamps each item with DateToShow and tells the view
 * through EventListItemsEvent whether there is anything to show. Executing the item command opens
 * the item's online URL in OnlineViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.MvvmCross.Plugins.UserDialogs;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Connected.Core.Helpers;
using Connected.Core.Models.CalendarItems;
using Connected.Core.Services.CalendarItems;
using Connected.Core.Services.CalendarItems.Filters;
using System.Threading.Tasks;
using Connected.Core.Enums;

namespace Connected.Core.ViewModels
{
    public class CalendarWeekViewModel : BaseMvxViewModel
    {
        private readonly ICalendarItemCachedRepositoryService _calendarItemCachedRepositoryService;

        public event EventHandler<ShowLoaderEvent> ShowLoaderEvent;
        public event EventHandler<HasEventListItemsEvent> EventListItemsEvent;


        public DateTime DateToShow;
        public DateTime FirstDayInWeek;
        public DateTime LastDayInWeek;

        private List<CalendarItem> _calendarItemsForSelectedDate;
        private List<CalendarItem> _calendarItemsForSelectedWeek;
        private MvxCommand<CalendarItem> _viewCalendarItemCommand;

        public CalendarWeekViewModel(IUserDialogService dialogService,
            IMvxMessenger mvxMessenger, ICalendarItemCachedRepositoryService calendarItemCachedRepositoryService)
            : base(dialogService, mvxMessenger, true)
        {
            _calendarItemCachedRepositoryService = calendarItemCachedRepositoryService;

        }

        /// <summary>
        /// The reload inside is not awaited, so Init returns once the fetch has started; the lists
        /// and their property-change notifications arrive later.
        /// </summary>
        public async void Init(WeekNavigationRequest dateToShow)
        {
            SetDateAndWeekRange(dateToShow.DateTime);
            ReloadCalendarItems();
        }

        private void SetDateAndWeekRange(DateTime date)
        {
            DateToShow = date;
            FirstDayInWeek = DateTimeHelper.GetStartDayOfWeek(DateToShow);
            // The range is seven calendar days, because WithDateBetween includes its until day.
            // Example: a week that starts on Monday 2nd ends on Sunday 8th.
            LastDayInWeek = FirstDayInWeek.AddDays(6);
        }


        /// <summary>
        /// Keeps the current date and week range and refetches both lists for them.
        /// </summary>
        public void ReloadCalendarItemCollections()
        {
            ReloadCalendarItems();
        }

        /// <summary>
        /// The assigned list must not be null, because the setter iterates it and calls Any on it.
        /// </summary>
        public List<CalendarItem> CalendarItemsForSelectedDate//for the list of events
        {
            set
            {
                _calendarItemsForSelectedDate = value;
                foreach (CalendarItem calendarItem in _calendarItemsForSelectedDate)
                {
                    // Uses DateToShow as it is at assignment time, so callers must set the date
                    // before assigning the list.
                    calendarItem.SetCurrentDateForDisplay(DateToShow);
                }
                RaisePropertyChanged(() => CalendarItemsForSelectedDate);
                //don't show list if empty
                if (EventListItemsEvent != null)
                    EventListItemsEvent(this, new HasEventListItemsEvent(value.Any()));
            }
            get { return _calendarItemsForSelectedDate; }
        }


        public List<CalendarItem> CalendarItemsForSelectedWeek
        {
            set
            {
                _calendarItemsForSelectedWeek = value;
                RaisePropertyChanged(() => CalendarItemsForSelectedWeek);
            }
            get { return _calendarItemsForSelectedWeek; }
        }



        public MvxCommand<CalendarItem> ViewCalendarItemCommand
        {
            // Created on first read and reused afterwards, so bindings share one command instance.
            get { return _viewCalendarItemCommand ?? (_viewCalendarItemCommand = new MvxCommand<CalendarItem>(ViewCalendarItemCommandExecute)); }
            set { _viewCalendarItemCommand = value; }
        }

        private void ViewCalendarItemCommandExecute(CalendarItem ci)
        {
            ShowViewModel<OnlineViewModel>(new WebViewParameters()
            {
                Title = "",
                UrlToShow = ci.ViewOnlineUrl,
                HideTitleWhenPossible = true,
                OptionalTitleIconType = TitleIconType.Calendar
            });
        }

        public async void SetNewSelectedWeekDate(DateTime dateTime)
        {
            SetDateAndWeekRange(dateTime);
            ReloadCalendarItems();
        }

        /// <summary>
        /// The week is loaded first because the day list is filtered from it rather than fetched
        /// separately.
        /// </summary>
        private async void ReloadCalendarItems()
        {
            // GetCalendarItemsForEntireWeek only sets the backing field; this property assignment
            // is what raises PropertyChanged for the week list.
            CalendarItemsForSelectedWeek = await GetCalendarItemsForEntireWeek();
            // Using DateToShow as both bounds leaves only the items on that single day.
            CalendarItemsForSelectedDate = CalendarItemsForSelectedWeek.WithDateBetween(DateToShow, DateToShow).ToList();
        }

        public event EventHandler<EventArgs> CalendarItemsForDateLoaded;
        /// <summary>
        /// Queries the repository for just this day and leaves the week list unchanged; the day
        /// list is assigned, with its stamping and event, before CalendarItemsForDateLoaded fires.
        /// </summary>
        public async Task<List<CalendarItem>> GetCalendarItemsForDate(DateTime dt)
        {
            var ci = await _calendarItemCachedRepositoryService.GetCalendarItemsForDate(dt.Year, dt.Month,
                dt.Day);
            CalendarItemsForSelectedDate = ci;
            if (CalendarItemsForDateLoaded != null)
                CalendarItemsForDateLoaded(this, new EventArgs());
            return ci;
        }

        public event EventHandler<EventArgs> CalendarItemsForWeekLoaded;

        public async Task<List<CalendarItem>> GetCalendarItemsForEntireWeek()
        {
            var ci = await _calendarItemCachedRepositoryService.GetCalendarItemsForMonth(FirstDayInWeek.Year,
                FirstDayInWeek.Month);
            //we need to get the next month if the dateselected + 7 is next month as well
            // A copy, so the next month's items below are not added to the cached month list.
            var primaryMonthItems = ci.ToList();
            List<CalendarItem> optionalNextMonthItems = new List<CalendarItem>();
            // A week such as the 29th through the 4th spans two months, so the second month is
            // fetched as well.
            if (FirstDayInWeek.Month != LastDayInWeek.Month)
            {
                optionalNextMonthItems = await _calendarItemCachedRepositoryService.GetCalendarItemsForMonth(LastDayInWeek.Year,LastDayInWeek.Month);
            }
            foreach (var optionalNextMonthItem in optionalNextMonthItems)
            {
                // Merges by Id, so an item returned for both months, such as one with Id 7, is
                // added only once.
                if (primaryMonthItems.All(x => x.Id != optionalNextMonthItem.Id))
                    primaryMonthItems.Add(optionalNextMonthItem);
            }
            // Filters the merged months down to the seven-day range.
            _calendarItemsForSelectedWeek = primaryMonthItems.WithDateBetween(FirstDayInWeek, LastDayInWeek);
            if (CalendarItemsForWeekLoaded != null)
                CalendarItemsForWeekLoaded(this, new EventArgs());
            return _calendarItemsForSelectedWeek;
        }

        public async void ReloadCalendarItemsForDate(DateTime dateSelected)
        {
            // Moves the date and week range but refetches only the selected day, so the week list
            // keeps its previous contents.
            SetDateAndWeekRange(dateSelected);
            await GetCalendarItemsForDate(dateSelected);
        }
    }
}
