using System;

namespace Connected.Core.ViewModels
{
    /// <summary>
    /// Event arguments telling whether a loader should be shown
    /// </summary>
    public class ShowLoaderEvent : EventArgs
    {
        /// <summary>
        /// Gets whether the loader should be shown
        /// </summary>
        public bool IsLoading { get; private set; }

        /// <summary>
        /// true asks for the loader to be shown, false asks for it to be hidden.
        /// </summary>
        public ShowLoaderEvent(bool isLoading)
        {
            IsLoading = isLoading;
        }
    }
}
