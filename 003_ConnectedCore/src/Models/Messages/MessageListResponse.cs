/*
 * Result code and the messages of one list request.
 */
using System.Collections.Generic;

namespace Connected.Core.Models.Messages
{
    public class MessageListResponse
    {
        public MessageListResponseEnum MessageListResponseEnum { get; set; }
        public List<Message> MessageListItems { get; set; }
    }
}
