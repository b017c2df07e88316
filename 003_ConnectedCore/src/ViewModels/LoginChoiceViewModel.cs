using System;
using System.Linq;
using Acr.MvvmCross.Plugins.UserDialogs;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Connected.Core;
using Connected.Core.Configurations;
using Connected.Core.Messages;
using Connected.Core.Models;
using Connected.Core.Models.LoginAuthentication;
using Connected.Core.Services;
using Connected.Core.Services.Storage;

namespace Connected.Core.ViewModels
{
    /// <summary>
    /// Screen that offers direct login with the configured account or a personal account, and tries
    /// direct login on start when the stored account is the configured one.
    /// </summary>
    public class LoginChoiceViewModel : BaseMvxViewModel
    {
        #region FIELDSPRIVATE
        private readonly ISecureStorageService _secureStorageService;
        private readonly ILoginService _loginService;
        private readonly IAuthorizeTokenService _authorizeTokenService;
        private readonly IParameterCacheService _parameterCacheService;
        private readonly IAppConfiguration _appConfiguration;
        private MvxCommand _directLoginCommand;
        private MvxCommand _proAccountLoginCommand;
        #endregion FIELDSPRIVATE

        #region CONSTRUCTOR
        public LoginChoiceViewModel(IUserDialogService dialogService, IMvxMessenger mvxMessenger,
            ISecureStorageService secureStorageService,
            ILoginService loginService,
            IAuthorizeTokenService authorizeTokenService,
            IParameterCacheService parameterCacheService,
            IAppConfiguration appConfiguration) : base(dialogService, mvxMessenger, false)
        {
            _parameterCacheService = parameterCacheService;
            _appConfiguration = appConfiguration;
            _authorizeTokenService = authorizeTokenService;
            _secureStorageService = secureStorageService;
            _loginService = loginService;
        }
        #endregion CONSTRUCTOR

        #region METHODPRIVATE
        
        /// <summary>
        /// Try to auto login if the old user matches with the direct login setting in the config
        /// </summary>
        private async void TryToAutoLogin()
        {
            UserAccount userAccount;
            // Auto login only happens for the configured direct-login account; any other stored
            // account leaves the choice screen up.
            if (_secureStorageService.TryGetUserAccount(out userAccount) && IsDirectLoginUser(userAccount))
            {
                DirectLoginCommandExecute();
            }
        }
        
        #endregion METHODPRIVATE

        #region OVERRIDESPUBLIC

        /// <summary>
        /// Called when view model is loaded
        /// </summary>
        public override async void Start()
        {
            //no awaiting, just fire it
            PerformUpdateCheck();

            // Without a loaded API configuration the base URL is unknown, so no login is tried
            // yet.
            if (_parameterCacheService.ApiConfigurationLoaded)
            {
                //the apiBaseUrl is known, continue with the login process;
	            TryToAutoLogin();
            }
        }

        #endregion OVERRIDESPUBLIC

        #region PROPERTIES

        /// <summary>
        /// Gets the login command.
        /// </summary>
        /// <value>The login command.</value>
        public MvxCommand DirectLoginCommand
        {
            get
            {
                // The command is created once on first access and reused on later gets.
                return _directLoginCommand ?? (_directLoginCommand = new MvxCommand(DirectLoginCommandExecute));
            }
        }

        /// <summary>
        /// Logs in?
        /// </summary>
        private async void DirectLoginCommandExecute()
        {
            // The overlay stays up until the end of the method on both the success and failure
            // paths.
            ShowOverLayWithMessage("Inloggen...");

            LoginResponseResult loginResult = await _loginService.DirectLogin();

            if (loginResult.Success)
            {
                ShowViewModel<DashboardViewModel>();
            }
            else
            {
                // clear all data which can be used the next time you try.
                _secureStorageService.DeleteUserAccount();
                _authorizeTokenService.ClearSessionId();
                // The push token is marked for resending so it reaches the API again after the
                // next successful login.
                _secureStorageService.SetPushTokenNeedsUpdateToApi(true);
                _parameterCacheService.ClearCache();

                // One alert is shown per feedback message; with no messages the failure is silent.
                if (loginResult.FeedbackMessages.Any())
                {
                    foreach (var message in loginResult.FeedbackMessages)
                    {
                        DialogService.Alert(message, "Waarschuwing", "OK");
                    }
                }
            }
            HideOverLay();
        }

        /// <summary>
        /// Gets the login command.
        /// </summary>
        /// <value>The login command.</value>
        public MvxCommand ProAccountLoginCommand
        {
            get
            {
                // The command is created once on first access and reused on later gets.
                return _proAccountLoginCommand ?? (_proAccountLoginCommand = new MvxCommand(ProAccountLoginCommandExecute));
            }
        }

        /// <summary>
        /// Logs in?
        /// </summary>
        private void ProAccountLoginCommandExecute()
        {
            // Passes default options, so the login screen shows its controls instead of logging in
            // directly.
            ShowViewModel<LoginViewModel>(new LoginViewOptions());
        }


        #endregion PROPERTIES


        /// <summary>
        /// Determains if the user is a direct login user based on the config settings and the given user
        /// </summary>
        /// <param name="userAccount">a user account objec to compare against the config user</param>
        /// <returns>boolean, true if the given user is a ddirect login user</returns>
        private bool IsDirectLoginUser(UserAccount userAccount)
        {
            // Ordinal, case-sensitive comparison; an address that differs only in case does not
            // count as the direct-login user.
            return string.Equals(_appConfiguration.DirectLoginUsername, userAccount.EmailAddress);
        }
    }
}
