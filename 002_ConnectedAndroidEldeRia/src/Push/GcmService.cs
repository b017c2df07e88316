using Android.Content;
using Cirrious.CrossCore;
using Connected.Core.Services.PushTokens;
using Gcm.Client;

namespace Connected.Android.EldeRia.Push
{
    public class GcmService : GcmServiceBase
    {
        public GcmService()
            : base(GcmBroadcastReceiver.SENDER_IDS)
        {
        }

        /// <summary>
        /// Hands the new registration id to the push token service, which stores it and sends it to
        /// the API.
        /// </summary>
        protected override void OnRegistered(Context context, string registrationId)
        {
            Mvx.Resolve<IPushTokenService>().ProcessNewReceivedPushToken(registrationId);
        }
    }
}
