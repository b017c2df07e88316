// Stand-in for the Android parts of the Acr.MvvmCross plugins (UserDialogs, DeviceInfo, Network), AndroidHUD and
// MvvmCross's WebBrowser plugin: dialogs shown on the device, the manifest's version, the browser opened by an
// intent, and the resource classes the app's Resource.cs updates.
using Acr.MvvmCross.Plugins.DeviceInfo;
using Acr.MvvmCross.Plugins.UserDialogs;
using Android.App;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Plugins.WebBrowser;

namespace Acr.MvvmCross.Plugins.UserDialogs.Droid
{
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.RegisterSingleton<IUserDialogService>(new UserDialogService());
        }
    }

    public class UserDialogService : IUserDialogService
    {
        public void Alert(AlertConfig config)
        {
            Device.ShowDialog(new DeviceDialog
            {
                Title = config.Title,
                Message = config.Message,
                OkText = config.OkText ?? "OK",
                OnClose = ok =>
                {
                    if (config.OnOk != null)
                    {
                        config.OnOk();
                    }
                }
            });
        }

        public void Alert(string message, string title = null, string okText = "OK")
        {
            Alert(new AlertConfig { Message = message, Title = title, OkText = okText });
        }

        public void Confirm(ConfirmConfig config)
        {
            Device.ShowDialog(new DeviceDialog
            {
                Title = config.Title,
                Message = config.Message,
                OkText = config.OkText ?? "OK",
                CancelText = config.CancelText ?? "Cancel",
                OnClose = ok =>
                {
                    if (config.OnConfirm != null)
                    {
                        config.OnConfirm(ok);
                    }
                }
            });
        }
    }

    public partial class Resource
    {
        public class Attribute
        {
            /// <summary>
            /// No field in these classes is ever assigned, so every id here is 0. In the libraries'
            /// generated Resource classes, each field holds a real resource id.
            /// </summary>
            public static int ahBarColor, ahBarLength, ahBarWidth, ahCircleColor, ahDelayMillis, ahRadius, ahRimColor, ahRimWidth, ahSpinSpeed, ahText, ahTextColor, ahTextSize;
        }

        public class Drawable
        {
            public static int ic_errorstatus, ic_successstatus, roundedbg, roundedbgdark;
        }

        public class Id
        {
            public static int loadingImage, loadingProgressBar, loadingProgressWheel, textViewStatus;
        }

        public class Layout
        {
            public static int loading, loadingimage, loadingprogress;
        }

        public class String
        {
            public static int ApplicationName, Hello, library_name;
        }

        public class Styleable
        {
            /// <summary>
            /// Null in this stub, where Android's generated styleable array lists the attribute
            /// ids.
            /// </summary>
            public static int[] ProgressWheel;
            public static int ProgressWheel_ahBarColor, ProgressWheel_ahBarLength, ProgressWheel_ahBarWidth, ProgressWheel_ahCircleColor, ProgressWheel_ahDelayMillis, ProgressWheel_ahRadius,
                ProgressWheel_ahRimColor, ProgressWheel_ahRimWidth, ProgressWheel_ahSpinSpeed, ProgressWheel_ahText, ProgressWheel_ahTextColor, ProgressWheel_ahTextSize;
        }
    }
}

namespace AndroidHUD
{
    public class Resource : Acr.MvvmCross.Plugins.UserDialogs.Droid.Resource
    {
    }
}

namespace Acr.MvvmCross.Plugins.DeviceInfo.Droid
{
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.RegisterSingleton<IDeviceInfoService>(new DeviceInfoService());
        }
    }

    public class DeviceInfoService : IDeviceInfoService
    {
        /// <summary>
        /// The versionName of the app's manifest.
        /// </summary>
        public string AppVersion
        {
            get { return (string)Device.Manifest.Attribute(Device.AndroidNamespace + "versionName"); }
        }
    }

    public class Resource
    {
        public class String
        {
            public static int ApplicationName, Hello;
        }
    }
}

namespace Acr.MvvmCross.Plugins.Network.Droid
{
    public class Resource : Acr.MvvmCross.Plugins.DeviceInfo.Droid.Resource
    {
    }
}

namespace Cirrious.MvvmCross.Plugins.WebBrowser.Droid
{
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.RegisterSingleton<IMvxWebBrowserTask>(new MvxWebBrowserTask());
        }
    }

    /// <summary>
    /// Opens the page in the device's browser through a view intent.
    /// </summary>
    public class MvxWebBrowserTask : IMvxWebBrowserTask
    {
        public void ShowWebPage(string url)
        {
            // Started from the application context without the NewTask flag, which Android
            // rejects. The MvvmCross task starts the intent from the current activity instead.
            Application.Context.StartActivity(new Intent(Intent.ActionView, url));
        }
    }
}
