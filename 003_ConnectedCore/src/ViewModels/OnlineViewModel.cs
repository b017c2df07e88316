using System;
using Acr.MvvmCross.Plugins.UserDialogs;
using Cirrious.MvvmCross.Plugins.Messenger;
using Connected.Core.Configurations;
using Connected.Core.Helpers;

namespace Connected.Core.ViewModels
{
    /// <summary>
    /// View model that accepts a url to navigate to and displays it in a webbrowser
    /// </summary>
    public class OnlineViewModel : BaseMvxViewModel
    {
        #region PROPERTIES
        /// <summary>
        /// Webbrowser parameters set in the init method
        /// </summary>
        /// <value>The web view parameters.</value>
        public WebViewParameters WebViewParameters { get; set; }
        #endregion PROPERTIES

        #region CONSTRUCTOR
        /// <summary>
        /// Initializes a new instance of the <see cref="Connected.Core.ViewModels.OnlineViewModel"/> class.
        /// </summary>
        /// <param name="dialogService">Dialog service.</param>
        /// <param name="mvxMessenger">Messenger.</param>
        public OnlineViewModel(IUserDialogService dialogService, IMvxMessenger mvxMessenger) : base(dialogService, mvxMessenger, true)
        {
        }
        #endregion CONSTRUCTOR

        #region OVERRIDESPUBLIC
        /// <summary>
        /// Called when the view model is displayed
        /// </summary>
        public override void Start()
        {
            // Adds nothing to the base start behaviour.
            base.Start();
        }
        #endregion OVERRIDESPUBLIC

        #region METHODSPUBLIC

        /// <summary>
        /// Initializes the specified parameters.
        /// </summary>
        /// <param name="webViewParameters">Parameters.</param>
        public async void Init(WebViewParameters webViewParameters)
        {
            // A navigation that arrives without parameters is rejected at once instead of showing
            // an empty page.
            if (webViewParameters == null)
            {
                throw new ArgumentNullException("webViewParameters");
            }

            // Kept for the view, which reads the URL and title from here.
            this.WebViewParameters = webViewParameters;
        }
        #endregion
    }
}
