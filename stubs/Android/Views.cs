// Stand-in for Mono.Android's views and widgets (Android.Views, Android.Widget, Android.Webkit, Android.Graphics,
// Android.Support.V4's SwipeRefreshLayout): a view tree with ids, texts, states and click events, and the layout
// inflater that builds it from the app's Resources/layout/NAME.axml and applies its MvxBind clauses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Cirrious.MvvmCross.Binding;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum WindowFeatures
    {
        NoTitle = 1
    }

    public enum ScrollbarStyles
    {
        InsideOverlay = 0,
        OutsideOverlay = 0x2000000
    }

    public class View
    {
        public readonly List<View> Children = new List<View>();

        /// <summary>
        /// Android views take a Context in their constructor, and a plain View has no background
        /// (null). Here views are made without a Context and start with a Drawable of id 0 as
        /// background.
        /// </summary>
        public View()
        {
            Visibility = ViewStates.Visible;
            Background = new Drawable(0);
        }

        public int Id { get; set; }
        public Context Context { get; set; }
        public ViewStates Visibility { get; set; }
        public Drawable Background { get; private set; }
        public ScrollbarStyles ScrollBarStyle { get; set; }

        public event EventHandler Click;

        public View FindViewById(int id)
        {
            return Id == id ? this : Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
        }

        public void SetBackgroundDrawable(Drawable drawable)
        {
            Background = drawable;
        }

        /// <summary>
        /// This returns true even when no Click handler ran, whereas Android's performClick returns
        /// false when no click listener was called.
        /// </summary>
        public virtual bool PerformClick()
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
            return true;
        }
    }

    public class ViewGroup : View
    {
    }

    /// <summary>
    /// Builds views from a layout's elements by their name, with android:id, text, src and the MvvmCross
    /// attributes MvxBind and MvxItemTemplate.
    /// </summary>
    public static class LayoutInflater
    {
        private static readonly XNamespace Local = "http://schemas.android.com/apk/res-auto";

        /// <summary>
        /// The layout's .axml source is read from the app's files, where Android inflates compiled
        /// resources. An unknown element throws InvalidOperationException here, while Android
        /// throws InflateException.
        /// </summary>
        public static View Inflate(Context context, int layoutResId, object dataContext)
        {
            var file = Device.AppFile("Resources/layout", Device.ResourceName("Layout", layoutResId) + ".axml");
            return Create(context, XDocument.Load(file).Root, dataContext);
        }

        private static View Create(Context context, XElement element, object dataContext)
        {
            var name = element.Name.LocalName.Split('.').Last();
            var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(View).IsAssignableFrom(t));
            if (type == null)
            {
                throw new InvalidOperationException("Binary XML file: Error inflating class " + element.Name.LocalName);
            }
            var view = (View)Activator.CreateInstance(type);
            view.Context = context;
            // Only id, text, src and MvxItemTemplate take effect and other attributes are ignored.
            // Text is taken literally, so an @string reference stays unresolved where Android
            // would look it up.
            foreach (var attribute in element.Attributes())
            {
                var reference = attribute.Value.Split('/').Last();
                switch (attribute.Name.LocalName)
                {
                    case "id":
                        view.Id = Device.ResourceId("Id", reference);
                        break;
                    case "text":
                        ((Android.Widget.TextView)view).Text = attribute.Value;
                        break;
                    case "src":
                        ((Android.Widget.ImageView)view).SetImageResource(Device.ResourceId("Drawable", reference));
                        break;
                    case "MvxItemTemplate":
                        ((Cirrious.MvvmCross.Binding.Droid.Views.MvxListView)view).ItemTemplateId = Device.ResourceId("Layout", reference);
                        break;
                }
            }
            view.Children.AddRange(element.Elements().Select(child => Create(context, child, dataContext)));
            var bind = (string)element.Attribute(Local + "MvxBind");
            if (bind != null && dataContext != null)
            {
                // Only clauses of exactly two words, target then source, are bound. MvvmCross also
                // reads clauses carrying converters or other options, and those are dropped here.
                foreach (var clause in bind.Split(';').Select(c => c.Trim().Split(' ')).Where(c => c.Length == 2))
                {
                    MvxBindingEngine.Bind(dataContext, clause[1], view, clause[0]);
                }
            }
            return view;
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public enum ScrollState
    {
        Idle,
        TouchScroll,
        Fling
    }

    public class LinearLayout : ViewGroup
    {
    }

    public class TextView : View
    {
        private string _text;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                if (TextChanged != null)
                {
                    TextChanged(this, EventArgs.Empty);
                }
            }
        }

        public Typeface Typeface { get; private set; }

        public event EventHandler TextChanged;

        /// <summary>
        /// The style argument is ignored, whereas Android applies it to the typeface.
        /// </summary>
        public void SetTypeface(Typeface typeface, TypefaceStyle style)
        {
            Typeface = typeface;
        }
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
    }

    public class CompoundButton : Button
    {
        private bool _checked;

        public bool Checked
        {
            get { return _checked; }
            // CheckedChange is raised on every set, even when the value is unchanged, while
            // Android notifies only when the checked state actually changes.
            set
            {
                _checked = value;
                if (CheckedChange != null)
                {
                    CheckedChange(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CheckedChange;
    }

    public class Switch : CompoundButton
    {
    }

    public class ImageView : View
    {
        public Drawable Drawable { get; private set; }

        public void SetImageResource(int resId)
        {
            Drawable = new Drawable(resId);
        }
    }

    public abstract class AbsListView : ViewGroup
    {
        public interface IOnScrollListener
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
            void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
        }

        protected IOnScrollListener ScrollListener { get; private set; }

        /// <summary>
        /// The listener is only stored, whereas Android's AbsListView also calls OnScroll once as
        /// the listener is set.
        /// </summary>
        public void SetOnScrollListener(IOnScrollListener listener)
        {
            ScrollListener = listener;
        }
    }
}

namespace Android.Support.V4.Widget
{
    using Android.Views;

    public class SwipeRefreshLayout : ViewGroup
    {
        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        /// <summary>
        /// The colours are dropped here, where Android uses them for the refresh animation.
        /// </summary>
        public void SetColorScheme(int colorRes1, int colorRes2, int colorRes3, int colorRes4)
        {
        }

        /// <summary>
        /// The user's pull: the indicator shows and the Refresh event fires.
        /// </summary>
        public void PerformRefresh()
        {
            Refreshing = true;
            if (Refresh != null)
            {
                Refresh(this, EventArgs.Empty);
            }
        }
    }
}

namespace Android.Net.Http
{
    public class SslError
    {
    }
}

namespace Android.Webkit
{
    using Android.Views;

    public enum ClientError
    {
        Unknown = -1
    }

    public class SslErrorHandler
    {
    }

    public class WebSettings
    {
        public bool JavaScriptEnabled { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool DomStorageEnabled { get; set; }
    }

    /// <summary>
    /// Records the page it shows; it renders nothing.
    /// </summary>
    public class WebView : View
    {
        private WebViewClient _client;

        public WebView()
        {
            Settings = new WebSettings();
        }

        public WebSettings Settings { get; private set; }
        public string Url { get; private set; }

        public void SetWebViewClient(WebViewClient client)
        {
            _client = client;
        }

        /// <summary>
        /// OnPageStarted and OnPageFinished both run at once, inside this call, while Android loads
        /// the page asynchronously and calls them later.
        /// </summary>
        public void LoadUrl(string url)
        {
            Url = url;
            if (_client != null)
            {
                _client.OnPageStarted(this, url, null);
                _client.OnPageFinished(this, url);
            }
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Url = baseUrl ?? "about:blank";
        }

        /// <summary>
        /// The user taps a link in the page.
        /// </summary>
        public void FollowLink(string url)
        {
            if (_client == null || !_client.ShouldOverrideUrlLoading(this, url))
            {
                LoadUrl(url);
            }
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error)
        {
        }

        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
        }

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }

        public virtual void OnTooManyRedirects(WebView view, Message cancelMsg, Message continueMsg)
        {
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public static readonly Color Gray = new Color(unchecked((int)0xFF888888));

        public Color(int argb) : this()
        {
            ToArgb = argb;
        }

        public int ToArgb { get; private set; }

        /// <summary>
        /// Reads #RRGGBB or #AARRGGBB.
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            // Colour names such as red or blue, which Android also accepts, throw
            // ArgumentException here.
            if (!colorString.StartsWith("#") || (colorString.Length != 7 && colorString.Length != 9))
            {
                throw new ArgumentException("Unknown color");
            }
            var value = long.Parse(colorString.Substring(1), NumberStyles.HexNumber);
            return new Color((int)(colorString.Length == 7 ? value | 0xFF000000 : value));
        }

        public static implicit operator int(Color color)
        {
            return color.ToArgb;
        }

        public override string ToString()
        {
            return "#" + ToArgb.ToString("X8");
        }
    }

    public enum TypefaceStyle
    {
        Normal
    }

    public class Bitmap
    {
    }

    public class ColorFilter
    {
    }

    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; private set; }
        public PorterDuff.Mode Mode { get; private set; }
    }

    public class PorterDuff
    {
        public enum Mode
        {
            SrcAtop,
            Multiply
        }
    }

    public class Typeface
    {
        public string Asset { get; private set; }

        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager manager, string path)
        {
            return new Typeface { Asset = Path.GetFileName(Device.AppFile("Assets", path)) };
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>
    /// A drawable of the app's Resources/drawable (id 0: a view's plain background).
    /// </summary>
    public class Drawable
    {
        public Drawable(int resId)
        {
            if (resId != 0)
            {
                Name = Device.ResourceName("Drawable", resId);
                Device.AppFile("Resources/drawable", Name);
            }
        }

        public string Name { get; private set; }
        public ColorFilter ColorFilter { get; private set; }

        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
            ColorFilter = new PorterDuffColorFilter(color, mode);
        }

        public void SetColorFilter(ColorFilter colorFilter)
        {
            ColorFilter = colorFilter;
        }
    }
}
