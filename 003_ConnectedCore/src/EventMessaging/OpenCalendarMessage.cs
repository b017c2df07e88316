/*
 * Messenger message carrying only its sender, asking for the calendar to open.
 */
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Connected.Core.EventMessaging
{
    public class OpenCalendarMessage : MvxMessage
    {
        public OpenCalendarMessage(object sender) : base(sender)
        {
        }
    }
}
