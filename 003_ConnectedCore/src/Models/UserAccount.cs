/*
 * The email and password that secure storage gives back as the user account.
 */
namespace Connected.Core.Models
{
    public class UserAccount
    {
        public string EmailAddress { get; set; }
        public string Password { get; set; }
    }
}
