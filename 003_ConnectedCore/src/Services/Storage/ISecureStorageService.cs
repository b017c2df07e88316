using Connected.Core.Models;

namespace Connected.Core.Services.Storage
{
    /// <summary>
    /// Service for storing and retrieving user account data.
    /// </summary>
    public interface ISecureStorageService
    {
        /// <summary>
        /// Store an serialized object as user account data.
        /// </summary>
        void SetUserAccount(UserAccount userAccount);

        /// <summary>
        /// Load saved user account data.
        /// </summary>
        /// <param name="userAccount">User account data</param>
        /// <returns>True if data loaded.</returns>
        bool TryGetUserAccount(out UserAccount userAccount);

        /// <summary>
        /// Removes user acccount data. 
        /// <see cref="TryGetUserAccount(out UserAccount)"/>
        /// </summary>
        void DeleteUserAccount();

        /// <summary>
        /// Clears the current push token.
        /// </summary>
        void ClearPushToken();

        /// <summary>
        /// Sets a new (and different) push token.
        /// </summary>
        void SetNewPushToken(string pushToken, out bool isUpdated);

        /// <summary>
        /// Gets the current push token.
        /// </summary>
        string GetPushToken();

        /// <summary>
        /// Flag to ask whether the current push token has been pushed to the api.
        /// </summary>
        bool GetPushTokenNeedsUpdateToApi();

        /// <summary>
        /// Update the flag stating the current push token has been pushed to the api.
        /// </summary>
        void SetPushTokenNeedsUpdateToApi(bool value);
    }
}
