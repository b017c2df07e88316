/*
 * Messenger message carrying only its sender, signalling an unauthenticated API response.
 */
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Connected.Core.EventMessaging
{
    public class ApiUnAuthenticatedMessage : MvxMessage
    {
        public ApiUnAuthenticatedMessage(object sender) : base(sender)
        {
        }
    }
}
