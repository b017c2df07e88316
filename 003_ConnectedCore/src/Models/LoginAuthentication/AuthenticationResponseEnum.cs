namespace Connected.Core.Models.LoginAuthentication
{
	/// <summary>
	/// Values 1 to 6 and 990 are the API codes; any other value stays Undefined (0).
	/// </summary>
	public enum AuthenticationResponseEnum
	{
		/// <summary>
		/// Response isn't part of the enum
		/// </summary>
		Undefined,

		/// <summary>
		/// The authentication succeeded.
		/// </summary>
		AuthenticationSuccesfull = 1,

		/// <summary>
		/// One or more parameters are missing.
		/// </summary>
		ParametersIncomplete = 2,

		/// <summary>
		/// Invalid e-mail address and/or password. 
		/// </summary>
		InvalidUsernameOrPassword = 3,

		/// <summary>
		/// The mobile device is blocked for this user account.
		/// </summary>
		DeviceBlockedForUser = 4,

		/// <summary>
		/// The user account has not been activated.
		/// </summary>
		AccountNotActivated = 5,

		/// <summary>
		/// The user is not allowed to use any mobile app.
		/// </summary>
		AppUsageNotAllowed = 6,

		/// <summary>
		/// Call isn't implemented for the active API.
		/// </summary>
		MethodUnavailable = 990
	}
}
