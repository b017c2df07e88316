/*
 * Request for account and device settings, naming device, session, user and app.
 */
namespace Connected.Core.Models.ManageAccount
{
    public class GetAccountAndDeviceInformationRequest
    {
        public string deviceID { get; set; }
        public string sessionID { get; set; }
        public string userName { get; set; }
        public int appid { get; set; }
    }
}
