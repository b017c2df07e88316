/*
 * Keeps the user account and the push token state in the ProtectedData file, creating a new
 * ProtectedData for each call. The account is stored as JSON text and deserialized when read. The
 * push token is replaced only when a new non-blank value differs from the stored one. A
 * replacement marks the token as needing to be sent to the API, and that flag is stored as the
 * text of a bool, read back with a default of true.
 */
using Connected.Core.Models;
using Connected.Core.Services.Storage;
using Newtonsoft.Json;

namespace Connected.Android.Core.Caching
{
    public class SecureStorageService : ISecureStorageService
    {

        private const string userAccountCacheKey = "UserAccountKey";

        private const string PushTokenNeedsUpdateCacheKey = "PushTokenNeedsUpdate";

        private const string PushTokenCacheKey = "PushToken";




        public void SetUserAccount(UserAccount userAccount)
        {

            var json = JsonConvert.SerializeObject(userAccount);
            var protectedData = new ProtectedData();
            protectedData.Protect(userAccountCacheKey, json);

        }







        public bool TryGetUserAccount(out UserAccount userAccount)
        {

            userAccount = null;
            try

            {
                var protectedData = new ProtectedData();
                var json = protectedData.Unprotect(userAccountCacheKey);
                // Any exception from reading or deserializing gives false with userAccount left
                // null. An account saved as null is stored as the JSON text "null", which reads
                // back as true with a null account.
                userAccount = JsonConvert.DeserializeObject<UserAccount>(json);
                return true;
            }
            catch
            {

                return false;
            }
        }

        public void DeleteUserAccount()
        {

            var protectedData = new ProtectedData();
            protectedData.Remove(userAccountCacheKey);
        }

        public void ClearPushToken()
        {
            var protectedData = new ProtectedData();
            protectedData.Remove(PushTokenCacheKey);
        }

        public void SetNewPushToken(string pushToken, out bool isUpdated)
        {

            var protectedData = new ProtectedData();

            var existingPushToken = protectedData.Unprotect(PushTokenCacheKey);

            var inComingValueIsNotNull = !string.IsNullOrWhiteSpace(pushToken);
            var existingValueIsNotNull = !string.IsNullOrWhiteSpace(existingPushToken);
            // The comparison ignores case: stored "abc" and incoming "ABC" count as equal, so no
            // update happens.
            var tokensAreNotEqual = existingValueIsNotNull && !string.Equals(existingPushToken, pushToken, System.StringComparison.OrdinalIgnoreCase);


            // Example: with nothing stored, incoming "t1" is stored and isUpdated is true. A blank
            // incoming value, or one equal to the stored token, keeps the stored token and gives
            // false.
            if (inComingValueIsNotNull && (!existingValueIsNotNull || tokensAreNotEqual))
            {
                isUpdated = true;
                protectedData.Protect(PushTokenCacheKey, pushToken);
            }
            else
            {

                isUpdated = false;
            }

            // Only a new token sets the needs-update flag; an unchanged token leaves a pending
            // true flag for the next send.
            if (isUpdated)
                protectedData.Protect(PushTokenNeedsUpdateCacheKey, isUpdated.ToString());
        }

        public string GetPushToken()
        {
            var protectedData = new ProtectedData();
            return protectedData.Unprotect(PushTokenCacheKey);
        }

        public bool GetPushTokenNeedsUpdateToApi()
        {
            var protectedData = new ProtectedData();
            var tokenNeedsUpdateValue = protectedData.Unprotect(PushTokenNeedsUpdateCacheKey);

            bool updateValue;
            // bool.TryParse accepts the "True" and "False" text written by bool.ToString.
            if (!string.IsNullOrWhiteSpace(tokenNeedsUpdateValue) && bool.TryParse(tokenNeedsUpdateValue, out updateValue))
            {
                return updateValue;
            }

            // A missing or unreadable flag is treated as needing an update.
            return true;
        }

        public void SetPushTokenNeedsUpdateToApi(bool value)
        {

            var protectedData = new ProtectedData();
            protectedData.Protect(PushTokenNeedsUpdateCacheKey, value.ToString());
        }
    }
}
