/*
 * Extends the default presenter. A request whose presentation values contain "ClearBackStack"
 * starts its activity as the root of a fresh task, so the existing back stack is discarded. Any
 * other request is presented normally.
 */
using Android.Content;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;

namespace Connected.Android.Core.Helpers
{
    public class CustomAndroidViewPresenter : MvxAndroidViewPresenter
    {
        private readonly Context _context;

        public CustomAndroidViewPresenter(Context context)
        {
            _context = context;
        }

        public override void Show(MvxViewModelRequest request)
        {
            // Only the key's presence matters here, and its value is ignored.
            if (request != null && request.PresentationValues != null && request.PresentationValues.ContainsKey("ClearBackStack")) {
                var intent = CreateIntentForRequest(request);
                intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                Show(intent);
            } else {
                base.Show(request);
            }
        }
    }
}
