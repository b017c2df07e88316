/*
 * Runs the settings screen: it loads the push preference and the app version when Init is called,
 * sends changes of the push switch to the account service, and logs the user off. The
 * _skipPushUpdateCall flag lets code assign PushEnabled without sending another update; it is set
 * just before such an assignment and the setter consumes it. Log off waits for the device to be
 * removed through the API, then clears local account data, the session and the parameter cache
 * before navigating to LoginChoiceViewModel.
 */
using System;

using Acr.MvvmCross.Plugins.DeviceInfo;
using Acr.MvvmCross.Plugins.UserDialogs;

using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

using Connected.Core.Models.ManageAccount;
using Connected.Core.Services;
using Connected.Core.Services.ManageAccount;
using Connected.Core.Services.Storage;

namespace Connected.Core.ViewModels
{
    public class SettingsViewModel : BaseMvxViewModel
    {
        #region constructor
        public SettingsViewModel(IUserDialogService dialogService, IMvxMessenger mvxMessenger, IAuthorizeTokenService authorizeTokenService, ISecureStorageService secureStorageService, IManageAccountService manageAccountService, IDeviceInfoService deviceInfoService, IParameterCacheService parameterCacheService) 
            : base(dialogService, mvxMessenger, true)
        {    
            _authorizeTokenService = authorizeTokenService;
            _secureStorageService = secureStorageService;
            _manageAccountService = manageAccountService;
            _deviceInfoService = deviceInfoService;
            _parameterCacheService = parameterCacheService;
        }
        #endregion
        
        #region Services
        private readonly IAuthorizeTokenService _authorizeTokenService;
        private readonly ISecureStorageService _secureStorageService;
        private readonly IManageAccountService _manageAccountService;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IParameterCacheService _parameterCacheService;
        #endregion
        #region Switches
        /// <summary>
        /// One-shot flag: when true, the next PushEnabled assignment does not send an update and
        /// resets the flag instead.
        /// </summary>
        private bool _skipPushUpdateCall;

        private bool _pushEnabled;
        public bool PushEnabled
        {
            set
            {
                _pushEnabled = value;
                RaisePropertyChanged(() => PushEnabled);
                // An assignment from the view sends the new value; a flagged assignment from code
                // only consumes the flag.
                if (!_skipPushUpdateCall)
                    UpdatePushPreference();
                else
                    _skipPushUpdateCall = false;
            }
            get
            {
                return _pushEnabled;
            }
        }

        private async void UpdatePushPreference()
        {
            // Set before the await so that the assignment of the server's answer below does not
            // start another update.
            _skipPushUpdateCall = true;
            ShowOverlay = true;
            var accountResult = await _manageAccountService.UpdatePushPreference(PushEnabled);

            // The alert shows when there is no result or the response is not DeviceUpdated; a
            // non-null result is still applied below, so the switch shows the server's value.
            if (accountResult == null || accountResult.Response != ManageAccountResponseEnum.DeviceUpdated)
            {
                DialogService.Alert("Het bijwerken van uw push-voorkeur is niet gelukt. Probeer het nog een keer.");
            }
            if(accountResult != null)
            {
                // For example, if the user turns push on and the server returns EnablePush false,
                // the switch goes back off and the setter consumes the flag.
                PushEnabled = accountResult.EnablePush;
            }
            else
            {
                // No answer to assign, so the next user toggle is sent again.
                _skipPushUpdateCall = false;
            }
            ShowOverlay = false;
        }
        #endregion
        #region Change view related stuff

        private string _versionText;
        public string VersionText
        {
            set
            {
                _versionText = value;
                RaisePropertyChanged(() => VersionText);
            }
            get
            {
                return _versionText;
            }
        }
        #endregion

        #region LogoffCommand
        private MvxCommand _logOffCommand;
        public MvxCommand LogOffCommand
        {
            get
            {
                return _logOffCommand ??
                       (_logOffCommand =
                               new MvxCommand(LogOffCommandExecute));
            }
        }

        private async void LogOffCommandExecute()
        {            
            ShowOverLayWithMessage("Bezig met uitloggen");
          
            // Awaited so the device is removed through the API before local account data and the
            // session are cleared.
            await _manageAccountService.RemoveDeviceByApi();

            _secureStorageService.DeleteUserAccount();
            _authorizeTokenService.ClearSessionId();
            // Flags the stored push token for update to the API.
            _secureStorageService.SetPushTokenNeedsUpdateToApi(true);
            _parameterCacheService.ClearCache();

            HideOverLay();
            ShowViewModel<LoginChoiceViewModel>(true);
        }

        #endregion
        #region LoadStuff
        public async void Init()
        {
            LoadCurrentSettings();
        }

        private async void LoadCurrentSettings() 
        {
            ShowOverlay = true;
            var accountInformationObject = await _manageAccountService.GetAccountAndDeviceInformation();
            if (accountInformationObject != null)
            {
                // Set so that showing the stored value does not send it back as an update; if no
                // information returns, the flag and switch are left as they were.
                _skipPushUpdateCall = true;
                PushEnabled = accountInformationObject.PushEnabled;
            }
            // The version text is set even when no account information was returned.
            VersionText = _deviceInfoService.AppVersion;
            ShowOverlay = false;
        }
        #endregion
    }
}
