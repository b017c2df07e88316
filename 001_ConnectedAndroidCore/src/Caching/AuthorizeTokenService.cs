/*
 * Stores, reads and removes a session id in the app's default shared preferences under the key
 * "sessionid". Each method fetches the preferences again before using them.
 */
using Android.App;
using Android.Content;
using Android.Preferences;
using Connected.Core.Services.Storage;

namespace Connected.Android.Core.Caching
{
    public class AuthorizeTokenService : IAuthorizeTokenService
    {

        private const string SessionIdKey = "sessionid";
        private ISharedPreferences _preferences;




        public bool TryGetSessionId(out string sessionId)
        {

            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);

            sessionId = string.Empty;
            try
            {
                // A missing key gives null, and the method still returns true. It returns false
                // only when reading throws, and then sessionId stays the empty string.
                sessionId = _preferences.GetString(SessionIdKey, null);
                return true;
            }
            catch (System.Exception)
            {

                return false;
            }
        }

        public void ClearSessionId()
        {
            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            // Removal is skipped when the key is absent, so a second clear does nothing.
            if (_preferences.Contains(SessionIdKey))
            {
                var preferences = _preferences.Edit();
                preferences.Remove(SessionIdKey);
                preferences.Commit();
            }

        }

        public void SetSessionId(string sessionId)
        {
            _preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            var preferences = _preferences.Edit();
            preferences.PutString(SessionIdKey, sessionId);
            preferences.Commit();

        }
    }
}
