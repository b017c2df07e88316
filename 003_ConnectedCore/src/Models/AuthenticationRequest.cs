/*
 * Body that AuthenticationService posts as JSON, with the lower-case property names sent exactly
 * as written.
 */
namespace Connected.Core.Models
{
    public class AuthenticationRequest
    {
        public string userName { get; set; }
        public string password { get; set; }
        public string deviceID { get; set; }
        public string deviceTag { get; set; }
        public int appid { get; set; }
    }
}
