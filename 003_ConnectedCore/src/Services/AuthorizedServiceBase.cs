using System.Threading.Tasks;
using Connected.Core.Models;
using Connected.Core.Services.Storage;

namespace Connected.Core.Services
{
    /// <summary>
    /// Base for the calls that need a session: reads the stored session and account, and signs in
    /// again with the stored account when the server reports an expired session.
    /// </summary>
    public abstract class AuthorizedServiceBase : HttpServiceBase
    {
        /// <summary>
        /// ReAuthenticate signs in again only while the retry count is below this.
        /// </summary>
        public const int MaxReAuthenticateRetryCount = 3;

        private readonly IAuthorizeTokenService _authorizeTokenService;
        private readonly ILoginService _loginService;
        private readonly ISecureStorageService _secureStorageService;

        protected AuthorizedServiceBase(IAuthorizeTokenService authorizeTokenService, ILoginService loginService, ISecureStorageService secureStorageService)
        {
            _authorizeTokenService = authorizeTokenService;
            _loginService = loginService;
            _secureStorageService = secureStorageService;
        }

        /// <summary>
        /// The stored session id; without one, a sign-in with the stored account is tried first.
        /// </summary>
        protected async Task<AuthorizationResult> TryGetSessionId(int retryCount = 0)
        {
            var result = ReadSessionId();
            if (!result.Success && await _loginService.TryLoginWithStoredCredentials())
            {
                result = ReadSessionId();
            }
            return result;
        }

        protected AuthorizationResult GetUserAccount(int retryCount = 0)
        {
            UserAccount userAccount;
            var success = _secureStorageService.TryGetUserAccount(out userAccount) && userAccount != null;
            return new AuthorizationResult { Success = success, UserAccount = userAccount };
        }

        protected async Task<AuthorizationResult> ReAuthenticate(int retryCount)
        {
            if (retryCount >= MaxReAuthenticateRetryCount)
            {
                return new AuthorizationResult { Success = false };
            }

            _authorizeTokenService.ClearSessionId();
            var success = await _loginService.TryLoginWithStoredCredentials();
            return new AuthorizationResult { Success = success };
        }

        private AuthorizationResult ReadSessionId()
        {
            string sessionId;
            var success = _authorizeTokenService.TryGetSessionId(out sessionId) && !string.IsNullOrEmpty(sessionId);
            return new AuthorizationResult { Success = success, SessionId = sessionId };
        }
    }
}
