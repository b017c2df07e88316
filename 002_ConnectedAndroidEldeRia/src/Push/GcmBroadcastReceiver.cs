using Gcm.Client;

namespace Connected.Android.EldeRia.Push
{
    /// <summary>
    /// Receives the push service's registration and messages for GcmService.
    /// </summary>
    public class GcmBroadcastReceiver : GcmBroadcastReceiverBase<GcmService>
    {
        /// <summary>
        /// The project number the app registers with at the push service.
        /// </summary>
        public static string[] SENDER_IDS = { "458791326402" };
    }
}
