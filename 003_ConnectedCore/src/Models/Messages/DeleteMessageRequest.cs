/*
 * Asks to delete one message by id, naming device, session and user.
 */
namespace Connected.Core.Models.Messages
{
    public class DeleteMessageRequest
    {
        public int MessageId { get; set; }
        public string deviceID { get; set; }
        public string sessionID { get; set; }
        public string userName { get; set; }
    }
}
