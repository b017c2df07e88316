/*
 * Messenger message carrying only its sender, used to signal a network event.
 */
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Connected.Core.EventMessaging
{
    public class NetworkEventMessage : MvxMessage
    {
        public NetworkEventMessage(object sender) : base(sender)
        {
        }
    }
}
