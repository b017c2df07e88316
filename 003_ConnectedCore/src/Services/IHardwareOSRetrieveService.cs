/*
 * Exposes one method that returns a device tag string.
 */
namespace Connected.Core.Services
{
	public interface IHardwareOSRetrieveService
	{
		string GetDeviceTag();
	}
}
