namespace Connected.Core.Models.Messages
{
	/// <summary>
	/// These codes differ from the other enums: here 1 is ParametersIncomplete and 2 is Success.
	/// </summary>
	public enum DeleteMessageResponseEnum
	{
		/// <summary>
		/// Request is not defined in servicedocument
		/// </summary>
		Undefined,

		/// <summary>
		/// One or more request parameters are missing.
		/// </summary>
		ParametersIncomplete = 1,

		/// <summary>
		/// Request completed successfully
		/// </summary>
		Success = 2,

		/// <summary>
		/// Session expired
		/// </summary>
		SessionExpired = 3,

		/// <summary>
		/// One or more request parameters are missing.
		/// </summary>
		ErrorRequest = 4,

		/// <summary>
		/// Call isn't implemented for the active API.
		/// </summary>
		MethodUnavailable = 990
	}
}
