/*
 * Whether an update is available, with a message and a market URL.
 */
namespace Connected.Core.Models.UpdateCheck
{
    public class UpdateCheckResponse
    {
        public bool IsUpdateAvailable { get; set; }
        public string FeedMessage { get; set; }
        public string UrlMarket { get; set; }
    }
}
