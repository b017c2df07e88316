using System;
using Acr.MvvmCross.Plugins.DeviceInfo;
using Cirrious.CrossCore;
using Connected.Core.Configurations;
using Connected.Core.Services;

namespace Connected.Core.Helpers
{
    public static class DeviceQueryStringInfoHelper
    {
        /// <summary>
        /// Appends the device id, device name, OS version, device tag, app id and app version, after
        /// "?" or, when the URL has a query already, after "&amp;".
        /// </summary>
        public static string AppendDeviceAndAppInformationToQueryString(string url)
        {
            var deviceIdService = Mvx.Resolve<IDeviceIdService>();
            var hardwareOsRetrieveService = Mvx.Resolve<IHardwareOSRetrieveService>();
            var appConfiguration = Mvx.Resolve<IAppConfiguration>();
            var deviceInfoService = Mvx.Resolve<IDeviceInfoService>();

            var queryString = string.Format("deviceId={0}&deviceName={1}&osVersion={2}&deviceTag={3}&appId={4}&appVersion={5}",
                Uri.EscapeDataString(deviceIdService.GetDeviceId()),
                Uri.EscapeDataString(deviceIdService.GetDeviceName()),
                Uri.EscapeDataString(deviceIdService.GetDeviceOsVersion()),
                Uri.EscapeDataString(hardwareOsRetrieveService.GetDeviceTag()),
                appConfiguration.AppId,
                Uri.EscapeDataString(deviceInfoService.AppVersion));

            return url + (url.Contains("?") ? "&" : "?") + queryString;
        }
    }
}
