/*
 * Options for showing the login view, holding one direct-login flag.
 */
namespace Connected.Core.Messages
{
    public class LoginViewOptions
    {
        public bool DirectLogin { get; set; }
    }
}
