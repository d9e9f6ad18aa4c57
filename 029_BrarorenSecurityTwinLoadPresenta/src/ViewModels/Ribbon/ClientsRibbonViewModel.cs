/*
 * Drives the client ribbon from two published events: the current list of selected
 * installation/client pairs and a configuration-mode identifier. Each command is created lazily on
 * first access, and its CanExecute reads the stored selection or mode flag. The two event handlers
 * re-raise CanExecuteChanged so the ribbon buttons refresh. The actions do one of three things:
 * navigate MainRegion to a client or configuration view, open a connection dialog, or publish the
 * selection for deletion. The constructor subscribes to both events, and Cleanup must be called to
 * release those subscriptions through the stored tokens.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;

using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels.Ribbon
{
    /// <summary>
    /// EventAggregator, Logger, DialogService, UniqueId, ExecuteActionWithLoading and
    /// SendRelativeNavigationRequest used below are inherited from BrarorenViewModelBase.
    /// </summary>
    public class ClientsRibbonViewModel : BrarorenViewModelBase
    {
        #region Private Properties

        private readonly IConfigurationService m_ConfigurationService;

        private DelegateCommand m_ConnectToInstallationCommand;
        private DelegateCommand m_AddClientCommand;
        private DelegateCommand m_ImportDatabaseCommand;
        private DelegateCommand m_ExportDatabaseCommand;
        private DelegateCommand m_DeleteClientCommand;
        private DelegateCommand m_ConsultationCommand;

        private readonly SubscriptionToken m_InstallationClientsSelectedToken;
        /// <summary>
        /// Holds the list reference from the last SelectedInstallationClientsChangedEvent. It is
        /// null until the first event arrives, so every reader checks for null before counting or
        /// enumerating.
        /// </summary>
        private IList<InstallationClientBo> m_InstallationClientsSelected;

        private readonly SubscriptionToken m_ConfigurationModeChangedEventToken;
        /// <summary>
        /// True while the last ConfigurationModeChangedEvent carried a non-empty Guid. It gates
        /// AddClientCommand only.
        /// </summary>
        private bool m_IsConfigurationMode;
        #endregion

        #region Public properties

        public DelegateCommand ConsultationCommand
        {
            // The null-coalescing assignment builds the command on the first get and returns the
            // same instance afterwards, so RaiseCanExecuteChanged reaches the instance the view
            // bound to.
            get { return m_ConsultationCommand ?? (m_ConsultationCommand = new DelegateCommand(ConsultInstallation, CanConsultInstallation)); }
        }

        private DelegateCommand m_EditClientCommand;

        public DelegateCommand EditClientCommand
        {
            get { return m_EditClientCommand ?? (m_EditClientCommand = new DelegateCommand(OnEditClient, CanEditClient)); }
        }

        public ICommand ConnectToInstallationCommand
        {
            get { return m_ConnectToInstallationCommand ?? (m_ConnectToInstallationCommand = new DelegateCommand(ConnectToInstallation, CanConnectToInstallation)); }
        }

        private DelegateCommand m_DisconnectCommand;

        public ICommand DisconnectCommand
        {
            get { return m_DisconnectCommand ?? (m_DisconnectCommand = new DelegateCommand(OnDisconnect, CanDisconnect)); }
        }

        private DelegateCommand m_RefreshClientCommand;

        public ICommand RefreshClientCommand
        {
            get { return m_RefreshClientCommand ?? (m_RefreshClientCommand = new DelegateCommand(OnRefreshClient, CanDisconnect)); }
        }


        public DelegateCommand AddClientCommand
        {
            get { return m_AddClientCommand ?? (m_AddClientCommand = new DelegateCommand(AddClient, CanAddClient)); }
        }

        public ICommand DeleteClientCommand
        {
            get { return m_DeleteClientCommand ?? (m_DeleteClientCommand = new DelegateCommand(DeleteClient, CanDeleteClient)); }
        }

        public DelegateCommand ImportDatabaseCommand
        {
            get { return m_ImportDatabaseCommand ?? (m_ImportDatabaseCommand = new DelegateCommand(ImportDatabase, CanImportDatabase)); }
        }

        public DelegateCommand ExportDatabaseCommand
        {
            get { return m_ExportDatabaseCommand ?? (m_ExportDatabaseCommand = new DelegateCommand(ExportDatabase, CanExportDatabase)); }
        }

        #endregion


        /// <summary>
        /// The null check logs at Exception category before throwing, so a wiring error is recorded
        /// even if the caller swallows the exception.
        /// </summary>
        public ClientsRibbonViewModel(IConfigurationService configurationService)
        {
            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor ClientsRibbonViewModel - The parameter 'configurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;

            // Both tokens are kept in readonly fields because Cleanup needs them to unsubscribe
            // these exact handlers.
            m_InstallationClientsSelectedToken = EventAggregator.GetEvent<SelectedInstallationClientsChangedEvent>().Subscribe(OnInstallationClientsSelectionChanged);
            m_ConfigurationModeChangedEventToken = EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Subscribe(OnConfigurationModeChanged);

        }

        private bool CanDisconnect()
        {
            return false;
        }

        private void OnDisconnect()
        {            
        }

        /// <summary>
        /// Any non-empty Guid turns configuration mode on, and Guid.Empty turns it off. Both
        /// commands are then re-evaluated so the Add button reflects the new flag.
        /// </summary>
        private void OnConfigurationModeChanged(Guid id)
        {
            if (id != Guid.Empty)
            {
                m_IsConfigurationMode = true;
            }
            else
            {
                m_IsConfigurationMode = false;
            }

            AddClientCommand.RaiseCanExecuteChanged();
            EditClientCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Acts only when exactly one entry is selected and that entry has an installation, which
        /// matches CanConsultInstallation. Count(x =&gt; true) enumerates the list to count it.
        /// </summary>
        private void ConsultInstallation()
        {
            if (m_InstallationClientsSelected != null &&
                m_InstallationClientsSelected.Count(x => true) == 1)
            {
                InstallationClientBo installationClient = m_InstallationClientsSelected.First();
                if (installationClient.Installation != null)
                {
                    InstallationBo installationToConsult = installationClient.Installation;

                    // These locals are captured by both lambdas. The first lambda assigns them
                    // through the out parameters, and the second lambda reads them. The navigation
                    // callback therefore sees the outcome only if ExecuteActionWithLoading runs it
                    // after the consult action.
                    bool hasNoError = true;
                    string messageError = null;

                    ExecuteActionWithLoading(() => ConsultConfigurationCallback(installationToConsult, out hasNoError, out messageError), 
                                             () => NavigateToConfigurationView(installationToConsult.Id, hasNoError, messageError), 
                                             LocalizationStrings.LoadingConsultationTitle, 
                                             LocalizationStrings.LoadingConsultationContent);
                }
            }
        }

        /// <summary>
        /// Only NoCurrentAlarmSystemException and SystemNotCompatibleException are turned into a
        /// false flag plus a localized message. Any other exception from ConsultConfiguration
        /// propagates to the caller. The outputs are set first because out parameters must be
        /// assigned on every path.
        /// </summary>
        private void ConsultConfigurationCallback(InstallationBo installationToConsult, out bool hasNoError, out string messageError)
        {
            hasNoError = true;
            messageError = null;

            try
            {
                m_ConfigurationService.ConsultConfiguration(installationToConsult);
            }
            catch (NoCurrentAlarmSystemException)
            {
                Logger.Log("No current alarm system exception occurs in the method ConsultConfigurationCallback", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low);
                hasNoError = false;
                messageError = LocalizationStrings.NoCurrentAlarmSystem;
            }
            catch (SystemNotCompatibleException)
            {
                Logger.Log("A system not compatible exception occurs in the method ConsultConfigurationCallback", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low);
                hasNoError = false;
                messageError = LocalizationStrings.SystemNotCompatible;
            }
        }

        /// <summary>
        /// On failure, this closes the dialog tied to this view model's UniqueId and shows an error
        /// only when a message exists. Both steps are queued asynchronously on the WPF dispatcher.
        /// If Application.Current or its Dispatcher is null, nothing happens at all.
        /// </summary>
        private void NavigateToConfigurationView(Guid installationId, bool hasNoError, string messageError)
        {
            // We perform the navigation to the configuration manager view only if there's no error
            if (!hasNoError)
            {
                if (Application.Current != null &&
                    Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(
                    (Action)(() =>
                    {
                        DialogService.CloseDialogByModuleViewModelId(UniqueId);

                        if (!string.IsNullOrEmpty(messageError))
                        {
                            DialogService.ShowError(LocalizationStrings.ConsultToInstallation,
                                messageError, null);
                        }
                    }));
                }
            }
            else
            {
                // A Guid formats in its default hyphenated form, giving for example
                // "ConfigurationManagerView?installationid=1b4e28ba-2fa1-11d2-883f-0016d3cca427".
                string viewRelative = string.Format(CultureInfo.CurrentCulture, "ConfigurationManagerView?installationid={0}", installationId);
                SendRelativeNavigationRequest("MainRegion", viewRelative);
            }
        }


        /// <summary>
        /// Enabled only for exactly one selected entry whose Client is non-null. Zero, several, or
        /// a single entry without a client all disable editing.
        /// </summary>
        private bool CanEditClient()
        {
            bool canEditClient = false;
            if (m_InstallationClientsSelected != null &&
                m_InstallationClientsSelected.Count(x => true) == 1)
            {
                canEditClient = m_InstallationClientsSelected.First().Client != null;
            }

            return canEditClient;
        }

        private void OnEditClient()
        {
            if (m_InstallationClientsSelected != null &&
                m_InstallationClientsSelected.Count(x => true) == 1)
            {
                InstallationClientBo installationClient = m_InstallationClientsSelected.First();
                if (installationClient.Client != null)
                {
                    ClientBo clientToEdit = installationClient.Client;

                    // Navigates MainRegion to the client view, passing the client's Id as the
                    // clientid query value.
                    string viewRelative = string.Format(CultureInfo.CurrentCulture, "ClientView?clientid={0}", clientToEdit.Id);
                    SendRelativeNavigationRequest("MainRegion", viewRelative);
                }
            }
        }

        private bool CanConsultInstallation()
        {
            bool canConsultInstallation = false;
            if (m_InstallationClientsSelected != null &&
                m_InstallationClientsSelected.Count(x => true) == 1)
            {
                canConsultInstallation = m_InstallationClientsSelected.First().Installation != null;
            }

            return canConsultInstallation;
        }

        private void OnRefreshClient()
        {            
        }

        /// <summary>
        /// Unlike consultation, this opens a module dialog instead of navigating MainRegion. It
        /// applies the same single-selection and non-null-installation rule as
        /// CanConnectToInstallation.
        /// </summary>
        private void ConnectToInstallation()
        {
            if (m_InstallationClientsSelected != null &&
                m_InstallationClientsSelected.Count(x => true) == 1)
            {
                InstallationClientBo installationClient = m_InstallationClientsSelected.First();
                if (installationClient.Installation != null)
                {
                    InstallationBo installationToConsult = installationClient.Installation;

                    // A bool formats as "False", so the query ends with
                    // "&iserialnumbervisible=False".
                    string viewRelative = string.Format(CultureInfo.CurrentCulture, "InstallationConnectionView?installationid={0}&iserialnumbervisible={1}", installationToConsult.Id, false);
                    DialogService.ShowModuleDialog(LocalizationStrings.ConnectToInstallation, viewRelative, null);
                }
            }
        }

        private bool CanConnectToInstallation()
        {
            bool canConnectToInstallation = false;
            if (m_InstallationClientsSelected != null &&
                m_InstallationClientsSelected.Count(x => true) == 1)
            {
                canConnectToInstallation = m_InstallationClientsSelected.First().Installation != null;
            }

            return canConnectToInstallation;
        }

        /// <summary>
        /// Depends only on the mode flag, not on the selection, so adding stays available with
        /// nothing selected.
        /// </summary>
        private bool CanAddClient()
        {
            return m_IsConfigurationMode == false;
        }

        /// <summary>
        /// Gathers the installation Ids of selected entries that have an installation but no
        /// client, and skips entries that already have a client. With no such entries, the list
        /// stays empty and the installationid value is an empty string.
        /// </summary>
        private void AddClient()
        {
            IList<Guid> installationIds = new List<Guid>();
            if (m_InstallationClientsSelected != null)
            {
                foreach (InstallationClientBo installationClient in m_InstallationClientsSelected)
                {
                    if (installationClient.Client == null &&
                        installationClient.Installation != null)
                    {
                        installationIds.Add(installationClient.Installation.Id);
                    }
                }
            }

            // The Ids are joined with '|', so two entries give
            // "ClientView?installationid=<id1>|<id2>". The receiving view must split the value on
            // that separator.
            string installationIdsToAdd = string.Join("|", installationIds);
            string viewRelative = string.Format(CultureInfo.CurrentCulture, "ClientView?installationid={0}", installationIdsToAdd);
            SendRelativeNavigationRequest("MainRegion", viewRelative);
        }
        
        /// <summary>
        /// This does not delete anything itself. It publishes the current selection list on
        /// ClientsToDeleteEvent, and subscribers do the removal. The Count &gt; 0 guard only
        /// prevents publishing an empty list.
        /// </summary>
        private void DeleteClient()
        {
            if (m_InstallationClientsSelected != null &&
                m_InstallationClientsSelected.Count > 0)
            {
                EventAggregator.GetEvent<ClientsToDeleteEvent>().Publish(m_InstallationClientsSelected);
            }
        }

        /// <summary>
        /// Requires a non-empty selection in which every entry has a client. A mixed selection, or
        /// an empty one (where All would return true), leaves the command disabled.
        /// </summary>
        private bool CanDeleteClient()
        {
            bool canDeleteClient = false;
            if (m_InstallationClientsSelected != null &&
                m_InstallationClientsSelected.Any())
            {
                canDeleteClient = m_InstallationClientsSelected.All(x => x.Client != null);
            }

            return canDeleteClient;
        }        


        private void ImportDatabase()
        {
        }

        private bool CanImportDatabase()
        {
            return false;
        }

        private void ExportDatabase()
        {
            
        }

        private bool CanExportDatabase()
        {
            return false;
        }


        /// <summary>
        /// Stores the new list and re-evaluates the selection-dependent commands. Connect and
        /// Delete are refreshed only if they were already created through their fields.
        /// Consultation and Edit are reached through their properties, which create them if needed.
        /// </summary>
        private void OnInstallationClientsSelectionChanged(IList<InstallationClientBo> clientsSelected)
        {
            m_InstallationClientsSelected = clientsSelected;            
            if (m_ConnectToInstallationCommand != null)
            {
                m_ConnectToInstallationCommand.RaiseCanExecuteChanged();
            }
            if (m_DeleteClientCommand != null)
            {
                m_DeleteClientCommand.RaiseCanExecuteChanged();
            }
            ConsultationCommand.RaiseCanExecuteChanged();
            EditClientCommand.RaiseCanExecuteChanged();
        }        

        #region Unsuscribe Events

        /// <summary>
        /// Unsubscribes from both events after the base cleanup. Without this, the event aggregator
        /// can keep delivering selection and mode changes to a view model that is no longer in use.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (m_InstallationClientsSelectedToken != null)
            {
                EventAggregator.GetEvent<SelectedInstallationClientsChangedEvent>()
                               .Unsubscribe(m_InstallationClientsSelectedToken);
            }            

            if (m_ConfigurationModeChangedEventToken != null)
            {
                EventAggregator.GetEvent<ConfigurationModeChangedEvent>()
                               .Unsubscribe(m_ConfigurationModeChangedEventToken);
            }
        }

        #endregion
    }
}
