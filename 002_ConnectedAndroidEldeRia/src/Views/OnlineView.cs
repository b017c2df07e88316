/*
 * Shows a web page chosen by OnlineViewModel's WebViewParameters inside a WebView, with an
 * optional title icon and a loading overlay. The parameters supply the URL, the icon type and the
 * loading message. MyWebViewClient's start and finish events call ShowOverlay and HideOverlay
 * while pages load.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Connected.Core.Enums;
using Connected.Core.ViewModels;

namespace Connected.Android.EldeRia.Views
{
    [Activity(Label = "OnlineView", ScreenOrientation = ScreenOrientation.Portrait)]
    public class OnlineView : BratezaBaseMvxActivity
    {
        protected override async void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                SetContentView(Resource.Layout.OnlineView);

                var webViewParameters = ((OnlineViewModel)ViewModel).WebViewParameters;

                // Undefined means no icon, and the title_icon image is left as the layout defines
                // it; any other value not handled below throws ArgumentOutOfRangeException, which
                // the catch rethrows.
                if (webViewParameters.OptionalTitleIconType != TitleIconType.Undefined)
                {
                    var iconImage = FindViewById<ImageView>(Resource.Id.title_icon);

                    int resource;
                    switch (webViewParameters.OptionalTitleIconType)
                    {
                        case (TitleIconType.Message):
                            resource = Resource.Drawable.TitleIconMessage;
                            break;
                        case (TitleIconType.Calendar):
                            resource = Resource.Drawable.TitleIconCalendar;
                            break;
                        case (TitleIconType.Information):
                            resource = Resource.Drawable.TitleIconInfo;
                            break;
                        case (TitleIconType.Deposit):
                            resource = Resource.Drawable.TitleIconDeposit;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    iconImage.SetImageResource(resource);
                }

                var myWebView = FindViewById<WebView>(Resource.Id.WebView);
                var webViewClient = new MyWebViewClient();

                // Each page start shows the overlay with the optional loading message, and each
                // finish hides it.
                webViewClient.StartLoading += (sender, args) => {
                    ShowOverlay(webViewParameters.OptionalLoadingMessage);
                };
                webViewClient.FinishedLoading += (sender, args) => {
                    HideOverlay();
                };

                // The client is set before LoadUrl so the first page's start and finish already
                // reach the overlay handlers and its links are routed by MyWebViewClient.
                myWebView.SetWebViewClient(webViewClient);
                // JavaScript and DOM storage are enabled for the loaded site, and overview mode
                // with a wide viewport fits the page to the screen width.
                myWebView.Settings.JavaScriptEnabled = true;
                myWebView.Settings.LoadWithOverviewMode = true;
                myWebView.Settings.UseWideViewPort = true;
                myWebView.Settings.DomStorageEnabled = true;
                myWebView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;

                var url = webViewParameters.UrlToShow;

                myWebView.LoadUrl(url);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
