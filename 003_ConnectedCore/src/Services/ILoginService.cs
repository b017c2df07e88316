using System.Linq;
using System.Threading.Tasks;
using Connected.Core.Models;
using Connected.Core.Models.LoginAuthentication;

namespace Connected.Core.Services
{
	/// <summary>
	/// Implementations store the credentials after logging in, so later starts can log in
	/// automatically.
	/// </summary>
	public interface ILoginService
	{
		/// <summary>
		/// Attempts to login with the stored credentials.
		/// </summary>
		/// <returns><c>true</c> if logging in was successful; otherwise, <c>false</c>.</returns>
		Task<bool> TryLoginWithStoredCredentials();

		/// <summary>
		/// Logins with the credentials given and stores them in SecureStorage.
		/// </summary>
		/// <returns><c>true</c> if login was successful; otherwise, <c>false</c>.</returns>
		/// <param name="emailAddress">Email address.</param>
		/// <param name="password">Password.</param>
		Task<LoginResponseResult> Login(string emailAddress, string password);

		/// <summary>
		/// Logins with the user credentails from the portablesetting
		/// Uses the Login method of this class, so credentials will be stored locally
		/// </summary>
		/// <returns></returns>
		Task<LoginResponseResult> DirectLogin();

	}
}
