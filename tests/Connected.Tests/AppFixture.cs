using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Connected.Tests
{
    /// <summary>
    /// The API stand-in in-process on a free loopback port, reached through the proxy setting, and the host.
    /// </summary>
    public class AppFixture : IDisposable
    {
        public AppFixture()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("nl-NL");
            Api = StartApi("http://127.0.0.1:0");
            Url = Api.App.Urls.First();
            HttpClient.DefaultProxy = new WebProxy(Url);
            Host = new AndroidHost.Host();
        }

        public ConnectedApi Api { get; private set; }
        public string Url { get; private set; }
        public AndroidHost.Host Host { get; private set; }

        private static ConnectedApi StartApi(string url)
        {
            var api = new ConnectedApi(new[] { "--urls", url });
            api.App.StartAsync().Wait();
            return api;
        }

        public void StopApi()
        {
            Api.App.StopAsync().Wait();
        }

        /// <summary>
        /// A new instance of the API on the same port: it knows no session.
        /// </summary>
        public void StartApiAgain()
        {
            Api = StartApi(Url);
        }

        public void Dispose()
        {
            StopApi();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
