/*
 * Shows the home screen, whose four feature buttons look enabled or greyed out according to flags
 * on the DashboardViewModel. OnCreate applies the current flags once and subscribes to
 * PropertyChanged so that later flag changes restyle the matching button; OnDestroy removes that
 * subscription. It also tints the settings icon white and picks the small or the big picture by
 * screen height.
 */
using System.ComponentModel;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Connected.Core.ViewModels;

namespace Connected.Android.EldeRia.Views
{
    using System;

    [Activity(Label = "Dashboard", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DashboardView : BratezaBaseMvxActivity
    {
        /// <summary>
        /// SetContentView comes first because every later step looks up views in that layout.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            this.SetContentView(Resource.Layout.DashboardView);

            SetSettingsIconColor();
            SetPageTitleFont(Resource.Id.PageTitle);

            var vm = (DashboardViewModel)ViewModel;
            vm.PropertyChanged += VmOnPropertyChanged;

            SetButtonDisabledState(Resource.Id.btn_info, vm.InformationButtonEnabled);
            SetButtonDisabledState(Resource.Id.btn_deposit, vm.DepositButtonEnabled);
            SetButtonDisabledState(Resource.Id.btn_calendar, vm.CalendarButtonEnabled);
            SetButtonDisabledState(Resource.Id.btn_messages, vm.MessageListButtonEnabled);
            var displayMetrics = this.Resources.DisplayMetrics;
            try
            {
                // Screens 800 pixels tall or less show bomenSmall and hide bomenBig, so an
                // 800-pixel-tall display gets the small image and a 1280-pixel-tall one the big
                // image. Invisible keeps each image's space in the layout. A failure here, such as
                // a missing view, is swallowed so the dashboard still opens.
                var smallerPresentation = displayMetrics.HeightPixels <= 800;
                var smallPicture = FindViewById<ImageView>(Resource.Id.bomenSmall);
                var bigPicture = FindViewById<ImageView>(Resource.Id.bomenBig);
                smallPicture.Visibility = smallerPresentation ? ViewStates.Visible : ViewStates.Invisible;
                bigPicture.Visibility = smallerPresentation ? ViewStates.Invisible : ViewStates.Visible;
            }
            catch (Exception)
            {
            }
        }

        protected override void OnDestroy()
        {
            // The view model can outlive this activity, so it lets go of the handler here.
            ((DashboardViewModel)ViewModel).PropertyChanged -= VmOnPropertyChanged;
            base.OnDestroy();
        }

        private int ConvertPixelsToDp(float pixelValue)
        {
            return (int)(pixelValue / Resources.DisplayMetrics.Density);
        }

        private void VmOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var vm = (DashboardViewModel)ViewModel;
            // Each flag is matched by name, ignoring case, and only its own button is restyled;
            // the checks are independent, so an event naming another property changes nothing.
            if (string.Equals(propertyChangedEventArgs.PropertyName, "InformationButtonEnabled", StringComparison.OrdinalIgnoreCase))
            {
                SetButtonDisabledState(Resource.Id.btn_info, vm.InformationButtonEnabled);
            }

            if (string.Equals(propertyChangedEventArgs.PropertyName, "DepositButtonEnabled", StringComparison.OrdinalIgnoreCase))
            {
                // deposit button state was changed
                SetButtonDisabledState(Resource.Id.btn_deposit, vm.DepositButtonEnabled);
            }

            if (string.Equals(propertyChangedEventArgs.PropertyName, "CalendarButtonEnabled", StringComparison.OrdinalIgnoreCase))
            {
                SetButtonDisabledState(Resource.Id.btn_calendar, vm.CalendarButtonEnabled);
            }

            if (string.Equals(propertyChangedEventArgs.PropertyName, "MessageListButtonEnabled", StringComparison.OrdinalIgnoreCase))
            {
                // message list button state was changed
                SetButtonDisabledState(Resource.Id.btn_messages, vm.MessageListButtonEnabled);
            }
        }

        private void SetSettingsIconColor()
        {
            // Applies white with SrcAtop, which recolours the icon's opaque pixels and leaves
            // transparent ones clear, then uses the tinted icon as the settings view's background.
            var settingsIcon = Resources.GetDrawable(Resource.Drawable.icon_tandwiel);
            var white = Resources.GetColor(Resource.Color.white);
            settingsIcon.SetColorFilter(white, PorterDuff.Mode.SrcAtop);

            var settingsView = FindViewById<TextView>(Resource.Id.btn_settings);
            settingsView.SetBackgroundDrawable(settingsIcon);
        }

        /// <summary>
        /// Changes only the look: the colour filter alters the background, while the button's
        /// Enabled state and click handling are left untouched.
        /// </summary>
        private void SetButtonDisabledState(int id, bool enabled)
        {
            var button = FindViewById<Button>(id);

            // basically remove disabled effect if button needs to be enabled
            if (enabled)
            {
                // Clearing the filter restores the background's own colours, undoing an earlier
                // grey multiply.
                button.Background.SetColorFilter(null);
                // Returning here skips the grey filter below; Multiply with gray darkens each
                // colour channel of the background to about half.
                return;
            }

            // show the button as disabled
            button.Background.SetColorFilter(Color.Gray, PorterDuff.Mode.Multiply);
        }
    }
}
