/*
 * Has MvvmCross load the Messenger plugin through its loader.
 */
using Cirrious.CrossCore.Plugins;

namespace Connected.Android.EldeRia.Bootstrap
{
    public class MessengerPluginBootstrap
        : MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.Messenger.PluginLoader>
    {
    }
}
