using System;

namespace Connected.Core.Models.CalendarItems
{
    public class CalendarItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Location { get; set; }
        public string Description { get; set; }
        public DateTime StartEventDate { get; set; }
        public DateTime EndEventDate { get; set; }
        public string ViewOnlineUrl { get; set; }
        public bool IsAllDayEvent { get; set; }
        public string Color_Hex { get; set; }

        /// <summary>
        /// The time text the day list shows, set by SetCurrentDateForDisplay.
        /// </summary>
        public string DisplayTime { get; set; }

        /// <summary>
        /// A day the item covers entirely shows "Hele dag"; otherwise its start and end times on
        /// that day, e.g. "09:00 - 10:30", or "00:00"/"23:59" where it runs on from another day.
        /// </summary>
        public void SetCurrentDateForDisplay(DateTime date)
        {
            var from = StartEventDate.Date == date.Date ? StartEventDate.ToString("HH:mm") : "00:00";
            var until = EndEventDate.Date == date.Date ? EndEventDate.ToString("HH:mm") : "23:59";
            DisplayTime = IsAllDayEvent || (from == "00:00" && until == "23:59")
                ? "Hele dag"
                : string.Format("{0} - {1}", from, until);
        }
    }
}
