/*
 * Drives the dashboard screen: it loads the API configuration first and, only if that succeeds,
 * starts the stored-credential login, the checks for the information and deposit links, and the
 * update check. Login success turns on the message list and calendar buttons. A non-blank cached
 * URL parameter turns on the information or deposit button. Failures are sent as messenger
 * messages instead of being thrown. Tap commands open other view models, and the information and
 * deposit commands build a web view request from the cached URL parameter.
 */
using System;
using System.Threading.Tasks;
using Acr.MvvmCross.Plugins.UserDialogs;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Connected.Core.EventMessaging;
using Connected.Core.Helpers;
using Connected.Core.Services;
using Connected.Core.Services.ApiConfigurations;

namespace Connected.Core.ViewModels
{
    public class DashboardViewModel : BaseMvxViewModel
    {
        /// <summary>
        /// Injected cache for the API-configuration flag and the URL parameters behind the
        /// information and deposit buttons.
        /// </summary>
        private readonly IParameterCacheService _parameterCacheService;
        private readonly IDeviceIdService _deviceIdService;
        private MvxCommand _messagesTappedCommand;
        private MvxCommand _calendarTappedCommand;
        private MvxCommand _informationTappedCommand;
        private MvxCommand _uitkeringenTappedCommand;
        private MvxCommand<string> _tileTappedCommand;
        private MvxCommand _settingsTappedCommand;
        /// <summary>
        /// The four button flags start false, so their buttons stay off until a load step turns
        /// them on.
        /// </summary>
        private bool _informationButtonEnabled;
        private bool _depositButtonEnabled;
        private bool _messageListButtonEnabled;
        private bool _calendarButtonEnabled;

        public DashboardViewModel(IUserDialogService userDialogService, IMvxMessenger mvxMessenger, IDeviceIdService deviceIdService, IParameterCacheService parameterCacheService) : base(userDialogService, mvxMessenger, true)
        {
            _deviceIdService = deviceIdService;
            _parameterCacheService = parameterCacheService;
        }

        public async void Init()
        {
            // Everything else depends on the base URL, so this await must finish before login or
            // the parameter lookups start.
            var configurationLoaded = await PreLoadApiConfig();
            if (configurationLoaded)
            {
                // These calls are async void and are not awaited, so they run concurrently and may
                // finish in any order, and their exceptions do not come back to Init.
                DirectLoginAuthenticate();
                PreloadParameterDependantButtons();
                //Update checker
                PerformUpdateCheck();
            }
            else
            {
                // Sent both when the configuration reports false and when loading threw, because
                // PreLoadApiConfig maps exceptions to false.
                MvxMessenger.Publish(new ApiConfigNotLoadedMessage(this));
            }
        }

        public override async void Start()
        {
            base.Start();
            // Reads the device id. The result is not used here.
            _deviceIdService.GetDeviceId();
        }

        private async void DirectLoginAuthenticate()
        {
            var loginService = Mvx.Resolve<ILoginService>();
            // The stored account: the preset one from the app start, or the user's own.
            var loginSucceeded = await loginService.TryLoginWithStoredCredentials();

            // On failure the message list and calendar flags keep their earlier values (false
            // unless set before), and the app is asked to re-authenticate.
            if (!loginSucceeded)
            {
                MvxMessenger.Publish(new ReAuthenticateMessage(this));
                return;
            }

            MessageListButtonEnabled = true;
            CalendarButtonEnabled = true;
        }

        /// <summary>
        /// Returns true only when the base URL was loaded and set. Any exception, including a
        /// failed container resolve, returns false.
        /// </summary>
        private async Task<bool> PreLoadApiConfig()
        {
            try
            {
                var apiConfigurationLoadService = Mvx.Resolve<IApiConfigurationService>();
                var configurationLoaded = await apiConfigurationLoadService.LoadAndSetBaseUrlFromConfig();

                var parameterService = Mvx.Resolve<IParameterCacheService>();
                // The result is stored on the parameter cache service resolved from the container
                // before it is returned, so the cache knows whether a configuration is present.
                parameterService.ApiConfigurationLoaded = configurationLoaded;

                return configurationLoaded;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The two lookups run one after the other. Each can only enable its button: a blank or
        /// whitespace value leaves the flag as it was and never sets it to false.
        /// </summary>
        public async void PreloadParameterDependantButtons()
        {
            var depositUrlParameter = await _parameterCacheService.GetDepositDayUrlParameterCached();
            if (!string.IsNullOrWhiteSpace(depositUrlParameter))
            {
                DepositButtonEnabled = true;
            }

            var informationUrlParameter = await _parameterCacheService.GetInformationUrlParameterCached();
            if (!string.IsNullOrWhiteSpace(informationUrlParameter))
            {
                InformationButtonEnabled = true;
            }
        }

        #region Commands
        public MvxCommand MessagesTappedCommand
        {
            get
            {
                // Created on first read and reused afterwards, so every binding gets the same
                // command instance. The other command properties follow the same pattern.
                _messagesTappedCommand = _messagesTappedCommand ?? new MvxCommand(MessagesTappedCommandExecute);
                return _messagesTappedCommand;
            }
        }

        private void MessagesTappedCommandExecute()
        {
            ShowViewModel<MessageListViewModel>();
        }

        public MvxCommand CalendarTappedCommand
        {
            get
            {
                _calendarTappedCommand = _calendarTappedCommand ?? new MvxCommand(CalendarTappedCommandExecute);
                return _calendarTappedCommand;
            }
        }

        private void CalendarTappedCommandExecute()
        {
            ShowViewModel<CalendarViewModel>();
        }

        public MvxCommand InformationTappedCommand
        {
            get
            {
                _informationTappedCommand = _informationTappedCommand ?? new MvxCommand(InformationTappedCommandExecute);
                return _informationTappedCommand;
            }
        }

        /// <summary>
        /// Reads the cached parameter again at tap time instead of trusting the button flag. If the
        /// value is blank, the tap does nothing.
        /// </summary>
        private async void InformationTappedCommandExecute()
        {
            var informationUrlParameter = await _parameterCacheService.GetInformationUrlParameterCached();
            if (!string.IsNullOrWhiteSpace(informationUrlParameter))
            {
                // Device and app details are added to the query string of the cached URL before it
                // is handed to the web view.
                var informationUrl = Connected.Core.Helpers.DeviceQueryStringInfoHelper.AppendDeviceAndAppInformationToQueryString(informationUrlParameter);
                var informationParameters = new WebViewParameters(informationUrl, "Informatie")
                {
                    HideTitleWhenPossible = false,
                    OptionalLoadingMessage = "Gegevens ophalen",
                    OptionalTitleImageFileName = "information_title.png",
                    OptionalTitleIconType = Connected.Core.Enums.TitleIconType.Information
                };
                ShowViewModel<OnlineViewModel>(informationParameters);
            }
        }

        public MvxCommand UitkeringenTappedCommand
        {
            get
            {
                _uitkeringenTappedCommand = _uitkeringenTappedCommand ?? new MvxCommand(UitkeringenTappedCommandExecute);
                return _uitkeringenTappedCommand;
            }
        }

        private async void UitkeringenTappedCommandExecute()
        {
            // Same flow as the information command, but it uses the deposit-day parameter and the
            // deposit title and icon.
            var depositUrlParameter = await _parameterCacheService.GetDepositDayUrlParameterCached();
            if (!string.IsNullOrWhiteSpace(depositUrlParameter))
            {
                var depositUrl = Connected.Core.Helpers.DeviceQueryStringInfoHelper.AppendDeviceAndAppInformationToQueryString(depositUrlParameter);
                var depositParameters = new WebViewParameters(depositUrl, "Stortingsdatum")
                {
                    HideTitleWhenPossible = false,
                    OptionalLoadingMessage = "Gegevens ophalen",
                    OptionalTitleImageFileName = "deposit_title.png",
                    OptionalTitleIconType = Connected.Core.Enums.TitleIconType.Deposit
                };
                ShowViewModel<OnlineViewModel>(depositParameters);
            }
        }

        public MvxCommand<string> TileTappedCommand
        {
            get
            {
                _tileTappedCommand = _tileTappedCommand ?? new MvxCommand<string>(TileTappedCommandExecute);
                return _tileTappedCommand;
            }
        }

        /// <summary>
        /// The tile's command parameter is ignored, so every tile opens the message list, just like
        /// MessagesTappedCommand.
        /// </summary>
        private void TileTappedCommandExecute(string commandParameter)
        {
            ShowViewModel<MessageListViewModel>();
        }

        public MvxCommand SettingsTappedCommand
        {
            get
            {
                _settingsTappedCommand = _settingsTappedCommand ?? new MvxCommand(SettingsTappedCommandExecute);
                return _settingsTappedCommand;
            }
        }

        private void SettingsTappedCommandExecute()
        {
            ShowViewModel<SettingsViewModel>();
        }

        #endregion

        #region Properties

        public bool InformationButtonEnabled
        {
            set
            {
                // Raises the change notification only when the value actually changes. The other
                // three flags notify on every set, even when the value is the same.
                if (_informationButtonEnabled != value)
                {
                    _informationButtonEnabled = value;
                    RaisePropertyChanged(() => InformationButtonEnabled);
                }
            }
            get { return _informationButtonEnabled; }
        }

        public bool DepositButtonEnabled
        {
            get { return _depositButtonEnabled; }
            set
            {
                // Set by PreloadParameterDependantButtons only when the deposit URL parameter is
                // non-blank.
                _depositButtonEnabled = value;
                RaisePropertyChanged(() => DepositButtonEnabled);
            }
        }

        public bool MessageListButtonEnabled
        {
            get { return _messageListButtonEnabled; }
            set
            {
                // Set to true by DirectLoginAuthenticate after a successful stored-credential
                // login.
                _messageListButtonEnabled = value;
                RaisePropertyChanged(() => MessageListButtonEnabled);
            }
        }

        public bool CalendarButtonEnabled
        {
            get { return _calendarButtonEnabled; }
            set
            {
                _calendarButtonEnabled = value;
                RaisePropertyChanged(() => CalendarButtonEnabled);
            }
        }

        #endregion
    }
}
