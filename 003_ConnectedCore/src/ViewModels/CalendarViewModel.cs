/*
 * Backs a calendar screen by loading one month of calendar items from a cached repository service,
 * exposing them as a month list and as a single-day list, and navigating to an item's online page
 * or to a week view. The repository's RequestPending event is passed on to the view through
 * ShowLoaderEvent and also shows or hides a loading overlay. DateToShow must be set before
 * CalendarItemsForDay is assigned, because that setter stamps each item with it.
 * LoadCalendarItemsForDay keeps this order. A null result from a month load becomes an empty list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.MvvmCross.Plugins.UserDialogs;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Connected.Core.Enums;
using Connected.Core.Models;
using Connected.Core.Models.CalendarItems;
using Connected.Core.Services;
using Connected.Core.Services.CalendarItems;
using Connected.Core.Services.CalendarItems.Filters;

namespace Connected.Core.ViewModels
{
    public class CalendarViewModel : BaseMvxViewModel
    {
        public event EventHandler<ShowLoaderEvent> ShowLoaderEvent;

        private readonly ICalendarItemCachedRepositoryService _calendarItemCachedRepositoryService;
        private List<CalendarItem> _calendarItemsForEntireMonth = new List<CalendarItem>();
        private List<CalendarItem> _calendarItemsForDay = new List<CalendarItem>();

        public CalendarViewModel(IUserDialogService dialogService, IMvxMessenger mvxMessenger, ICalendarItemCachedRepositoryService calendarItemCachedRepositoryService)
            : base(dialogService, mvxMessenger, true)
        {
            _calendarItemCachedRepositoryService = calendarItemCachedRepositoryService;
            // Every pending-request notification from the repository reaches this view model,
            // whichever method started the request.
            _calendarItemCachedRepositoryService.RequestPending += CalendarItemCachedRepositoryServiceOnRequestPending;
        }

        private void CalendarItemCachedRepositoryServiceOnRequestPending(object sender, ShowLoaderEvent showLoaderEvent)
        {
            // With no subscribers the view is not told, but the overlay below is still shown or
            // hidden.
            if (ShowLoaderEvent != null)
                ShowLoaderEvent(this, new ShowLoaderEvent(showLoaderEvent.IsLoading));

            if (showLoaderEvent.IsLoading)
            {
                ShowOverLayWithMessage("Ophalen agenda items");
            }
            else
            {
                HideOverLay();
            }
        }


        public async void Init()
        {
        }

        public DateTime SelectedMonth { get; set; }

        public DateTime DateToShow;

        public MvxCommand<CalendarItem> _viewCalendarItemCommand;

        public MvxCommand<CalendarItem> ViewCalendarItemCommand
        {
            // Created on first access and reused afterwards, so bindings always see the same
            // command instance.
            get { return _viewCalendarItemCommand ?? (_viewCalendarItemCommand = new MvxCommand<CalendarItem>(ViewCalendarItemExecute)); }
        }

        public void SetDateToShow(DateTime date)
        {
            DateToShow = date;
        }

        private void ViewCalendarItemExecute(CalendarItem calendarItem)
        {
            // The title is the item's start day and full month name, such as "5 March" in an
            // English culture.
            ShowViewModel<OnlineViewModel>(new WebViewParameters() { Title = calendarItem.StartEventDate.ToString("d MMMM"), UrlToShow = calendarItem.ViewOnlineUrl, HideTitleWhenPossible = true, OptionalLoadingMessage = "Agenda item ophalen", OptionalTitleIconType = TitleIconType.Calendar });
        } 

        public List<CalendarItem> CalendarItemsForEntireMonth
        {
            get { return _calendarItemsForEntireMonth; }
            set
            {
                _calendarItemsForEntireMonth = value; 
                RaisePropertyChanged(() => CalendarItemsForEntireMonth);
            }
        }

        public List<CalendarItem> CalendarItemsForDay
        {
            get { return _calendarItemsForDay; }
            set
            {
                _calendarItemsForDay = value;
                // Each item is stamped with the DateToShow current at assignment time. Changing
                // DateToShow later does not update items already in the list.
                foreach (var calendarItem in _calendarItemsForDay)
                {
                    calendarItem.SetCurrentDateForDisplay(DateToShow);
                }
                RaisePropertyChanged(() => CalendarItemsForDay);
            }
        }


        /// <summary>
        /// Being async void, this returns to SetNewMonth before the data arrives. The view learns
        /// of the update only through the property change raised by the setter.
        /// </summary>
        private async void ReloadCalendarItemsForMonth()
        {
            var result = await _calendarItemCachedRepositoryService.GetCalendarItemsForMonth(SelectedMonth.Year, SelectedMonth.Month);
            var calendarItems = result ?? new List<CalendarItem>();
            CalendarItemsForEntireMonth = calendarItems;

        }

        /// <summary>
        /// Awaitable form of the month load. It updates the bound month list and also returns the
        /// same list to the caller.
        /// </summary>
        public async Task<List<CalendarItem>> GetCalendarItemsForEntireMonth(DateTime dt)
        {
            var result = await _calendarItemCachedRepositoryService.GetCalendarItemsForMonth(dt.Year, dt.Month);
            var calendarItems = result ?? new List<CalendarItem>();
            CalendarItemsForEntireMonth = calendarItems;
            return calendarItems;
        }

        public async void LoadCalendarItemsForDay(DateTime dt)
        {
            SetDateToShow(dt);
            // The whole month is fetched, and then dt is passed as both bounds of the filter to
            // narrow the items to that one day.
            var result = await _calendarItemCachedRepositoryService.GetCalendarItemsForMonth(dt.Year, dt.Month);
            var calendarItems = result ?? new List<CalendarItem>();
            var filteredCalendarItems = CalendarItemFilters.WithDateBetween(calendarItems, dt, dt);
            CalendarItemsForDay = filteredCalendarItems;
        }


        public void ShowWeekView(DateTime dateSelected)
        {
            // Stored before navigating so this view model still knows which date the user picked.
            DateToShow = dateSelected;
            ShowViewModel<CalendarWeekViewModel>(new WeekNavigationRequest()
            {
                DateTime = dateSelected
            });
        }

        public void SetNewMonth(DateTime dateTime)
        {
            // Must be assigned before the reload, because the reload reads Year and Month from
            // SelectedMonth.
            SelectedMonth = dateTime;
            ReloadCalendarItemsForMonth();
        }
    }
}
