/*
 * Registers services and the app start, then on launch prepares stored state and opens the
 * dashboard. Every creatable type whose name ends in "Service" is registered under its interfaces
 * as a lazy singleton, so each one is built on first resolve and then shared. On start,
 * AppStartConnected resolves those services to clear the parameter cache, flag the push token for
 * sending, and store preset login credentials if none are stored, and then navigates.
 */
using System;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;
using Cirrious.MvvmCross.ViewModels;
using Connected.Core.Configurations;
using Connected.Core.Models;
using Connected.Core.Services;
using Connected.Core.Services.ApiConfigurations;
using Connected.Core.Services.Storage;
using Connected.Core.ViewModels;

namespace Connected.Core
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            // apply the pattern FooService -> IFooService across the entire framework
            // this allows us to resolve IFooService and get back FooService instances
            CreatableTypes()
                .EndingWith("Service")
                .AsInterfaces()
                .RegisterAsLazySingleton();

            // The start object resolves its services only when Start runs, after the registrations
            // above are in place.
            RegisterAppStart(new AppStartConnected());
        }
    }

    public class AppStartConnected : MvxNavigatingObject, IMvxAppStart
    {
        public async void Start(object hint = null)
        {
            // All three setup steps run synchronously, in this order, before navigation to
            // DashboardViewModel.
            ClearParameterCacheUponStart();
            SetPushTokenRequirement();
            SetLoginCredentials();
            ShowViewModel<DashboardViewModel>();
        }

        private void SetLoginCredentials()
        {
            var config = Mvx.Resolve<IAppConfiguration>();
            var securestorage = Mvx.Resolve<ISecureStorageService>();

            // The preset account is stored only when none is, so a user's own account stays.
            UserAccount storedUserAccount;
            // A successful lookup that yields a null account is treated the same as no stored
            // account.
            if (securestorage.TryGetUserAccount(out storedUserAccount) && storedUserAccount != null) return;

            securestorage.SetUserAccount(new UserAccount
            {
                EmailAddress = config.DirectLoginUsername,
                Password = config.DirectLoginPassword
            });
        }

        private void SetPushTokenRequirement()
        {
            var securestorage = Mvx.Resolve<ISecureStorageService>();
            // The flag is set to true on every launch.
            securestorage.SetPushTokenNeedsUpdateToApi(true);
        }

        private void ClearParameterCacheUponStart()
        {
            var parameterService = Mvx.Resolve<IParameterCacheService>();
            parameterService.ClearCache();
        }

        /// <summary>
        /// On success, the load result is also copied into ApiConfigurationLoaded on the parameter
        /// cache service.
        /// </summary>
        private async Task<bool> PreLoadApiConfig()
        {
            try
            {
                var configService = Mvx.Resolve<IApiConfigurationService>();
                var loaded = await configService.LoadAndSetBaseUrlFromConfig();

                var parameterService = Mvx.Resolve<IParameterCacheService>();
                parameterService.ApiConfigurationLoaded = loaded;

                return loaded;
            }
            catch (Exception)
            {
                // Any exception, from resolving or loading, yields false and leaves
                // ApiConfigurationLoaded unchanged.
                return false;
            }
        }
    }
}
