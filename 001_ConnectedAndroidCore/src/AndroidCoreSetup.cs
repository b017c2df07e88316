/*
 * Configures the MvvmCross Android platform for the app. The constructor builds one
 * CustomAndroidViewPresenter, and CreateViewPresenter later hands that same object to the
 * framework. CreateApp supplies the App object. InitializeIoC fills the container with the Android
 * caching and helper implementations of core service interfaces. The framework calls these
 * overrides during startup, so the presenter already exists by the time CreateViewPresenter asks
 * for it.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using Connected.Android.Core.Caching;
using Connected.Android.Core.Helpers;
using Connected.Core;
using Connected.Core.Helpers;
using Connected.Core.Services;
using Connected.Core.Services.Storage;
using Connected.Core.Services.UpdateCheckServices;
using IHardwareOSRetrieveService = Connected.Core.Services.IHardwareOSRetrieveService;


namespace Connected.Android.Core
{
    // ReSharper disable once InconsistentNaming
    public class AndroidCoreSetup : MvxAndroidSetup
    {
        private readonly CustomAndroidViewPresenter _presenter;
        public AndroidCoreSetup(Context applicationContext)
            : base(applicationContext)
        {

            _presenter = new CustomAndroidViewPresenter(applicationContext);

        }

        protected override IMvxApplication CreateApp()
        {
            return new App();
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // Registering this instance lets other code resolve the same presenter the framework
            // uses.
            Mvx.RegisterSingleton(_presenter);
            return _presenter;
        }

        protected override void InitializeIoC()
        {
            // The base setup runs first so that the container exists before the registrations
            // below are added to it.
            base.InitializeIoC();
            Mvx.RegisterType<ILogger, Connected.Android.Core.Helpers.Logger>();
            Mvx.RegisterType<IApiConfigurationCacheService, ApiConfigurationCacheService>();
            // The interface here is the Connected.Core.Services one, chosen by the alias in the
            // usings.
            Mvx.RegisterType<IHardwareOSRetrieveService, HardwareOSRetrieveService>();
            Mvx.RegisterType<IAuthorizeTokenService, AuthorizeTokenService>();
            Mvx.RegisterType<ISecureStorageService, SecureStorageService>();
            Mvx.RegisterType<IDeviceIdService, DeviceIdService>();
            Mvx.RegisterType<IParameterCacheService, ParameterCacheService>();
            Mvx.RegisterType<IUpdateCheckCache, UpdateCheckCache>();

        }

    }
}
