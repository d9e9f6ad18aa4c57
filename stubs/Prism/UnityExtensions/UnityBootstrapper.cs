// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.UnityExtensions.UnityBootstrapper): the start
// sequence of the program. Run creates the logger, the module catalog and the Unity container,
// registers the Prism services, sets the service locator, the region adapters and behaviors, creates
// the shell (given its region manager, regions made, then InitializeShell) and initializes the
// modules. The WPF parts (default region adapters, the shell) are only touched when there are WPF
// controls, so the container part runs without WPF too.
using System;
using System.Globalization;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public abstract class UnityBootstrapper
    {
        protected ILoggerFacade Logger { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        protected DependencyObject Shell { get; set; }

        public IUnityContainer Container { get; protected set; }

        public void Run()
        {
            Logger = CreateLogger();
            if (Logger == null)
            {
                throw new InvalidOperationException("The ILoggerFacade is required and cannot be null.");
            }

            ModuleCatalog = CreateModuleCatalog();
            if (ModuleCatalog == null)
            {
                throw new InvalidOperationException("The IModuleCatalog is required and cannot be null in order to initialize the modules.");
            }
            ConfigureModuleCatalog();

            Container = CreateContainer();
            if (Container == null)
            {
                throw new InvalidOperationException("The IUnityContainer is required and cannot be null.");
            }
            ConfigureContainer();
            ConfigureServiceLocator();
            ConfigureRegionAdapterMappings();
            ConfigureDefaultRegionBehaviors();

            Shell = CreateShell();
            if (Shell != null)
            {
                RegionManager.SetRegionManager(Shell, Container.Resolve<IRegionManager>());
                RegionManager.UpdateRegions();
                InitializeShell();
            }

            InitializeModules();
            Logger.Log("Bootstrapper sequence completed", Category.Debug, Priority.Low);
        }

        protected abstract ILoggerFacade CreateLogger();

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        /// <summary>
        /// Registers the logger, the module catalog and the Prism services (kept where a
        /// registration exists already).
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance<ILoggerFacade>(Logger);
            Container.RegisterInstance<IModuleCatalog>(ModuleCatalog);

            RegisterTypeIfMissing(typeof(IServiceLocator), typeof(UnityServiceLocatorAdapter), true);
            RegisterTypeIfMissing(typeof(IModuleManager), typeof(ModuleManager), true);
            RegisterTypeIfMissing(typeof(RegionAdapterMappings), typeof(RegionAdapterMappings), true);
            RegisterTypeIfMissing(typeof(IRegionManager), typeof(RegionManager), true);
            RegisterTypeIfMissing(typeof(IEventAggregator), typeof(EventAggregator), true);
            RegisterTypeIfMissing(typeof(IRegionBehaviorFactory), typeof(RegionBehaviorFactory), true);
        }

        protected virtual void ConfigureServiceLocator()
        {
            ServiceLocator.SetLocatorProvider(() => Container.Resolve<IServiceLocator>());
        }

        /// <summary>
        /// The adapter mappings, with the ContentControl and ItemsControl adapters where WPF is there.
        /// </summary>
        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            RegionAdapterMappings mappings = ServiceLocator.Current.GetInstance<RegionAdapterMappings>();
            if (IsWpfAvailable())
            {
                RegionCreation.RegisterDefaultAdapters(mappings, ServiceLocator.Current.GetInstance<IRegionBehaviorFactory>());
            }
            return mappings;
        }

        /// <summary>
        /// The factory of the behaviors attached to each region made from a control.
        /// </summary>
        protected virtual IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            return ServiceLocator.Current.GetInstance<IRegionBehaviorFactory>();
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        protected virtual void InitializeModules()
        {
            Container.Resolve<IModuleManager>().Run();
        }

        /// <summary>
        /// Maps <paramref name="fromType"/> to <paramref name="toType"/> unless it is registered already.
        /// </summary>
        protected void RegisterTypeIfMissing(Type fromType, Type toType, bool registerAsSingleton)
        {
            if (Container.IsRegistered(fromType))
            {
                Logger.Log(string.Format(CultureInfo.CurrentCulture, "Type '{0}' was already registered by the application. Skipping...", fromType.Name), Category.Debug, Priority.Low);
            }
            else if (registerAsSingleton)
            {
                Container.RegisterType(fromType, toType, null, new ContainerControlledLifetimeManager());
            }
            else
            {
                Container.RegisterType(fromType, toType, null, null);
            }
        }

        /// <summary>
        /// Whether the WPF control assemblies can be loaded here (not so under Mono).
        /// </summary>
        private static bool IsWpfAvailable()
        {
            return Type.GetType("System.Windows.Controls.ContentControl, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", false) != null;
        }
    }
}
