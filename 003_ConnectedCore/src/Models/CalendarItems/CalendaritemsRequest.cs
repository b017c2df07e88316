/*
 * Query for calendar items in a date range, sent with device, session and user; each bound is
 * split into day, month and year numbers.
 */
namespace Connected.Core.Models.CalendarItems
{
    public class CalendaritemsRequest
    {
        public string deviceID { get; set; }
        public string sessionID { get; set; }
        public string userName { get; set; }
        public int FilterFromDay { get; set; }
        public int FilterFromMonth { get; set; }
        public int FilterFromYear { get; set; }
        public int FilterUntilDay { get; set; }
        public int FilterUntilMonth { get; set; }
        public int FilterUntilYear { get; set; }
    }
}
