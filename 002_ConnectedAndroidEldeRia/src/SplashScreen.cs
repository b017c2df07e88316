/*
 * Launcher activity that shows the SplashScreen layout in portrait with the splash theme;
 * NoHistory keeps it off the back stack once the app moves on.
 */
using Android.App;
using Android.Content.PM;
using Cirrious.MvvmCross.Droid.Views;

namespace Connected.Android.EldeRia
{
    [Activity(
        Label = "EldeRia"
        , MainLauncher = true
        , Icon = "@drawable/icon"
        , Theme = "@style/Theme.Splash"
        , NoHistory = true
        , ScreenOrientation = ScreenOrientation.Portrait
        )]
    public class SplashScreen
        : MvxSplashScreenActivity
    {
        public SplashScreen()
            : base(Resource.Layout.SplashScreen)
        {
        }
    }
}
