using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.MvvmCross.Plugins.UserDialogs;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Connected.Core.Configurations;
using Connected.Core.Helpers;
using Connected.Core.Messages;
using Connected.Core.Models;
using Connected.Core.Models.LoginAuthentication;
using Connected.Core.Services;
using Connected.Core.Services.Storage;

namespace Connected.Core.ViewModels
{
    /// <summary>
    /// Displays the login screen, when a user can not auto login
    /// </summary>
    public class LoginViewModel : BaseMvxViewModel
    {
        #region FIELDSPRIVATE
        private readonly ILoginService _loginService;
        private readonly IAuthorizeTokenService _authorizeTokenService;
        private readonly ISecureStorageService _secureStorageService;
        private readonly IAppConfiguration _appConfiguration;
        private bool _isLoading;
        private bool _hideControls;
        private MvxCommand _loginCommand;
        private string _emailAddress = string.Empty;
        private string _password = string.Empty;
        private bool _loginControlsEnabled = true;
        private string _progressText = String.Empty;
        private MvxCommand _toLoginCommand;

        #endregion FIELDSPRIVATE

        #region CONSTRUCTOR
        /// <summary>
        /// Login constructor, sets up dependencies
        /// </summary>
        /// <param name="loginService"></param>
        public LoginViewModel(IUserDialogService dialogService, IMvxMessenger mvxMessenger,
            ILoginService loginService,
            IAuthorizeTokenService authorizeTokenService,
            ISecureStorageService secureStorageService,
            IAppConfiguration appConfiguration) : base(dialogService, mvxMessenger, false)
        {
            _loginService = loginService;
            _authorizeTokenService = authorizeTokenService;
            _secureStorageService = secureStorageService;
            _appConfiguration = appConfiguration;
        }
        #endregion CONSTRUCTOR

        #region OVERRIDESPUBLIC

        /// <summary>
        /// With DirectLogin set the form stays hidden and the configured credentials are used;
        /// otherwise the form shows and a stored account, if any, is logged in automatically.
        /// </summary>
        public async void Init(LoginViewOptions loginViewOptions = null)
        {
            if (loginViewOptions != null && loginViewOptions.DirectLogin)
            {
                HideControls = true;
                // Here the login is awaited, while the stored-account path below runs without
                // awaiting.
                await AuthenticateUser(_appConfiguration.DirectLoginUsername, _appConfiguration.DirectLoginPassword);
            }
            else
            {
                HideControls = false;
                // if the user has logged in previously and the credentials are stored, then autologin
                UserAccount userAccount;
                if (_secureStorageService.TryGetUserAccount(out userAccount))
                {
                    // Not awaited, so Init returns before this login finishes.
                    AutoLoginViaCachedUserAccount(userAccount);
                }
            }
        }

        private async void AutoLoginViaCachedUserAccount(UserAccount userAccount)
        {
            await AuthenticateUser(userAccount.EmailAddress, userAccount.Password);
        }


        #endregion OVERRIDESPUBLIC

        #region PROPERTIES

        /// <summary>
        /// Email address property, used for display/edittext on view
        /// </summary>
        /// <value>The email address.</value>
        public string EmailAddress
        {
            get { return _emailAddress; }
            set
            {
                _emailAddress = value;
                RaisePropertyChanged(() => EmailAddress);
            }
        }

        /// <summary>
        /// Password property, used for display/edittext on view
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public bool LoginControlsEnabled
        {
            get { return _loginControlsEnabled; }
            set
            {
                _loginControlsEnabled = value;
                RaisePropertyChanged(() => LoginControlsEnabled);
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public bool HideControls
        {
            get { return _hideControls; }
            set
            {
                _hideControls = value;
                RaisePropertyChanged(() => HideControls);
            }
        }

        public string ProgressText
        {
            get { return _progressText; }
            set
            {
                _progressText = value;
                RaisePropertyChanged(() => ProgressText);
            }
        }

        /// <summary>
        /// Gets the login command.
        /// </summary>
        /// <value>The login command.</value>
        public MvxCommand LoginCommand
        {
            get
            {
                // The command is created once on first access and reused on later gets.
                return _loginCommand ?? (_loginCommand = new MvxCommand(LoginExecute));
            }
        }

        /// <summary>
        /// Gets the login command.
        /// </summary>
        /// <value>The login command.</value>
        public MvxCommand ToLoginCommand
        {
            get
            {
                return _toLoginCommand ?? (_toLoginCommand = new MvxCommand(ToLoginCommandExecute));
            }
        }

        /// <summary>
        /// Navigates to the login choice screen and clears the back stack
        /// </summary>
        public async void ToLoginCommandExecute()
        {
            // Clearing the back stack means back navigation cannot return to this screen.
            ShowViewModelAndClearBackStack<LoginChoiceViewModel>(null);
        }

        #endregion PROPERTIES

        #region METHODPRIVATE
        /// <summary>
        /// Sets the loading status.
        /// </summary>
        /// <param name="showLoading">If set to <c>true</c> show loading.</param>
        private void SetLoadingStatus(bool showLoading, string optionalLoadingMessage = "")
        {
            // This sets the overlay flags directly and does not go through ShowOverLayWithMessage.
            ShowOverlay = showLoading;

            OverlayMessage = optionalLoadingMessage;
            IsLoading = showLoading;
            // Inputs are disabled while loading and enabled again when loading ends.
            LoginControlsEnabled = !showLoading;
        }

        /// <summary>
        /// Logins the execute.
        /// </summary>
        private async void LoginExecute()
        {
            // Uses whatever is currently bound to the fields, including empty strings.
            await AuthenticateUser(EmailAddress, Password);
        }

        /// <summary>
        /// Authenticates the user with the given username and password
        /// </summary>
        /// <returns>The authenticate user.</returns>
        /// <param name="emailAddress">Email address.</param>
        /// <param name="password">Password.</param>
        private async Task AuthenticateUser(string emailAddress, string password)
        {
            //performing all the async tasks
            ShowOverLayWithMessage("Bezig met inloggen");
            // A null result is handled below as a failure with no alerts.
            LoginResponseResult loginResult = await _loginService.Login(emailAddress, password);

            // if the loginResult is succesful go the DashboardViewModel
            // else reset the loading status and display a message

            if (loginResult != null && loginResult.Success)
            {
                ShowViewModel<DashboardViewModel>();
            }
            else
            {
                // Only the password is cleared after a failure; the email address stays for the
                // next try.
                Password = string.Empty;
                if (loginResult != null && loginResult.FeedbackMessages.Any())
                {
                    foreach (var message in loginResult.FeedbackMessages)
                    {
                        DialogService.Alert(message, "Waarschuwing", "OK");
                    }
                }
            }
            // Runs after both success and failure, so the overlay never stays visible.
            HideOverLay();
        }
        #endregion METHODPRIVATE

        internal void AutoSignIn(bool autoSignIn)
        {

        }
    }
}
