using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.Models.Data;
using Braroren.Security.TwinLoad.Core.Services.Data;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.Data;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels.Ribbon
{
    /// <summary>The view model of the installation ribbon tabitem.</summary>
    public class InstallationsRibbonViewModel : BrarorenViewModelBase
    {
        #region Constants

        /// <summary>The expected size of the string address of a InovaBox+.</summary>
        private const int SIZE_STRING_ADDRESS_INOVA = 6;

        #endregion Constants

        #region Fields

        /// <summary>The installation client service.</summary>
        private IInstallationClientService m_InstallationClientService;

        /// <summary>The installer service.</summary>
        private IInstallerService m_InstallerService;

        /// <summary>The configuration service.</summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>The connection service.</summary>
        private IConnectionService m_ConnectionService;

        /// <summary>The service for the import/export database operation.</summary>
        private ILaunchingImportExportDatabaseService m_LaunchingImportExportDatabaseService;

        /// <summary>The command to consult an installation.</summary>
        private DelegateCommand m_ConsultationCommand;

        /// <summary>The command to rename an installation.</summary>
        private DelegateCommand m_RenameInstallationCommand;

        /// <summary>The command to connect to an installation.</summary>
        private DelegateCommand m_ConnectToInstallationCommand;

        /// <summary>The command to disconnect.</summary>
        private DelegateCommand m_DisconnectCommand;

        /// <summary>The command to refresh an installation.</summary>
        private DelegateCommand m_RefreshInstallationCommand;

        /// <summary>The command to show the connected installations.</summary>
        private DelegateCommand m_ShowDetectedInstallationCommand;

        /// <summary>The command to import the database.</summary>
        private DelegateCommand m_ImportDatabaseCommand;

        /// <summary>The command to export the database.</summary>
        private DelegateCommand m_ExportDatabaseCommand;

        /// <summary>The command to delete an installation.</summary>
        private DelegateCommand m_DeleteInstallationCommand;

        /// <summary>The token to unregister from the SelectedInstallationClientsChangedEvent.</summary>
        private SubscriptionToken m_InstallationClientsSelectedToken;

        /// <summary>The installation clients selected.</summary>
        private IList<InstallationClientBo> m_InstallationClientsSelected;

        /// <summary>The token to unregister from the ConfigurationModeChangedEvent.</summary>
        private SubscriptionToken m_ConfigurationModeChangedEventToken;

        /// <summary>The token to unregister from the InstallationsUpdatedEvent.</summary>
        private SubscriptionToken m_InstallationsUpdatedEventToken;

        /// <summary>Indicates whether the system is in configuration mode.</summary>
        private Boolean m_IsConfigurationMode;

        /// <summary>Indicates whether the system is connected.</summary>
        private Boolean m_IsConnected;

        /// <summary>The view model of the popup ImportExportDatabaseSelection.</summary>
        private ImportExportDatabaseSelectionViewModel m_ImportExportDatabaseSelectionViewModel;

        /// <summary>The view model of the popup ImportDatabaseChoice.</summary>
        private ImportDatabaseChoiceViewModel m_ImportDatabaseChoiceViewModel;

        /// <summary>The complete filename of the file to import.</summary>
        private String m_CompleteFilenameForImport;

        /// <summary>The installer profile to import.</summary>
        private InstallerBo m_InstallerProfileForImport;

        /// <summary>The installations selected for import.</summary>
        private IList<InstallationClientBo> m_InstallationsSelectedForImport;

        /// <summary>The installations confirmed for import.</summary>
        private IList<ImportInstallationInformationBo> m_InstallationsConfirmedForImport;

        /// <summary>
        /// Indicates whether a choice must be set for the confirmation of an installation to import.
        /// </summary>
        private Boolean m_SkipChoiceForInstallationConfirmation;

        /// <summary>
        /// Indicates whether all installations have to be import as new installations. 
        /// It is relative to a confirmation choice.
        /// </summary>
        private Boolean m_SkipAndImportAllNewInstallations;

        /// <summary>
        /// Indicates whether all clients have to be import as new installations. 
        /// It is relative to a confirmation choice.
        /// </summary>
        private Boolean m_SkipAndImportAllNewClients;

        /// <summary>All the installations in the database.</summary>
        private IList<InstallationClientBo> m_AllInstallations;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationsRibbonViewModel"/> class.
        /// </summary>
        /// <param name="installationClientService">
        /// The installation client service reference.
        /// </param>
        /// <param name="installerService">The installer service reference.</param>
        /// <param name="configurationService">The configuration service reference.</param>
        /// <param name="connectionService">The connection service reference.</param>
        /// <param name="launchingImportExportDatabaseService">
        /// The service for the import/export database operation.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the parameter 'installationClientService' is null.
        /// Thrown if the parameter 'installerService' is null.
        /// Thrown if the parameter 'configurationService' is null.
        /// Thrown if the parameter 'connectionService' is null.
        /// Thrown if the parameter 'launchingImportExportDatabaseService' is null.
        /// </exception>
        public InstallationsRibbonViewModel(
            IInstallationClientService installationClientService, 
            IInstallerService installerService, 
            IConfigurationService configurationService, 
            IConnectionService connectionService, 
            ILaunchingImportExportDatabaseService launchingImportExportDatabaseService)
        {
            if (installationClientService == null)
            {
                var errorMsg = GetType().Name + " - Constructor InstallationsRibbonViewModel - The parameter 'installationClientService' is null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("installationClientService", "The parameter 'installationClientService' is null");
            }

            if (installerService == null)
            {
                var errorMsg = GetType().Name + " - Constructor InstallationsRibbonViewModel - The parameter 'installerService' is null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("installerService", errorMsg);
            }

            if (connectionService == null)
            {
                var errorMsg = GetType().Name + " - Constructor InstallationsRibbonViewModel - The parameter 'connectionService' is null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
            }

            if (configurationService == null)
            {
                var errorMsg = GetType().Name + " - Constructor InstallationsRibbonViewModel - The parameter 'configurationService' is null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            if (launchingImportExportDatabaseService == null)
            {
                var errorMsg = GetType().Name + " - Constructor InstallationsRibbonViewModel - The parameter 'launchingImportExportDatabaseService' is null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("launchingImportExportDatabaseService", "The parameter 'launchingImportExportDatabaseService' is null");
            }

            m_InstallationClientService = installationClientService;
            m_InstallerService = installerService;
            m_ConnectionService = connectionService;
            m_ConfigurationService = configurationService;
            m_LaunchingImportExportDatabaseService = launchingImportExportDatabaseService;

            // events to subscribe
            m_InstallationClientsSelectedToken = EventAggregator.GetEvent<SelectedInstallationClientsChangedEvent>().Subscribe(
                OnInstallationClientsSelectionChanged);
            m_ConfigurationModeChangedEventToken = EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Subscribe(OnConfigurationModeChanged);
            m_InstallationsUpdatedEventToken = EventAggregator.GetEvent<InstallationsUpdatedEvent>().Subscribe(OnInstallationsUpdated);
            m_ConnectionService.Connected += OnConnected;
            m_ConnectionService.Disconnecting += OnDisconnecting;
        }

        #endregion Constructors

        #region Commands

        /// <summary>Gets the command for consultation of an installation.</summary>
        public DelegateCommand ConsultationCommand
        {
            get
            {
                return m_ConsultationCommand ??
                       (m_ConsultationCommand = new DelegateCommand(ConsultInstallation, CanConsultInstallation));
            }
        }

        /// <summary>Gets the command for rename of an installation.</summary>
        public DelegateCommand RenameInstallationCommand
        {
            get
            {
                return m_RenameInstallationCommand
                       ?? (m_RenameInstallationCommand = new DelegateCommand(OnRenameInstallation, CanRenameInstallation));
            }
        }

        /// <summary>Gets the command for connecting to the selected installation.</summary>
        public ICommand ConnectToInstallationCommand
        {
            get
            {
                return m_ConnectToInstallationCommand ??
                       (m_ConnectToInstallationCommand =
                        new DelegateCommand(ConnectToInstallation, CanConnectToInstallation));
            }
        }

        /// <summary>Gets the command for disconnect from an installation.</summary>
        public ICommand DisconnectCommand
        {
            get
            {
                return m_DisconnectCommand ??
                       (m_DisconnectCommand =
                        new DelegateCommand(OnDisconnect, CanDisconnect));
            }
        }

        /// <summary>Gets the command for refresh from an installation.</summary>
        public ICommand RefreshInstallationCommand
        {
            get
            {
                return m_RefreshInstallationCommand ??
                       (m_RefreshInstallationCommand =
                        new DelegateCommand(OnRefreshInstallation, CanDisconnect));
            }
        }

        /// <summary>
        /// Gets the command clicking on the Show installation detected in the 
        /// ribbon tab item.
        /// </summary>
        public DelegateCommand ShowDetectedInstallationCommand
        {
            get
            {
                return m_ShowDetectedInstallationCommand
                    ?? (m_ShowDetectedInstallationCommand =
                        new DelegateCommand(ShowDetectedInstallation, CanShowDetectedInstallation));
            }
        }

        /// <summary>
        /// Gets the command for a delete installation on the 
        /// ribbon tab item.
        /// </summary>
        public ICommand DeleteInstallationCommand
        {
            get
            {
                return m_DeleteInstallationCommand ??
                       (m_DeleteInstallationCommand =
                        new DelegateCommand(DeleteInstallation, CanDeleteInstallation));
            }
        }

        /// <summary>
        /// Gets the command clicking on the import database in the 
        /// ribbon tab item.
        /// </summary>
        public DelegateCommand ImportDatabaseCommand
        {
            get
            {
                return m_ImportDatabaseCommand ??
                       (m_ImportDatabaseCommand =
                        new DelegateCommand(ImportDatabase, CanImportDatabase));
            }
        }

        /// <summary>
        /// Gets the command clicking on the export database in the 
        /// ribbon tab item.
        /// </summary>
        public DelegateCommand ExportDatabaseCommand
        {
            get
            {
                return m_ExportDatabaseCommand ??
                       (m_ExportDatabaseCommand =
                        new DelegateCommand(ExportDatabase, CanExportDatabase));
            }
        }

        #endregion Commands

        #region Methods

        /// <summary>
        /// Return callback from after the dialog to disconnect.
        /// </summary>
        /// <param name="navigationResult">The result of the navigation.</param>
        private void NavigateOutsideConfigurationModeCallback(NavigationResult navigationResult)
        {
            // Only a completed navigation leaves configuration mode. An empty Guid means normal
            // mode to OnConfigurationModeChanged.
            if (navigationResult.Result == true)
            {
                EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Publish(Guid.Empty);
            }
        }

        /// <summary>
        /// Callback to navigate to the installation refresh view.
        /// </summary>
        /// <param name="navigationResult">The navigation result.</param>
        private void RefreshInstallationCallback(NavigationResult navigationResult)
        {
            if (navigationResult.Result == true)
            {
                // After returning to the installations view, configuration mode is left before the
                // dialog for the same installation is reopened.
                EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Publish(Guid.Empty);
                Guid installationId;
                // A missing or invalid parameter leaves installationId as an empty Guid and
                // refreshing as false, which falls back to the connection dialog.
                Guid.TryParse(navigationResult.Context.Parameters["installationid"], out installationId);
                var refreshing = false;
                Boolean.TryParse(navigationResult.Context.Parameters["refreshing"], out refreshing);
                if (refreshing)
                {
                    var parameterString = string.Format(System.Globalization.CultureInfo.CurrentCulture, "InstallationRefreshView?installationid={0}", installationId);
                    DialogService.ShowModuleDialog(LocalizationStrings.ConnectToInstallation, parameterString,
                        null);
                }
                else
                {
                    var parameterString = string.Format(System.Globalization.CultureInfo.CurrentCulture, "InstallationConnectionView?installationid={0}&iserialnumbervisible={1}", installationId, false);
                    DialogService.ShowModuleDialog(LocalizationStrings.ConnectToInstallation, parameterString, null);
                }
            }
        }

        /// <summary>Can the installations be in a state to disconnect.</summary>
        /// <returns>True to disconnect.</returns>
        private Boolean CanDisconnect()
        {
            return m_IsConnected;
        }

        /// <summary>Disconnect selected installations from the configurator.</summary>
        private void OnDisconnect()
        {
            // The empty Guid and refreshing=false tell the installations view that no installation
            // is targeted.
            var parameter = string.Format(System.Globalization.CultureInfo.CurrentCulture, "InstallationsView?installationid={0}&refreshing={1}", Guid.Empty, false);
            SendRelativeNavigationRequest("MainRegion", parameter, NavigateOutsideConfigurationModeCallback);
        }

        /// <summary>The callback on the configuration mode changed event.</summary>
        /// <param name="id">The identifier of the installation selected.</param>
        private void OnConfigurationModeChanged(Guid id)
        {
            // if an id is not an empty guid, the configuration mode is enabled
            if (id != Guid.Empty)
            {
                //configuration mode
                m_IsConfigurationMode = true;
            }
            else
            {
                // normal mode
                m_IsConfigurationMode = false;
            }

            // Every command whose Can method reads m_IsConfigurationMode is refreshed here.
            ShowDetectedInstallationCommand.RaiseCanExecuteChanged();
            RenameInstallationCommand.RaiseCanExecuteChanged();
            ImportDatabaseCommand.RaiseCanExecuteChanged();
            ExportDatabaseCommand.RaiseCanExecuteChanged();
        }

        /// <summary>Callback on the Installations updated event.</summary>
        /// <param name="value">The unused parameter.</param>
        private void OnInstallationsUpdated(object value)
        {
            // The full list is reloaded on every update, and CanExportDatabase and duplicate
            // detection depend on it.
            m_AllInstallations = m_InstallationClientService.FindAll();
            ExportDatabaseCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Consult an installation configuration.
        /// </summary>
        private void ConsultInstallation()
        {
            // Consultation needs exactly one selected installation.
            if (m_InstallationClientsSelected != null && (m_InstallationClientsSelected.Count() == 1))
            {
                var installationToConsult = m_InstallationClientsSelected.First().Installation;

                bool hasNoError = true;
                string messageError = null;

                // The consultation runs under the loading dialog. Its result travels through the
                // captured locals into the completion action.
                ExecuteActionWithLoading(
                    () => ConsultConfigurationCallback(installationToConsult, out hasNoError, out messageError),
                    () => NavigateToConfigurationView(installationToConsult.Id, hasNoError, messageError),
                    LocalizationStrings.LoadingConsultationTitle, LocalizationStrings.LoadingConsultationContent);
            }
        }

        /// <summary>Callback for consultation the configuration of a installation.</summary>
        /// <param name="installationToConsult">The installation to consult.</param>
        /// <param name="hasNoError">Indicate if the method has an error.</param>
        /// <param name="messageError">The messageError.</param>
        private void ConsultConfigurationCallback(InstallationBo installationToConsult, out bool hasNoError, 
            out string messageError)
        {
            // Only the two known exceptions become error messages. Any other exception escapes
            // this method.
            hasNoError = true;
            messageError = null;
            try
            {
                m_ConfigurationService.ConsultConfiguration(installationToConsult);
            }
            catch (NoCurrentAlarmSystemException)
            {
                Logger.Log("No current alarm system exception occurs in the method ConsultConfigurationCallback", 
                    Microsoft.Practices.Prism.Logging.Category.Exception, 
                    Microsoft.Practices.Prism.Logging.Priority.Low);
                hasNoError = false;
                messageError = LocalizationStrings.NoCurrentAlarmSystem;
            }
            catch (SystemNotCompatibleException)
            {
                Logger.Log("A system not compatible exception occurs in the method ConsultConfigurationCallback", 
                    Microsoft.Practices.Prism.Logging.Category.Exception, 
                    Microsoft.Practices.Prism.Logging.Priority.Low);
                hasNoError = false;
                messageError = LocalizationStrings.SystemNotCompatible;
            }
        }

        /// <summary>Navigates to the ConfigurationManagerView.</summary>
        /// <param name="installationId">The installation id to consult.</param>
        /// <param name="hasNoError">Indicate that no error occurs.</param>
        /// <param name="messageError">The message error.</param>
        private void NavigateToConfigurationView(Guid installationId, bool hasNoError, string messageError)
        {
            if (!hasNoError)
            {
                // Errors are shown through the dispatcher so that the loading dialog is closed
                // first and the error box opens on the UI thread. Without a running application
                // nothing is shown.
                if (Application.Current != null 
                    && Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(
                        new Action(
                            () =>
                                {
                                    DialogService.CloseDialogByModuleViewModelId(UniqueId);

                                    // An empty message only closes the dialog.
                                    if (!string.IsNullOrEmpty(messageError))
                                    {
                                        DialogService.ShowError(LocalizationStrings.ConsultToInstallation, messageError, null);
                                    }
                                }));
                }
            }
            else
            {
                var parameter = string.Format(System.Globalization.CultureInfo.CurrentCulture, "ConfigurationManagerView?installationid={0}", installationId);
                SendRelativeNavigationRequest("MainRegion", parameter);
            }
        }

        /// <summary>
        /// Used to determine if the rename installation command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed.</returns>
        private Boolean CanRenameInstallation()
        {
            if ((m_InstallationClientsSelected == null) || (m_InstallationClientsSelected.Count() != 1))
            {
                return false;
            }

            return true;
        }

        /// <summary>Rename an installation.</summary>
        private void OnRenameInstallation()
        {
            // Relies on CanRenameInstallation allowing execution only with exactly one selection.
            var id = m_InstallationClientsSelected.First().Installation.Id;
            var parameter = string.Format("InstallationRenameView?installationid={0}", id);
            DialogService.ShowModuleDialog(LocalizationStrings.RenameAnInstallation, parameter, null);
        }

        /// <summary>
        /// Used to determine if the consult installation command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed.</returns>
        private Boolean CanConsultInstallation()
        {
            if ((m_InstallationClientsSelected == null) || (m_InstallationClientsSelected.Count() != 1))
            {
                return false;
            }

            return true;
        }

        /// <summary>Refresh an existing installation association.</summary>
        private void OnRefreshInstallation()
        {
            // This targets the installation currently configured, not the ribbon selection.
            // RefreshInstallationCallback reads the refreshing=true flag back from the navigation
            // context.
            var parameter = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
                "InstallationsView?installationid={0}&refreshing={1}", 
                m_ConfigurationService.InstallationConfiguration.Id, 
                true);
            SendRelativeNavigationRequest("MainRegion", parameter, RefreshInstallationCallback);
        }

        /// <summary>
        /// Connect to an installation.
        /// </summary>
        private void ConnectToInstallation()
        {
            // This repeats the CanConnectToInstallation check, so the command does nothing if it
            // is executed when it should not be.
            if (m_InstallationClientsSelected != null && m_InstallationClientsSelected.Count == 1)
            {
                var installation = m_InstallationClientsSelected.First().Installation;
                var parameter =
                    string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    "InstallationConnectionView?installationid={0}&iserialnumbervisible={1}",
                    installation.Id, false);
                DialogService.ShowModuleDialog(LocalizationStrings.ConnectToInstallation, parameter, null);
            }
        }

        /// <summary>
        /// Used to determine if the command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed.</returns>
        private Boolean CanConnectToInstallation()
        {
            if (m_InstallationClientsSelected != null && m_InstallationClientsSelected.Count == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>Used to determine if the command can be executed.</summary>
        /// <returns>True if the command can be executed.</returns>
        private Boolean CanShowDetectedInstallation()
        {
            return !m_IsConfigurationMode;
        }

        /// <summary>
        /// Shows the list of the installations detected.
        /// </summary>
        private void ShowDetectedInstallation()
        {
            DialogService.ShowModuleDialog(LocalizationStrings.InstallationsDetected, "AlarmSystemsDiscoveredView", null);
        }

        /// <summary>Delete the installation selected in the database.</summary>
        private void DeleteInstallation()
        {
            // Deletion itself is left to subscribers of InstallationsToDeleteEvent. Several
            // installations can be sent at once.
            if ((m_InstallationClientsSelected != null) && (m_InstallationClientsSelected.Count > 0))
            {
                EventAggregator.GetEvent<InstallationsToDeleteEvent>().Publish(m_InstallationClientsSelected);
            }
        }

        /// <summary>Can the installations selected be delete from the database?</summary>
        /// <returns>True if an installation is selected to delete.</returns>
        private Boolean CanDeleteInstallation()
        {
            if ((m_InstallationClientsSelected != null) && m_InstallationClientsSelected.Any())
            {
                return true;
            }

            return false;
        }

        /// <summary>Import a file of installations in the database.</summary>
        private void ImportDatabase()
        {
            // Any earlier selection view model is cleaned up before it is replaced, so only one is
            // live at a time.
            if (m_LaunchingImportExportDatabaseService != null)
            {
                if (m_ImportExportDatabaseSelectionViewModel != null)
                {
                    m_ImportExportDatabaseSelectionViewModel.Cleanup();
                }

                // A null result ends the import with nothing stored.
                var importInformation = m_LaunchingImportExportDatabaseService.ReadInstallationsFromFile();

                if (importInformation != null)
                {
                    m_CompleteFilenameForImport = importInformation.Filename;
                    m_InstallerProfileForImport = importInformation.InstallerProfile;
                    // The false argument selects import mode. The preselected list is empty, so
                    // nothing starts ticked.
                    m_ImportExportDatabaseSelectionViewModel = new ImportExportDatabaseSelectionViewModel(
                        false,
                        new List<InstallationClientBo>(),
                        importInformation.Installations,
                        importInformation.InstallerProfile);
                    // A protected file needs its password checked first. The selection popup opens
                    // only from AfterImportSecurityCheck on Ok. An empty protection string skips
                    // the check.
                    if (!string.IsNullOrEmpty(importInformation.Protection))
                    {
                        var passwordViewModel = new PasswordCheckViewModel(importInformation.Protection);
                        DialogService.ShowModuleDialog(ClientResources.PasswordCheckTitle, "PasswordCheckView", AfterImportSecurityCheck, passwordViewModel);
                    }
                    else
                    {
                        ShowAvailableInstallationsToImport();
                    }
                }
            }
        }

        /// <summary>Method to call after the import security check is done.</summary>
        /// <param name="result">The custom dialog result.</param>
        private void AfterImportSecurityCheck(CustomDialogResult result)
        {
            // Any result other than Ok cancels the import after the password check.
            if (result == CustomDialogResult.Ok)
            {
                ShowAvailableInstallationsToImport();
            }
        }

        /// <summary>Shows the available installations to import.</summary>
        private void ShowAvailableInstallationsToImport()
        {
            // The title shows only the part after the last backslash. A name without a backslash
            // is shown whole.
            var filenameSplitted = m_CompleteFilenameForImport.Split('\\').Last();

            var title = $"{LocalizationStrings.ImportExportDatabaseSelectionImport} \"{filenameSplitted}\"";

            DialogService.ShowModuleDialog(
                title,
                "ImportExportDatabaseSelectionView",
                OnImportDatabaseSelectionPopupClosed,
                m_ImportExportDatabaseSelectionViewModel);
        }

        /// <summary>
        /// Returns true only when the first installer has no password, in which case the caller
        /// exports directly. Otherwise the callback decides: it runs after the password dialog, or
        /// runs at once with Ok when there is no installer. The method then returns false so the
        /// export does not run twice.
        /// </summary>
        private Boolean CheckExportPermission(Action<CustomDialogResult> action)
        {
            IList<InstallerBo> selectedInstaller = m_InstallerService.FindAll();

            if ((selectedInstaller != null) && selectedInstaller.Any())
            {
                // Only the first installer returned is checked.
                var currentInstaller = selectedInstaller.First();

                if (string.IsNullOrEmpty(currentInstaller.Password))
                {
                    return true;
                }

                var passwordViewModel = new PasswordCheckViewModel(currentInstaller.Password);
                DialogService.ShowModuleDialog(ClientResources.PasswordCheckTitle, "PasswordCheckView", action, passwordViewModel);
            }
            else
            {
                action(CustomDialogResult.Ok);
            }

            return false;
        }

        /// <summary>The callback on the closing of the window.</summary>
        /// <param name="result">The window closing result.</param>
        private void OnImportDatabaseSelectionPopupClosed(CustomDialogResult result)
        {
            // Continues only when the popup closed with Ok and at least one installation is
            // ticked. Otherwise the import stops here and the read file data stays in the fields.
            if ((result == CustomDialogResult.Ok)
                && (m_ImportExportDatabaseSelectionViewModel != null)
                && m_ImportExportDatabaseSelectionViewModel.InstallationsToImportExport.Any())
            {
                var installationsToImportExport = m_ImportExportDatabaseSelectionViewModel.InstallationsToImportExport;
                m_InstallationsSelectedForImport = new List<InstallationClientBo>();
                // The selection is copied into a separate list because the confirmation walk
                // removes items from it as it goes.
                installationsToImportExport.ForEach(x => m_InstallationsSelectedForImport.Add(x.InstallationClientBo));

                // The installer profile from the file is dropped when the user chose not to
                // associate it. A null profile is then passed to ImportDatabase.
                if ((m_InstallerProfileForImport != null) && (!m_ImportExportDatabaseSelectionViewModel.AssociateInstallerProfile))
                {
                    m_InstallerProfileForImport = null;
                }

                DialogService.ShowYesNo(
                    LocalizationStrings.ImportingDatabase,
                    LocalizationStrings.ImportExportDatabaseSelectionImportConfirmation,
                    OnImportDatabaseSelectionConfirmationClosed);
            }
        }

        /// <summary>The callback on the closing of the window.</summary>
        /// <param name="result">The window closing result.</param>
        private void OnImportDatabaseSelectionConfirmationClosed(CustomDialogResult result)
        {
            // The confirmed list is rebuilt for each import. m_AllInstallations is reloaded
            // through OnInstallationsUpdated, so duplicate detection sees the current database.
            if ((result == CustomDialogResult.Yes)
                && !String.IsNullOrEmpty(m_CompleteFilenameForImport)
                && (m_InstallationsSelectedForImport != null))
            {
                m_InstallationsConfirmedForImport = new List<ImportInstallationInformationBo>();

                // This call also raises CanExecuteChanged on the export command as a side effect.
                OnInstallationsUpdated(null);

                // search for first element to confirm
                if (m_InstallationsSelectedForImport.FirstOrDefault() != null)
                {
                    ConfirmFirstAvailableInstallation();
                }
            }
        }

        /// <summary>Confirm the first available installation selected.</summary>
        private void ConfirmFirstAvailableInstallation()
        {
            // This method and RemoveSelectedInstallationAndMoveOnToNext call each other to walk
            // the selection one item at a time. Each pass removes the head of
            // m_InstallationsSelectedForImport, either directly or through a dialog callback,
            // until the list is empty and the import is launched. Pending state lives in fields
            // because a popup can break the walk and resume it later.
            if (!String.IsNullOrEmpty(m_CompleteFilenameForImport)
                && (m_InstallationsSelectedForImport != null)
                && (m_AllInstallations != null))
            {
                var installationToImport = m_InstallationsSelectedForImport.FirstOrDefault();
                if (installationToImport != null)
                {
                    // search for an installation already in the database
                    var oldInstallationClient = m_AllInstallations.FirstOrDefault(x => CompareInstallationsInovaId(x, installationToImport));

                    // the database already has an installation with the same inova id
                    if (oldInstallationClient != null)
                    {
                        // if the user chooses to save his choice (to skip the selection popup)
                        if (m_SkipChoiceForInstallationConfirmation)
                        {
                            if (m_SkipAndImportAllNewInstallations)
                            {
                                // The remembered choice was to import: the new installation is
                                // kept, linked to the existing one, and
                                // m_SkipAndImportAllNewClients decides whether its client is
                                // imported as new.
                                var installationToConfirmBo = new ImportInstallationInformationBo(
                                    installationToImport,
                                    m_SkipAndImportAllNewClients,
                                    oldInstallationClient);

                                // add new installation to confirm for import
                                m_InstallationsConfirmedForImport.Add(installationToConfirmBo);

                                // remove selected installation client to import
                                RemoveSelectedInstallationAndMoveOnToNext(installationToImport);
                            }
                            else
                            {
                                // remove selected installation client to import
                                RemoveSelectedInstallationAndMoveOnToNext(installationToImport);
                            }
                        }
                        else
                        {
                            // Only one choice view model is kept at a time. The previous one is
                            // cleaned up before it is replaced, and the walk resumes from
                            // OnImportDatabaseChoiceClosed.
                            if (m_ImportDatabaseChoiceViewModel != null)
                            {
                                m_ImportDatabaseChoiceViewModel.Cleanup();
                            }

                            // Creates the choice popup for importation
                            m_ImportDatabaseChoiceViewModel = new ImportDatabaseChoiceViewModel(installationToImport, oldInstallationClient);

                            // opens the choice popup for importation
                            DialogService.ShowModuleDialog(
                                LocalizationStrings.ImportDatabaseChoiceMainTitle,
                                "ImportDatabaseChoiceView",
                                OnImportDatabaseChoiceClosed,
                                m_ImportDatabaseChoiceViewModel);
                        }
                    }
                    else
                    {
                        // No duplicate was found, so the installation is confirmed and its client
                        // is always imported as new. No existing installation is linked.
                        var installationToConfirmBo = new ImportInstallationInformationBo(
                            installationToImport,
                            true,
                            null);

                        // add new installation to confirm for import
                        m_InstallationsConfirmedForImport.Add(installationToConfirmBo);

                        // remove selected installation client to import
                        RemoveSelectedInstallationAndMoveOnToNext(installationToImport);
                    }
                }
                else
                {
                    // The walk is finished. The remembered choice is reset so that the next import
                    // asks again, and then everything confirmed is handed over in one call. An
                    // empty confirmed list is still passed on.
                    m_SkipChoiceForInstallationConfirmation = false;
                    m_SkipAndImportAllNewInstallations = false;
                    m_SkipAndImportAllNewClients = false;

                    m_LaunchingImportExportDatabaseService.ImportDatabase(
                        m_CompleteFilenameForImport, m_InstallerProfileForImport, m_InstallationsConfirmedForImport);
                }
            }
        }

        /// <summary>The callback on the closing of the window.</summary>
        /// <param name="result">The window closing result.</param>
        private void OnImportDatabaseChoiceClosed(CustomDialogResult result)
        {
            // Each result removes the current installation and advances the walk. Without that,
            // the list would never empty and the import would never be launched.
            if (m_ImportDatabaseChoiceViewModel != null)
            {
                switch (result)
                {
                    case CustomDialogResult.Ok:
                    {
                        // if the user chooses to save the choice and clients have to be imported
                        if (m_ImportDatabaseChoiceViewModel.KeepChoice)
                        {
                            m_SkipChoiceForInstallationConfirmation = true;
                            m_SkipAndImportAllNewInstallations = true;
                            m_SkipAndImportAllNewClients = m_ImportDatabaseChoiceViewModel.ImportNewClient;
                        }

                        // keep the installation client selected
                        var installationToImport = m_ImportDatabaseChoiceViewModel.NewInstallationClient;
                        var installationToConfirmBo = new ImportInstallationInformationBo(
                            installationToImport,
                            m_ImportDatabaseChoiceViewModel.ImportNewClient,
                            m_ImportDatabaseChoiceViewModel.OldInstallationClient);

                        // add to installations selected for import
                        m_InstallationsConfirmedForImport.Add(installationToConfirmBo);

                        // remove selected installation client to import
                        RemoveSelectedInstallationAndMoveOnToNext(installationToImport);
                        break;
                    }

                    case CustomDialogResult.No:
                    {
                        // if the user chooses to save the choice
                        if (m_ImportDatabaseChoiceViewModel.KeepChoice)
                        {
                            m_SkipChoiceForInstallationConfirmation = true;
                            m_SkipAndImportAllNewInstallations = false;
                            m_SkipAndImportAllNewClients = false;
                        }

                        // remove selected installation client to import
                        RemoveSelectedInstallationAndMoveOnToNext(m_ImportDatabaseChoiceViewModel.NewInstallationClient);
                        break;
                    }
                    // Yes and Cancel skip only this installation and remember nothing.
                    case CustomDialogResult.Yes:
                    case CustomDialogResult.Cancel:
                        // remove selected installation client to import
                        RemoveSelectedInstallationAndMoveOnToNext(m_ImportDatabaseChoiceViewModel.NewInstallationClient);
                        break;
                }
            }
        }

        /// <summary>
        /// Remove the selected installation client in the collection 
        /// of imported installations selected.
        /// </summary>
        /// <param name="installationClient">The installation client selected.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the parameter 'installationClient' is null.
        /// </exception>
        private void RemoveSelectedInstallationAndMoveOnToNext(InstallationClientBo installationClient)
        {
            // A null here would stop the walk before the import is launched.
            if (installationClient == null)
            {
                var errorMsg = GetType().Name + " - Method RemoveSelectedInstallationAndMoveOnToNext - The parameter 'installationClient' is null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("installationClient", "The parameter 'installationClient' is null");
            }

            // remove selected installation client to import
            m_InstallationsSelectedForImport.Remove(installationClient);

            // try to confirm next installation client for import
            ConfirmFirstAvailableInstallation();
        }

        /// <summary>
        /// Compare the inova address of two installations.
        /// </summary>
        /// <param name="oldInstallation">The old installation.</param>
        /// <param name="newInstallation">The installation to import.</param>
        /// <returns>True if the two installations have the same inova address.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the parameter 'oldInstallation' is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the parameter 'newInstallation' is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Thrown if the parameter 'oldInstallation' is less than the size of the address local serial number.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Thrown if the parameter 'newInstallation' is less than the size of the address local serial number.
        /// </exception>
        private Boolean CompareInstallationsInovaId(InstallationClientBo oldInstallation, InstallationClientBo newInstallation)
        {
            if (oldInstallation == null || oldInstallation.Installation == null)
            {
                var errorMsg = GetType().Name + " - Method CompareInstallationsInovaId - The parameter 'oldInstallation' is null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("oldInstallation", "The parameter 'oldInstallation' is null");
            }

            if (newInstallation == null || newInstallation.Installation == null)
            {
                var errorMsg = GetType().Name + " - Method CompareInstallationsInovaId - The parameter 'newInstallation' is null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("newInstallation", "The parameter 'newInstallation' is null");
            }

            // Substring below needs at least SIZE_STRING_ADDRESS_INOVA characters. A shorter
            // serial number throws here rather than matching, and that aborts the whole
            // confirmation chain in ConfirmFirstAvailableInstallation.
            if (oldInstallation.Installation.LocalSerialNumber.Length < SIZE_STRING_ADDRESS_INOVA)
            {
                var errorMsg = GetType().Name + " - Method CompareInstallationsInovaId - The parameter 'oldInstallation' has a non-standard local serial number.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentException("msg", "oldInstallation");
            }

            if (newInstallation.Installation.LocalSerialNumber.Length < SIZE_STRING_ADDRESS_INOVA)
            {
                var errorMsg = GetType().Name + " - Method CompareInstallationsInovaId - The parameter 'newInstallation' has a non-standard local serial number.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentException("msg", "newInstallation");
            }

            // Only the last SIZE_STRING_ADDRESS_INOVA characters are compared, so any leading part
            // of the serial numbers is ignored. For example, "AB123456" and "ZZ123456" both reduce
            // to "123456" and count as the same address.
            var oldInovaIdSplit = oldInstallation.Installation.LocalSerialNumber.Substring(
                oldInstallation.Installation.LocalSerialNumber.Length - SIZE_STRING_ADDRESS_INOVA);

            var newInovaIdSplit = newInstallation.Installation.LocalSerialNumber.Substring(
                newInstallation.Installation.LocalSerialNumber.Length - SIZE_STRING_ADDRESS_INOVA);

            // This is an ordinal, case-sensitive comparison of the two address suffixes.
            return string.Equals(oldInovaIdSplit, newInovaIdSplit);
        }

        /// <summary>Can the database be import?</summary>
        /// <returns>True if the database can be import.</returns>
        private Boolean CanImportDatabase()
        {
            return !m_IsConfigurationMode;
        }

        /// <summary>The callback on the closing of the window.</summary>
        /// <param name="result">The window closing result.</param>
        private void OnExportPasswordClosed(CustomDialogResult result)
        {
            if (result == CustomDialogResult.Ok)
            {
                ExportDatabaseFile();
            }
        }

        /// <summary>Export a file of installations from the database.</summary>
        private void ExportDatabase()
        {
            // Export runs either here or from OnExportPasswordClosed, never both, because
            // CheckExportPermission returns false whenever it passes control to the callback.
            if (CheckExportPermission(OnExportPasswordClosed))
            {
                ExportDatabaseFile();
            }
        }

        private void ExportDatabaseFile()
        {
            if (m_LaunchingImportExportDatabaseService != null)
            {
                if (m_ImportExportDatabaseSelectionViewModel != null)
                {
                    m_ImportExportDatabaseSelectionViewModel.Cleanup();
                }

                // get the installations selected
                var installationClientsSelected = m_InstallationClientsSelected ?? new List<InstallationClientBo>();

                // get all the installations
                var installationClientsToUpdate = m_InstallationClientService.FindAll();

                // get the installer profile
                var installerProfile = GetSelectedInstallerFromDatabase();

                // The true argument selects export mode. The current selection is preticked among
                // all installations.
                m_ImportExportDatabaseSelectionViewModel = new ImportExportDatabaseSelectionViewModel(
                    true, installationClientsSelected, installationClientsToUpdate, installerProfile);

                DialogService.ShowModuleDialog(
                    LocalizationStrings.ImportExportDatabaseSelectionExport,
                    "ImportExportDatabaseSelectionView",
                    OnExportDatabaseSelectionPopupClosed,
                    m_ImportExportDatabaseSelectionViewModel);
            }
        }

        /// <summary>
        /// Returns the first installer, or null when there is none.
        /// </summary>
        private InstallerBo GetSelectedInstallerFromDatabase()
        {
            InstallerBo installer = null;
            IList<InstallerBo> selectedInstaller = m_InstallerService.FindAll();
            if ((selectedInstaller != null) && selectedInstaller.Any())
            {
                installer = selectedInstaller.First();
            }

            return installer;
        }

        /// <summary>The callback on the closing of the window.</summary>
        /// <param name="result">The window closing result.</param>
        private void OnExportDatabaseSelectionPopupClosed(CustomDialogResult result)
        {
            switch (result)
            {
                // Other results close the popup without exporting. Nothing is created when no
                // installation is ticked.
                case CustomDialogResult.Ok:
                    if ((m_ImportExportDatabaseSelectionViewModel != null)
                        && m_ImportExportDatabaseSelectionViewModel.InstallationsToImportExport.Any())
                    {
                        // get the installations associated to their clients selected
                        var installationsToImportExport = m_ImportExportDatabaseSelectionViewModel.InstallationsToImportExport;

                        // get installations bo
                        IList<InstallationBo> selectedInstallations = new List<InstallationBo>();
                        // Only the Installation part is exported. Clients and the installer
                        // profile are controlled by the two flags.
                        installationsToImportExport.ForEach(x => selectedInstallations.Add(x.InstallationClientBo.Installation));

                        m_LaunchingImportExportDatabaseService.CreateDatabase(
                            selectedInstallations,
                            m_ImportExportDatabaseSelectionViewModel.AssociateClients,
                            m_ImportExportDatabaseSelectionViewModel.AssociateInstallerProfile);
                    }

                    break;
            }
        }

        /// <summary>Can the database be exported?</summary>
        /// <returns>True if the database can be export.</returns>
        private Boolean CanExportDatabase()
        {
            // Export stays disabled until InstallationsUpdatedEvent has filled m_AllInstallations
            // with at least one item.
            return !m_IsConfigurationMode && (m_AllInstallations != null) && m_AllInstallations.Any();
        }

        /// <summary>Callback on the change of the installations selected.</summary>
        /// <param name="installationsSelected">Installations selected.</param>
        private void OnInstallationClientsSelectionChanged(IList<InstallationClientBo> installationsSelected)
        {
            // The selection list is stored as received, and null means no selection. The Can*
            // methods read it later.
            m_InstallationClientsSelected = installationsSelected;
            // These fields are used directly, so the command properties must already have been
            // read, normally by view binding, before a selection event arrives.
            m_ConnectToInstallationCommand.RaiseCanExecuteChanged();
            m_DeleteInstallationCommand.RaiseCanExecuteChanged();
            ConsultationCommand.RaiseCanExecuteChanged();
            RenameInstallationCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Event when the Inova Configurator is disconnecting.
        /// </summary>
        private void OnDisconnecting()
        {
            // Refresh shares CanDisconnect, so both commands follow the connected state together.
            m_IsConnected = false;
            // These fields are used directly, so the commands must have been created through their
            // properties before the connection service raises events.
            m_DisconnectCommand.RaiseCanExecuteChanged();
            m_RefreshInstallationCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Event when the Inova Configurator is connected.
        /// </summary>
        private void OnConnected()
        {
            m_IsConnected = true;
            m_DisconnectCommand.RaiseCanExecuteChanged();
            m_RefreshInstallationCommand.RaiseCanExecuteChanged();
        }

        /// <summary>A method called by the View far-off when the ViewModel is closing. Used for cleaning.</summary>
        public override void Cleanup()
        {
            // Unsubscribing stops the event aggregator and the connection service from calling
            // back into a cleaned-up view model.
            base.Cleanup();

            if (m_InstallationClientsSelectedToken != null)
            {
                EventAggregator.GetEvent<SelectedInstallationClientsChangedEvent>().Unsubscribe(m_InstallationClientsSelectedToken);
            }

            if (m_ConfigurationModeChangedEventToken != null)
            {
                EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Unsubscribe(m_ConfigurationModeChangedEventToken);
            }

            if (m_InstallationsUpdatedEventToken != null)
            {
                EventAggregator.GetEvent<InstallationsUpdatedEvent>().Unsubscribe(m_InstallationsUpdatedEventToken);
            }

            // The handlers are removed one by one because the constructor attached them to a
            // service that can outlive this view model.
            if (m_ConnectionService != null)
            {
                m_ConnectionService.Connected -= OnConnected;
                m_ConnectionService.Disconnecting -= OnDisconnecting;
            }
        }

        #endregion Methods
    }
}
