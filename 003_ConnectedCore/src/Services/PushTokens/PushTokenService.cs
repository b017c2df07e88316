/*
 * Saves a newly received device push token in secure storage and passes it to the account service.
 * ProcessNewReceivedPushToken always stores the token, but sends it only once the parameter cache
 * reports the API configuration loaded. UpdatePushToken sends the stored token later.
 */
using System;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Connected.Core.Services.ManageAccount;
using Connected.Core.Services.Storage;

namespace Connected.Core.Services.PushTokens
{
    public class PushTokenService : IPushTokenService
    {
        private readonly ISecureStorageService _secureStorageService;

        public PushTokenService(ISecureStorageService secureStorageService)
        {
            _secureStorageService = secureStorageService;
        }

        public async Task ProcessNewReceivedPushToken(string deviceTokenString)
        {
            bool isNewPushToken;
            // Storing comes before the configuration check, so a token that arrives early is kept
            // for UpdatePushToken.
            _secureStorageService.SetNewPushToken(deviceTokenString, out isNewPushToken);

            var parameterCacheService = Mvx.Resolve<IParameterCacheService>();
            if (!parameterCacheService.ApiConfigurationLoaded) return;
            var manageAccountService = Mvx.Resolve<IManageAccountService>();
            await manageAccountService.UpdatePushToken(deviceTokenString);

        }

        public async Task UpdatePushToken()
        {
            var currentDeviceTokenString = _secureStorageService.GetPushToken();

            // A null, empty or whitespace-only token means none was stored, so no request is made.
            if (string.IsNullOrWhiteSpace(currentDeviceTokenString)) return;

            var manageAccountService = Mvx.Resolve<IManageAccountService>();

            await manageAccountService.UpdatePushToken(currentDeviceTokenString);
        }
    }
}
