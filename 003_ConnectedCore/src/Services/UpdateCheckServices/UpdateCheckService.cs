/*
 * Builds the update-check URL from the configured service URL plus device and app query values,
 * then fetches an UpdateCheckResponse through the inherited GetAsync.
 */
using System;
using System.Threading.Tasks;
using Acr.MvvmCross.Plugins.DeviceInfo;
using Cirrious.CrossCore;
using Connected.Core.Configurations;
using Connected.Core.Helpers;
using Connected.Core.Models.UpdateCheck;

namespace Connected.Core.Services.UpdateCheckServices
{
    public class UpdateCheckService : HttpServiceBase, IUpdateCheckService
    {
        private readonly IDeviceIdService _deviceIdService;
        private readonly IHardwareOSRetrieveService _hardwareOsRetrieveService;
        private readonly IDeviceInfoService _deviceInfoService;

        public async Task<UpdateCheckResponse> GetUpdateCheckResponse()
        {
            // Device and app details are added to ApiConfiguration.UpdateCheckServiceUrl as
            // query-string values before the GET.
            var urlWithQueryString =
                DeviceQueryStringInfoHelper.AppendDeviceAndAppInformationToQueryString(
                    ApiConfiguration.UpdateCheckServiceUrl);

            return await GetAsync<UpdateCheckResponse>(urlWithQueryString);
        }
    }
}
