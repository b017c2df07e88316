// Stand-in for the device itself: the app's installed files (manifest, resources, assets), its activity stack,
// preferences kept in memory, dialogs and progress dialogs on screen, and the intents it sent to other apps.
// Work is posted to the SynchronizationContext of the main loop when one runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;

namespace Android.App
{
    /// <summary>
    /// An alert or confirm on screen; Close(true) is its OK button, Close(false) its cancel button.
    /// </summary>
    public class DeviceDialog
    {
        public string Title;
        public string Message;
        public string OkText;
        public string CancelText;
        public Action<bool> OnClose;
    }

    public static class Device
    {
        public static readonly XNamespace AndroidNamespace = "http://schemas.android.com/apk/res/android";
        public static readonly List<Activity> Activities = new List<Activity>();
        public static readonly List<Intent> SentIntents = new List<Intent>();
        public static readonly List<DeviceDialog> Dialogs = new List<DeviceDialog>();
        public static readonly List<ProgressDialog> ProgressDialogs = new List<ProgressDialog>();
        private static readonly Dictionary<string, Dictionary<string, object>> Preferences = new Dictionary<string, Dictionary<string, object>>();

        private static XElement _manifest;
        private static Type _resource;

        public static Assembly AppAssembly { get; private set; }
        public static bool SetupDone { get; set; }

        public static string AppDirectory
        {
            get { return Path.GetDirectoryName(AppAssembly.Location); }
        }

        public static XElement Manifest
        {
            get { return _manifest ?? (_manifest = XDocument.Load(Path.Combine(AppDirectory, "Properties", "AndroidManifest.xml")).Root); }
        }

        public static Activity Top
        {
            get { return Activities.LastOrDefault(); }
        }

        /// <summary>
        /// A fresh install of the app whose launcher activity is given, started as the launcher does.
        /// </summary>
        public static void Launch(Type launcherActivity)
        {
            AppAssembly = launcherActivity.Assembly;
            _manifest = null;
            _resource = AppAssembly.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            SetupDone = false;
            Activities.Clear();
            SentIntents.Clear();
            Dialogs.Clear();
            ProgressDialogs.Clear();
            Preferences.Clear();
            StartActivity(new Intent(Application.Context, launcherActivity));
        }

        public static void Post(Action action)
        {
            var context = SynchronizationContext.Current;
            if (context == null)
            {
                action();
            }
            else
            {
                context.Post(state => action(), null);
            }
        }

        /// <summary>
        /// An intent for one of the app's activities opens it later on the main loop; any other goes to
        /// another app and is recorded.
        /// </summary>
        public static void StartActivity(Intent intent)
        {
            if (intent.ComponentType == null)
            {
                SentIntents.Add(intent);
                return;
            }
            Post(() =>
            {
                if ((intent.Flags & (ActivityFlags.ClearTask | ActivityFlags.NewTask)) == (ActivityFlags.ClearTask | ActivityFlags.NewTask))
                {
                    Activities.ToList().ForEach(a => a.Finish());
                }
                else if (Top != null && Top.GetType().GetCustomAttribute<ActivityAttribute>().NoHistory)
                {
                    Top.Finish();
                }
                var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
                activity.Intent = intent;
                Activities.Add(activity);
                activity.PerformCreate();
            });
        }

        public static void Back()
        {
            if (Top != null)
            {
                Top.OnBackPressed();
            }
        }

        public static void ShowDialog(DeviceDialog dialog)
        {
            Dialogs.Add(dialog);
        }

        public static void CloseDialog(bool ok)
        {
            var dialog = Dialogs.Last();
            Dialogs.Remove(dialog);
            if (dialog.OnClose != null)
            {
                dialog.OnClose(ok);
            }
        }

        public static Dictionary<string, object> GetPreferences(string name)
        {
            Dictionary<string, object> values;
            if (!Preferences.TryGetValue(name, out values))
            {
                Preferences[name] = values = new Dictionary<string, object>();
            }
            return values;
        }

        /// <summary>
        /// The name of a resource id in the app's Resource class, e.g. ("Layout", id) gives "DashboardView".
        /// </summary>
        public static string ResourceName(string kind, int id)
        {
            var field = ResourceFields(kind).FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id);
            if (field == null)
            {
                throw new Resources.NotFoundException(string.Format("Resource ID #0x{0:x}", id));
            }
            return field.Name;
        }

        public static int ResourceId(string kind, string name)
        {
            var field = ResourceFields(kind).FirstOrDefault(f => f.Name == name);
            if (field == null)
            {
                throw new Resources.NotFoundException(string.Format("No {0} resource named {1}", kind, name));
            }
            return (int)field.GetValue(null);
        }

        /// <summary>
        /// The path of a file the app ships, e.g. ("Resources/drawable", "icon") finds icon.png; a missing
        /// file fails as on Android.
        /// </summary>
        public static string AppFile(string folder, string name)
        {
            var directory = Path.Combine(AppDirectory, folder);
            var file = Directory.Exists(directory) ? Directory.GetFiles(directory).FirstOrDefault(f => Path.GetFileName(f) == name || Path.GetFileNameWithoutExtension(f) == name) : null;
            if (file == null)
            {
                throw new Resources.NotFoundException(folder + "/" + name);
            }
            return file;
        }

        private static IEnumerable<FieldInfo> ResourceFields(string kind)
        {
            return _resource.GetNestedType(kind).GetFields(BindingFlags.Public | BindingFlags.Static);
        }
    }
}
