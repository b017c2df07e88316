// Stand-in for MvvmCross 3's Cirrious.CrossCore: the IoC container behind Mvx, type registration helpers,
// plugins and trace. Only the members the app calls, written from those callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore
{
    public static class Mvx
    {
        public static T Resolve<T>() where T : class
        {
            return (T)IoC.MvxSimpleIoCContainer.Instance.Resolve(typeof(T));
        }

        public static bool CanResolve<T>() where T : class
        {
            return IoC.MvxSimpleIoCContainer.Instance.CanResolve(typeof(T));
        }

        public static void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            IoC.MvxSimpleIoCContainer.Instance.RegisterType(typeof(TInterface), typeof(TType));
        }

        public static void RegisterSingleton<TInterface>(TInterface service) where TInterface : class
        {
            IoC.MvxSimpleIoCContainer.Instance.RegisterSingleton(typeof(TInterface), service);
        }

        public static void Trace(string message)
        {
            if (CanResolve<IMvxTrace>())
            {
                Resolve<IMvxTrace>().Trace(MvxTraceLevel.Diagnostic, "mvx", message);
            }
        }
    }
}

namespace Cirrious.CrossCore.IoC
{
    public class MvxIoCResolveException : Exception
    {
        public MvxIoCResolveException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Builds a type through its public constructor with the most parameters, resolving each one.
    /// </summary>
    public class MvxSimpleIoCContainer
    {
        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();

        public static MvxSimpleIoCContainer Instance { get; private set; }

        public static MvxSimpleIoCContainer Initialize()
        {
            Instance = new MvxSimpleIoCContainer();
            return Instance;
        }

        public bool CanResolve(Type type)
        {
            lock (_resolvers)
            {
                return _resolvers.ContainsKey(type);
            }
        }

        public object Resolve(Type type)
        {
            Func<object> resolver;
            lock (_resolvers)
            {
                if (!_resolvers.TryGetValue(type, out resolver))
                {
                    throw new MvxIoCResolveException("Failed to resolve type " + type.FullName);
                }
            }
            return resolver();
        }

        public void RegisterType(Type interfaceType, Type type)
        {
            Register(interfaceType, () => IoCConstruct(type));
        }

        public void RegisterSingleton(Type interfaceType, object service)
        {
            Register(interfaceType, () => service);
        }

        public void RegisterLazySingleton(IEnumerable<Type> interfaceTypes, Type type)
        {
            var lazy = new Lazy<object>(() => IoCConstruct(type));
            foreach (var interfaceType in interfaceTypes)
            {
                Register(interfaceType, () => lazy.Value);
            }
        }

        private void Register(Type interfaceType, Func<object> resolver)
        {
            lock (_resolvers)
            {
                _resolvers[interfaceType] = resolver;
            }
        }

        public object IoCConstruct(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (constructor == null)
            {
                throw new MvxIoCResolveException("No public constructor on " + type.FullName);
            }
            var arguments = constructor.GetParameters()
                .Select(p => p.HasDefaultValue && !CanResolve(p.ParameterType) ? p.DefaultValue : Resolve(p.ParameterType))
                .ToArray();
            return constructor.Invoke(arguments);
        }
    }

    public class ServiceTypeAndImplementationTypePair
    {
        public ServiceTypeAndImplementationTypePair(List<Type> serviceTypes, Type implementationType)
        {
            ServiceTypes = serviceTypes;
            ImplementationType = implementationType;
        }

        public List<Type> ServiceTypes { get; private set; }
        public Type ImplementationType { get; private set; }
    }

    public static class MvxTypeExtensions
    {
        /// <summary>
        /// The public, non-abstract classes of the assembly that have a public constructor.
        /// </summary>
        public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
        {
            return assembly.GetTypes().Where(t => t.IsClass && t.IsPublic && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructors().Any());
        }

        public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith)
        {
            return types.Where(t => t.Name.EndsWith(endingWith, StringComparison.Ordinal));
        }

        public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types)
        {
            return types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));
        }

        public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
        {
            foreach (var pair in pairs)
            {
                MvxSimpleIoCContainer.Instance.RegisterLazySingleton(pair.ServiceTypes, pair.ImplementationType);
            }
        }
    }
}

namespace Cirrious.CrossCore.Platform
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }

    public interface IMvxTrace
    {
        void Trace(MvxTraceLevel level, string tag, string message);
    }

    /// <summary>
    /// Run by the setup for each bootstrap class of the application's assembly.
    /// </summary>
    public interface IMvxBootstrapAction
    {
        void Run();
    }
}

namespace Cirrious.CrossCore.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    /// <summary>
    /// A platform implementation of a plugin; Load registers its services.
    /// </summary>
    public interface IMvxPlugin
    {
        void Load();
    }

    public class MvxPluginBootstrapAction<TLoader> : IMvxBootstrapAction where TLoader : IMvxPluginLoader, new()
    {
        public virtual void Run()
        {
            new TLoader().EnsureLoaded();
        }
    }

    public class MvxLoaderPluginBootstrapAction<TLoader, TPlugin> : MvxPluginBootstrapAction<TLoader>
        where TLoader : IMvxPluginLoader, new()
        where TPlugin : IMvxPlugin, new()
    {
        public override void Run()
        {
            new TPlugin().Load();
            base.Run();
        }
    }
}
