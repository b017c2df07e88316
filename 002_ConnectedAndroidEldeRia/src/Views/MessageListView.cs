/*
 * Shows the message list with pull-to-refresh and load-on-scroll, and hands both to
 * MessageListViewModel commands. The swipe layout's spinner is bound to the view model's reload
 * flag. LoadMore overrides the MvxScrollActivity base and asks the view model for more data.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Connected.Core.ViewModels;

namespace Connected.Android.EldeRia.Views
{
    [Activity(Label = "Berichten", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MessageListView : Core.Controls.MvxScrollActivity
    {
        private SwipeRefreshLayout _swipeRefreshLayout;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.MessageListView);

            var listView = FindViewById<MvxListView>(Resource.Id.list);

            // Registers this activity, which derives from MvxScrollActivity, as the list's scroll
            // listener.
            listView.SetOnScrollListener(this);

            _swipeRefreshLayout = FindViewById<SwipeRefreshLayout>(Resource.Id.SwipeRefreshLayout);
            _swipeRefreshLayout.Refresh += SwipeRefreshLayoutOnRefresh;

            // set the refresh indicator colours
            _swipeRefreshLayout.SetColorScheme(Resource.Color.white,
                                               Resource.Color.pale_yellow,
                                               Resource.Color.white,
                                               Resource.Color.pale_yellow);

            // Binding
            var boundBinding = this.CreateBindingSet<MessageListView, MessageListViewModel>();
            // The spinner follows IsReLoadingMessages, so the view model's flag, not the refresh
            // handler, decides when the indicator stops.
            boundBinding.Bind(_swipeRefreshLayout).For(x => x.Refreshing).To(x => x.IsReLoadingMessages);
            boundBinding.Apply();

        }

        /// <summary>
        /// Only starts the ReloadMessages command; the spinner stays until the binding sees
        /// IsReLoadingMessages change.
        /// </summary>
        private async void SwipeRefreshLayoutOnRefresh(object sender, System.EventArgs eventArgs)
        {
            ((MessageListViewModel)ViewModel).ReloadMessages.Execute();
        }

        public override void LoadMore()
        {
            // Currently loaded amount of items is handled in the viewmodel
            ((MessageListViewModel)ViewModel).DataRequestedCommand.Execute();
        }
    }
}
