/*
 * Prism's Unity bootstrapper drives application startup through the overridden steps, calling them
 * in its own run order: logger, module catalog, container configuration, region adapters and
 * behaviours, then creation and initialisation of the shell. ConfigureContainer loads the Unity
 * configuration and adds default singleton services, view models and a named view. CreateShell
 * resolves the window from those registrations. InitializeShell then wires localisation, upgrades
 * the database, applies the saved culture and default sorting settings, and only then shows the
 * window. A database upgrade failure is logged and shown in a dialog whose callback ends the
 * process.
 */
using Braroren.Security.TwinLoad.Core.Services.Data;
using Braroren.Security.TwinLoad.Core.Services.Exception;
using Braroren.Security.TwinLoad.Core.Services.Localization;
using Braroren.Security.TwinLoad.Core.Services.System;
using Braroren.Security.TwinLoad.Core.ViewModels.Localization;
using Braroren.Security.TwinLoad.Infrastructure.Adapters;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.Services.DialogServices;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.Services.LogServices;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels.Ribbon;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.Views;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Regions.Behaviors;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad
{
    public class UnityDomoveaBootstrapper : UnityBootstrapper
    {
        /// <summary>
        /// Created with the instance, so CreateLogger hands the bootstrapper this same object, and
        /// ConfigureContainer registers it for injection.
        /// </summary>
        private ILoggerFacade _logger = new Log4NetLogger();
        #region Methods

        #region Override methods

        protected override DependencyObject CreateShell()
        {
            // Resolved through the service locator, which the base sets up after
            // ConfigureContainer, so the shell's dependencies come from the registrations made
            // there.
            return ServiceLocator.Current.GetInstance<Shell>();
        }

        protected override void InitializeShell()
        {
            base.InitializeShell();

            // The base stores CreateShell's return value in Shell before this method runs.
            if (Shell == null)
            {
                throw new InvalidOperationException("Shell must be created before initializing");
            }

            // TryResolve yields null instead of throwing, so localisation is skipped when the
            // service cannot be built.
            ILocalizationService localizationService = Container.TryResolve<ILocalizationService>();
            if (localizationService != null)
            {
                // The application resource keyed "LocalizedStrings" is cast with `as`, so a
                // resource of another type arrives as null.
                localizationService.RegisterManager(Application.Current.Resources["LocalizedStrings"] as LocalizationManager);

                TelerikLocalisationManagerGateway localisationGateway = Container.TryResolve<TelerikLocalisationManagerGateway>();
                if (localisationGateway != null)
                {
                    // Routes the strings of the Telerik controls through the gateway; this happens
                    // only when the localisation service itself resolved.
                    Telerik.Windows.Controls.LocalizationManager.Manager = localisationGateway;
                }
            }

            IDatabaseUpdateService databaseUpdateService = Container.TryResolve<IDatabaseUpdateService>();
            if (databaseUpdateService != null)
            {
                try
                {
                    // Runs before any setting is read and before the window is shown, so the rest
                    // of startup sees the upgraded database.
                    databaseUpdateService.UpdateDatabaseVersion(databaseUpdateService.GetDatabaseConfigurationSettings());
                }
                catch (DatabaseUpdateServiceException ex)
                {
                    // On failure the service is disposed, the error is logged at high priority,
                    // and the user is shown an error dialog whose callback exits the process.
                    databaseUpdateService.Dispose();
                    IDialogBoxService dialogBoxService = Container.TryResolve<IDialogBoxService>();
                    string errorMessage = GetType().Name + " - Method InitializeShell - " + ex.Message;
                    Logger.Log(errorMessage, Category.Exception, Priority.High);
                    dialogBoxService.ShowError(LocalizationStrings.ErrorDatabaseUpdate, LocalizationStrings.ErrorDatabaseUpdateMessage, ExitApplicationCallback);
                }
            }

            // The same settings instance feeds both configuration steps below, which read from it
            // and write to it.
            Core.Services.Settings.ISettingsService settingsService = Container.TryResolve<Core.Services.Settings.ISettingsService>();
            ConfigureDefaultCulture(localizationService, settingsService);
            ConfigureDefaultInstallationsSortingOrder(settingsService);

            if (!(Shell is Window))
            {
                throw new InvalidOperationException("Shell must be a Window");
            }
            // The window is shown only after the culture and sorting defaults are applied.
            Application.Current.MainWindow = Shell as Window;
            Application.Current.MainWindow.Show();
        }

        protected override ILoggerFacade CreateLogger()
        {
            // Falls back to a new logger if the field is null.
            return _logger ?? (_logger = new Log4NetLogger());
        }

        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            var mappings = base.ConfigureRegionAdapterMappings();
            // Lets a Grid act as a region host, with its adapter resolved from the container.
            mappings.RegisterMapping(typeof(Grid), Container.Resolve<GridRegionAdapter>());
            return mappings;
        }

        protected override IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            var factory = base.ConfigureDefaultRegionBehaviors();
            // AddIfMissing leaves any behaviour already registered under this key in place.
            factory.AddIfMissing("ClearChildViews", typeof(ClearChildViewsRegionBehavior));
            return factory;
        }

        protected override void ConfigureContainer()
        {
            // Base defaults first, then the Unity section of the application configuration.
            // Because every later registration is "if missing" with singleton lifetime, a mapping
            // given in configuration wins over the default listed here.
            base.ConfigureContainer();
            //Load the Unity Configuration
            Container.LoadConfiguration();
            //Register Services
            RegisterTypeIfMissing(typeof(IDialogBoxService), typeof(DialogBoxService), true);
            RegisterTypeIfMissing(typeof(ILocalizationService), typeof(LocalizationService), true);
            RegisterTypeIfMissing(typeof(ISystemService), typeof(SystemService), true);
            RegisterTypeIfMissing(typeof(IDatabaseUpdateService), typeof(DatabaseUpdateService), true);
            RegisterTypeIfMissing(typeof(ILaunchingImportExportDatabaseService), typeof(LaunchingImportExportDatabaseService), true);
            RegisterTypeIfMissing(typeof(Core.Services.Firewall.IFirewallManagerService), typeof(Core.Services.Firewall.FirewallManagerService), true);
            RegisterTypeIfMissing(typeof(Core.Services.Settings.ISettingsService), typeof(Presentation.TwinLoad.Services.SettingsService.SettingsService), true);

            //Register ViewModels
            //Ribbon
            RegisterTypeIfMissing(typeof(MainRibbonViewModel), typeof(MainRibbonViewModel), true);
            //StatusBar
            RegisterTypeIfMissing(typeof(StatusBarViewModel), typeof(StatusBarViewModel), true);

            //Register services
            Container.RegisterInstance(_logger);

            //Register Views
            //Main
            Container.RegisterType<object, PasswordCheckView>("PasswordCheckView");
        }

        protected override IModuleCatalog CreateModuleCatalog()
        {
            // Module assemblies are discovered by scanning this folder, which is resolved relative
            // to the current working directory.
            return new DirectoryModuleCatalog() { ModulePath = @".\Modules" };
        }

        #endregion

        #region Other Methods
        protected void ExitApplicationCallback(CustomDialogResult customDialogResult)
        {
            // Exits with code 1 whatever button the dialog returned.
            Environment.Exit(exitCode: 1);
        }

        /// <summary>
        /// Sets the culture from the "Language" setting, with the thread's UI culture as fallback.
        /// For example, if the UI culture is en-US and the stored value is empty, "en-US" is used;
        /// if "fr-FR" is stored, a fr-FR CultureInfo is built and applied.
        /// </summary>
        private void ConfigureDefaultCulture(ILocalizationService localizationService, Core.Services.Settings.ISettingsService settingsService)
        {
            string clientCulture = Thread.CurrentThread.CurrentUICulture.IetfLanguageTag;
            string persistedCulture = settingsService.GetValue<string>("Language", clientCulture);
            if (String.IsNullOrEmpty(persistedCulture))
            {
                persistedCulture = clientCulture;
            }
            // The tag read back from this CultureInfo is what gets stored, so the setting is
            // rewritten and saved on every start, even when it has not changed.
            CultureInfo newValidatedCulture = new CultureInfo(persistedCulture);

            if (localizationService != null)
            {
                localizationService.ChangeCulture(newValidatedCulture);
            }

            //Save only the new value to the settings memory
            settingsService.SetValue<string>("Language", newValidatedCulture.IetfLanguageTag);
            //Persist the new value to the settings file
            settingsService.Save();
        }

        /// <summary>
        /// Applies one pattern to four keys: read the value with a default, and if the stored value
        /// is empty, write that default and save at once. Sorting orders default to "Descending"
        /// and sorting columns to "DateLastConnectionFormatted", so up to four saves happen.
        /// </summary>
        private void ConfigureDefaultInstallationsSortingOrder(Core.Services.Settings.ISettingsService settingsService)
        {
            string descending = "Descending";
            string installationsSortingOrder = settingsService.GetValue<string>("InstallationsSortingOrder", descending);
            if (String.IsNullOrEmpty(installationsSortingOrder))
            {
                installationsSortingOrder = descending;
                settingsService.SetValue<string>("InstallationsSortingOrder", installationsSortingOrder);
                settingsService.Save();
            }

            // Both installations and clients share this default column name.
            string propertyName = "DateLastConnectionFormatted";
            string installationsSortingColumn = settingsService.GetValue<string>("InstallationsSortingColumn", propertyName);
            if (String.IsNullOrEmpty(installationsSortingColumn))
            {
                installationsSortingColumn = propertyName;
                settingsService.SetValue<string>("InstallationsSortingColumn", installationsSortingColumn);
                settingsService.Save();
            }

            string clientsSortingOrder = settingsService.GetValue<string>("ClientsSortingOrder", descending);
            if (String.IsNullOrEmpty(clientsSortingOrder))
            {
                clientsSortingOrder = descending;
                settingsService.SetValue<string>("ClientsSortingOrder", clientsSortingOrder);
                settingsService.Save();
            }

            // Keys left unset or empty end up holding their default, and non-empty values are
            // never touched.
            string clientsSortingColumn = settingsService.GetValue<string>("ClientsSortingColumn", propertyName);
            if (String.IsNullOrEmpty(clientsSortingColumn))
            {
                clientsSortingColumn = propertyName;
                settingsService.SetValue<string>("ClientsSortingColumn", clientsSortingColumn);
                settingsService.Save();
            }
        }

        #endregion

        #endregion
    }
}
