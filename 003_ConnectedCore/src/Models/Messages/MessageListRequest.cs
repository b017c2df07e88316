/*
 * Asks for a page of messages; length and offset are sent as strings, not numbers.
 */
namespace Connected.Core.Models.Messages
{
    public class MessageListRequest
    {
        public string deviceID { get; set; }
        public string length { get; set; }
        public string offset { get; set; }
        public string sessionID { get; set; }
        public string userName { get; set; }
    }
}
