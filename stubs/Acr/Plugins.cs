// Stand-in for the Acr.MvvmCross UserDialogs and DeviceInfo plugins (portable parts): the interfaces and
// configurations the app calls; the Android stand-in holds their implementations.
using System;
using Cirrious.CrossCore.Plugins;

namespace Acr.MvvmCross.Plugins.UserDialogs
{
    public class AlertConfig
    {
        public string Message { get; set; }
        public string Title { get; set; }
        public string OkText { get; set; }
        public Action OnOk { get; set; }
    }

    public class ConfirmConfig
    {
        public string Message { get; set; }
        public string Title { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
        public Action<bool> OnConfirm { get; set; }
    }

    public interface IUserDialogService
    {
        void Alert(AlertConfig config);
        void Alert(string message, string title = null, string okText = "OK");
        void Confirm(ConfirmConfig config);
    }

    public class PluginLoader : IMvxPluginLoader
    {
        /// <summary>
        /// Empty in this stub, as is the DeviceInfo loader's. The library's loaders have
        /// MvvmCross's plugin manager load the platform plugin.
        /// </summary>
        public void EnsureLoaded()
        {
        }
    }
}

namespace Acr.MvvmCross.Plugins.DeviceInfo
{
    public interface IDeviceInfoService
    {
        string AppVersion { get; }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
        }
    }
}
