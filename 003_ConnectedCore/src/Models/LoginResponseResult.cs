/*
 * Login outcome with feedback texts. Passing errors always means failure and copies them into a
 * new list. The bool constructor starts with no messages.
 */
using System.Collections.Generic;
using System.Linq;

namespace Connected.Core.Models
{
    public class LoginResponseResult
    {
        public LoginResponseResult(bool success)
        {
            Success = success;
            FeedbackMessages = new List<string>();
        }

        public LoginResponseResult(IEnumerable<string> errors)
        {
            Success = false;
            FeedbackMessages = errors.ToList();
        }

        public bool Success { get; private set; }
        public List<string> FeedbackMessages { get; private set; }
    }
}
