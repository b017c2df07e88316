/*
 * Unit tests of Connected.Core's rules that build the services and view models directly. Each
 * dependency gets the same Fakes object, whose hooks (Authenticate, CalendarItems, Messages) are
 * set per test to choose what the server answers. Its counters and lists (CalendarCalls,
 * AuthenticateCalls, PushTokenUpdates, Requests, Alerts) show what the code under test called, and
 * SessionId and Account show what it stored. Calendar tests pin the overlap filter and the month
 * cache, login tests the stored state after each outcome, and view model tests message paging and
 * navigation through MvxViewModelLoader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cirrious.MvvmCross.ViewModels;
using Connected.Core.Helpers;
using Connected.Core.Models;
using Connected.Core.Models.CalendarItems;
using Connected.Core.Models.LoginAuthentication;
using Connected.Core.Models.Messages;
using Connected.Core.Services;
using Connected.Core.Services.CalendarItems;
using Connected.Core.Services.CalendarItems.Filters;
using Connected.Core.Services.Storage;
using Connected.Core.ViewModels;
using Xunit;

namespace Connected.Tests
{
    public class CoreRulesTests
    {
        /// <summary>
        /// Builds a 2026 item that starts at 10:00 on fromDay and ends at 11:00 on untilDay of the
        /// given month, March by default; the id is what the asserts compare.
        /// </summary>
        private static CalendarItem Item(int id, int fromDay, int untilDay, int month = 3)
        {
            return new CalendarItem { Id = id, StartEventDate = new DateTime(2026, month, fromDay, 10, 0, 0), EndEventDate = new DateTime(2026, month, untilDay, 11, 0, 0) };
        }

        [Fact]
        public void CalendarFilterKeepsItemsOverlappingTheDayRange()
        {
            // Against the week range below, item 5 (Mar 1 10:00 to Mar 2 11:00) ends before it and
            // item 6 (Mar 6 to 7) starts after it; every other item touches Mar 3 to 5.
            var items = new List<CalendarItem> { Item(1, 3, 4), Item(2, 1, 4), Item(3, 4, 9), Item(4, 1, 9), Item(5, 1, 2), Item(6, 6, 7), Item(7, 5, 9) };

            var week = items.WithDateBetween(new DateTime(2026, 3, 3, 15, 0, 0), new DateTime(2026, 3, 5));
            var day = items.WithDateBetween(new DateTime(2026, 3, 2), new DateTime(2026, 3, 2));

            // Item 7 starts on Mar 5 at 10:00, later than the until value of Mar 5 00:00, and is
            // still kept, so the range runs through the whole of its last day.
            Assert.Equal(new[] { 1, 2, 3, 4, 7 }, week.Select(x => x.Id));
            // With from and until both Mar 2 the range is that one day: item 5 ends on it at 11:00
            // and is kept, while item 1, starting Mar 3, is not.
            Assert.Equal(new[] { 2, 4, 5 }, day.Select(x => x.Id));
        }

        [Fact]
        public async System.Threading.Tasks.Task CalendarRepositoryCachesMonthsForFiveMinutes()
        {
            // For March the hook yields item 3 on Mar 2 and item 103 on Mar 5 to 6, each dated in
            // the month asked for.
            var fakes = new Fakes { CalendarItems = (m, y) => new List<CalendarItem> { Item(m, 2, 2, m), Item(m + 100, 5, 6, m) } };
            var repository = new CalendarItemCachedRepositoryService(fakes);

            await repository.GetCalendarItemsForMonth(2026, 3);
            // The second read of March and the date read below come from the cache, so
            // CalendarCalls stays at 1.
            var cached = await repository.GetCalendarItemsForMonth(2026, 3);
            // Mar 5 matches only item 103; item 3 lies on Mar 2.
            var day = await repository.GetCalendarItemsForDate(2026, 3, 5);
            Assert.Same(cached, await repository.GetCalendarItemsForMonth(2026, 3));
            Assert.Equal(1, fakes.CalendarCalls);
            Assert.Equal(new[] { 103 }, day.Select(x => x.Id));
            Assert.Equal(3, repository.GetCalendarItemById(3).StartEventDate.Month);

            await repository.GetCalendarItemsForMonth(2026, 4);
            // Sets the private CacheTimeOut field to one second ago so the cache counts as expired
            // without waiting five minutes; if the field name does not match, GetField returns
            // null and SetValue throws.
            typeof(CalendarItemCachedRepositoryService).GetField("CacheTimeOut", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(repository, (DateTime?)DateTime.Now.AddSeconds(-1));
            // After April's fetch and the expiry, this read of March is the third call.
            await repository.GetCalendarItemsForMonth(2026, 3);
            Assert.Equal(3, fakes.CalendarCalls);
            // April's item 4 was cached before the expiry but is not found after March is read
            // again, so after expiry only the month read again is held.
            Assert.Throws<InvalidOperationException>(() => repository.GetCalendarItemById(4));
        }

        [Fact]
        public async System.Threading.Tasks.Task CalendarRepositoryDoesNotCacheAFailedFetch()
        {
            // A null result from the server comes back as an empty list and is not cached: the
            // second read fetches again.
            var fakes = new Fakes { CalendarItems = (m, y) => null };
            var repository = new CalendarItemCachedRepositoryService(fakes);

            Assert.Empty(await repository.GetCalendarItemsForMonth(2026, 3));
            await repository.GetCalendarItemsForMonth(2026, 3);
            Assert.Equal(2, fakes.CalendarCalls);

            var loading = new List<bool>();
            // RequestPending reports true before the fetch and false after it, and the false still
            // arrives when the fetch throws; the exception itself reaches the caller.
            repository.RequestPending += (sender, e) => loading.Add(e.IsLoading);
            fakes.CalendarItems = (m, y) => { throw new System.Net.Http.HttpRequestException(); };
            await Assert.ThrowsAsync<System.Net.Http.HttpRequestException>(() => repository.GetCalendarItemsForMonth(2026, 3));
            Assert.Equal(new[] { true, false }, loading);
        }

        private static LoginService LoginService(Fakes fakes)
        {
            return new LoginService(fakes, fakes, fakes, fakes, fakes);
        }

        [Fact]
        public async System.Threading.Tasks.Task LoginSuccessStoresSessionAndAccountAndSendsThePushToken()
        {
            // Only a successful response carries a session; the test then expects "s1", the
            // password given to Login and one push token update.
            var fakes = new Fakes { Authenticate = (e, p) => new AuthenticationResponse { SessionID = "s1", AuthenticationResponseEnum = AuthenticationResponseEnum.AuthenticationSuccesfull } };

            var result = await LoginService(fakes).Login("a@example.org", "pw");

            Assert.True(result.Success);
            Assert.Equal("s1", fakes.SessionId);
            Assert.Equal("pw", fakes.Account.Password);
            Assert.Equal(1, fakes.PushTokenUpdates);
        }

        [Theory]
        [InlineData(AuthenticationResponseEnum.InvalidUsernameOrPassword, "Onjuiste e-mail/wachtwoord combinatie.")]
        [InlineData(AuthenticationResponseEnum.AccountNotActivated, "Account is nog niet geactiveerd.")]
        [InlineData(AuthenticationResponseEnum.DeviceBlockedForUser, "Dit apparaat is geblokkeerd voor gebruik van de API.")]
        [InlineData(AuthenticationResponseEnum.ParametersIncomplete, "Inloggen niet gelukt.")]
        public async System.Threading.Tasks.Task LoginFailureClearsSessionAndAccountWithItsMessage(AuthenticationResponseEnum outcome, string message)
        {
            // Storage starts with a session and an account so the test can see both cleared.
            var fakes = new Fakes { SessionId = "old", Account = new UserAccount(), Authenticate = (e, p) => new AuthenticationResponse { AuthenticationResponseEnum = outcome } };

            var result = await LoginService(fakes).Login("a@example.org", "wrong");

            Assert.False(result.Success);
            // Each refusal gives exactly one Dutch message; ParametersIncomplete gets the general
            // failed-login text.
            Assert.Equal(new[] { message }, result.FeedbackMessages);
            Assert.Null(fakes.SessionId);
            Assert.Null(fakes.Account);
            // With the account cleared, signing in from stored credentials fails without another
            // call to Authenticate, so AuthenticateCalls stays at 1.
            Assert.False(await LoginService(fakes).TryLoginWithStoredCredentials());
            Assert.Equal(1, fakes.AuthenticateCalls);
        }

        [Fact]
        public async System.Threading.Tasks.Task LoginServerErrorsAndNoAnswerLeaveStorageAlone()
        {
            var account = new UserAccount { EmailAddress = "a@example.org", Password = "pw" };
            var fakes = new Fakes { SessionId = "old", Account = account };
            // A response that only lists errors: its texts become the feedback as they are.
            fakes.Authenticate = (e, p) => new AuthenticationResponse { Errors = new List<string> { "server says no" } };

            Assert.Equal(new[] { "server says no" }, (await LoginService(fakes).Login("a", "b")).FeedbackMessages);
            fakes.Authenticate = (e, p) => null;
            // A null response, as when the server gives no answer, fails with no messages.
            var noAnswer = await LoginService(fakes).DirectLogin();

            Assert.False(noAnswer.Success);
            Assert.Empty(noAnswer.FeedbackMessages);
            // Neither the error response nor the missing one changed the stored session or
            // account.
            Assert.Equal("old", fakes.SessionId);
            Assert.Same(account, fakes.Account);
        }

        /// <summary>
        /// Opens the protected TryGetSessionId and ReAuthenticate of the base class to the test,
        /// wired to a LoginService over the same fakes.
        /// </summary>
        private class AuthorizedService : AuthorizedServiceBase
        {
            public AuthorizedService(Fakes fakes) : base(fakes, LoginService(fakes), fakes)
            {
            }

            public System.Threading.Tasks.Task<AuthorizationResult> Session() { return TryGetSessionId(); }
            public System.Threading.Tasks.Task<AuthorizationResult> Again(int retryCount) { return ReAuthenticate(retryCount); }
        }

        [Fact]
        public async System.Threading.Tasks.Task ReAuthenticateSignsInAgainWithTheStoredAccountUntilItsLimit()
        {
            var fakes = new Fakes { SessionId = "expired", Account = new UserAccount { EmailAddress = "a@example.org", Password = "pw" } };
            // The hook names each new session after the call count, so the first sign-in stores
            // "new1" and the second "new2".
            fakes.Authenticate = (e, p) => new AuthenticationResponse { SessionID = "new" + fakes.AuthenticateCalls, AuthenticationResponseEnum = AuthenticationResponseEnum.AuthenticationSuccesfull };
            var service = new AuthorizedService(fakes);

            // A stored session is handed out as it is, without a call to Authenticate.
            Assert.Equal("expired", (await service.Session()).SessionId);
            // One below MaxReAuthenticateRetryCount a retry still signs in with the stored
            // account; at the limit it fails without calling Authenticate, as the count of 1 below
            // shows.
            Assert.True((await service.Again(AuthorizedServiceBase.MaxReAuthenticateRetryCount - 1)).Success);
            Assert.Equal("new1", fakes.SessionId);
            Assert.False((await service.Again(AuthorizedServiceBase.MaxReAuthenticateRetryCount)).Success);
            Assert.Equal(1, fakes.AuthenticateCalls);

            // An empty stored session counts as none, so TryGetSessionId signs in and gets "new2".
            fakes.SessionId = "";
            Assert.Equal("new2", (await service.Session()).SessionId);
        }

        [Fact]
        public void QueryStringHelperAppendsDeviceAndAppAfterQuestionMarkOrAmpersand()
        {
            // The Fakes instance is built only for what its construction sets up; the helper
            // itself takes just the URL.
            new Fakes();
            // The space in the device id is sent as %20.
            const string expected = "deviceId=device%201&deviceName=Nexus&osVersion=4.4&deviceTag=ANDROID-GCM&appId=7&appVersion=1.0";

            Assert.Equal("http://x/info?" + expected, DeviceQueryStringInfoHelper.AppendDeviceAndAppInformationToQueryString("http://x/info"));
            // A URL that already has a query gets the device and app values after an ampersand
            // instead of a question mark.
            Assert.Equal("http://x/info?a=1&" + expected, DeviceQueryStringInfoHelper.AppendDeviceAndAppInformationToQueryString("http://x/info?a=1"));
        }

        [Fact]
        public void MessageListPagesUntilAnEmptyPageAndRefreshStartsOver()
        {
            // 25 messages dated Jan 2 to Jan 26, 2026, id 1 oldest and id 25 newest, stored in
            // that order.
            var fakes = new Fakes { Messages = Enumerable.Range(1, 25).Select(i => new Message { MessageId = i, SendDateTimeType = new DateTime(2026, 1, 1).AddDays(i) }).ToList() };
            var viewModel = new MessageListViewModel(fakes, Cirrious.CrossCore.Mvx.Resolve<Cirrious.MvvmCross.Plugins.Messenger.IMvxMessenger>(), fakes);

            viewModel.Init();
            Assert.Equal(20, viewModel.Messages.Count);
            viewModel.LoadMoreMessages();
            Assert.Equal(25, viewModel.Messages.Count);
            // The second load adds the last 5, and the list shows newest first, so id 25 leads.
            Assert.Equal(25, viewModel.Messages.First().MessageId);
            // This load brings an empty page, after which further loads fetch nothing: the message
            // inserted next stays out and the count stays 25.
            viewModel.LoadMoreMessages();
            fakes.Messages.Insert(0, new Message { MessageId = 26, SendDateTimeType = new DateTime(2027, 1, 1) });
            viewModel.LoadMoreMessages();
            Assert.Equal(25, viewModel.Messages.Count);

            viewModel.ReloadMessages.Execute();
            // The expected ids show the first page after the insert, 26 and 1 to 19, shown newest
            // first: 26 (dated 2027), then 19 down to 1.
            Assert.Equal(new[] { 26 }.Concat(Enumerable.Range(1, 19).Reverse()), viewModel.Messages.Select(x => x.MessageId));
            Assert.False(viewModel.IsReLoadingMessages);
        }

        [Fact]
        public void LoginReachesTheDispatcherWithTheDashboardAndAMessageOpensTheOnlineView()
        {
            var fakes = new Fakes { Authenticate = (e, p) => new AuthenticationResponse { SessionID = "s", AuthenticationResponseEnum = AuthenticationResponseEnum.AuthenticationSuccesfull } };
            // Registers LoginService for ILoginService in the container the loader builds view
            // models from.
            Cirrious.CrossCore.Mvx.RegisterType<ILoginService, LoginService>();
            var login = (LoginViewModel)new MvxViewModelLoader().LoadViewModel(new MvxViewModelRequest(typeof(LoginViewModel), null, null, null));
            login.EmailAddress = "a@example.org";
            login.Password = "pw";

            // A successful login asks for DashboardViewModel, the first request the fakes record.
            login.LoginCommand.Execute();
            var list = new MessageListViewModel(fakes, Cirrious.CrossCore.Mvx.Resolve<Cirrious.MvvmCross.Plugins.Messenger.IMvxMessenger>(), fakes);
            list.ViewMessageCommand.Execute(new Message { URL = "http://x/m/1" });
            // Opening a message records a request for the online view; loading that request gives
            // OnlineViewModel the message URL and the title "Bericht".
            var online = (OnlineViewModel)new MvxViewModelLoader().LoadViewModel(fakes.Requests.Last());

            Assert.Equal(typeof(DashboardViewModel), fakes.Requests.First().ViewModelType);
            Assert.Equal("http://x/m/1", online.WebViewParameters.UrlToShow);
            Assert.Equal("Bericht", online.WebViewParameters.Title);
        }

        private class Navigating : BaseMvxViewModel
        {
            public Navigating(Fakes fakes) : base(fakes, Cirrious.CrossCore.Mvx.Resolve<Cirrious.MvvmCross.Plugins.Messenger.IMvxMessenger>())
            {
            }

            /// <summary>
            /// Open the two protected back-stack helpers of BaseMvxViewModel to the test.
            /// </summary>
            public void ClearBackStack(object parameters) { ShowViewModelAndClearBackStack<OnlineViewModel>(parameters); }
            public void LoginOnlyBackStack(object parameters) { ShowViewModelWithLoginOnlyBackStack<OnlineViewModel>(parameters); }
        }

        [Fact]
        public void BackStackNavigationHandsOnItsParameters()
        {
            var fakes = new Fakes();
            var parameters = new WebViewParameters("http://x/m/1", "Bericht");

            new Navigating(fakes).ClearBackStack(parameters);
            new Navigating(fakes).LoginOnlyBackStack(parameters);

            Assert.Equal(2, fakes.Requests.Count);
            // Both helpers hand on the very same parameter object, not a copy.
            Assert.All(fakes.Requests, r => Assert.Same(parameters, r.ParameterObject));
        }

        [Fact]
        public void DirectLoginFailureAlertsEachMessageAndClearsTheStoredAccount()
        {
            var fakes = new Fakes { SessionId = "s", Account = new UserAccount { EmailAddress = "direct@example.org" } };
            // The server answers the direct login with two errors and no session.
            fakes.Authenticate = (e, p) => new AuthenticationResponse { Errors = new List<string> { "Eerste", "Tweede" } };
            Cirrious.CrossCore.Mvx.RegisterType<ILoginService, LoginService>();
            var choice = (LoginChoiceViewModel)new MvxViewModelLoader().LoadViewModel(new MvxViewModelRequest(typeof(LoginChoiceViewModel), null, null, null));

            choice.DirectLoginCommand.Execute();

            // Each error becomes its own alert, in order; the stored account and session end up
            // cleared, nothing is navigated to and the overlay is hidden again.
            Assert.Equal(new[] { "Eerste", "Tweede" }, fakes.Alerts);
            Assert.Null(fakes.Account);
            Assert.Null(fakes.SessionId);
            Assert.Empty(fakes.Requests);
            Assert.False(choice.ShowOverlay);
        }
    }
}
