/*
 * Holds the session id, which LoginChoiceViewModel clears when a direct login fails.
 */
namespace Connected.Core.Services.Storage
{
	public interface IAuthorizeTokenService
	{
		bool TryGetSessionId(out string sessionId);

		void ClearSessionId();

		void SetSessionId(string sessionId);
	}
}
