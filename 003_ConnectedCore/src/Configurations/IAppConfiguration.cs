/*
 * Per-app settings; the direct-login username and password drive automatic sign-in on both login
 * screens.
 */
using Connected.Core.Models;

namespace Connected.Core.Configurations
{
	public interface IAppConfiguration
	{
		int AppId { get; }
		string ApplicationName { get; }

		string DirectLoginUsername { get; }

		string DirectLoginPassword { get; }

		RgbProfile AppAccentColor { get; }
	}
}
