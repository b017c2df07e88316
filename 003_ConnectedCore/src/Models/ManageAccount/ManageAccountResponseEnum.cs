namespace Connected.Core.Models.ManageAccount
{
	/// <summary>
	/// Response related to the authentication api
	/// </summary>
	public enum ManageAccountResponseEnum
	{
		/// <summary>
		/// Response isn't part of the enum
		/// </summary>
		Undefined,

		/// <summary>
		/// The mobile device couln't be found.
		/// </summary>
		DeviceNotFound = 1,

		/// <summary>
		/// One or more request parameters are missing.
		/// </summary>
		ParametersIncomplete = 2,

		/// <summary>
		/// The mobile device is removed for push notifications.
		/// </summary>
		DeviceRemoved = 3,

		/// <summary>
		/// The mobile device preferences (e.g. push action) are updated.
		/// </summary>
		DeviceUpdated = 4,

		/// <summary>
		/// Information is retrieved
		/// </summary>
		InformationRetrieved = 5,

		/// <summary>
		/// Session expired
		/// </summary>
		SessionExpired = 6,

		/// <summary>
		/// Call isn't implemented for the active API.
		/// </summary>
		MethodUnavailable = 990
	}
}
