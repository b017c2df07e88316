/*
 * Async configuration contract: one call sets the base URL and reports success as a bool, the
 * other returns the config dictionary.
 */
using System.Threading.Tasks;
using Connected.Core.Models;

namespace Connected.Core.Services.ApiConfigurations
{
	public interface IApiConfigurationService
	{
		#region Methods

		Task<bool> LoadAndSetBaseUrlFromConfig();

		Task<ConnectedConfigDictionary> GetConnectedConfigAsync();
		#endregion Methods
	}
}
