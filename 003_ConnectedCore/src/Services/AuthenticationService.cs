/*
 * Signs a user in. It fills an AuthenticationRequest with the given email and password, this
 * device's id and tag, and the app id, then posts it as JSON to the authentication URL.
 */
using System.Threading.Tasks;
using Connected.Core.Configurations;
using Connected.Core.Models;

namespace Connected.Core.Services
{
    public class AuthenticationService : HttpServiceBase, IAuthenticationService
    {
        private readonly IDeviceIdService _deviceIdService;
        private readonly IHardwareOSRetrieveService _hardwareOsRetrieveService;
        private readonly IAppConfiguration _appConfiguration;

        public AuthenticationService(IDeviceIdService deviceIdService, IHardwareOSRetrieveService hardwareOsRetrieveService, IAppConfiguration appConfiguration)
        {
            _deviceIdService = deviceIdService;
            _hardwareOsRetrieveService = hardwareOsRetrieveService;
            _appConfiguration = appConfiguration;
        }

        public async Task<AuthenticationResponse> Login(string emailAddress, string password)
        {
            var request = new AuthenticationRequest
            {
                userName = emailAddress,
                password = password,
                deviceID = _deviceIdService.GetDeviceId(),
                deviceTag = _hardwareOsRetrieveService.GetDeviceTag(),
                appid = _appConfiguration.AppId
            };

            // Gives null when the server can't be reached or answers with an error status, after
            // HttpServiceBase publishes a message. Callers must check for null before reading
            // SessionID.
            return await PostAsync<AuthenticationResponse>(ApiConfiguration.AuthenticationServiceUrl, request);
        }
    }
}
