/*
 * Downloads the application list XML from the production config URL and turns it into a
 * name-to-base-URL dictionary. It then picks this app's entry by ApplicationName and stores that
 * URL in the cache that HttpServiceBase joins relative API paths to. Until this succeeds, a
 * relative path can't become an absolute URI there, so each API call publishes a network message
 * and gives null.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;
using Connected.Core.Configurations;
using Connected.Core.Models;

namespace Connected.Core.Services.ApiConfigurations
{
    /// <summary>
    /// Reads the config XML, one Application element per app with its Name and BaseUrl, and keeps
    /// the base URL of this app.
    /// </summary>
    public class ApiConfigurationService : IApiConfigurationService
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        private readonly IApiConfigurationCacheService _apiConfigurationCacheService;
        private readonly IAppConfiguration _appConfiguration;

        public ApiConfigurationService(IApiConfigurationCacheService apiConfigurationCacheService, IAppConfiguration appConfiguration)
        {
            _apiConfigurationCacheService = apiConfigurationCacheService;
            _appConfiguration = appConfiguration;
        }

        /// <summary>
        /// A failed download or parse, an unknown name and a blank URL all give false. In each of
        /// these cases the cached URL is left as it was.
        /// </summary>
        public async Task<bool> LoadAndSetBaseUrlFromConfig()
        {
            ConnectedConfigDictionary config;
            try
            {
                config = await GetConnectedConfigAsync();
            }
            catch (Exception)
            {
                return false;
            }

            string baseUrl;
            if (!config.TryGetValue(_appConfiguration.ApplicationName, out baseUrl) || string.IsNullOrWhiteSpace(baseUrl))
            {
                return false;
            }

            _apiConfigurationCacheService.SetBaseUrl(baseUrl);
            return true;
        }

        public async Task<ConnectedConfigDictionary> GetConnectedConfigAsync()
        {
            // GetStringAsync throws on a non-success status, so an HTTP error also ends as false
            // in the loader.
            var xml = await HttpClient.GetStringAsync(ApiConfiguration.ApiConfigUrlProduction);
            var config = new ConnectedConfigDictionary();
            foreach (var application in XDocument.Parse(xml).Root.Elements("Application"))
            {
                // A repeated Name keeps the last BaseUrl. An element without a Name gives a null
                // key, and the resulting exception fails the whole load.
                config[(string)application.Attribute("Name")] = (string)application.Attribute("BaseUrl");
            }
            return config;
        }
    }
}
