/*
 * Minimal activity that inflates the FirstView layout on top of the shared base activity setup and
 * adds no behaviour of its own.
 */
using Android.App;
using Android.OS;

namespace Connected.Android.EldeRia.Views
{
    [Activity(Label = "View for FirstViewModel")]
    public class FirstView : BratezaBaseMvxActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.FirstView);
        }
    }
}
