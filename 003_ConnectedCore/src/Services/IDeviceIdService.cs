namespace Connected.Core.Services
{
	/// <summary>
	/// Shared interface for retrieving the unique device id.
	/// </summary>
	public interface IDeviceIdService
	{
		/// <summary>
		/// Device details sent along with account and push requests.
		/// </summary>
		string GetDeviceId();
		string GetDeviceOsVersion();
		string GetDeviceName();
	}
}
