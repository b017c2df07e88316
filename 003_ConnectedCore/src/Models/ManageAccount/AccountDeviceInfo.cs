/*
 * Carries a single flag saying whether push is enabled.
 */
namespace Connected.Core.Models.ManageAccount
{
    public class AccountDeviceInfo
    {
        public bool PushEnabled { get; set; }
    }
}
