// The host: the device's touch screen. It starts the app's launcher activity as Android does, carries out the
// typed commands on the main loop, and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Com.Telerik.Widget.Calendar;

namespace AndroidHost
{
    public class Host
    {
        private readonly MainLoop _mainLoop = new MainLoop();
        private int _intentsShown;

        /// <summary>
        /// Installs the app afresh and starts its activity marked MainLauncher.
        /// </summary>
        public string Start(string appAssembly = "Connected.Android.EldeRia")
        {
            // Single throws when no activity, or more than one, is marked MainLauncher, whereas
            // Android lets an app have several launcher activities.
            var launcher = Assembly.Load(appAssembly).GetTypes().Single(t =>
            {
                var activity = t.GetCustomAttribute<ActivityAttribute>();
                return activity != null && activity.MainLauncher;
            });
            _intentsShown = 0;
            _mainLoop.RunUntilIdle(() => Device.Launch(launcher));
            return Screen();
        }

        /// <summary>
        /// Runs code of the app on its main loop, as the app's own calls would run.
        /// </summary>
        public void Invoke(Action action)
        {
            _mainLoop.RunUntilIdle(action);
        }

        public string Run(string command)
        {
            var words = command.Trim().Split(new[] { ' ' }, 3);
            string error = null;
            _mainLoop.RunUntilIdle(() =>
            {
                try
                {
                    Execute(words);
                }
                catch (Exception exception)
                {
                    error = "error: " + exception.Message + "\n";
                }
            });
            return error + Screen();
        }

        private void Execute(string[] words)
        {
            var argument = words.Length > 2 ? words[2] : "";
            switch (words[0])
            {
                case "screen":
                    break;
                case "tap":
                    Find<View>(words[1]).PerformClick();
                    break;
                case "type":
                    Find<EditText>(words[1]).Text = argument;
                    break;
                case "toggle":
                    var compoundButton = Find<CompoundButton>(words[1]);
                    compoundButton.Checked = !compoundButton.Checked;
                    break;
                case "item":
                    Find<MvxListView>(words[1]).ClickItem(int.Parse(argument));
                    break;
                case "scroll":
                    Find<MvxListView>(words[1]).ScrollToEnd();
                    break;
                case "refresh":
                    Find<SwipeRefreshLayout>(words[1]).PerformRefresh();
                    break;
                case "month":
                    Find<RadCalendarView>(words[1]).ChangeDisplayDate(Millis(argument + "-01"));
                    break;
                case "day":
                    Find<RadCalendarView>(words[1]).SelectDate(Millis(argument));
                    break;
                case "link":
                    Find<WebView>(words[1]).FollowLink(argument);
                    break;
                case "ok":
                case "cancel":
                    Device.CloseDialog(words[0] == "ok");
                    break;
                case "back":
                    Device.Back();
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }

        private static long Millis(string date)
        {
            var value = DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            return new DateTimeOffset(value, TimeZoneInfo.Local.GetUtcOffset(value)).ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// A view of the top activity by its id, or by its text when it has none.
        /// </summary>
        private static T Find<T>(string name) where T : View
        {
            var root = Device.Top.ContentView;
            var view = Views(root).FirstOrDefault(v => v.Id != 0 && IdName(v) == name)
                ?? Views(root).FirstOrDefault(v => v is TextView && ((TextView)v).Text == name);
            if (!(view is T))
            {
                throw new ArgumentException("no " + typeof(T).Name + " " + name + " on screen");
            }
            return (T)view;
        }

        private static System.Collections.Generic.IEnumerable<View> Views(View view)
        {
            return new[] { view }.Concat(view.Children.SelectMany(Views));
        }

        private static string IdName(View view)
        {
            return view.Id == 0 ? "" : Device.ResourceName("Id", view.Id);
        }

        public string Screen()
        {
            var screen = new StringBuilder();
            var top = Device.Top;
            screen.AppendLine("== " + (top == null ? "(no activity)" : top.GetType().Name));
            if (top != null && top.ContentView != null)
            {
                foreach (var view in top.ContentView.Children)
                {
                    Print(screen, view, "  ");
                }
            }
            foreach (var progress in Device.ProgressDialogs)
            {
                screen.AppendLine("overlay: " + progress.Message);
            }
            foreach (var dialog in Device.Dialogs)
            {
                screen.AppendLine(string.Format("dialog: {0}{1} [{2}]{3}", dialog.Title == null ? "" : dialog.Title + ": ", dialog.Message, dialog.OkText,
                    dialog.CancelText == null ? "" : " [" + dialog.CancelText + "]"));
            }
            foreach (var intent in Device.SentIntents.Skip(_intentsShown))
            {
                screen.AppendLine(intent.Action == Intent.ActionView ? "browser: " + intent.Data
                    : "intent: " + intent.Action + " " + intent.Type + string.Concat(intent.Extras.Select(e => " " + e.Key + "=" + string.Join(",", (string[])e.Value))));
            }
            _intentsShown = Device.SentIntents.Count;
            return screen.ToString();
        }

        private static void Print(StringBuilder screen, View view, string indent)
        {
            var line = new StringBuilder(indent + (view.Id == 0 ? "" : IdName(view) + " ") + view.GetType().Name);
            var textView = view as TextView;
            if (textView != null && textView.Text != null)
            {
                line.Append(" \"" + textView.Text + "\"");
            }
            var filter = view.Background.ColorFilter as PorterDuffColorFilter;
            if (filter != null && filter.Mode == PorterDuff.Mode.Multiply && filter.Color == Color.Gray)
            {
                line.Append(" grey");
            }
            if (view is CompoundButton)
            {
                line.Append(((CompoundButton)view).Checked ? " checked" : " unchecked");
            }
            if (view.Visibility != ViewStates.Visible)
            {
                line.Append(" " + view.Visibility.ToString().ToLowerInvariant());
            }
            if (view is ImageView && ((ImageView)view).Drawable != null)
            {
                line.Append(" image=" + ((ImageView)view).Drawable.Name);
            }
            if (view is WebView)
            {
                line.Append(" url=" + ((WebView)view).Url);
            }
            if (view is SwipeRefreshLayout && ((SwipeRefreshLayout)view).Refreshing)
            {
                line.Append(" refreshing");
            }
            var calendar = view as RadCalendarView;
            if (calendar != null)
            {
                line.Append(" month=" + DateTimeOffset.FromUnixTimeMilliseconds(calendar.DisplayDate).LocalDateTime.ToString("yyyy-MM"));
            }
            screen.AppendLine(line.ToString());
            if (calendar != null)
            {
                foreach (var e in calendar.EventAdapter.Events)
                {
                    screen.AppendLine(string.Format("{0}  event \"{1}\" {2:yyyy-MM-dd HH:mm} - {3:yyyy-MM-dd HH:mm} color={4}", indent, e.Title,
                        DateTimeOffset.FromUnixTimeMilliseconds(e.StartDate).LocalDateTime, DateTimeOffset.FromUnixTimeMilliseconds(e.EndDate).LocalDateTime, new Color(e.EventColor)));
                }
            }
            var list = view as MvxListView;
            if (list != null)
            {
                for (var i = 0; i < list.Rows.Count; i++)
                {
                    screen.AppendLine(string.Format("{0}  [{1}]{2}", indent, i, string.Concat(Views(list.Rows[i]).OfType<TextView>().Select(t => " \"" + t.Text + "\""))));
                }
            }
            foreach (var child in view.Children)
            {
                Print(screen, child, indent + "  ");
            }
        }
    }
}
