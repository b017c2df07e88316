/*
 * Logs a user in through the authentication service and, on success, sets the session id, saves
 * the credentials to secure storage and refreshes the push token. A rejected login instead clears
 * the session id and the stored account. DirectLogin and TryLoginWithStoredCredentials both route
 * through Login, so they share these side effects. Outcomes are returned as a LoginResponseResult
 * holding either a success flag or a list of error messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Connected.Core.Configurations;
using Connected.Core.Models;
using Connected.Core.Models.LoginAuthentication;
using Connected.Core.Services.PushTokens;
using Connected.Core.Services.Storage;

namespace Connected.Core.Services
{
    public class LoginService : ILoginService
    {
        private readonly IAuthenticationService _authenticationService;
        private readonly IAuthorizeTokenService _authorizeTokenService;
        private readonly ISecureStorageService _secureStorageService;
        private readonly IPushTokenService _pushTokenService;
        private readonly IAppConfiguration _appConfiguration;

        public LoginService(IAuthenticationService authenticationService,
                            IAuthorizeTokenService authorizeTokenService, 
                            ISecureStorageService secureStorageService, 
                            IPushTokenService pushTokenService, 
                            IAppConfiguration appConfiguration)
        {
            _authenticationService = authenticationService;
            _authorizeTokenService = authorizeTokenService;
            _secureStorageService = secureStorageService;
            _pushTokenService = pushTokenService;
            _appConfiguration = appConfiguration;
        }

        /// <summary>
        /// Takes its credentials from the app configuration rather than from the user or from
        /// storage.
        /// </summary>
        public async Task<LoginResponseResult> DirectLogin()
        {
            var emailAddress = _appConfiguration.DirectLoginUsername;
            var password = _appConfiguration.DirectLoginPassword;

            return await Login(emailAddress, password);
        }

        /// <summary>
        /// Returns true only when a stored account exists and logging in with it succeeds. Any
        /// error messages from that attempt are dropped, so callers get only the flag.
        /// </summary>
        public async Task<bool> TryLoginWithStoredCredentials()
        {
            Models.UserAccount storedUserAccount;
            if (_secureStorageService.TryGetUserAccount(out storedUserAccount))
            {
                var credentialsResult = await Login(storedUserAccount.EmailAddress, storedUserAccount.Password);
                if (credentialsResult.Success)
                {
                    return true;
                }
            }

            return false;
        }

        public async Task<LoginResponseResult> Login(string emailAddress, string password)
        {
            var response = await _authenticationService.Login(emailAddress, password);

            // A null response yields a failed result with no messages and leaves the session and
            // stored account unchanged.
            if (response == null)
            {
                return new LoginResponseResult(false);
            }
            // Service errors are passed back as they are, before the response enum is checked. The
            // session and stored account are left as they were.
            if (response.Errors.Any())
            {
                return new LoginResponseResult(response.Errors);
            }
            if (response.AuthenticationResponseEnum == AuthenticationResponseEnum.AuthenticationSuccesfull)
            {
                _authorizeTokenService.SetSessionId(response.SessionID);

                _secureStorageService.SetUserAccount(new UserAccount()
                {
                    EmailAddress = emailAddress,
                    Password = password
                });

                // This is awaited before the success result is built, so if it throws, the session
                // id and credentials stay set but Login does not return.
                await _pushTokenService.UpdatePushToken();

                return new LoginResponseResult(true);
            }
            var errors = new List<string>();

            // Any non-success enum value clears both the session id and the stored credentials
            // before a message is chosen.
            _authorizeTokenService.ClearSessionId();
            _secureStorageService.DeleteUserAccount();

            // Each known failure reason maps to its own user-facing Dutch message, and any other
            // value gets a generic failed-login message.
            if (response.AuthenticationResponseEnum == AuthenticationResponseEnum.AccountNotActivated)
            {
                errors.Add("Account is nog niet geactiveerd.");
            }
            else if (response.AuthenticationResponseEnum == AuthenticationResponseEnum.DeviceBlockedForUser)
            {
                errors.Add("Dit apparaat is geblokkeerd voor gebruik van de API.");
            }
            else if (response.AuthenticationResponseEnum == AuthenticationResponseEnum.InvalidUsernameOrPassword)
            {
                errors.Add("Onjuiste e-mail/wachtwoord combinatie.");
            }
            else
            {
                errors.Add("Inloggen niet gelukt.");
            }

            return new LoginResponseResult(errors);
        }
    }
}
