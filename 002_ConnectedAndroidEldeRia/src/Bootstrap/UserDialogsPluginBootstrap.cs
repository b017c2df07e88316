/*
 * Has MvvmCross load the UserDialogs plugin, pairing its loader with the Android implementation.
 */
using Cirrious.CrossCore.Plugins;

namespace Connected.Android.EldeRia.Bootstrap
{
    public class UserDialogsPluginBootstrap
        : MvxLoaderPluginBootstrapAction<Acr.MvvmCross.Plugins.UserDialogs.PluginLoader, Acr.MvvmCross.Plugins.UserDialogs.Droid.Plugin>
    {
    }
}
