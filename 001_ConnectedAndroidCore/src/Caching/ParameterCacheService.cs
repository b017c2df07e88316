/*
 * Caches two URL parameters, the contact details and the deposit days, in the app's default shared
 * preferences. When a cached value is null or blank, the getter fills it from the parameter
 * service through LoadConfig. LoadConfig raises StartLoadingData, fetches the full parameter list,
 * writes whichever of the two it finds and then raises FinishedLoadingData. One load can fill both
 * keys, so the other getter may then be answered from the cache. ClearCache removes both keys and
 * resets the ApiConfigurationLoaded flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Preferences;
using Connected.Core.Models.Parameters;
using Connected.Core.Services;
using Connected.Core.Services.ParameterServices;
using Connected.Core.Services.Storage;

namespace Connected.Android.Core.Caching
{
    public class ParameterCacheService : IParameterCacheService
    {
        private const string InformationUrlParameterCacheKey = "InformationUrlParameterCache";
        private const string DepositDayUrlParameterCacheKey = "DepositDayUrlParameterCache";
        private const string ApiConfigurationLoadedKey = "ApiConfigurationLoaded";
        private readonly IParameterService _parameterService;

        private ISharedPreferences _preferences;




        public ParameterCacheService(IParameterService parameterService)
        {
            _parameterService = parameterService;

        }



      

        /// <summary>
        /// Both URL keys are removed, so the next call to either getter triggers LoadConfig. The
        /// flag is stored as false rather than removed.
        /// </summary>
        public void ClearCache()
        {
            ClearParameterCache(InformationUrlParameterCacheKey);
            ClearParameterCache(DepositDayUrlParameterCacheKey);
            ApiConfigurationLoaded = false;
        }

        private void ClearParameterCache(string cacheKey)
        {
            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);

            if (_preferences.Contains(cacheKey))
            {
                var preferences = _preferences.Edit();
                preferences.Remove(cacheKey);
                preferences.Commit();
            }
        }

        /// <summary>
        /// Writes a string under any key; LoadConfig uses it with the two URL keys.
        /// </summary>
        public void SetParameterCached(string cacheKey, string value)
        {
            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            var preferences = _preferences.Edit();
            preferences.PutString(cacheKey, value);
            preferences.Commit();
        }

        public async Task<string> GetInformationUrlParameterCached()
        {

            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);

            var cachedValue = _preferences.GetString(InformationUrlParameterCacheKey, null);
            // Whitespace counts as missing, so a stored "  " value also causes a reload.
            if (string.IsNullOrWhiteSpace(cachedValue))
            {
                var result = await LoadConfig();
                // After a successful load the key is read again, and it can still be null if the
                // list had no ContactDetailsUrl entry. A failed load falls through and returns the
                // original blank value.
                if (result)
                    return _preferences.GetString(InformationUrlParameterCacheKey, null);

            }

            return cachedValue;
        }

        private async Task<bool> LoadConfig()
        {
            
            // Raised before the fetch starts, and skipped when nothing is subscribed.
            if (StartLoadingData != null)
                StartLoadingData(this, new EventArgs());

            try
            {
                // An exception from the service is not caught here; it reaches the getter's caller
                // after FinishedLoadingData has been raised.
                var allConnectedParameters = await _parameterService.GetAllConnectedParameters();

                // A failed call gives null; the cached values stay as they are.
                if (allConnectedParameters == null)
                    return false;

                // Names are matched ignoring case, so "contactdetailsurl" also counts.
                // SingleOrDefault throws if two entries share the name, and an absent entry leaves
                // the cached value unchanged.
                var contactParameter =
                   allConnectedParameters.SingleOrDefault(
                       x => String.Equals(x.ParameterName, "ContactDetailsUrl", StringComparison.OrdinalIgnoreCase));


                if (contactParameter != null)
                    SetParameterCached(InformationUrlParameterCacheKey, contactParameter.ParameterValue);

                var depositDayParameter =
                    allConnectedParameters.SingleOrDefault(
                        x => String.Equals(x.ParameterName, "DepositDaysUrl", StringComparison.OrdinalIgnoreCase));


                // This entry is handled apart from the contact entry, so one can be cached while
                // the other is missing.
                if (depositDayParameter != null)
                    SetParameterCached(DepositDayUrlParameterCacheKey, depositDayParameter.ParameterValue);
            }
            finally
            {
                // Raised also when the load fails or throws, so a loading state always ends.
                if (FinishedLoadingData != null)
                    FinishedLoadingData(this, new EventArgs());
            }

            // True once the parameters were read; a failed call gives false.
            return true;
        }




        /// <summary>
        /// Same write as SetParameterCached, with the deposit-day key fixed.
        /// </summary>
        public void SetDepositDayUrlParameterCached(string value)
        {
            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            var preferences = _preferences.Edit();
            preferences.PutString(DepositDayUrlParameterCacheKey, value);
            preferences.Commit();
        }

        public async Task<string> GetDepositDayUrlParameterCached()
        {
            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            var cachedValue = _preferences.GetString(DepositDayUrlParameterCacheKey, null);
            if (string.IsNullOrWhiteSpace(cachedValue))
            {
                // The same LoadConfig writes both keys, so this call can also refresh the
                // information URL.
                var result = await LoadConfig();
                if (result)
                    return _preferences.GetString(DepositDayUrlParameterCacheKey, null);
            }

            return cachedValue;
        }

        /// <summary>
        /// Kept in preferences rather than in memory, so the flag keeps its value across restarts.
        /// An absent key reads as false.
        /// </summary>
        public bool ApiConfigurationLoaded
        {
            get
            {
                _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
                return _preferences.GetBoolean(ApiConfigurationLoadedKey, false);
            }
            set
            {
                _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
                var preferences = _preferences.Edit();
                preferences.PutBoolean(ApiConfigurationLoadedKey, value);
                preferences.Commit();

            }
        }

        /// <summary>
        /// Raised only from LoadConfig, which a getter calls when its cached value is missing.
        /// </summary>
        public event EventHandler<EventArgs> StartLoadingData;
        public event EventHandler<EventArgs> FinishedLoadingData;
    }
}
