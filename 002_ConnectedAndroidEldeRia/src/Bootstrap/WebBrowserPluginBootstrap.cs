/*
 * Has MvvmCross load the WebBrowser plugin, pairing its loader with the Android implementation.
 */
using Cirrious.CrossCore.Plugins;

namespace Connected.Android.EldeRia.Bootstrap
{
    public class WebBrowserPluginBootstrap
        : MvxLoaderPluginBootstrapAction<Cirrious.MvvmCross.Plugins.WebBrowser.PluginLoader, Cirrious.MvvmCross.Plugins.WebBrowser.Droid.Plugin>
    {
    }
}
