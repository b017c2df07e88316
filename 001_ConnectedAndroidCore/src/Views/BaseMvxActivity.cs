/*
 * Base activity for screens backed by a BaseMvxViewModel. It removes the default title bar and
 * offers helpers to set a title view's text and asset font. On create, it binds a BindableProgress
 * to the view model's ShowOverlay and OverlayMessage, so the overlay spinner follows the view
 * model. Subclasses can also drive the overlay directly.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Droid.Views;
using Connected.Android.Helpers;
using Connected.Core.ViewModels;

namespace Connected.Android.Core.Views
{
    public class BaseMvxActivity : MvxActivity
    {
        public void SetPageTitleFont(int id, string fontName)
        {
            TextView titleText = FindViewById<TextView>(id);
            // The font name is a path inside the app's assets folder.
            Typeface titleFont = Typeface.CreateFromAsset(BaseContext.Assets, fontName);
            titleText.SetTypeface(titleFont, TypefaceStyle.Normal);
        }

        public void SetPageTitle(int id, string title)
        {
            var titleText = FindViewById<TextView>(id);
            titleText.Text = title;
        }

        protected void HideDefaultTitle()
        {
            RequestWindowFeature(WindowFeatures.NoTitle);
        }

        protected async override void OnCreate(Bundle bundle)
        {
            // A window feature must be requested before any content view is set, so this has to
            // come ahead of base.OnCreate.
            HideDefaultTitle();
            base.OnCreate(bundle);

            _bindableProgress = new BindableProgress(this);

            // The binding set is typed for BaseMvxViewModel, so ShowOverlay and OverlayMessage are
            // read from that type.
            var bindingSet = this.CreateBindingSet<BaseMvxActivity, BaseMvxViewModel>();
            bindingSet.Bind(_bindableProgress).For(x => x.Visible).To(x => x.ShowOverlay);
            bindingSet.Bind(_bindableProgress).For(x => x.Message).To(x => x.OverlayMessage);
            bindingSet.Apply();
        }

        protected void HideOverlay()
        {
            // Clearing the message first keeps old text from reappearing on the next show.
            _bindableProgress.Message = string.Empty;
            _bindableProgress.Visible = false;
        }

        protected void ShowOverlay(string message = "")
        {
            // The message is set before Visible so that the new dialog is built with it.
            _bindableProgress.Message = message;
            _bindableProgress.Visible = true;
        }

        private BindableProgress _bindableProgress;
    }
}
