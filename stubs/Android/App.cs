// Stand-in for Mono.Android's Android.App, Android.Content, Android.OS, Android.Preferences, Android.Provider,
// Android.Telephony, Android.Util and Android.Runtime: contexts, activities, intents, preferences kept in memory,
// one fixed device identity, progress dialogs and the log (stderr).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Application : Context
    {
        private static readonly Application Instance = new Application();

        public static Context Context
        {
            get { return Instance; }
        }
    }

    public class Activity : Context
    {
        public Intent Intent { get; set; }
        public View ContentView { get; protected set; }

        public Context BaseContext
        {
            // Returns the activity itself in this stub. On Android it is the base context the
            // activity wraps, a different object.
            get { return this; }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        internal void PerformCreate()
        {
            OnCreate(null);
        }

        public virtual void SetContentView(int layoutResId)
        {
            ContentView = LayoutInflater.Inflate(this, layoutResId, null);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return ContentView == null ? null : (T)ContentView.FindViewById(id);
        }

        public bool RequestWindowFeature(WindowFeatures featureId)
        {
            // Always true in this stub and never throws. Android reports whether the feature is
            // supported, and throws when this is called after the content is set.
            return true;
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        protected virtual void OnDestroy()
        {
        }

        public void Finish()
        {
            Device.Activities.Remove(this);
            // OnDestroy runs at once in this stub. Android only schedules the finish and calls
            // OnDestroy later, after pause and stop.
            OnDestroy();
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner
    }

    public class AlertDialog
    {
        public const int ThemeHoloLight = 3;
    }

    public class ProgressDialog
    {
        public ProgressDialog(Context context, int theme)
        {
        }

        public string Message { get; private set; }

        /// <summary>
        /// Ignores the style, just as the constructor ignores context and theme. Nothing is drawn;
        /// Show only records the dialog.
        /// </summary>
        public void SetProgressStyle(ProgressDialogStyle style)
        {
        }

        public void SetMessage(string message)
        {
            Message = message;
        }

        public void Show()
        {
            Device.ProgressDialogs.Add(this);
        }

        public void Dismiss()
        {
            Device.ProgressDialogs.Remove(this);
        }
    }
}

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 0x8000,
        NewTask = 0x10000000
    }

    public class ContentResolver
    {
    }

    public class Context
    {
        public const string TelephonyService = "phone";

        public string PackageName
        {
            get { return (string)Android.App.Device.Manifest.Attribute("package"); }
        }

        public Context ApplicationContext
        {
            get { return Android.App.Application.Context; }
        }

        public ContentResolver ContentResolver
        {
            get { return new ContentResolver(); }
        }

        public AssetManager Assets
        {
            get { return new AssetManager(); }
        }

        public Resources Resources
        {
            get { return new Resources(); }
        }

        public object GetSystemService(string name)
        {
            // Only the telephony name gives a service in this stub, and any other name gives null.
            // Android returns a manager for each known service name.
            return name == TelephonyService ? new Android.Telephony.TelephonyManager() : null;
        }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return new SharedPreferences(Android.App.Device.GetPreferences(name));
        }

        public void StartActivity(Intent intent)
        {
            Android.App.Device.StartActivity(intent);
        }
    }

    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraEmail = "android.intent.extra.EMAIL";

        public Intent(string action, string data = null)
        {
            Action = action;
            Data = data;
        }

        public Intent(Context context, Type type)
        {
            ComponentType = type;
        }

        public string Action { get; private set; }
        public string Data { get; private set; }
        public string Type { get; private set; }
        public Type ComponentType { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            Extras[name] = value;
            return this;
        }
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        bool Contains(string key);
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
    }

    /// <summary>
    /// Edits are kept apart until Commit writes them.
    /// </summary>
    internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        private readonly Dictionary<string, object> _values;
        private readonly List<Action> _edits = new List<Action>();

        public SharedPreferences(Dictionary<string, object> values)
        {
            _values = values;
        }

        public ISharedPreferencesEditor Edit()
        {
            return new SharedPreferences(_values);
        }

        public bool Contains(string key)
        {
            return _values.ContainsKey(key);
        }

        public string GetString(string key, string defValue)
        {
            object value;
            return _values.TryGetValue(key, out value) ? (string)value : defValue;
        }

        public bool GetBoolean(string key, bool defValue)
        {
            object value;
            return _values.TryGetValue(key, out value) ? (bool)value : defValue;
        }

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            _edits.Add(() => _values[key] = value);
            return this;
        }

        public ISharedPreferencesEditor PutBoolean(string key, bool value)
        {
            _edits.Add(() => _values[key] = value);
            return this;
        }

        public ISharedPreferencesEditor Remove(string key)
        {
            _edits.Add(() => _values.Remove(key));
            return this;
        }

        public bool Commit()
        {
            _edits.ForEach(edit => edit());
            _edits.Clear();
            return true;
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified,
        Portrait
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
    }

    public class Resources
    {
        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }

        public Android.Util.DisplayMetrics DisplayMetrics
        {
            // Fixed at 720 by 1280 pixels and density 2 in this stub, whatever the device. Android
            // reports the real display.
            get { return new Android.Util.DisplayMetrics { HeightPixels = 1280, WidthPixels = 720, Density = 2f }; }
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            return new Android.Graphics.Drawables.Drawable(id);
        }

        public Android.Graphics.Color GetColor(int id)
        {
            var name = Android.App.Device.ResourceName("Color", id);
            var colors = XDocument.Load(Android.App.Device.AppFile("Resources/values", "colors.xml")).Root;
            var color = colors.Elements("color").FirstOrDefault(c => (string)c.Attribute("name") == name);
            if (color == null)
            {
                throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            }
            return Android.Graphics.Color.ParseColor(color.Value);
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public class Message
    {
    }

    public static class Build
    {
        public const string Model = "Nexus 5";

        public static class VERSION
        {
            public const string Release = "4.4.4";
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            return context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name)
            {
                // Gives one fixed id on every call in this stub, and null for any other setting
                // name. Android reads the value stored on the device.
                return name == AndroidId ? "9774d56d682e549c" : null;
            }
        }
    }
}

namespace Android.Telephony
{
    public class TelephonyManager
    {
        public string DeviceId
        {
            // A fixed value in this stub. Android reads it from the device and needs the
            // READ_PHONE_STATE permission.
            get { return "356938035643809"; }
        }

        public string SimSerialNumber
        {
            get { return "8931440400012345678"; }
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int HeightPixels { get; set; }
        public int WidthPixels { get; set; }
        public float Density { get; set; }
    }

    public static class Log
    {
        /// <summary>
        /// Writes to stderr and returns nothing in this stub. Android's Log methods write to logcat
        /// and return the number of bytes written.
        /// </summary>
        public static void Debug(string tag, string message)
        {
            Console.Error.WriteLine("D/" + tag + ": " + message);
        }

        public static void Error(string tag, string message)
        {
            Console.Error.WriteLine("E/" + tag + ": " + message);
        }

        public static void Warn(string tag, string message)
        {
            Console.Error.WriteLine("W/" + tag + ": " + message);
        }

        public static void Info(string tag, string message)
        {
            Console.Error.WriteLine("I/" + tag + ": " + message);
        }
    }
}

namespace Android.Runtime
{
    /// <summary>
    /// The resource ids of the app and its libraries are fixed here, so there is nothing to update.
    /// </summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
