namespace Connected.Core.Models.CalendarItems
{
	/// <summary>
	/// Response enums based on the API josn response from calendaritems/get.json
	/// </summary>
	public enum CalendaritemsResponseEnum
	{
		/// <summary>
		/// Response isn't part of the enum
		/// </summary>
		Undefined,

		/// <summary>
		/// Success
		/// </summary>
		Success = 1,

		/// <summary>
		/// One or more parameters are missing.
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
