using System;
using System.IO;
using System.Reflection;
using System.Windows;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Presentation.TwinLoad;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>
    /// The program's joining for a test class: the program's bootstrapper builds the container (the program's
    /// App.config, which the tests run with, and its own registrations), the shell and the modules of the Modules
    /// folder beside the tests, over a fresh copy of the Database.sdf the build made.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        static ProgramFixture()
        {
            // The program's settings file (LocalApplicationData) is kept apart from the user's.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "TwinLoadTests", "LocalApplicationData"));
            // The modules name their resources with pack:// addresses, a scheme WPF registers when it loads.
            if (!UriParser.IsKnownScheme("pack"))
            {
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            }
        }

        public ProgramFixture()
        {
            DataDirectory = Path.Combine(Path.GetTempPath(), "TwinLoadTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDirectory);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database.sdf"), Path.Combine(DataDirectory, "Database.sdf"));
            AppDomain.CurrentDomain.SetData("DataDirectory", DataDirectory);
            // The dongle stand-in the status bar and the connection service reach keeps its state here.
            Environment.SetEnvironmentVariable("TWINDONGLE_STATE", Path.Combine(DataDirectory, "TwinDongle.state"));
            Program = new ProgramBootstrapper();
            Program.Start();
            Container = Program.Container;
            Shell = (ShellViewModel)((FrameworkElement)Program.ShellWindow).DataContext;
        }

        public string DataDirectory { get; private set; }

        public ProgramBootstrapper Program { get; private set; }

        public IUnityContainer Container { get; private set; }

        public ShellViewModel Shell { get; private set; }

        public T Resolve<T>()
        {
            return Container.Resolve<T>();
        }

        public virtual void Dispose()
        {
            Shell.Cleanup();
            (Container as IDisposable)?.Dispose();
        }
    }

    /// <summary>
    /// The program's bootstrapper, run as its Run() runs it (logger, module catalog, container, service locator,
    /// region adapters and behaviors, shell, modules) but for InitializeShell, which needs the application's
    /// resources, brings the Database.sdf of the test host's folder up to date and shows the window.
    /// </summary>
    public class ProgramBootstrapper : UnityDomoveaBootstrapper
    {
        public DependencyObject ShellWindow
        {
            get { return Shell; }
        }

        public void Start()
        {
            Logger = CreateLogger();
            ModuleCatalog = CreateModuleCatalog();
            ConfigureModuleCatalog();
            Container = CreateContainer();
            ConfigureContainer();
            ConfigureServiceLocator();
            // The view models keep the first container they meet; the program makes only one per process.
            typeof(BrarorenViewModelBase).GetField("m_Container", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ConfigureRegionAdapterMappings();
            ConfigureDefaultRegionBehaviors();

            Shell = CreateShell();
            IRegionManager regionManager = Container.Resolve<IRegionManager>();
            RegionManager.SetRegionManager(Shell, regionManager);
            // The regions the shell's XAML declares (not loaded here).
            regionManager.Regions.Add(new SingleActiveRegion { Name = "MainRegion" });
            regionManager.Regions.Add(new AllActiveRegion { Name = "PopUpRegion" });
            // What the shell does once loaded.
            ((ShellViewModel)((FrameworkElement)Shell).DataContext).NavigationService = regionManager.Regions["MainRegion"].NavigationService;

            InitializeModules();
        }
    }
}
