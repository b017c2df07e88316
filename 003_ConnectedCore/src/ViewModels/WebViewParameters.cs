using Connected.Core.Enums;

namespace Connected.Core.ViewModels
{
    /// <summary>
    /// Parameters used for an online view
    /// </summary>
    public class WebViewParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Connected.Core.ViewModels.WebViewParameters"/> class.
        /// This constructor is used because MvxBundle needs a parameterless constructor.
        /// </summary>
        public WebViewParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Connected.Core.ViewModels.WebViewParameters"/> class.
        /// </summary>
        /// <param name="urlToShow">Url to show.</param>
        /// <param name="title">View title to show.</param>
        public WebViewParameters(string urlToShow, string title)
        {
            // The other display options keep their defaults: false, null and Undefined.
            UrlToShow = urlToShow;
            Title = title;
        }

        /// <summary>
        /// Gets or sets the url to show.
        /// </summary>
        /// <value>The url to show.</value>
        public string UrlToShow { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// A request only; the view may still show the title.
        /// </summary>
        public bool HideTitleWhenPossible { get; set; }

        /// <summary>
        /// When null, no custom loading message is provided.
        /// </summary>
        public string OptionalLoadingMessage { get; set; }

        /// <summary>
        /// Optional property for keeping the title and image up to date
        /// </summary>
        /// <value>The optional title image file name.</value>
        public string OptionalTitleImageFileName { get; set; }

        /// <summary>
        /// Optional property for keeping the title and image up to date
        /// </summary>
        /// <value>The optional title icon type.</value>
        public TitleIconType OptionalTitleIconType { get; set; }
    }
}
