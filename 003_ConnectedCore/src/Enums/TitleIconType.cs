namespace Connected.Core.Enums
{
	/// <summary>
	/// Type of model shown for title icon
	/// </summary>
	public enum TitleIconType
	{
		/// <summary>
		/// Unknown information type
		/// </summary>
		Undefined,

		/// <summary>
		/// Shows a message icon
		/// </summary>
		Message,

		/// <summary>
		/// Shows a calendar icon
		/// </summary>
		Calendar,

		/// <summary>
		/// Shows a Information icon
		/// </summary>
		Information,

		/// <summary>
		/// Shows a deposit icon
		/// </summary>
		Deposit
	}
}
