/*
 * Has MvvmCross load the DeviceInfo plugin together with its Android implementation.
 */
using Cirrious.CrossCore.Plugins;

namespace Connected.Android.EldeRia.Bootstrap
{
    public class DeviceInfoPluginBootstrap
        : MvxLoaderPluginBootstrapAction<Acr.MvvmCross.Plugins.DeviceInfo.PluginLoader, Acr.MvvmCross.Plugins.DeviceInfo.Droid.Plugin>
    {
    }
}
