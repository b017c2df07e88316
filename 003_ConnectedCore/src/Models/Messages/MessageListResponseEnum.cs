namespace Connected.Core.Models.Messages
{
	/// <summary>
	/// Messages api enums.
	/// </summary>
	public enum MessageListResponseEnum
	{
		/// <summary>
		/// Request is not defined in servicedocument
		/// </summary>
		Undefined,

		/// <summary>
		/// Request completed successfully
		/// </summary>
		Success = 1,

		/// <summary>
		/// Parameters where incomplete
		/// </summary>
		ParametersIncomplete = 2,

		/// <summary>
		/// The user's session has expired.
		/// </summary>
		SessionExpired = 3,

		/// <summary>
		/// Call isn't implemented for the active API.
		/// </summary>
		MethodUnavailable = 990
	}
}
