// Stand-in for Prism.Ioc, Prism.Modularity and Prism.Unity: the container is the served Unity.Container.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Unity;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        T Resolve<T>();
    }

    public interface IContainerRegistry
    {
        void RegisterInstance<T>(T instance);

        void RegisterForNavigation<TView, TViewModel>(string name = null) where TView : FrameworkElement;
    }

    public class UnityContainerExtension : IContainerProvider, IContainerRegistry
    {
        private readonly IUnityContainer _container;

        public UnityContainerExtension(IUnityContainer container)
        {
            _container = container;
        }

        public T Resolve<T>() => _container.Resolve<T>();

        public void RegisterInstance<T>(T instance) => _container.RegisterInstance(instance);

        /// <summary>
        /// Each navigation to the name makes a new view with a new view model as its DataContext.
        /// </summary>
        public void RegisterForNavigation<TView, TViewModel>(string name = null) where TView : FrameworkElement =>
            _container.RegisterFactory<FrameworkElement>(name ?? typeof(TView).Name, container =>
            {
                var view = container.Resolve<TView>();
                view.DataContext = container.Resolve<TViewModel>();
                return view;
            });
    }
}

namespace Prism.Modularity
{
    public interface IModule
    {
        void RegisterTypes(IContainerRegistry containerRegistry);

        void OnInitialized(IContainerProvider containerProvider);
    }

    public interface IModuleCatalog
    {
        IEnumerable<Type> Modules { get; }
    }

    public class DirectoryModuleCatalog : IModuleCatalog
    {
        public string ModulePath { get; set; }

        public IEnumerable<Type> Modules { get; private set; }

        /// <summary>
        /// Finds the IModule classes in the .dll and .exe files of ModulePath; an assembly already
        /// loaded is taken as it is loaded, so its modules are the program's own types.
        /// </summary>
        public void Initialize()
        {
            Modules = Directory.GetFiles(ModulePath)
                .Where(file => file.EndsWith(".dll") || file.EndsWith(".exe"))
                .SelectMany(file => Assembly.LoadFrom(file).GetTypes())
                .Where(type => typeof(IModule).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract)
                .Distinct().ToList();
        }
    }
}

namespace Prism.Unity
{
    public abstract class PrismBootstrapper
    {
        protected IContainerProvider Container { get; private set; }

        protected DependencyObject Shell { get; private set; }

        /// <summary>
        /// Makes the container, lets the program and each module register, creates and
        /// initializes the shell, then initializes the modules.
        /// </summary>
        public void Run()
        {
            var unity = new UnityContainer();
            var container = new UnityContainerExtension(unity);
            Container = container;
            unity.RegisterSingleton<IRegionManager, RegionManager>();
            RegisterTypes(container);
            var modules = CreateModuleCatalog().Modules.Select(type => (IModule)unity.Resolve(type)).ToList();
            modules.ForEach(module => module.RegisterTypes(container));
            Shell = CreateShell();
            InitializeShell(Shell);
            modules.ForEach(module => module.OnInitialized(container));
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract IModuleCatalog CreateModuleCatalog();

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell(DependencyObject shell)
        {
        }
    }
}
