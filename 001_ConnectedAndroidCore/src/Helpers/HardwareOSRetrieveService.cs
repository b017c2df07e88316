/*
 * Returns a fixed device tag string for the Android platform.
 */
using Connected.Core.Services;

namespace Connected.Android.Core.Helpers
{
    public class HardwareOSRetrieveService : IHardwareOSRetrieveService
    {
        public string GetDeviceTag()
        {
            return "ANDROID-GCM";
        }
    }
}
