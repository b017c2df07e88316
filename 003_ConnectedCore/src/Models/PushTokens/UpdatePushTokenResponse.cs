/*
 * Result of a push token update. JSON deserialization uses the parameterless constructor. The
 * other constructor sets only the result code, leaving Success false.
 */
namespace Connected.Core.Models.PushTokens
{
    public class UpdatePushTokenResponse
    {
        public UpdatePushTokenResponse()
        {
        }

        public UpdatePushTokenResponse(UpdatePushTokenResponseEnum updatePushTokenResponseEnum)
        {
            UpdatePushTokenResponseEnum = updatePushTokenResponseEnum;
        }

        public bool Success { get; set; }
        public UpdatePushTokenResponseEnum UpdatePushTokenResponseEnum { get; set; }
    }
}
