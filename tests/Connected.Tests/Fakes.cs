/*
 * In-memory test doubles for the core's platform and data services, kept on one object that also
 * records what the core asks of it. The constructor makes a new IoC container and registers this
 * single instance under every interface the class implements, so any core code resolving one of
 * those services gets this object and shares its state. Tests steer behaviour through the public
 * delegates and lists and read back the recorded requests, alerts and call counters afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.MvvmCross.Plugins.DeviceInfo;
using Acr.MvvmCross.Plugins.UserDialogs;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.Plugins.WebBrowser;
using Cirrious.MvvmCross.ViewModels;
using Connected.Core.Configurations;
using Connected.Core.Models;
using Connected.Core.Models.CalendarItems;
using Connected.Core.Models.Messages;
using Connected.Core.Models.UpdateCheck;
using Connected.Core.Services;
using Connected.Core.Services.CalendarItems;
using Connected.Core.Services.Messages;
using Connected.Core.Services.PushTokens;
using Connected.Core.Services.Storage;
using Connected.Core.Services.UpdateCheckServices;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Connected.Tests
{
    /// <summary>
    /// In-memory fakes of the platform services, registered in a fresh container for core tests.
    /// </summary>
    public class Fakes : IMvxViewDispatcher, ISecureStorageService, IAuthorizeTokenService, IAuthenticationService,
        IPushTokenService, IAppConfiguration, IDeviceIdService, IHardwareOSRetrieveService, IDeviceInfoService,
        IUpdateCheckCache, IUpdateCheckService, IMvxWebBrowserTask, IUserDialogService, IApiConfigurationCacheService,
        ICalendarItemService, IMessageDataService, IParameterCacheService
    {
        /// <summary>
        /// Every view-model request passed to ShowViewModel is appended here; navigation always
        /// reports success.
        /// </summary>
        public readonly List<MvxViewModelRequest> Requests = new List<MvxViewModelRequest>();
        /// <summary>
        /// Collects the message text from both Alert overloads, so tests can assert on dialogs
        /// without a UI.
        /// </summary>
        public readonly List<string> Alerts = new List<string>();
        /// <summary>
        /// Answers Login; the default returns null for any email and password, so tests set this to
        /// give a real response.
        /// </summary>
        public Func<string, string, AuthenticationResponse> Authenticate = (e, p) => null;
        /// <summary>
        /// Answers GetCalendarItems for a month and year; the default gives an empty list.
        /// </summary>
        public Func<int, int, List<CalendarItem>> CalendarItems = (m, y) => new List<CalendarItem>();
        /// <summary>
        /// Backing list for GetMessages, which pages it with Skip and Take.
        /// </summary>
        public List<Message> Messages = new List<Message>();
        /// <summary>
        /// Counters raised by Login, GetCalendarItems and UpdatePushToken so tests can check how
        /// often the core called them.
        /// </summary>
        public int AuthenticateCalls, CalendarCalls, PushTokenUpdates;
        public string SessionId;
        public UserAccount Account;

        /// <summary>
        /// Builds the container afresh on each construction, so services registered by an earlier
        /// test do not carry over.
        /// </summary>
        public Fakes()
        {
            MvxSimpleIoCContainer.Initialize();
            // Loads the messenger plugin into the new container, since these fakes do not provide
            // a messenger.
            new Cirrious.MvvmCross.Plugins.Messenger.PluginLoader().EnsureLoaded();
            // GetInterfaces also returns inherited interfaces, so each one the class implements,
            // directly or not, resolves to this instance.
            foreach (var type in GetType().GetInterfaces())
            {
                MvxSimpleIoCContainer.Instance.RegisterSingleton(type, this);
            }
        }

        public bool ShowViewModel(MvxViewModelRequest request) { Requests.Add(request); return true; }
        public bool ChangePresentation(MvxPresentationHint hint) { return true; }

        public void SetUserAccount(UserAccount userAccount) { Account = userAccount; }
        /// <summary>
        /// Reports true only while an account is stored; DeleteUserAccount sets it back to null.
        /// </summary>
        public bool TryGetUserAccount(out UserAccount userAccount) { userAccount = Account; return Account != null; }
        public void DeleteUserAccount() { Account = null; }
        public void ClearPushToken() { }
        /// <summary>
        /// Always reports the token as updated, whatever value is passed.
        /// </summary>
        public void SetNewPushToken(string pushToken, out bool isUpdated) { isUpdated = true; }
        public string GetPushToken() { return null; }
        public bool GetPushTokenNeedsUpdateToApi() { return true; }
        public void SetPushTokenNeedsUpdateToApi(bool value) { }

        /// <summary>
        /// Returns true even when no session id has been set, handing back null in that case.
        /// </summary>
        public bool TryGetSessionId(out string sessionId) { sessionId = SessionId; return true; }
        public void ClearSessionId() { SessionId = null; }
        public void SetSessionId(string sessionId) { SessionId = sessionId; }

        /// <summary>
        /// Counts the call, then hands back whatever the Authenticate delegate gives, already
        /// completed.
        /// </summary>
        public Task<AuthenticationResponse> Login(string emailAddress, string password) { AuthenticateCalls++; return Task.FromResult(Authenticate(emailAddress, password)); }
        public Task ProcessNewReceivedPushToken(string deviceTokenString) { return Task.CompletedTask; }
        public Task UpdatePushToken() { PushTokenUpdates++; return Task.CompletedTask; }

        public int AppId { get { return 7; } }
        public string ApplicationName { get { return "EldeRia"; } }
        public string DirectLoginUsername { get { return "direct@example.org"; } }
        public string DirectLoginPassword { get { return "direct"; } }
        public RgbProfile AppAccentColor { get { return new RgbProfile(0, 0, 0); } }

        public string GetDeviceId() { return "device 1"; }
        public string GetDeviceOsVersion() { return "4.4"; }
        public string GetDeviceName() { return "Nexus"; }
        public string GetDeviceTag() { return "ANDROID-GCM"; }
        public string AppVersion { get { return "1.0"; } }

        /// <summary>
        /// Reports the current time as the last check, so a caller comparing against it sees a
        /// check that just happened.
        /// </summary>
        public DateTime? LastUpdateCheck() { return DateTime.Now; }
        public void SetLastUpdateCheck(DateTime value) { }
        public Task<UpdateCheckResponse> GetUpdateCheckResponse() { return Task.FromResult<UpdateCheckResponse>(null); }
        public void ShowWebPage(string url) { }
        public void Alert(AlertConfig config) { Alerts.Add(config.Message); }
        public void Alert(string message, string title = null, string okText = "OK") { Alerts.Add(message); }
        public void Confirm(ConfirmConfig config) { }
        public void SetBaseUrl(string baseUrl) { }
        public string GetBaseUrl() { return null; }

        /// <summary>
        /// Counts the call and wraps the CalendarItems delegate's list in a completed task.
        /// </summary>
        public Task<List<CalendarItem>> GetCalendarItems(int month, int year) { CalendarCalls++; return Task.FromResult(CalendarItems(month, year)); }
        /// <summary>
        /// Pages the Messages list: with 25 messages, skip 20 and take 20 returns the last 5, and a
        /// skip past the end gives an empty list.
        /// </summary>
        public Task<List<Message>> GetMessages(int skip, int take) { return Task.FromResult(Messages.Skip(skip).Take(take).ToList()); }

        public void ClearCache() { }
        public Task<string> GetInformationUrlParameterCached() { return Task.FromResult<string>(null); }
        public Task<string> GetDepositDayUrlParameterCached() { return Task.FromResult<string>(null); }
        public event EventHandler<EventArgs> StartLoadingData;
        public event EventHandler<EventArgs> FinishedLoadingData;
        public bool ApiConfigurationLoaded { get; set; }
    }
}
