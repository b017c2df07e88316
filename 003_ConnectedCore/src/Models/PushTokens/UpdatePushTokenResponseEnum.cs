namespace Connected.Core.Models.PushTokens
{
	/// <summary>
	/// Enums that represent the API response codes
	/// </summary>
	public enum UpdatePushTokenResponseEnum
	{
		/// <summary>
		/// Unknown enum response
		/// </summary>
		Undefined,

		/// <summary>
		/// One or more request parameters are missing
		/// </summary>
		ParametersIncomplete = 1,

		/// <summary>
		/// Successfully updated
		/// </summary>
		Success = 2,

		/// <summary>
		/// Session expired, need to login again
		/// </summary>
		SessionExpired = 3
	}
}
