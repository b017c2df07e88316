using System.Threading.Tasks;
using Connected.Core.Models;

namespace Connected.Core.Services
{
	/// <summary>
	/// Sends the credentials to the API and returns the raw authentication response.
	/// </summary>
	public interface IAuthenticationService
	{
		#region Methods

		/// <summary>
		/// Performs the login for the given credentials
		/// </summary>
		/// <param name="emailAddress">email address to login</param>
		/// <param name="password">password to login</param>
		/// <returns>
		/// The login.
		/// </returns>
		Task<AuthenticationResponse> Login(string emailAddress, string password);

		#endregion Methods
	}
}
