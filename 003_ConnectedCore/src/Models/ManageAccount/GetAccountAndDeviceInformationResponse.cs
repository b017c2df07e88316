/*
 * Result code of the account look-up, with the push flag.
 */
namespace Connected.Core.Models.ManageAccount
{
    public class GetAccountAndDeviceInformationResponse
    {
        public ManageAccountResponseEnum Response { get; set; }
        public bool EnablePush { get; set; }
    }
}
