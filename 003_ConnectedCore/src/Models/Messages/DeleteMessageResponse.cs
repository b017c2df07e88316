/*
 * Holds only the result code of a message deletion.
 */
namespace Connected.Core.Models.Messages
{
    public class DeleteMessageResponse
    {
        public DeleteMessageResponseEnum DeleteMessageResponseEnum { get; set; }
    }
}
