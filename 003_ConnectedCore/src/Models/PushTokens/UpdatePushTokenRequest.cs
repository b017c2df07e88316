/*
 * Sends a new push token for this device, with the session, user and app id.
 */
namespace Connected.Core.Models.PushTokens
{
    public class UpdatePushTokenRequest
    {
        public string NewPushToken { get; set; }
        public string sessionID { get; set; }
        public string userName { get; set; }
        public string deviceID { get; set; }
        public int appid { get; set; }
    }
}
