/*
 * One listed message with its id, title, URL and send time.
 */
using System;

namespace Connected.Core.Models.Messages
{
    public class Message
    {
        public int MessageId { get; set; }
        public string Title { get; set; }
        public string URL { get; set; }
        public DateTime SendDateTimeType { get; set; }
    }
}
