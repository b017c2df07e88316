/*
 * Sets up the MvvmCross Android app on top of the shared core setup. It supplies the App and a
 * DebugTrace, and binds IAppConfiguration to the app's own configuration class in the IoC
 * container. It then starts GCM push registration before the base last-chance step runs. Any
 * exception from the configuration binding is written to the console, and any from push
 * registration is discarded, so startup goes on either way.
 */
using System;
using Android.Content;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.ViewModels;
using Connected.Android.Core;
using Connected.Android.EldeRia.Push;
using Connected.Core;
using Connected.Core.Configurations;
using Gcm.Client;

namespace Connected.Android.EldeRia
{
    public class Setup
        : AndroidCoreSetup
    {
        public Setup(Context applicationContext)
            : base(applicationContext)
        {
        }

        protected override IMvxApplication CreateApp()
        {
            return new App();
        }

        protected override IMvxTrace CreateDebugTrace()
        {
            return new DebugTrace();
        }

        protected override void InitializeIoC()
        {
            base.InitializeIoC();
            try
            {
                Cirrious.CrossCore.Mvx.RegisterType<IAppConfiguration, Configuration.AppConfiguration>();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        protected override void InitializeLastChance()
        {
            // Push registration is started before the base class finishes its last-chance
            // initialization.
            RegisterForPush();
            base.InitializeLastChance();
        }

        public void RegisterForPush()
        {
            try
            {
                GcmClient.CheckDevice(ApplicationContext);
                GcmClient.CheckManifest(ApplicationContext);
                // Register is reached only when neither check throws; a failure from any of the
                // three calls lands in the empty catch.
                GcmClient.Register(ApplicationContext, GcmBroadcastReceiver.SENDER_IDS);
            }
            catch (Exception)
            {
            }
        }

    }
}
