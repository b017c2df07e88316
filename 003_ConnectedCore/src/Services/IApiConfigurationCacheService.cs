/*
 * Keeps the API base URL between a set call and later reads.
 */
namespace Connected.Core.Services
{
	public interface IApiConfigurationCacheService
	{
		void SetBaseUrl(string baseUrl);

		string GetBaseUrl();
	}
}
