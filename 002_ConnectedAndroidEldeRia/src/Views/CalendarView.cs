/*
 * Shows a month calendar built on the Telerik RadCalendarView, marks each calendar item of the
 * shown month as a coloured event, and hands a tapped day to the view model. OnCreate configures
 * the calendar, hooks its display-date and selection events, and starts the first month load. The
 * month load turns the view model's items into Telerik Event objects and replaces the calendar's
 * event list. Moving to another month retitles the page and loads that month, while selecting a
 * day asks the view model for that day's items. Java calendars number months from zero, so each
 * conversion between DateTime and milliseconds shifts the month by one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Telerik.Android.Common;
using Com.Telerik.Widget.Calendar;
using Com.Telerik.Widget.Calendar.Events;
using Connected.Core.Helpers;
using Connected.Core.Models.CalendarItems;
using Connected.Core.ViewModels;
using Java.Lang;
using Java.Util;
using Object = Java.Lang.Object;
using Color = Android.Graphics.Color;

namespace Connected.Android.EldeRia.Views
{
    [Activity(Label = "Kalender", ScreenOrientation = ScreenOrientation.Portrait)
    ]
    public class CalendarView : BratezaBaseMvxActivity
    {
        /// <summary>
        /// True while a month load is awaiting the view model; a call made during that time only
        /// records its month in _monthToLoad.
        /// </summary>
        private bool _isLoadingDates = false;
        /// <summary>
        /// The month most recently asked for; when a load ends it is compared with the month just
        /// loaded to decide whether to load again.
        /// </summary>
        private DateTime _monthToLoad;

        /// <summary>
        /// Hides the base ViewModel with a typed view of it; the getter casts, so it throws if the
        /// bound view model is of another type.
        /// </summary>
        new public CalendarViewModel ViewModel
        {
            get { return (CalendarViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
        /// <summary>
        /// Holds the Telerik events built by the latest completed month load; each load replaces
        /// the list rather than adding to it.
        /// </summary>
        public List<Event> Events{ get; set; }
        /// <summary>
        /// Async void lets it await the first month load; SetContentView must come before
        /// FindViewById, and the calendar is configured and its handlers hooked before any events
        /// are set on it.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                SetContentView(Resource.Layout.CalendarView);

                SetPageTitleFont(Resource.Id.PageTitle);

                // Init RadCalendarView
                var calendarView = FindViewById<RadCalendarView>(Resource.Id.CalendarView);

                // Set Date
                calendarView.DisplayDate = new GregorianCalendar(DateTime.Now.Year, DateTime.Now.Month - 1,DateTime.Now.Day).TimeInMillis;

                // Set SelectionMode
                calendarView.SelectionMode = CalendarSelectionMode.Single;

                // Enable shape mode
                calendarView.EventAdapter.Renderer.EventRenderMode = EventRenderMode.Shape;

                // top title off
                calendarView.ShowTitle = false;

                // weeks numbers off
                calendarView.WeekNumbersDisplayMode = WeekNumbersDisplayMode.None;

                // Custom Customization Rule
                calendarView.CustomizationRule = new ConnectedCustomizationRule();

                // Setup Event Handlers
                calendarView.DisplayDateChanged += Calendar_DisplayDateChanged;
                // Both handlers convert the calendar's millisecond values back to DateTime before
                // calling into the view model.
                calendarView.SelectedDatesChanged += Calendar_SelectedDatesChanged;

                // Set Month Title
                SetMonthTitle(DateTime.Now);

                // Get the events
                var loadCalendarItemsForMonthCalendar = await LoadCalendarItemsForMonthCalendar(DateTime.Now);
                // False means another load was already running, so today's day items are not
                // requested here.
                if (loadCalendarItemsForMonthCalendar)
                    ViewModel.LoadCalendarItemsForDay(DateTime.Now);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the page title as the capitalised month name from DateTimeHelper followed by the
        /// four-digit year.
        /// </summary>
        private void SetMonthTitle(DateTime selectedDateTime)
        {
            // set the month title
            var monthName = DateTimeHelper.CapitalizeMonthName(selectedDateTime);

            var monthYear = string.Format("{0} {1}", monthName, selectedDateTime.ToString("yyyy"));
            SetPageTitle(Resource.Id.PageTitle, monthYear);
        }

        /// <summary>
        /// Fires when the user moves to another month; args.P1 is the new display date in
        /// milliseconds. Java months are zero-based, so the +1 turns Java month 0 into DateTime
        /// month 1. The month load is started without awaiting it, so this handler returns before
        /// the events arrive.
        /// </summary>
        private void Calendar_DisplayDateChanged(object sender, RadCalendarView.DisplayDateChangedEventArgs args)
        {
            var calendar = Java.Util.Calendar.Instance;
            calendar.TimeInMillis = args.P1;

            var displayDate = new DateTime(calendar.Get(CalendarField.Year), calendar.Get(CalendarField.Month) + 1, calendar.Get(CalendarField.DayOfMonth));

            // display the month title
            SetMonthTitle(displayDate);
            
            // Fetch calendar items for this month from API
            LoadCalendarItemsForMonthCalendar(displayDate);
        }

        /// <summary>
        /// Reads the dates newly selected from args.P0 and asks the view model for each one's day
        /// items; an empty new selection does nothing.
        /// </summary>
        private void Calendar_SelectedDatesChanged(object sender, RadCalendarView.SelectedDatesChangedEventArgs args)
        {
            var newSelectionCollection = args.P0.NewSelection();

            if (newSelectionCollection.Count > 0)
            {
                var calendar = Java.Util.Calendar.Instance;
                foreach (var selectedDateUnixMs in newSelectionCollection)
                {
                    // The element is cast to long so the Java calendar can take it as a
                    // millisecond value.
                    var value = (long)selectedDateUnixMs;
                    calendar.TimeInMillis = value;

                    var selectedDateTime = new DateTime(calendar.Get(CalendarField.Year), calendar.Get(CalendarField.Month) + 1, calendar.Get(CalendarField.DayOfMonth));
                    ViewModel.LoadCalendarItemsForDay(selectedDateTime);
                }
            }
        }

        /// <summary>
        /// Returns false without loading when another load is still running; that load then loads
        /// the month asked for last.
        /// </summary>
        private async Task<bool> LoadCalendarItemsForMonthCalendar(DateTime dateTime)
        {
            // Recorded before the busy check so a request arriving mid-load is not lost: when the
            // running load ends it sees this newer month.
            _monthToLoad = dateTime;
            if (_isLoadingDates == false)
            {
                _isLoadingDates = true;

                try
                {
                    // Awaiting here yields to the UI thread, which is when another
                    // DisplayDateChanged can arrive and update _monthToLoad.
                    var calendarItems = await ViewModel.GetCalendarItemsForEntireMonth(dateTime);

                    // Convert returned CalendarItems to telerik events
                    Events = new List<Event>();

                    foreach (var item in calendarItems)
                    {
                        var allDay = item.IsAllDayEvent;

                        var eventStartDate = item.StartEventDate;
                        var eventEndDate = item.EndEventDate;

                        // build gregorian date objects
                        var startEventJava = new GregorianCalendar(eventStartDate.Year, eventStartDate.Month - 1, eventStartDate.Day, eventStartDate.Hour, eventStartDate.Minute);
                        var startEventMilliseconds = startEventJava.TimeInMillis;

                        // All-day items have their end moved 24 hours later; for example an end of
                        // 00:00 becomes 00:00 of the following day, so the event covers the whole
                        // day on the calendar.
                        if (allDay)
                            eventEndDate = eventEndDate.AddHours(24.0D);

                        var endEventJava = new GregorianCalendar(eventEndDate.Year, eventEndDate.Month - 1, eventEndDate.Day, eventEndDate.Hour, eventEndDate.Minute);
                        var endEventMilliseconds = endEventJava.TimeInMillis;

                        // The item's hex colour goes through ColorHelper.AppendHex before
                        // Color.ParseColor; ParseColor throws on a string it cannot parse, which
                        // ends the whole month load.
                        var evnt = new Event(item.Title, startEventMilliseconds, endEventMilliseconds)
                                       {
                                           EventColor = Color.ParseColor(ColorHelper.AppendHex(item.Color_Hex))
                                       };

                        Events.Add(evnt);
                    }

                    // Set the events
                    var calendarView = FindViewById<RadCalendarView>(Resource.Id.CalendarView);
                    // Assigning the whole list replaces the previous month's events on the
                    // calendar.
                    calendarView.EventAdapter.Events = Events;
                }
                finally
                {
                    // Cleared in finally so a failed load does not block every later month load.
                    _isLoadingDates = false;
                }

                // A month swiped to while this one loaded is loaded now.
                if (_monthToLoad != dateTime)
                    return await LoadCalendarItemsForMonthCalendar(_monthToLoad);

                // Reached only when the month just loaded is still the latest one asked for.
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object so it can be handed to the Telerik calendar as its
    /// CustomizationRule; Apply makes no change to the object it receives.
    /// </summary>
    public class ConnectedCustomizationRule : Object, IProcedure
    {
        private readonly Java.Util.Calendar calendar = Java.Util.Calendar.Instance;

        public void Apply(Object p0)
        {
        }
    }
}
