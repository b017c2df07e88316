/*
 * Result code of an account change, with the push flag.
 */
namespace Connected.Core.Models.ManageAccount
{
    public class ManageAccountResponse
    {
        public ManageAccountResponseEnum Response { get; set; }
        public bool EnablePush { get; set; }
    }
}
