/*
 * Settings screen that only inflates its layout; NoHistory = true drops it from the back stack
 * when the user leaves it, and any exception during setup is rethrown.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Connected.Android.EldeRia.Views
{
    [Activity(Label = "Instellingen", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SettingsView : BratezaBaseMvxActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                this.SetContentView(Resource.Layout.SettingsView);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
