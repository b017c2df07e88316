/*
 * WebViewClient that reports page start and page finish through two events. After a failed load it
 * alerts the user and replaces the page with a blank one. It keeps every link out of the WebView:
 * mailto links open a send intent, and other URLs go to the MvvmCross web browser task.
 */
using System;
using Acr.MvvmCross.Plugins.UserDialogs;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Util;
using Android.Webkit;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.WebBrowser;

namespace Connected.Android.EldeRia.Views
{
    public class MyWebViewClient : WebViewClient
    {
        public event EventHandler<EventArgs> StartLoading;
        public event EventHandler<EventArgs> FinishedLoading;

        /// <summary>
        /// The null checks let the client run with no subscribers; the events carry no data.
        /// </summary>
        public override void OnPageFinished(WebView view, string url)
        {
            if (FinishedLoading != null)
                FinishedLoading(this, new EventArgs());
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            if (StartLoading != null)
                StartLoading(this, new EventArgs());
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            base.OnReceivedSslError(view, handler, error);
        }

        /// <summary>
        /// Shows the alert through the resolved IUserDialogService, then loads a one-space HTML
        /// page so the WebView's own error page is not displayed.
        /// </summary>
        public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
            var userDialogService = Mvx.Resolve<IUserDialogService>();
            userDialogService.Alert("Kan de informatie niet ophalen. Controleer uw internetverbinding en probeer het nog een keer.", null, "OK");

            const string data = "<html><body>&nbsp;</body></html>";
            const string mime = "text/html";
            const string encoding = "utf-8";

            view.Settings.JavaScriptEnabled = true;
            view.LoadDataWithBaseURL(null, data, mime, encoding, null);
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            var uri = new Uri(url);

            if (url.StartsWith("mailto:"))
            {
                // Strips the scheme and keeps only the part before the first '?', so any query
                // such as a subject is dropped; the rest becomes the single ExtraEmail entry.
                var mailTo = url.Replace("mailto:", "");
                var emailIntent = new Intent(Intent.ActionSend);
                emailIntent.SetType("application/octet-stream");
                emailIntent.PutExtra(Intent.ExtraEmail, new string[] { mailTo.Split('?')[0] });
                view.Context.StartActivity(emailIntent);
                return true;
            }

            // Returning true here and in the mailto branch tells the WebView not to load the URL
            // itself, so a followed link is opened outside this WebView.
            var task = Mvx.Resolve<IMvxWebBrowserTask>();
            task.ShowWebPage(url);
            return true;
        }

        public override void OnTooManyRedirects(WebView view, Message cancelMsg, Message continueMsg)
        {
            base.OnTooManyRedirects(view, cancelMsg, continueMsg);
        }
    }
}
