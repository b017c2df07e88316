/*
 * Messenger message carrying only its sender, asking for authentication again.
 */
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Connected.Core.EventMessaging
{
    public class ReAuthenticateMessage : MvxMessage
    {
        public ReAuthenticateMessage(object sender) : base(sender)
        {
        }
    }
}
