using System.Threading.Tasks;

namespace Connected.Core.Services.PushTokens
{
	/// <summary>
	/// Services that checks for push token updates and sends them to the API
	/// </summary>
	public interface IPushTokenService
	{
		/// <summary>
		/// Processes new received push tokens.
		/// </summary>
		/// <returns>Task with continuing work</returns>
		/// <param name="deviceTokenString">String with device token received from OS</param>
		Task ProcessNewReceivedPushToken(string deviceTokenString);

		/// <summary>
		/// Updates the push token.
		/// </summary>
		/// <returns>The push token.</returns>
		Task UpdatePushToken();
	}
}
