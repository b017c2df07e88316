/*
 * Remembers when an update check last ran by storing the DateTime's tick count as an
 * invariant-culture string in the default shared preferences. LastUpdateCheck rebuilds the
 * DateTime from those ticks.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Preferences;
using Connected.Core.Services.UpdateCheckServices;

namespace Connected.Android.Core.Caching
{
    public class UpdateCheckCache : IUpdateCheckCache
    {
        private const string UpdateCheckCacheKey = "UpdateCheckCache";
        private ISharedPreferences _preferences;

        public DateTime? LastUpdateCheck()
        {
            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);

            var cachedValueString = _preferences.GetString(UpdateCheckCacheKey, null);
            if (string.IsNullOrWhiteSpace(cachedValueString))
                return null;

            // Only ticks are stored, so the result has DateTimeKind.Unspecified whatever Kind was
            // saved. A stored string that is not a number makes long.Parse throw.
            return new DateTime(long.Parse(cachedValueString));
        }

        public void SetLastUpdateCheck(DateTime value)
        {
            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            var preferences = _preferences.Edit();
            preferences.PutString(UpdateCheckCacheKey, value.Ticks.ToString(CultureInfo.InvariantCulture));
            preferences.Commit();
        }
    }
}
