/*
 * Holds the fixed values for this build. AppId goes out with logins and device queries.
 * ApplicationName picks this app's base URL out of the API config. The class also holds the direct
 * login account and the accent colour.
 */
using Connected.Core.Configurations;
using Connected.Core.Models;

namespace Connected.Android.EldeRia.Configuration
{
    /// <summary>
    /// Settings of the EldeRia build, with the account its direct login uses.
    /// </summary>
    public class AppConfiguration : IAppConfiguration
    {
        public int AppId
        {
            get { return 1; }
        }

        public string ApplicationName
        {
            get { return "EldeRia"; }
        }

        public string DirectLoginUsername
        {
            get { return "elderia@example.org"; }
        }

        public string DirectLoginPassword
        {
            get { return "EldeRia2014"; }
        }

        public RgbProfile AppAccentColor
        {
            get { return new RgbProfile(0, 102, 153); }
        }
    }
}
