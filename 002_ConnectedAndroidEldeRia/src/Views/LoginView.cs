/*
 * Direct login screen that inflates its layout and styles the title. NoHistory = true removes it
 * from the back stack once the user leaves it, so pressing back on the next screen does not return
 * here.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Connected.Android.EldeRia.Views
{
    [Activity(Label = "Direct aanmelden", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoginView : BratezaBaseMvxActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.LoginView);

            SetPageTitleFont(Resource.Id.PageTitle);
        }
    }
}
