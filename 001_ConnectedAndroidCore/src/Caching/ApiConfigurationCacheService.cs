/*
 * Keeps the API base URL in the app's default shared preferences under one key, so it survives
 * restarts. Each call fetches the preferences again, and the field only holds the last one
 * fetched.
 */
using Android.App;
using Android.Content;
using Android.Preferences;
using Connected.Core;
using Connected.Core.Services;
using Connected.Core.Services.Storage;
using Newtonsoft.Json;

namespace Connected.Android.Core.Caching
{
    public class ApiConfigurationCacheService : IApiConfigurationCacheService
    {
        private const string BaseUrlCacheKey = "BaseUrlCache";
        private ISharedPreferences _preferences;


        public void SetBaseUrl(string baseUrl)
        {
            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            var preferences = _preferences.Edit();
            preferences.PutString(BaseUrlCacheKey, baseUrl);
            preferences.Commit();
        }

        public string GetBaseUrl()
        {
            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            // Returns null until SetBaseUrl has stored a value.
            return _preferences.GetString(BaseUrlCacheKey, null);
        }
    }
}
