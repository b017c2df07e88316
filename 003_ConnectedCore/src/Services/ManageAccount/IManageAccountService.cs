/*
 * Account and device calls to the API: read account and device info, switch push on or off, send a
 * new push token, and remove the device.
 */
using System.Threading.Tasks;
using Connected.Core.Models.ManageAccount;
using Connected.Core.Models.PushTokens;

namespace Connected.Core.Services.ManageAccount
{
	public interface IManageAccountService
	{
		#region Methods

		Task<AccountDeviceInfo> GetAccountAndDeviceInformation();

		Task<ManageAccountResponse> UpdatePushPreference(bool pushEnabled);

		Task<UpdatePushTokenResponse> UpdatePushToken(string pushToken);

		Task<ManageAccountResponse> RemoveDeviceByApi();

		#endregion Methods
	}
}
