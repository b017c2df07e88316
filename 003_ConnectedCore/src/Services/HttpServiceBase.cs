using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Connected.Core.EventMessaging;
using Newtonsoft.Json;

namespace Connected.Core.Services
{
    /// <summary>
    /// Sends and reads JSON at the base URL from the configuration cache. A server that can't be
    /// reached publishes NetworkEventMessage, a non-success status GeneralHttpExceptionMessage;
    /// both give null.
    /// </summary>
    public abstract class HttpServiceBase
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        private readonly IApiConfigurationCacheService _apiConfigurationCacheService;
        protected readonly IMvxMessenger _mvxMessenger;

        protected HttpServiceBase()
        {
            _apiConfigurationCacheService = Mvx.Resolve<IApiConfigurationCacheService>();
            _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
        }

        protected async Task<T> GetAsync<T>(string url) where T : class
        {
            return await SendAsync<T>(HttpMethod.Get, url, null);
        }

        protected async Task<T> PostAsync<T>(string url, object request) where T : class
        {
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            return await SendAsync<T>(HttpMethod.Post, url, content);
        }

        private async Task<T> SendAsync<T>(HttpMethod method, string url, HttpContent content) where T : class
        {
            HttpResponseMessage response;
            try
            {
                // A relative URL is joined with the base URL, e.g. "http://api.example/" and
                // "REST/v1/X" give "http://api.example/REST/v1/X"; an absolute URL stays as it is.
                var requestUri = new Uri(new Uri(_apiConfigurationCacheService.GetBaseUrl() ?? url, UriKind.Absolute), url);
                response = await HttpClient.SendAsync(new HttpRequestMessage(method, requestUri) { Content = content });
            }
            catch (Exception)
            {
                _mvxMessenger.Publish(new NetworkEventMessage(this));
                return null;
            }

            if (!response.IsSuccessStatusCode)
            {
                var exception = new HttpRequestException(string.Format("{0} {1}", (int)response.StatusCode, response.ReasonPhrase));
                _mvxMessenger.Publish(new GeneralHttpExceptionMessage(this, exception));
                return null;
            }

            var json = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
