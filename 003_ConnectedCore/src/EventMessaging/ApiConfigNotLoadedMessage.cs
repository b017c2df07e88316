/*
 * Messenger message carrying only its sender, for when API configuration is not loaded.
 */
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Connected.Core.EventMessaging
{
    public class ApiConfigNotLoadedMessage : MvxMessage
    {
        public ApiConfigNotLoadedMessage(object sender) : base(sender)
        {
        }
    }
}
