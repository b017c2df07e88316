/*
 * Implements endless paging for a scrolling list. Scroll callbacks call LoadMore when the user
 * nears the end of the list. A loading flag and the last seen item count keep it from asking again
 * until the list grows.
 */
using Android.Widget;
using Connected.Android.Core.Views;

namespace Connected.Android.Core.Controls
{
    public class MvxScrollActivity : BaseMvxActivity, AbsListView.IOnScrollListener
    {
        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
            // A shrinking count means the list was reset, so paging starts over, and an empty list
            // waits for its first batch.
            if (totalItemCount < previousTotalItemCount) {
                currentPage = startingPageIndex;
                previousTotalItemCount = totalItemCount;

                if (totalItemCount == 0) {
                    loading = true;
                }
            }

            // Growth while loading means the requested page arrived.
            if (loading && totalItemCount > previousTotalItemCount) {
                loading = false;
                previousTotalItemCount = totalItemCount;
                currentPage++;
            }

            // For example, with 40 items, 10 visible and a threshold of 5, this triggers once the
            // first visible item is at 25 or later.
            if (!loading && totalItemCount - visibleItemCount <= firstVisibleItem + visibleThreshold) {
                LoadMore();
                loading = true;
            }
        }

        public void OnScrollStateChanged(AbsListView view, ScrollState scrollState)
        {
        }

        public virtual void LoadMore()
        {
        }

        private int visibleThreshold = 5;
        private int currentPage;
        private int previousTotalItemCount;
        private bool loading = true;
        private int startingPageIndex;
    }
}
