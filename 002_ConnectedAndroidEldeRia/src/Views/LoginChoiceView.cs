/*
 * Login choice screen that shows its layout with the styled title and ignores the back button.
 * NoHistory is false, so the activity stays on the back stack after the user leaves it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Connected.Android.EldeRia.Views
{
    [Activity(Label = "Aanmelden", NoHistory = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoginChoiceView : BratezaBaseMvxActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.LoginChoiceView);

            SetPageTitleFont(Resource.Id.PageTitle);
        }

        /// <summary>
        /// Left empty so pressing back neither closes this screen nor calls the base handler.
        /// </summary>
        public override void OnBackPressed()
        {
        }
    }
}
