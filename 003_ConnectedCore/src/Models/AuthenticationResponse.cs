/*
 * Result of a login call: a session id, an outcome code and error texts. Errors is created empty
 * on first read, so it never reads as null, even when the JSON omits it.
 */
using System.Collections.Generic;
using Connected.Core.Models.LoginAuthentication;

namespace Connected.Core.Models
{
    public class AuthenticationResponse
    {
        private List<string> _errors;

        public string SessionID { get; set; }
        public AuthenticationResponseEnum AuthenticationResponseEnum { get; set; }

        public List<string> Errors
        {
            get { return _errors ?? (_errors = new List<string>()); }
            set { _errors = value; }
        }
    }
}
