/*
 * Sends account and push-notification calls to a remote API for the signed-in user, building each
 * request from the current session, stored account, device ID and app ID and posting it through
 * the inherited PostAsync. Reading device info and changing the push preference get session and
 * account through base helpers, and on a SessionExpired reply call ReAuthenticate and rerun
 * themselves with a raised retry count. Updating the push token reports a missing session as
 * SessionExpired and clears the stored needs-update flag on success. Removing the device reads
 * session and account directly and never re-authenticates.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Connected.Core.Configurations;
using Connected.Core.Helpers;
using Connected.Core.Models;
using Connected.Core.Models.ManageAccount;
using Connected.Core.Models.PushTokens;
using Connected.Core.Services.Storage;
using Cirrious.MvvmCross.Plugins.Messenger;
using Connected.Core.EventMessaging;

namespace Connected.Core.Services.ManageAccount
{
    /// <summary>
    /// Each request carries the session ID, the account email, the device ID and AppId.
    /// </summary>
    public class ManageAccountService : AuthorizedServiceBase, IManageAccountService
    {
        /// <summary>
        /// Used only by RemoveDeviceByApi, which reads the session ID from this service directly
        /// rather than through the base class helper.
        /// </summary>
        private readonly IAuthorizeTokenService _authorizeTokenService;
        private readonly IDeviceIdService _deviceIdService;
        private readonly IAppConfiguration _appConfiguration;
        private readonly ISecureStorageService _secureStorageService;

        /// <summary>
        /// The token, login and storage services are handed to the base class, which supplies the
        /// session lookup, re-authentication and posting; this class keeps its own references for
        /// request building.
        /// </summary>
        public ManageAccountService(IAuthorizeTokenService authorizeTokenService, ISecureStorageService secureStorageService , ILoginService loginService, IDeviceIdService deviceIdService, IAppConfiguration appConfiguration)
            : base(authorizeTokenService, loginService, secureStorageService)
        {
            _authorizeTokenService = authorizeTokenService;
            _secureStorageService = secureStorageService;
            _deviceIdService = deviceIdService;
            _appConfiguration = appConfiguration;
        }

        public async Task<AccountDeviceInfo> GetAccountAndDeviceInformation()
        {
            // Starts the retry count at zero; each successful re-authentication passes the count
            // to ReAuthenticate and adds one before repeating the call.
            return await GetAccountAndDeviceInformation(0);
        }

        private async Task<AccountDeviceInfo> GetAccountAndDeviceInformation(int retryCount)
        {
            // Without a session or a stored account no request is sent: an unauthenticated message
            // is published and null returned.
            var sessionResult = await TryGetSessionId();
            if (!sessionResult.Success)
            {
                _mvxMessenger.Publish(new ApiUnAuthenticatedMessage(this));
                return null;
            }

            var accountResult = GetUserAccount();
            if (!accountResult.Success)
            {
                _mvxMessenger.Publish(new ApiUnAuthenticatedMessage(this));
                return null;
            }
        
            var request = new GetAccountAndDeviceInformationRequest 
            {
                deviceID = _deviceIdService.GetDeviceId(),
                sessionID = sessionResult.SessionId,
                userName  = accountResult.UserAccount.EmailAddress,
				appid = _appConfiguration.AppId
            };

            var response = await PostAsync<GetAccountAndDeviceInformationResponse>(ApiConfiguration.GetAccountAndDeviceInformationUrl, request);

            // A null response comes back as null without publishing anything, unlike a missing
            // session.
            if(response == null) return null;

            // The recursive call fetches a fresh session ID, so the repeated request carries the
            // renewed session. If re-authentication fails, control falls through to the next
            // check, which publishes because SessionExpired differs from InformationRetrieved.
            if(response.Response == Models.ManageAccount.ManageAccountResponseEnum.SessionExpired)
            {
                var reAuthResult = await ReAuthenticate(retryCount);
                if (reAuthResult.Success)
                {
                    retryCount++;
                    return await GetAccountAndDeviceInformation(retryCount);
                }
            }

            if (response.Response != ManageAccountResponseEnum.InformationRetrieved)
            {
                _mvxMessenger.Publish(new ApiUnAuthenticatedMessage(this));
            }

            // Any response that reaches this point is returned, even after a message was
            // published, with PushEnabled copied from the reply.
            return new AccountDeviceInfo
            {
                PushEnabled = response.EnablePush
            };
        }

        public async Task<ManageAccountResponse> UpdatePushPreference(bool pushEnabled)
        {
            return await UpdatePushPreference(pushEnabled, 0);
        }

        private async Task<ManageAccountResponse> UpdatePushPreference(bool pushEnabled, int retryCount)
        {
            var sessionResult = await TryGetSessionId();
            // Unlike the information call, a missing session or account returns null here without
            // publishing a message.
            if (!sessionResult.Success) return null;

            var accountResult = GetUserAccount();
            if (!accountResult.Success) return null;
        
            var request = new ManageAccountRequest()
            {
                EnablePush  = pushEnabled,
                RegistrationID  = _secureStorageService.GetPushToken(),
                RemoveDevice =  false,
                sessionID =  sessionResult.SessionId,
                userName  =  accountResult.UserAccount.EmailAddress,
                deviceID  =  _deviceIdService.GetDeviceId(),
				appid = _appConfiguration.AppId
            };

            var response = await PostAsync<ManageAccountResponse>(ApiConfiguration.ManageAccountUrl, request);
            
            if(response == null) return null;

            // If re-authentication fails, the SessionExpired response itself is returned to the
            // caller.
            if(response.Response == Models.ManageAccount.ManageAccountResponseEnum.SessionExpired)
            {
                var reAuthResult = await ReAuthenticate(retryCount);
                if (reAuthResult.Success)
                {
                    retryCount++;
                    return await UpdatePushPreference(pushEnabled, retryCount);
                }
            }

            return response;
        }

        /// <summary>
        /// Never retries after re-authentication. A missing session or account becomes a
        /// SessionExpired response rather than null.
        /// </summary>
        public async Task<UpdatePushTokenResponse> UpdatePushToken(string pushToken)
        {
            var sessionResult = await TryGetSessionId();
            if (!sessionResult.Success) return new UpdatePushTokenResponse(UpdatePushTokenResponseEnum.SessionExpired);

            var accountResult = GetUserAccount();
            if (!accountResult.Success) return new UpdatePushTokenResponse(UpdatePushTokenResponseEnum.SessionExpired);
        
            var request = new UpdatePushTokenRequest()
            {
                NewPushToken = pushToken,
                sessionID =  sessionResult.SessionId,
                userName  =  accountResult.UserAccount.EmailAddress,
                deviceID  =  _deviceIdService.GetDeviceId(),
				appid = _appConfiguration.AppId
            };

            var response = await PostAsync<UpdatePushTokenResponse>(ApiConfiguration.PushTokenUpdateUrl, request);

            // The needs-update flag is cleared only when the response exists and both its Success
            // value and its enum report success; otherwise the flag is left as it was.
            if (response != null && response.Success && response.UpdatePushTokenResponseEnum == UpdatePushTokenResponseEnum.Success)
            {
                _secureStorageService.SetPushTokenNeedsUpdateToApi(false);
            }

            return response;
        }

        public async Task<ManageAccountResponse> RemoveDeviceByApi()
        {
            // Session and account are read with out-parameter lookups, and failure of either
            // publishes an unauthenticated message before returning null.
            string sessionId;
            UserAccount account;

            if (!_authorizeTokenService.TryGetSessionId(out sessionId) ||
				!_secureStorageService.TryGetUserAccount (out account)) {
				_mvxMessenger.Publish(new ApiUnAuthenticatedMessage(this));
                return null;
            }

            // Posts to the same endpoint as the push preference update, but with RemoveDevice true
            // and push disabled; the response is returned unchanged with no SessionExpired
            // handling.
            var request = new ManageAccountRequest()
            {
                EnablePush  = false,
                RegistrationID  = _secureStorageService.GetPushToken(),
                RemoveDevice =  true,
                sessionID =  sessionId,
                userName  =  account.EmailAddress,
                deviceID  =  _deviceIdService.GetDeviceId(),
				appid = _appConfiguration.AppId
            };

            return await PostAsync<ManageAccountResponse>(ApiConfiguration.ManageAccountUrl, request);
        }
    }
}
