/*
 * Wraps an Android spinner ProgressDialog so its visibility and message can be set as plain
 * properties, for example by data binding. Visible is derived from whether a dialog currently
 * exists. Setting it true builds and shows a new dialog, and setting it false dismisses and drops
 * that dialog. Message is stored, pushed to a live dialog, and applied again each time a new
 * dialog is built.
 */
using Android.App;
using Android.Content;

namespace Connected.Android.Helpers
{
    public class BindableProgress
    {
        public BindableProgress(Context context)
        {
            _context = context;
        }

        public bool Visible
        {
            get { return _dialog != null; }
            set
            {
                // Repeated sets are ignored, so setting false while nothing is shown never reaches
                // Dismiss on a null dialog.
                if (value == Visible)
                    return;

                if (value) {
                    _dialog = new ProgressDialog(_context, AlertDialog.ThemeHoloLight);
                    _dialog.SetProgressStyle(ProgressDialogStyle.Spinner);
                    // A blank or whitespace message leaves the spinner without any text.
                    if (!string.IsNullOrWhiteSpace(_message)) {
                        _dialog.SetMessage(_message);
                    }
                    _dialog.Show();
                } else {
                    // Dismissed, not only hidden, so its window is released before the reference
                    // is dropped; the next show builds a fresh one with the current message.
                    _dialog.Dismiss();
                    _dialog = null;
                }
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                // With no dialog showing, the value is only kept until the next show.
                if (_dialog != null) {
                    _dialog.SetMessage(value);
                }
            }
        }

        private readonly Context _context;

        private ProgressDialog _dialog;
        private bool _visible;
        private string _message;
    }
}
