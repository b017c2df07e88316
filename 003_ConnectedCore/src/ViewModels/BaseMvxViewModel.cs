/*
 * Base view model that resolves dialog, messenger, browser and update-check services and shows an
 * alert for each of four app-wide messages. It also exposes a bindable busy overlay and wraps
 * navigation with back-stack hints. A message subscription is made only when no subscriber of that
 * type exists yet, so one live view model handles each message kind. PerformUpdateCheck limits
 * server checks through a cached timestamp and offers the store link in a confirm dialog.
 */
using System;
using Acr.MvvmCross.Plugins.UserDialogs;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.Plugins.WebBrowser;
using Cirrious.MvvmCross.ViewModels;
using Connected.Core.EventMessaging;
using Connected.Core.PresentationHints;
using Connected.Core.Services.UpdateCheckServices;

namespace Connected.Core.ViewModels
{
    public class BaseMvxViewModel : MvxViewModel
    {

        private readonly IUpdateCheckService _updateCheckService;

        private readonly IUpdateCheckCache _updateCheckCache;
        protected readonly IUserDialogService DialogService;
        protected readonly IMvxMessenger MvxMessenger;
        private readonly IMvxWebBrowserTask _mvxWebBrowserTask;

        /// <summary>
        /// Tokens are kept in fields because MvvmCross messenger subscriptions are weak by default
        /// and end once their token is collected, so they last as long as this view model.
        /// </summary>
        private MvxSubscriptionToken _networkEventMessageSubscriptionToken;
        private MvxSubscriptionToken _reAuthenticateMessageSubscriptionToken;
        private MvxSubscriptionToken _httpExceptionSubscriptionToken;
        private MvxSubscriptionToken _apiConfigNotLoadedMessageSubscriptionToken;

        /// <summary>
        ///  All view models should derive from this one
        /// </summary>
        /// <param name="dialogService"></param>
        /// <param name="mvxMessenger"></param>
        public BaseMvxViewModel(IUserDialogService dialogService, IMvxMessenger mvxMessenger,
            bool registerForEvents = true) 
        {
            _mvxWebBrowserTask = Mvx.Resolve<IMvxWebBrowserTask>();
            _updateCheckCache = Mvx.Resolve<IUpdateCheckCache>();
            _updateCheckService = Mvx.Resolve<IUpdateCheckService>();
            DialogService = dialogService;
            MvxMessenger = mvxMessenger;
            // The HasSubscriptionsFor checks keep one handler per message type across view models:
            // a second view model created while the first still holds its token subscribes to
            // nothing, so one message shows one alert rather than one per screen.
            if (!MvxMessenger.HasSubscriptionsFor<NetworkEventMessage>())
            {
                _networkEventMessageSubscriptionToken =
                    MvxMessenger.Subscribe<NetworkEventMessage>(NetworkEventMessageAction);
            }
            // Passing registerForEvents false skips only the re-authentication alert, and the
            // other three subscriptions ignore the flag.
            if (registerForEvents && !MvxMessenger.HasSubscriptionsFor<ReAuthenticateMessage>())
            {
                _reAuthenticateMessageSubscriptionToken =
                    MvxMessenger.Subscribe<ReAuthenticateMessage>(ReAuthenticateMessageAction);
            }
            if (!MvxMessenger.HasSubscriptionsFor<GeneralHttpExceptionMessage>())
            {
                _httpExceptionSubscriptionToken =
                    mvxMessenger.Subscribe<GeneralHttpExceptionMessage>(GeneralHttpExceptionMessageAction);
            }
            if (!MvxMessenger.HasSubscriptionsFor<ApiConfigNotLoadedMessage>())
            {
                _apiConfigNotLoadedMessageSubscriptionToken =
                    MvxMessenger.Subscribe<ApiConfigNotLoadedMessage>(ApiConfigNotLoadedMessageAction);
            }
        }

        private void ApiConfigNotLoadedMessageAction(ApiConfigNotLoadedMessage apiConfigNotLoadedMessage)
        {
            var alertConfig = new AlertConfig()
            {
                Message = "Verbindinggegevens niet beschikbaar. Controleer uw netwerk verbinding."
            };
            // OnOk has an empty body, so attaching it gives the alert an OK handler that takes no
            // further action.
            alertConfig.OnOk += OnOk;
            DialogService.Alert(alertConfig);

        }

        private void NetworkEventMessageAction(NetworkEventMessage networkEventMessage)
        {
            var alertConfig = new AlertConfig()
            {
                Message = "Internet niet beschikbaar. Controleer uw netwerk verbinding."
            };
            alertConfig.OnOk += OnOk;
            DialogService.Alert(alertConfig);
        }

        private void GeneralHttpExceptionMessageAction(
            GeneralHttpExceptionMessage generalHttpExceptionMessage)
        {
            var alertConfig = new AlertConfig()
            {
                Message = "Informatie niet beschikbaar. Controleer uw netwerk verbinding."
            };
            alertConfig.OnOk += OnOk;
            DialogService.Alert(alertConfig);

        }

        private void OnOk()
        {
        
        }

        private void ReAuthenticateMessageAction(ReAuthenticateMessage reAuthenticateMessage)
        {
            var alertConfig = new AlertConfig()
            {
                Message = "Er kan momenteel niet ingelogd worden. Probeer het later nog een keer."
            };
            alertConfig.OnOk += OnOk;
            DialogService.Alert(alertConfig);
        }

        


        protected void HideOverLay()
        {
            ShowOverlay = false;
        }

        protected void ShowOverLay()
        {
            ShowOverlay = true;
        }

        protected void ShowOverLayWithMessage(string message)
        {
            // The message is set before the flag, so a bound view already has the text when the
            // overlay appears.
            OverlayMessage = message;
            ShowOverlay = true;
        }

        /// <summary>
        /// Always raises PropertyChanged, even when the text is unchanged, unlike ShowOverlay.
        /// </summary>
        public string OverlayMessage
        {
            set
            {
                _overlayMessage = value;
                RaisePropertyChanged(() => OverlayMessage);
            }
            get { return _overlayMessage; }
        }

        private string _overlayMessage;
        private bool _showOverlay;

        public bool ShowOverlay
        {
            set
            {
                // The equality guard stops bindings being notified when the state does not change,
                // for example on a second ShowOverLay call.
                if (_showOverlay == value) return;

                _showOverlay = value;
                RaisePropertyChanged(() => ShowOverlay);
            }
            get { return _showOverlay; }
        }

        protected void ShowViewModelAndClearBackStack<TViewModel>(
            object parameterValuesObject,
            IMvxBundle presentationBundle = null,
            MvxRequestedBy requestedBy = null) where TViewModel : BaseMvxViewModel
        {
            ShowViewModel<TViewModel>(parameterValuesObject, presentationBundle, requestedBy);
            // The hint is dispatched after the navigation request, so the presenter receives the
            // new view model first and then the back-stack change.
            ChangePresentation(new ClearNavBackStackHint());
        }


        protected void ShowViewModelWithLoginOnlyBackStack<TViewModel>(
     object parameterValuesObject,
     IMvxBundle presentationBundle = null,
     MvxRequestedBy requestedBy = null) where TViewModel : BaseMvxViewModel
        {
            ShowViewModel<TViewModel>(parameterValuesObject, presentationBundle, requestedBy);
            ChangePresentation(new LoginOnlyBackStackHint());
        }

        protected void ShowViewModel<TViewModel>(bool clearbackstack) where TViewModel : MvxViewModel
        {
            if (clearbackstack)
            {
                // With clearbackstack true, a presentation bundle carrying ClearBackStack=true
                // goes to the presenter; otherwise both the parameter and presentation bundles are
                // null.
                var presentationBundle = new MvxBundle(new System.Collections.Generic.Dictionary<string, string> {{"ClearBackStack", "true"}});
                ShowViewModel<TViewModel>((IMvxBundle)null, presentationBundle);
            }
            else
            {
                ShowViewModel<TViewModel>((IMvxBundle)null, null);
            }
        }

        public async void PerformUpdateCheck()
        {
            // Checks run at most once every five minutes. With a last check at 10:02, a call at
            // 10:06 compares against a cutoff of 10:01 and returns; a call at 10:08 has a cutoff
            // of 10:03, so the request goes out.
            DateTime? lastUpdateCheck = _updateCheckCache.LastUpdateCheck();

            if (lastUpdateCheck.HasValue &&
                (lastUpdateCheck.Value > DateTime.Now.AddMinutes(-5)))
            {
                return;
            }

            var updateCheckResponse = await _updateCheckService.GetUpdateCheckResponse();

            // A null response, or one with no update available, shows nothing, but the timestamp
            // below is still updated.
            if (updateCheckResponse != null && updateCheckResponse.IsUpdateAvailable)
            {
                var configConfirm = new ConfirmConfig
                {
                    Message = updateCheckResponse.FeedMessage,
                    Title = "Update informatie",
                    OkText = "Update",
                    CancelText = "Sluiten"
                };

                // Without a store URL the dialog still appears, but confirming it does nothing.
                if (updateCheckResponse.IsUpdateAvailable &&
                    (!string.IsNullOrWhiteSpace(updateCheckResponse.UrlMarket)))
                {
                    configConfirm.OnConfirm += confirmed =>
                    {
                        // confirmed is false when the user picks "Sluiten".
                        if (confirmed)
                        {
                            _mvxWebBrowserTask.ShowWebPage(updateCheckResponse.UrlMarket);
                        }
                    };
                }
                DialogService.Confirm(configConfirm);
            }

            // Reached only when the request returns; if GetUpdateCheckResponse throws, the old
            // timestamp stays and the next call tries again.
            _updateCheckCache.SetLastUpdateCheck(DateTime.Now);
        }
    }
}
