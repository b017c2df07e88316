/*
 * Asks the server to delete one message and reports the outcome as a bool. It needs a stored
 * session id first. With none, or when the server answers that the session expired, it publishes
 * an unauthenticated message on the messenger inherited from the base class and returns false, so
 * listeners can react to the lost session.
 */
using System;
using System.Threading.Tasks;
using Acr.MvvmCross.Plugins.DeviceInfo;
using Connected.Core.Configurations;
using Connected.Core.EventMessaging;
using Connected.Core.Helpers;
using Connected.Core.Models;
using Connected.Core.Models.Messages;
using Connected.Core.Services.Storage;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

namespace Connected.Core.Services.Messages
{
    public class DeleteMessageService : AuthorizedServiceBase, IDeleteMessageService
    {
        private readonly IAuthorizeTokenService _authorizeTokenService;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IDeviceIdService _deviceIdService;

        public DeleteMessageService( IAuthorizeTokenService authorizeTokenService, 
            IDeviceInfoService deviceInfoService,
            ILoginService loginService,
            ISecureStorageService storageService,
            IDeviceIdService deviceIdService )
            : base( authorizeTokenService, loginService, storageService )
        {
            _authorizeTokenService = authorizeTokenService;
            _deviceInfoService = deviceInfoService;
            _deviceIdService = deviceIdService;
        }

        public async Task<bool> DeleteMessage(int messageId)
        {
            string sessionId;
            // Checked before the request is built, because the request carries the session id;
            // with no id, no network call is made.
            if ( !_authorizeTokenService.TryGetSessionId( out sessionId ) )
            {
                _mvxMessenger.Publish( new ApiUnAuthenticatedMessage( this ) );
                return false;
            }

            // The request pairs the message id with this device's id and the session id, and sends
            // userName as an empty string.
            var request = new DeleteMessageRequest
            {
                MessageId = messageId,
                deviceID = _deviceIdService.GetDeviceId(),
                sessionID = sessionId,
                userName = "",
            };
           
            // A failed call gives null and counts as not deleted.
            var response =  await PostAsync<DeleteMessageResponse>( ApiConfiguration.MessageServiceDeleteMessageUrl, request );
            if ( response == null ) return false;
            // Only SessionExpired is treated as a failure here; every other enum value falls
            // through to return true, whatever it means.
            if ( response.DeleteMessageResponseEnum == DeleteMessageResponseEnum.SessionExpired )
            {
                _mvxMessenger.Publish( new ApiUnAuthenticatedMessage( this ) );
                return false;
            }

            return true;
        }
    }
}
