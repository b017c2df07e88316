// Stand-in for MvvmCross 3's Android parts: the setup in MvvmCross's order, the splash screen, activities that
// load their view model from the intent's request, the presenter, fluent and layout bindings that follow
// PropertyChanged, and MvxListView with its item template.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;

namespace Cirrious.MvvmCross.Droid.Platform
{
    public abstract class MvxAndroidSetup
    {
        protected MvxAndroidSetup(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public Context ApplicationContext { get; private set; }

        public void Initialize()
        {
            InitializeIoC();
            var trace = CreateDebugTrace();
            if (trace != null)
            {
                Mvx.RegisterSingleton(trace);
            }
            var presenter = CreateViewPresenter();
            Mvx.RegisterSingleton(presenter);
            Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxAndroidViewDispatcher(presenter));
            foreach (var bootstrap in GetType().Assembly.GetTypes().Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t) && !t.IsAbstract))
            {
                ((IMvxBootstrapAction)Activator.CreateInstance(bootstrap)).Run();
            }
            CreateApp().Initialize();
            InitializeLastChance();
        }

        protected virtual void InitializeIoC()
        {
            MvxSimpleIoCContainer.Initialize();
        }

        protected virtual IMvxTrace CreateDebugTrace()
        {
            return null;
        }

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new MvxAndroidViewPresenter();
        }

        protected abstract IMvxApplication CreateApp();

        protected virtual void InitializeLastChance()
        {
        }
    }
}

namespace Cirrious.MvvmCross.Droid.Views
{
    public interface IMvxAndroidViewPresenter
    {
        void Show(MvxViewModelRequest request);
        void ChangePresentation(MvxPresentationHint hint);
    }

    public class MvxAndroidViewDispatcher : IMvxViewDispatcher
    {
        private readonly IMvxAndroidViewPresenter _presenter;

        public MvxAndroidViewDispatcher(IMvxAndroidViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            Mvx.Trace("Showing " + request.ViewModelType.Name);
            // The presenter is called at once on the calling thread, where MvvmCross's dispatcher
            // first marshals the call to the UI thread.
            _presenter.Show(request);
            return true;
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            _presenter.ChangePresentation(hint);
            return true;
        }
    }

    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        public const string LaunchDataKey = "MvxLaunchData";

        public virtual void Show(MvxViewModelRequest request)
        {
            Show(CreateIntentForRequest(request));
        }

        /// <summary>
        /// The view of XxxViewModel is the app's activity XxxView.
        /// </summary>
        protected Intent CreateIntentForRequest(MvxViewModelRequest request)
        {
            var viewName = request.ViewModelType.Name.Substring(0, request.ViewModelType.Name.Length - "Model".Length);
            var viewType = Device.AppAssembly.GetTypes().FirstOrDefault(t => t.Name == viewName && typeof(Activity).IsAssignableFrom(t));
            if (viewType == null)
            {
                throw new KeyNotFoundException("Could not find view for " + request.ViewModelType.FullName);
            }
            var intent = new Intent(Application.Context, viewType);
            // The request object itself goes into the extras, where MvvmCross stores it as a
            // string made by its navigation serializer.
            intent.Extras[LaunchDataKey] = request;
            return intent.SetFlags(ActivityFlags.NewTask);
        }

        protected virtual void Show(Intent intent)
        {
            Application.Context.StartActivity(intent);
        }

        /// <summary>
        /// Hints this presenter doesn't know are left alone.
        /// </summary>
        public virtual void ChangePresentation(MvxPresentationHint hint)
        {
            // Every hint is ignored here, close hints included, while MvvmCross's presenter
            // finishes the view model's activity for an MvxClosePresentationHint.
            Mvx.Trace("Hint ignored: " + hint.GetType().Name);
        }
    }

    public class MvxActivity : Activity, IMvxBindingContextOwner
    {
        public IMvxViewModel ViewModel { get; set; }

        public object DataContext
        {
            get { return ViewModel; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            object request;
            if (ViewModel == null && Intent.Extras.TryGetValue(MvxAndroidViewPresenter.LaunchDataKey, out request))
            {
                ViewModel = new MvxViewModelLoader().LoadViewModel((MvxViewModelRequest)request);
            }
        }

        public override void SetContentView(int layoutResId)
        {
            ContentView = LayoutInflater.Inflate(this, layoutResId, ViewModel);
        }
    }

    /// <summary>
    /// Shows its layout, runs the app's Setup once, then starts the app.
    /// </summary>
    public abstract class MvxSplashScreenActivity : MvxActivity
    {
        private readonly int _resourceId;

        protected MvxSplashScreenActivity(int resourceId)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(_resourceId);
            // Setup runs synchronously here, before the app starts, where MvvmCross's splash
            // screen runs it on a background thread and starts the app once it completes.
            if (!Device.SetupDone)
            {
                var setupType = GetType().Assembly.GetTypes().First(t => typeof(Cirrious.MvvmCross.Droid.Platform.MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract);
                ((Cirrious.MvvmCross.Droid.Platform.MvxAndroidSetup)Activator.CreateInstance(setupType, ApplicationContext)).Initialize();
                Device.SetupDone = true;
            }
            Mvx.Resolve<IMvxAppStart>().Start();
        }
    }
}

namespace Cirrious.MvvmCross.Binding
{
    /// <summary>
    /// Sets a view's property from a dotted path of its data context now and on each PropertyChanged;
    /// Click runs the command at the path, and Text on an EditText and Checked also write back.
    /// </summary>
    public static class MvxBindingEngine
    {
        public static object GetPath(object source, string path)
        {
            foreach (var part in path.Split('.'))
            {
                source = source == null ? null : source.GetType().GetProperty(part).GetValue(source);
            }
            return source;
        }

        public static void Bind(object source, string path, object target, string targetProperty)
        {
            var view = target as View;
            if (targetProperty == "Click")
            {
                // The command is executed without asking CanExecute first, unlike MvvmCross's
                // click binding, which skips commands that cannot execute.
                view.Click += (sender, args) => ((ICommand)GetPath(source, path)).Execute(null);
                return;
            }

            var property = target.GetType().GetProperty(targetProperty);
            var updatingView = false;
            Action update = () =>
            {
                var value = GetPath(source, path);
                updatingView = true;
                property.SetValue(target, property.PropertyType == typeof(string) && value != null ? Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture) : value);
                updatingView = false;
            };
            update();
            var root = source as INotifyPropertyChanged;
            if (root != null)
            {
                root.PropertyChanged += (sender, args) =>
                {
                    // Only changes to the first name of the path are heard, so a change on a
                    // nested object goes unseen, while MvvmCross listens at each level of the
                    // path.
                    if (args.PropertyName == path.Split('.')[0])
                    {
                        update();
                    }
                };
            }

            EventHandler writeBack = (sender, args) =>
            {
                if (!updatingView)
                {
                    var parts = path.Split('.');
                    var owner = parts.Length == 1 ? source : GetPath(source, string.Join(".", parts, 0, parts.Length - 1));
                    owner.GetType().GetProperty(parts.Last()).SetValue(owner, property.GetValue(target));
                }
            };
            if (target is EditText && targetProperty == "Text")
            {
                ((EditText)target).TextChanged += writeBack;
            }
            if (target is CompoundButton && targetProperty == "Checked")
            {
                ((CompoundButton)target).CheckedChange += writeBack;
            }
        }
    }
}

namespace Cirrious.MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContextOwner
    {
        object DataContext { get; }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwner, TSource> CreateBindingSet<TOwner, TSource>(this TOwner owner) where TOwner : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TOwner, TSource>(owner);
        }
    }

    public class MvxFluentBindingDescriptionSet<TOwner, TSource> where TOwner : class, IMvxBindingContextOwner
    {
        private readonly TOwner _owner;
        private readonly List<Action<object>> _bindings = new List<Action<object>>();

        public MvxFluentBindingDescriptionSet(TOwner owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Bind<TTarget>(TTarget target)
        {
            var description = new MvxFluentBindingDescription<TTarget, TSource>(target);
            _bindings.Add(description.Apply);
            return description;
        }

        public void Apply()
        {
            _bindings.ForEach(binding => binding(_owner.DataContext));
        }
    }

    public class MvxFluentBindingDescription<TTarget, TSource>
    {
        private readonly TTarget _target;
        private string _targetProperty;
        private string _sourcePath;

        public MvxFluentBindingDescription(TTarget target)
        {
            _target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty)
        {
            _targetProperty = Path(targetProperty.Body);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
        {
            _sourcePath = Path(sourceProperty.Body);
            return this;
        }

        internal void Apply(object source)
        {
            Cirrious.MvvmCross.Binding.MvxBindingEngine.Bind(source, _sourcePath, _target, _targetProperty);
        }

        private static string Path(Expression expression)
        {
            var unary = expression as UnaryExpression;
            var member = (MemberExpression)(unary != null ? unary.Operand : expression);
            return member.Expression is MemberExpression ? Path(member.Expression) + "." + member.Member.Name : member.Member.Name;
        }
    }
}

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    /// <summary>
    /// One row a item, inflated from the item template with the item as its data context. As on Android,
    /// the scroll listener hears of each change of the rows; ten rows fit the screen.
    /// </summary>
    public class MvxListView : AbsListView
    {
        public const int VisibleRows = 10;
        private IEnumerable _itemsSource;

        public int ItemTemplateId { get; set; }
        public ICommand ItemClick { get; set; }
        public List<object> Items { get; private set; }
        public List<View> Rows { get; private set; }
        public int FirstVisibleItem { get; private set; }

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                _itemsSource = value;
                // The items are copied when set, so later changes to an observable collection
                // don't show, unlike MvvmCross's adapter, which follows INotifyCollectionChanged.
                Items = value == null ? new List<object>() : value.Cast<object>().ToList();
                Rows = Items.Select(item => LayoutInflater.Inflate(Context, ItemTemplateId, item)).ToList();
                FirstVisibleItem = Math.Max(0, Math.Min(FirstVisibleItem, Items.Count - VisibleRows));
                ReportScroll();
            }
        }

        public void ClickItem(int position)
        {
            // Runs the command with no null or CanExecute check, which MvvmCross's MvxListView
            // makes before executing it.
            ItemClick.Execute(Items[position]);
        }

        /// <summary>
        /// The user scrolls to the last row.
        /// </summary>
        public void ScrollToEnd()
        {
            FirstVisibleItem = Math.Max(0, Items.Count - VisibleRows);
            ReportScroll();
        }

        private void ReportScroll()
        {
            if (ScrollListener != null)
            {
                ScrollListener.OnScroll(this, FirstVisibleItem, Math.Min(VisibleRows, Items.Count), Items.Count);
            }
        }
    }
}
