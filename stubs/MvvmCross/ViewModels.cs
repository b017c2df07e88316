// Stand-in for MvvmCross 3's Cirrious.MvvmCross.ViewModels: application, app start, view models with
// property change and navigation, requests, bundles, commands and the view model loader.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }

    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected IEnumerable<Type> CreatableTypes()
        {
            return GetType().Assembly.CreatableTypes();
        }

        protected void RegisterAppStart(IMvxAppStart appStart)
        {
            Mvx.RegisterSingleton(appStart);
        }
    }

    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle(IDictionary<string, string> data = null)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; private set; }
    }

    public class MvxRequestedBy
    {
    }

    public abstract class MvxPresentationHint
    {
    }

    public class MvxViewModelRequest
    {
        /// <summary>
        /// Keeps the parameter object itself; MvvmCross turns it into a string dictionary of its
        /// simple properties, so an Init there receives rebuilt values, never the same instance.
        /// </summary>
        public MvxViewModelRequest(Type viewModelType, object parameterObject, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
        {
            ViewModelType = viewModelType;
            ParameterObject = parameterObject;
            PresentationValues = presentationBundle == null ? null : presentationBundle.Data;
            RequestedBy = requestedBy;
        }

        public Type ViewModelType { get; private set; }
        public object ParameterObject { get; private set; }
        public IDictionary<string, string> PresentationValues { get; private set; }
        public MvxRequestedBy RequestedBy { get; private set; }
    }

    /// <summary>
    /// Registered by the platform setup; navigation hands its requests and hints to it.
    /// </summary>
    public interface IMvxViewDispatcher
    {
        bool ShowViewModel(MvxViewModelRequest request);
        bool ChangePresentation(MvxPresentationHint hint);
    }

    public interface IMvxViewModel
    {
        void Start();
    }

    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        /// <summary>
        /// Raises the event at once on the calling thread; MvvmCross by default moves it to the UI
        /// thread through its main-thread dispatcher.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
    {
        protected bool ShowViewModel<TViewModel>(object parameterValuesObject = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
        {
            return Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(new MvxViewModelRequest(typeof(TViewModel), parameterValuesObject, presentationBundle, requestedBy));
        }

        protected bool ShowViewModel<TViewModel>(IMvxBundle parameterBundle, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
        {
            return ShowViewModel<TViewModel>((object)parameterBundle, presentationBundle, requestedBy);
        }

        protected bool ChangePresentation(MvxPresentationHint hint)
        {
            return Mvx.Resolve<IMvxViewDispatcher>().ChangePresentation(hint);
        }
    }

    public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
    {
        public virtual void Start()
        {
        }
    }

    /// <summary>
    /// Creates the requested view model through the container, calls its Init with the request's
    /// parameter object and then Start.
    /// </summary>
    public class MvxViewModelLoader
    {
        public IMvxViewModel LoadViewModel(MvxViewModelRequest request)
        {
            var viewModel = (IMvxViewModel)MvxSimpleIoCContainer.Instance.IoCConstruct(request.ViewModelType);
            var parameter = request.ParameterObject;
            var init = viewModel.GetType().GetMethods().Where(m => m.Name == "Init").FirstOrDefault(m =>
            {
                var parameters = m.GetParameters();
                return parameters.Length == 0 ? parameter == null || parameter is IMvxBundle
                    : parameters.Length == 1 && (parameter == null || parameters[0].ParameterType.IsInstanceOfType(parameter));
            });
            if (init != null)
            {
                var arguments = init.GetParameters()
                    .Select(p => p.ParameterType.IsInstanceOfType(parameter) ? parameter : (p.HasDefaultValue ? p.DefaultValue : null))
                    .ToArray();
                init.Invoke(viewModel, arguments);
            }
            viewModel.Start();
            return viewModel;
        }
    }

    public class MvxCommand : ICommand
    {
        private readonly Action _execute;

        public MvxCommand(Action execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always true, and CanExecuteChanged is never raised; MvvmCross's MvxCommand also takes an
        /// optional canExecute check and can raise the event.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute()
        {
            _execute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }

    public class MvxCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public MvxCommand(Action<T> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}
