/*
 * End-to-end tests that start the app in a host, drive it with text commands such as tap, type,
 * scroll and back, and assert on the returned screen dumps and on the API's call log. Every test
 * goes through the shared AppFixture in the "app" collection, and the assembly turns off test
 * parallelization, so tests run one after another against one host and one API. Most tests begin
 * with Start, which dismisses the update dialog the app shows on launch. Tests that stop the API
 * restart it in a finally block so later tests still find it running.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Connected.Core.Models.CalendarItems;
using Connected.Core.Services.Messages;
using Connected.Core.Services.Storage;
using Connected.Core.ViewModels;
using Xunit;

namespace Connected.Tests
{
    /// <summary>
    /// Each job of the app from its launcher activity, typed on the host against the API stand-in.
    /// </summary>
    [Collection("app")]
    public class JobTests
    {
        /// <summary>
        /// Exact dump line of the update question shown on launch; Start and the update test both
        /// expect it.
        /// </summary>
        private const string UpdateDialog = "dialog: Update informatie: Er is een nieuwe versie van de app beschikbaar. [Update] [Sluiten]";
        private readonly AppFixture _app;
        private readonly AndroidHost.Host _host;

        public JobTests(AppFixture app)
        {
            _app = app;
            _host = app.Host;
        }

        /// <summary>
        /// Starts the app and closes the update question it asks first.
        /// </summary>
        private string Start()
        {
            // Host.Start returns the first screen dump, which must carry the update dialog;
            // "cancel" closes it and returns the screen underneath.
            Assert.Contains(UpdateDialog, _host.Start());
            return _host.Run("cancel");
        }

        private void AssertLogged(string line)
        {
            // Matches by prefix because log lines carry extra detail after the part the tests
            // check.
            Assert.Contains(_app.Api.Log, l => l.StartsWith(line));
        }

        [Fact]
        public void StartShowsTheDashboardWithItsTilesEnabledAfterTheDirectLogin()
        {
            var screen = Start();

            Assert.StartsWith("== DashboardView", screen);
            Assert.Contains("btn_messages Button \"Berichten\"\n", screen);
            Assert.Contains("btn_calendar Button \"Agenda\"\n", screen);
            Assert.Contains("btn_info Button \"Informatie\"\n", screen);
            Assert.Contains("btn_deposit Button \"Stortingsdatum\"\n", screen);
            AssertLogged("AuthenticateUser elderia@example.org: AuthenticationSuccesfull");
        }

        [Fact]
        public void StartWithoutTheConfigServerAlertsAndKeepsTheTilesGrey()
        {
            // The API is taken down before launch so the app cannot load its connection settings
            // at start-up.
            _app.StopApi();
            try
            {
                var screen = _host.Start();

                Assert.Contains("dialog: Verbindinggegevens niet beschikbaar. Controleer uw netwerk verbinding. [OK]", screen);
                // Counts dump lines ending in " grey": all four dashboard tiles must be shown
                // disabled.
                Assert.Equal(4, screen.Split('\n').Count(l => l.EndsWith(" grey")));
            }
            finally
            {
                // Restarting in finally keeps the API up for later tests even if an assertion
                // above fails.
                _app.StartApiAgain();
            }
        }

        [Fact]
        public void UpdateOpensTheMarketAndIsNotAskedAgainWithinFiveMinutes()
        {
            Assert.Contains(UpdateDialog, _host.Start());
            // Answering "ok" to the update question must open the store page in the browser.
            Assert.Contains("browser: http://play.example/store/apps/details?id=connected.android.elderia", _host.Run("ok"));

            _host.Run("tap btn_settings");
            _host.Run("tap logout_button");
            // Logging out and back in directly shows the dashboard again; no dialog is expected
            // this time because an update check has only just been made.
            var screen = _host.Run("tap direct_login_button");
            Assert.StartsWith("== DashboardView", screen);
            Assert.DoesNotContain("dialog:", screen);
        }

        [Fact]
        public void MessagesPageOnScrollRefreshAndOpenOnline()
        {
            Start();
            var screen = _host.Run("tap btn_messages");
            // The list starts with the highest-numbered message and shows 20 rows, indices 0 to
            // 19.
            Assert.Contains("[0] \"Uitnodiging bijeenkomst 25\"", screen);
            Assert.Contains("[19] \"Nieuwe regeling 6\"", screen);
            Assert.DoesNotContain("[20]", screen);

            // Scrolling loads the next page, which brings index 24 into view, so 25 messages exist
            // in all.
            Assert.Contains("[24] \"Uitnodiging bijeenkomst 1\"", _host.Run("scroll list"));
            // A refresh reloads only the first page, so index 20 is gone again.
            Assert.DoesNotContain("[20]", _host.Run("refresh SwipeRefreshLayout"));

            // Row 1 holds the second message, number 24, which the expected page address shows.
            screen = _host.Run("item list 1");
            Assert.Contains("title_icon ImageView image=TitleIconMessage", screen);
            Assert.Contains("TextView \"Bericht\"", screen);
            Assert.Contains("WebView WebView url=http://www.example.org/berichten/24", screen);
        }

        [Fact]
        public void CalendarShowsTheMonthItsEventsAndADaysItems()
        {
            Start();
            var today = DateTime.Today;
            var next = today.AddMonths(1);
            var monthName = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(next.Month);

            var screen = _host.Run("tap btn_calendar");
            // Today's event is drawn on the calendar with its date and start time and also listed
            // for the selected day.
            Assert.Contains("event \"Spreekuur\" " + today.ToString("yyyy-MM-dd") + " 10:00", screen);
            Assert.Contains("color=#FF3366CC", screen);
            Assert.Contains("[0] \"Spreekuur\" \"Kantoor\" \"10:00 - 11:30\"", screen);

            // Moves the calendar to next month, formatted as year and month.
            screen = _host.Run("month CalendarView " + next.ToString("yyyy-MM"));
            // The page title is the culture's month name with its first letter upper-cased plus
            // the year, so a name such as "juni" shows as "Juni".
            Assert.Contains("PageTitle TextView \"" + char.ToUpper(monthName[0]) + monthName.Substring(1) + " " + next.Year + "\"", screen);
            Assert.Contains("event \"Uitstapje\"", screen);
            Assert.Contains("event \"Cursusweek\"", screen);
            // Only the part of the dump before the first "list" is checked, so today's event must
            // not appear among next month's calendar events.
            Assert.DoesNotContain("Spreekuur", screen.Split(new[] { "list" }, 2, StringSplitOptions.None)[0]);

            // Runs on the host's thread because it changes the calendar widget directly rather
            // than through a text command.
            _host.Invoke(() =>
            {
                var calendar = global::Android.App.Device.Top.FindViewById<Com.Telerik.Widget.Calendar.RadCalendarView>(Connected.Android.EldeRia.Resource.Id.CalendarView);
                // Jumps two months ahead and then back to today, so the check below shows that
                // returning to a month shows its events again.
                calendar.ChangeDisplayDate(new DateTimeOffset(today.AddMonths(2)).ToUnixTimeMilliseconds());
                calendar.ChangeDisplayDate(new DateTimeOffset(today).ToUnixTimeMilliseconds());
            });
            Assert.Contains("event \"Spreekuur\" " + today.ToString("yyyy-MM-dd"), _host.Run("screen"));

            // Selecting the 9th of next month lists that day's event with place and time span.
            Assert.Contains("[0] \"Uitstapje\" \"Station\" \"09:00 - 17:00\"", _host.Run("day CalendarView " + next.ToString("yyyy-MM-09")));
            screen = _host.Run("item list 0");
            Assert.Contains("image=TitleIconCalendar", screen);
            Assert.Contains("url=http://www.example.org/agenda/5", screen);
        }

        [Theory]
        [InlineData("btn_info", "Informatie", "TitleIconInfo", "http://www.example.org/contact?deviceId=")]
        [InlineData("btn_deposit", "Stortingsdatum", "TitleIconDeposit", "http://www.example.org/stortingsdata?deviceId=")]
        public void TileOpensItsParameterUrlWithDeviceAndAppInformation(string tile, string title, string icon, string url)
        {
            Start();

            var screen = _host.Run("tap " + tile);

            Assert.Contains("TextView \"" + title + "\"", screen);
            Assert.Contains("image=" + icon, screen);
            Assert.Contains("url=" + url, screen);
            // Both tiles must append the same device and app query parameters to their page
            // address.
            Assert.Contains("&deviceName=Nexus%205&osVersion=4.4.4&deviceTag=ANDROID-GCM&appId=1&appVersion=1.0", screen);
        }

        [Fact]
        public void LinksInTheOnlineViewSendMailOrOpenTheBrowser()
        {
            Start();
            _host.Run("tap btn_info");

            // Simulates the WebView following a mail link and then an ordinary web link.
            var mail = _host.Run("link WebView mailto:info@example.org?subject=Vraag");
            var page = _host.Run("link WebView http://www.example.org/elders");

            // A mailto link becomes a SEND intent with the address as the EMAIL extra.
            Assert.Contains("intent: android.intent.action.SEND application/octet-stream android.intent.extra.EMAIL=info@example.org\n", mail);
            Assert.Contains("browser: http://www.example.org/elders", page);
            // An ordinary link opens the external browser while the WebView keeps showing the
            // contact page.
            Assert.Contains("url=http://www.example.org/contact?", page);
        }

        [Fact]
        public void SettingsShowAndUpdatePushAndLogOffClearsEverything()
        {
            Start();
            var screen = _host.Run("tap btn_settings");
            Assert.Contains("tconf_toggle_push Switch \"Pushberichten\" checked", screen);
            Assert.Contains("conf_view_version TextView \"1.0\"", screen);

            // Switching push off must uncheck the switch and send an account update whose last log
            // entry reports EnablePush=False.
            Assert.Contains("unchecked", _host.Run("toggle tconf_toggle_push"));
            AssertLogged("ManageAccount elderia@example.org");
            Assert.EndsWith("Response=4 EnablePush=False", _app.Api.Log.Last());

            screen = _host.Run("tap logout_button");
            Assert.StartsWith("== LoginChoiceView", screen);
            // Logging out also writes a final log entry, ending with a different response code
            // than the toggle above.
            Assert.EndsWith("Response=3 EnablePush=False", _app.Api.Log.Last());
            // Back from the login choice must not return to the dashboard.
            Assert.StartsWith("== LoginChoiceView", _host.Run("back"));
            // Reads the stored state on the host's thread after logout: a session lookup that
            // succeeds with a null id and no stored account.
            _host.Invoke(() =>
            {
                string sessionId;
                Connected.Core.Models.UserAccount account;
                Assert.True(Mvx.Resolve<IAuthorizeTokenService>().TryGetSessionId(out sessionId) && sessionId == null);
                Assert.False(Mvx.Resolve<ISecureStorageService>().TryGetUserAccount(out account) && account != null);
            });
        }

        [Fact]
        public void PushToggleWhileTheApiIsDownAlerts()
        {
            Start();
            _host.Run("tap btn_settings");
            _app.StopApi();
            try
            {
                // With the API down, switching push must show a failure dialog instead of
                // updating.
                Assert.Contains("dialog: Het bijwerken van uw push-voorkeur is niet gelukt. Probeer het nog een keer. [OK]", _host.Run("toggle tconf_toggle_push"));
            }
            finally
            {
                _app.StartApiAgain();
            }
            // Two dialogs are dismissed before the switch is tried again with the API back up,
            // which must log an account update.
            _host.Run("ok");
            _host.Run("ok");
            _host.Run("toggle tconf_toggle_push");
            AssertLogged("ManageAccount elderia@example.org");
        }

        [Fact]
        public void LoginChoiceLogsInDirectlyOrOpensTheLoginScreen()
        {
            Start();
            _host.Run("tap btn_settings");
            _host.Run("tap logout_button");

            // The personal-login button opens the login screen, and back returns to the choice
            // screen.
            Assert.StartsWith("== LoginView", _host.Run("tap pro_login_button"));
            Assert.StartsWith("== LoginChoiceView", _host.Run("back"));
            Assert.StartsWith("== DashboardView", _host.Run("tap direct_login_button"));
        }

        [Fact]
        public void LoginWithPersonalAccountAndItsFailures()
        {
            Start();
            _host.Run("tap btn_settings");
            _host.Run("tap logout_button");
            _host.Run("tap pro_login_button");

            // Logging in with both fields empty gives the general failure dialog.
            Assert.Contains("dialog: Waarschuwing: Inloggen niet gelukt. [OK]", _host.Run("tap login_screen_login_btn"));
            _host.Run("ok");
            _host.Run("type login_screen_email_field jan@example.org");
            _host.Run("type login_screen_password_field fout");
            var screen = _host.Run("tap login_screen_login_btn");
            Assert.Contains("dialog: Waarschuwing: Onjuiste e-mail/wachtwoord combinatie. [OK]", screen);
            // After wrong credentials the password field is cleared while the email stays filled
            // in.
            Assert.Contains("login_screen_password_field EditText \"\"", screen);
            Assert.Contains("login_screen_email_field EditText \"jan@example.org\"", screen);

            _host.Run("ok");
            // "Terug" is tapped by its text, leaving the login screen for the choice screen.
            Assert.StartsWith("== LoginChoiceView", _host.Run("tap Terug"));
            _host.Run("tap pro_login_button");
            _host.Run("type login_screen_email_field jan@example.org");
            _host.Run("type login_screen_password_field Welkom01");
            Assert.StartsWith("== DashboardView", _host.Run("tap login_screen_login_btn"));
            // The last authentication logged must be the personal account's, not the direct login
            // made at start.
            Assert.Equal("AuthenticateUser jan@example.org: AuthenticationSuccesfull", _app.Api.Log.Last(l => l.StartsWith("AuthenticateUser")));
        }

        [Fact]
        public void PushRegistrationIdIsStoredAndSentAfterLogin()
        {
            Start();
            string token = null;
            bool stillNeedsUpdate = false;
            // Works on the storage service on the host's thread: it flags the token for sending,
            // then stores the same token again.
            _host.Invoke(() =>
            {
                var storage = Mvx.Resolve<ISecureStorageService>();
                bool isUpdated;
                token = storage.GetPushToken();
                storage.SetPushTokenNeedsUpdateToApi(true);
                storage.SetNewPushToken(token, out isUpdated);
                stillNeedsUpdate = storage.GetPushTokenNeedsUpdateToApi();
            });

            Assert.StartsWith("APA91b", token);
            // Storing an unchanged token must leave the needs-update flag set.
            Assert.True(stillNeedsUpdate);
            AssertLogged("UpdatePushToken elderia@example.org device ");
            // The token read from storage must be the one that was sent to the API.
            Assert.Contains(_app.Api.Log, l => l.Contains(" token " + token + ": Success=True"));
        }

        [Fact]
        public void ExpiredSessionSignsInAgainWithTheStoredAccount()
        {
            Start();
            // Restarting the API drops the session the app got at start.
            _app.StopApi();
            _app.StartApiAgain();

            // Opening messages must still succeed: the first call fails with SessionExpired, the
            // app signs in again with the stored account and loads the list.
            var screen = _host.Run("tap btn_messages");

            Assert.Contains("[19]", screen);
            // Index 0 is expected to be the expired call, so the log holds only calls made after
            // the restart.
            Assert.Equal("GetMessages elderia@example.org: SessionExpired", _app.Api.Log[0]);
            AssertLogged("AuthenticateUser elderia@example.org: AuthenticationSuccesfull");
        }

        [Fact]
        public void CoreCallsWithoutScreenRunThroughTheContainer()
        {
            Start();
            _host.Run("tap btn_calendar");
            bool deleted = false, unknown = false;
            CalendarWeekViewModel week = null;
            CalendarItemViewModel item = null;
            System.Collections.Generic.List<CalendarItem> month = null;
            // Last day of the current month: the first of the month plus one month minus one day,
            // so for a 30-day month this gives the 30th.
            var monthEnd = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);

            // Calls core services and view-model loading directly through the container, without
            // any screen.
            _host.Invoke(async () =>
            {
                deleted = await Mvx.Resolve<IDeleteMessageService>().DeleteMessage(25);
                // Deleting an id the API does not know must report success as well.
                unknown = await Mvx.Resolve<IDeleteMessageService>().DeleteMessage(999);
                var loader = new MvxViewModelLoader();
                // Loads the week view model for the month's last day to check how the week is
                // framed and which items fall in it.
                week = (CalendarWeekViewModel)loader.LoadViewModel(new MvxViewModelRequest(typeof(CalendarWeekViewModel), new WeekNavigationRequest { DateTime = monthEnd }, null, null));
                item = (CalendarItemViewModel)loader.LoadViewModel(new MvxViewModelRequest(typeof(CalendarItemViewModel), new CalendarItem { Id = 4 }, null, null));
                month = await Mvx.Resolve<Connected.Core.Services.CalendarItems.ICalendarItemCachedRepositoryService>().GetCalendarItemsForMonth(monthEnd.Year, monthEnd.Month);
            });

            Assert.True(deleted);
            Assert.True(unknown);
            Assert.EndsWith("DeleteMessageResponseEnum=4", _app.Api.Log.Last(l => l.StartsWith("DeleteMessage elderia@example.org")));
            _host.Run("back");
            // Message 25 was deleted, so the list no longer shows it.
            Assert.DoesNotContain("bijeenkomst 25", _host.Run("tap btn_messages"));
            // The week starts on a Monday and ends six days later, on Sunday.
            Assert.Equal(DayOfWeek.Monday, week.FirstDayInWeek.DayOfWeek);
            Assert.Equal(week.FirstDayInWeek.AddDays(6), week.LastDayInWeek);
            Assert.Equal(new[] { 4 }, week.CalendarItemsForSelectedWeek.Select(x => x.Id));
            Assert.Equal(new[] { 4 }, week.CalendarItemsForSelectedDate.Select(x => x.Id));
            // Every item returned for the month must start before the next month's first day.
            Assert.All(month, x => Assert.True(x.StartEventDate < monthEnd.AddDays(1)));
            Assert.Equal("Cursusweek", item.Title);
            Assert.Equal("van 09:00 tot 16:00", item.SubTitle2);

            // Starts true so the assertion below proves that DeleteMessage actually returned false
            // while the API was down.
            bool offline = true;
            _app.StopApi();
            try
            {
                _host.Invoke(async () => offline = await Mvx.Resolve<IDeleteMessageService>().DeleteMessage(24));
            }
            finally
            {
                _app.StartApiAgain();
            }
            Assert.False(offline);
        }
    }
}
