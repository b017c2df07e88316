/*
 * A result code and the calendar items of one calendar request.
 */
using System.Collections.Generic;

namespace Connected.Core.Models.CalendarItems
{
    public class CalendarItemResponse
    {
        public CalendaritemsResponseEnum CalendaritemsRespone { get; set; }
        public List<CalendarItem> CalendarItems { get; set; }
    }
}
