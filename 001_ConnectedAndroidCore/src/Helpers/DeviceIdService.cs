/*
 * Supplies device identity details from Android system APIs. The device ID is rebuilt on each call
 * from hashes of the telephony device ID, the SIM serial and the Android ID. Any of these that is
 * missing counts as an empty string.
 */
using Android.Content;
using Android.Provider;
using Android.Telephony;
using Connected.Core.Services;
using Application = Android.App.Application;

namespace Connected.Android.Core.Helpers
{
    public class DeviceIdService : IDeviceIdService
    {
        public string GetDeviceId()
        {
            var deviceService = ((TelephonyManager)Application.Context.GetSystemService(Context.TelephonyService));

            var tmDevice = deviceService.DeviceId ?? "";
            var tmSerial = deviceService.SimSerialNumber ?? "";
            var androidId = Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId) ?? "";
           
            // The Android ID hash forms the high half of the UUID. The device hash is shifted up
            // 32 bits and ORed with the serial hash to form the low half.
            var deviceUuid = new Java.Util.UUID(androidId.GetHashCode(), ((long)tmDevice.GetHashCode() << 32) | tmSerial.GetHashCode());

            return deviceUuid.ToString();
        }

        public string GetDeviceOsVersion()
        {
            return global::Android.OS.Build.VERSION.Release;
        }

        public string GetDeviceName()
        {
            return global::Android.OS.Build.Model;
        }
    }
}
