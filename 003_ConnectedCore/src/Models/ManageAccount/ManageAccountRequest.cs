/*
 * Settings change for one device: a push flag, a registration id and a remove-device flag, plus
 * the session, user, device and app.
 */
namespace Connected.Core.Models.ManageAccount
{
    public class ManageAccountRequest
    {
        public bool EnablePush { get; set; }
        public string RegistrationID { get; set; }
        public bool RemoveDevice { get; set; }
        public string sessionID { get; set; }
        public string userName { get; set; }
        public string deviceID { get; set; }
        public int appid { get; set; }
    }
}
