using Connected.Core.Models;

namespace Connected.Core.Services
{
    /// <summary>
    /// Outcome of the session and account look-ups of AuthorizedServiceBase.
    /// </summary>
    public class AuthorizationResult
    {
        public bool Success { get; set; }
        public string SessionId { get; set; }
        public UserAccount UserAccount { get; set; }
    }
}
