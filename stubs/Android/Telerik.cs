// Stand-in for Telerik's RadCalendarView (Com.Telerik.*): the month it displays, its events with their colours,
// and the DisplayDateChanged and SelectedDatesChanged events a swipe or a tap raises. It draws nothing.
using System;
using System.Collections.Generic;

namespace Com.Telerik.Android.Common
{
    public interface IProcedure
    {
        void Apply(Java.Lang.Object p0);
    }
}

namespace Com.Telerik.Widget.Calendar.Events
{
    public enum EventRenderMode
    {
        Text,
        Shape
    }

    public class Event : Java.Lang.Object
    {
        public Event(string title, long startDate, long endDate)
        {
            Title = title;
            StartDate = startDate;
            EndDate = endDate;
        }

        public string Title { get; private set; }
        public long StartDate { get; private set; }
        public long EndDate { get; private set; }
        public int EventColor { get; set; }
    }

    public class EventRenderer
    {
        public EventRenderMode EventRenderMode { get; set; }
    }

    public class EventAdapter
    {
        public EventAdapter()
        {
            Renderer = new EventRenderer();
            Events = new List<Event>();
        }

        public EventRenderer Renderer { get; private set; }
        public IList<Event> Events { get; set; }
    }
}

namespace Com.Telerik.Widget.Calendar
{
    using Com.Telerik.Android.Common;
    using Com.Telerik.Widget.Calendar.Events;

    public enum CalendarSelectionMode
    {
        None,
        Single
    }

    public enum WeekNumbersDisplayMode
    {
        None,
        Inline
    }

    public class RadCalendarView : global::Android.Views.View
    {
        public class DisplayDateChangedEventArgs : EventArgs
        {
            public DisplayDateChangedEventArgs(long p0, long p1)
            {
                P0 = p0;
                P1 = p1;
            }

            public long P0 { get; private set; }
            public long P1 { get; private set; }
        }

        public class SelectionContext
        {
            private readonly List<long> _newSelection;

            public SelectionContext(List<long> newSelection)
            {
                _newSelection = newSelection;
            }

            public IList<long> NewSelection()
            {
                return _newSelection;
            }
        }

        public class SelectedDatesChangedEventArgs : EventArgs
        {
            public SelectedDatesChangedEventArgs(SelectionContext p0)
            {
                P0 = p0;
            }

            public SelectionContext P0 { get; private set; }
        }

        /// <summary>
        /// Android views, this one included, are built with a Context, but this calendar is made
        /// without one and the inflater sets Context afterwards.
        /// </summary>
        public RadCalendarView()
        {
            EventAdapter = new EventAdapter();
        }

        public long DisplayDate { get; set; }
        public CalendarSelectionMode SelectionMode { get; set; }
        public EventAdapter EventAdapter { get; private set; }
        public bool ShowTitle { get; set; }
        public WeekNumbersDisplayMode WeekNumbersDisplayMode { get; set; }
        /// <summary>
        /// The rule is only stored here, while Telerik's calendar applies it to each cell as it
        /// draws them.
        /// </summary>
        public IProcedure CustomizationRule { get; set; }

        public event EventHandler<DisplayDateChangedEventArgs> DisplayDateChanged;
        public event EventHandler<SelectedDatesChangedEventArgs> SelectedDatesChanged;

        /// <summary>
        /// The user swipes to the month of the given date.
        /// </summary>
        public void ChangeDisplayDate(long displayDate)
        {
            var previous = DisplayDate;
            DisplayDate = displayDate;
            if (DisplayDateChanged != null)
            {
                DisplayDateChanged(this, new DisplayDateChangedEventArgs(previous, displayDate));
            }
        }

        /// <summary>
        /// The user taps a day.
        /// </summary>
        public void SelectDate(long date)
        {
            if (SelectedDatesChanged != null)
            {
                SelectedDatesChanged(this, new SelectedDatesChangedEventArgs(new SelectionContext(new List<long> { date })));
            }
        }
    }
}
