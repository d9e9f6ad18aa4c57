/*
 * Lists client and installation pairs, filters them by a search text and runs edit, consult,
 * connect and delete actions on the selected rows. Data is loaded from the client and
 * installation-client services into ClientsComplete, and ClientsFiltered is rebuilt from it
 * whenever the filter text changes or data is reloaded. SelectionChanged turns the view's
 * selection into InstallationClientBo objects, and every command reads that list to decide whether
 * it can run and what it acts on. A delete, whether from DeleteClientCommand or from
 * ClientsToDeleteEvent, stores the pending rows, opens a confirmation dialog, and only deletes and
 * reloads when the dialog closes with Ok. Navigating to the view clears the filter and reloads,
 * and navigating away clears the selection and any pending confirmation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Controls.Collections;

namespace Braroren.Security.TwinLoad.Modules.Clients.ViewModels
{
    public class ClientsViewModel : BrarorenViewModelBase
    {
        #region Private readonly fields

        /// <summary>
        /// Limit exposed to the view through FilterResearchMaxLength; the FilterResearch setter
        /// itself does not check it.
        /// </summary>
        private const int FILTER_RESEARCH_MAX_LENGTH = 34;

        /// <summary>
        /// Kept so Cleanup can unsubscribe from culture changes.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;
        private readonly IConfigurationService m_ConfigurationService;
        private readonly IClientService m_ClientService;
        private readonly IInstallationClientService m_InstallationClientService;

        #endregion

        #region Private readonly prism events feields

        /// <summary>
        /// Kept so Cleanup can unsubscribe from delete requests.
        /// </summary>
        private SubscriptionToken m_ClientsToDeleteEventToken;

        #endregion

        #region Private fields

        /// <summary>
        /// OnNavigatedTo writes this field directly, so no PropertyChanged is raised there and the
        /// filter is applied by the reload that follows.
        /// </summary>
        private string m_FilterResearch;

        #endregion

        #region Public properties

        public string FilterResearch
        {
            get
            {
                return m_FilterResearch;
            }
            set
            {
                // Assigning the same text does nothing, so no re-filter and no change notification
                // happen.
                if (m_FilterResearch != value)
                {
                    m_FilterResearch = value;

                    // The filter runs first, so ClientsFiltered is already rebuilt when listeners
                    // see the new FilterResearch value.
                    OnFilterValueChanged(value);
                    RaisePropertyChanged(() => FilterResearch);
                }
            }
        }

        public int FilterResearchMaxLength
        {
            get
            {
                return FILTER_RESEARCH_MAX_LENGTH;
            }
        }

        #endregion

        #region Commands

        #region DelegateCommand

        private DelegateCommand m_DeleteFilterCommand;
        public DelegateCommand DeleteFilterCommand
        {
            get
            {
                if (m_DeleteFilterCommand == null)
                {
                    // Created on first access; OnFilterValueChanged refreshes its CanExecute after
                    // each filter run.
                    m_DeleteFilterCommand = new DelegateCommand(() => DeleteFilters(), CanDeleteFilter);
                }

                return m_DeleteFilterCommand;
            }
        }

        #endregion

        #region DelegateCommand

        private DelegateCommand m_ConsultationCommand;
        public DelegateCommand ConsultationCommand
        {
            get
            {
                if (m_ConsultationCommand == null)
                {
                    // Enabled only for a single selected row that has an installation.
                    m_ConsultationCommand = new DelegateCommand(() => ConsultInstallation(), CanConsultInstallation);
                }

                return m_ConsultationCommand;
            }
        }

        #endregion

        #region DelegateCommand

        private DelegateCommand m_DeleteClientCommand;
        public DelegateCommand DeleteClientCommand
        {
            get
            {
                if (m_DeleteClientCommand == null)
                {
                    // Enabled when at least one row is selected and every selected row has a
                    // client.
                    m_DeleteClientCommand = new DelegateCommand(() => DeleteClients(), CanDeleteClient);
                }

                return m_DeleteClientCommand;
            }
        }

        #endregion

        #region DelegateCommand

        private DelegateCommand<IList<object>> m_SelectionChangedCommand;
        public DelegateCommand<IList<object>> SelectionChangedCommand
        {
            get
            {
                if (m_SelectionChangedCommand == null)
                {
                    // Has no CanExecute predicate; the view passes its selected items, which
                    // SelectionChanged converts.
                    m_SelectionChangedCommand = new DelegateCommand<IList<object>>(SelectionChanged);
                }

                return m_SelectionChangedCommand;
            }
        }

        #endregion

        #region DelegateCommand

        /// <summary>
        /// Null until the first selection; every Can* method treats null as nothing selected.
        /// </summary>
        private IList<InstallationClientBo> m_InstallationClientBoSelected;
        /// <summary>
        /// Rows awaiting confirmation: set by OnClientsToDelete, read by ExecuteDeleteClients and
        /// reset to null on cancel.
        /// </summary>
        private IList<InstallationClientBo> m_InstallationClientToDelete;
        private DelegateCommand m_EditClientCommand;
        private DelegateCommand m_ConnectCommand;

		/// <summary>
		/// Popup of the pending confirmation; OnSuppressValidationFinished ignores dialog results
		/// while this is null.
		/// </summary>
		private DeleteClientConfirmationPopupViewModel m_DeleteClientConfirmationPopupViewModel;
        /// <summary>
        /// Read from the popup when the dialog closes and passed to each RemoveClient call.
        /// </summary>
        private bool m_DeleteLinkedInstallationsWithClient;

        public DelegateCommand EditClientCommand
        {
            get
            {
                if (m_EditClientCommand == null)
                {
                    // Enabled only for a single selected row that has a client.
                    m_EditClientCommand = new DelegateCommand(() => OnEditClient(), CanEditClient);
                }

                return m_EditClientCommand;
            }
        }

        public DelegateCommand ConnectCommand
        {
            get
            {
                if (m_ConnectCommand == null)
                {
                    // Uses the same test as ConsultationCommand: a single selected row with an
                    // installation.
                    m_ConnectCommand = new DelegateCommand(() => ConnectToInstallation(), CanConnectToInstallation);
                }

                return m_ConnectCommand;
            }
        }

        #endregion

        #endregion

        #region Bindings

        /// <summary>
        /// ClientsComplete holds every loaded row; ClientsFiltered holds the rows that match
        /// FilterResearch, in the same order.
        /// </summary>
        public ObservableCollectionExtended<ClientInstallationAssociationViewModel> ClientsComplete { get; private set; }
        public ObservableCollectionExtended<ClientInstallationAssociationViewModel> ClientsFiltered { get; private set; }

        #endregion

        #region Constructor

        public ClientsViewModel( IConfigurationService configurationService,
                                 IClientService clientService,
                                 IInstallationClientService installationClientService)
            : base()
        {
            #region Parameters validation

            // Each null dependency is logged before being rejected, so a constructed instance
            // always holds all three services.
            if (configurationService == null)
            {
                string message = GetType().Name + @" - Constructor ClientsViewModel - The parameter 'configurationService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", @"The parameter 'configurationService' is null");
            }

            if (clientService == null)
            {
                string message = GetType().Name + @" - Constructor ClientsViewModel - The parameter 'clientService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("clientService", @"The parameter 'clientService' is null");
            }

            if (installationClientService == null)
            {
                string message = GetType().Name + @" - Constructor ClientsViewModel - The parameter 'installationClientService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("installationClientService", @"The parameter 'installationClientService' is null");
            }

            #endregion

            m_ConfigurationService = configurationService;
            m_ClientService = clientService;
            m_InstallationClientService = installationClientService;
            ClientsComplete = new ObservableCollectionExtended<ClientInstallationAssociationViewModel>();
            ClientsFiltered = new ObservableCollectionExtended<ClientInstallationAssociationViewModel>();

            // Delete requests published elsewhere arrive here and go through the same confirmation
            // path as DeleteClientCommand.
            m_ClientsToDeleteEventToken = EventAggregator.GetEvent<ClientsToDeleteEvent>().Subscribe(OnClientsToDelete);

            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Rebuilds the filtered list from scratch in ClientsComplete order; whether a row matches
        /// is decided by its own MatchingResearchFilter.
        /// </summary>
        private void OnFilterValueChanged(string filter)
        {
            ClientsFiltered.Clear();
            foreach (ClientInstallationAssociationViewModel clientInstallationAssociation in ClientsComplete)
            {
                if (clientInstallationAssociation.MatchingResearchFilter(filter))
                {
                    ClientsFiltered.Add(clientInstallationAssociation);
                }
            }

            DeleteFilterCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Example: pairs A-I1, A-I2 and (no client)-I3 with clients A and B give rows A-I1, A-I2,
        /// (none)-I3 and B-(none); A is skipped in the second pass because it already has a row.
        /// </summary>
        private void UpdateDataFromDatabase()
        {
            ClientsComplete.Clear();

            var clients = m_ClientService.FindAll();
            var installationClients = m_InstallationClientService.FindAll();
            foreach (var installationClient in installationClients)
            {
                // A pair may lack a client; its row then has a null ClientItem, which the
                // selection and Can* checks treat as having no client.
                var clientItemViewModel = installationClient.Client != null ? new ClientItemViewModel(installationClient.Client) : null;
                ClientsComplete.Add(new ClientInstallationAssociationViewModel(clientItemViewModel, installationClient.Installation));
            }
            
            foreach (ClientBo client in clients)
            {
                // Compares by Id and scans all rows for each client, so the cost grows with
                // clients times rows.
                if (!ClientsComplete.Any(x => x.ClientItem != null && x.ClientItem.ClientInfos.Id == client.Id))
                {
                    var clientItemViewModel = new ClientItemViewModel(client);
                    ClientsComplete.Add(new ClientInstallationAssociationViewModel(clientItemViewModel, null));
                }
            }

            // Reapplies the current filter so ClientsFiltered reflects the reloaded rows.
            OnFilterValueChanged(FilterResearch);
        }

        /// <summary>
        /// Repeats the CanConsultInstallation conditions, so a direct call with another selection
        /// does nothing.
        /// </summary>
        private void ConsultInstallation()
        {
            if (m_InstallationClientBoSelected != null)
            {
                if (m_InstallationClientBoSelected.Count() == 1)
                {
                    var installationClient = m_InstallationClientBoSelected.First();
                    if (installationClient.Installation != null)
                    {
                        var installationToConsult = installationClient.Installation;

                        // The second lambda reads these captured locals after the first one sets
                        // them, so the work action has to finish before the completion action
                        // runs.
                        bool hasNoError = true;
                        string messageError = null;
                        ExecuteActionWithLoading(() => ConsultConfigurationCallback(installationToConsult, out hasNoError, out messageError),
                                                 () => NavigateToConfigurationView(installationToConsult.Id, hasNoError, messageError),
		                                         LocalizationStrings.LoadingConsultationTitle, LocalizationStrings.LoadingConsultationContent);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the two known exceptions into a false flag and a localized message; any other
        /// exception propagates to the caller.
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
                Logger.Log("No current alarm system exception occurs in the method ConsultConfigurationCallback", Category.Exception, Priority.Low);
                hasNoError = false;
                messageError = LocalizationStrings.NoCurrentAlarmSystem;
            }
			catch (SystemNotCompatibleException)
            {
                Logger.Log("A system not compatible exception occurs in the method ConsultConfigurationCallback", Category.Exception, Priority.Low);
                hasNoError = false;
                messageError = LocalizationStrings.SystemNotCompatible;
            }
        }

        /// <summary>
        /// On failure the dialogs are closed and the message is shown on the UI thread; on success
        /// the main region navigates to the configuration view for that installation.
        /// </summary>
        private void NavigateToConfigurationView(Guid installationId, bool hasNoError, string messageError)
        {
            if (!hasNoError)
            {
                // Without a current Application or Dispatcher, a failure closes nothing and shows
                // no message.
                if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Closes the dialogs tied to this view model's UniqueId first; an empty
                        // message closes them without showing an error.
                        DialogService.CloseDialogByModuleViewModelId(UniqueId);

                        if (!string.IsNullOrEmpty(messageError))
                        {
                            DialogService.ShowError(LocalizationStrings.ConsultToInstallation, messageError, null);
                        }
                    }));
                }
            }
            else
            {
		        // Produces a request such as ConfigurationManagerView?installationid= followed by
		        // the Guid, formatted with the current culture.
		        string requestUri = string.Format(CultureInfo.CurrentCulture, "ConfigurationManagerView?installationid={0}", installationId);
                SendRelativeNavigationRequest("MainRegion", requestUri);
            }
        }

        /// <summary>
        /// A selection of several rows, or of one row without a client, disables editing.
        /// </summary>
        private bool CanEditClient()
        {
            bool canEdit = false;

            if (m_InstallationClientBoSelected != null)
            {
                if (m_InstallationClientBoSelected.Count() == 1)
                {
                    canEdit = m_InstallationClientBoSelected.First().Client != null;
                }
            }

            return canEdit;
        }

        /// <summary>
        /// Repeats the CanEditClient conditions before navigating to the client view with the
        /// client's Id.
        /// </summary>
        private void OnEditClient()
        {
            if (m_InstallationClientBoSelected != null)
            {
                if (m_InstallationClientBoSelected.Count() == 1)
                {
                    var installationClient = m_InstallationClientBoSelected.First();
                    if (installationClient.Client != null)
                    {
                        var client = installationClient.Client;
		                string requestUri = string.Format(CultureInfo.CurrentCulture, "ClientView?clientid={0}", client.Id);
                        SendRelativeNavigationRequest("MainRegion", requestUri);
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as CanConnectToInstallation.
        /// </summary>
        private bool CanConsultInstallation()
        {
            bool canConsult = false;
            if (m_InstallationClientBoSelected != null)
            {
                if (m_InstallationClientBoSelected.Count() == 1)
                {
                    canConsult = m_InstallationClientBoSelected.First().Installation != null;
                }
            }

            return canConsult;
        }
        
        /// <summary>
        /// Same test as CanConsultInstallation.
        /// </summary>
        private bool CanConnectToInstallation()
        {
            bool canConsult = false;
            if (m_InstallationClientBoSelected != null)
            {
                if (m_InstallationClientBoSelected.Count() == 1)
                {
                    canConsult = m_InstallationClientBoSelected.First().Installation != null;
                }
            }

            return canConsult;
        }

        private void ConnectToInstallation()
        {
            if (m_InstallationClientBoSelected != null)
            {
                if (m_InstallationClientBoSelected.Count() == 1)
                {
                    var installationClient = m_InstallationClientBoSelected.First();
                    if (installationClient.Installation != null)
                    {
                        var installation = installationClient.Installation;
                        // The serial-number flag is always false here, and the connection view
                        // opens as a module dialog rather than a main-region navigation.
                        string requestUri = string.Format(CultureInfo.CurrentCulture, "InstallationConnectionView?installationid={0}&iserialnumbervisible={1}", installation.Id, false);
                        DialogService.ShowModuleDialog(LocalizationStrings.ConnectToInstallation, requestUri, null);
                    }
                }
            }
        }

        /// <summary>
        /// Goes through the event handler so the command and the event share the confirmation. A
        /// null or empty selection only resets the pending list and opens no dialog.
        /// </summary>
        private void DeleteClients()
        {
            OnClientsToDelete(m_InstallationClientBoSelected);
        }
        
        /// <summary>
        /// Example: a selection of A-I1 and (no client)-I3 returns false because the second row has
        /// no client; an empty selection returns false.
        /// </summary>
        private bool CanDeleteClient()
        {
            bool canDelete = false;
            if (m_InstallationClientBoSelected != null && m_InstallationClientBoSelected.Any())
            {
                canDelete = m_InstallationClientBoSelected.All(x => x.Client != null);
            }

            return canDelete;
        }

        /// <summary>
        /// Builds a new list on each call, skips items that are not row view models, publishes the
        /// list and then refreshes CanExecute on the four selection-based commands.
        /// </summary>
        public void SelectionChanged(IList<object> installationClientBo)
        {
            m_InstallationClientBoSelected = new List<InstallationClientBo>();

            if (installationClientBo != null)
            {
                installationClientBo.ToList().ForEach(x =>
                {
                    var clientInstallationAssociation = x as ClientInstallationAssociationViewModel;
                    if (clientInstallationAssociation != null)
                    {
                        // ClientInfos is the row's ClientBo, null when the row has no client.
                        var client = clientInstallationAssociation.ClientItem != null ? clientInstallationAssociation.ClientItem.ClientInfos : null;
                        m_InstallationClientBoSelected.Add(new InstallationClientBo(clientInstallationAssociation.Installation, client));
                    }
                });
            }

            EventAggregator.GetEvent<SelectedInstallationClientsChangedEvent>().Publish(m_InstallationClientBoSelected);

            DeleteClientCommand.RaiseCanExecuteChanged();
            ConnectCommand.RaiseCanExecuteChanged();
            ConsultationCommand.RaiseCanExecuteChanged();
            EditClientCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Unsubscribing stops the aggregator from calling this instance after cleanup.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (m_ClientsToDeleteEventToken != null)
            {
                EventAggregator.GetEvent<ClientsToDeleteEvent>().Unsubscribe(m_ClientsToDeleteEventToken);
            }

            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
            // Publishing null tells subscribers that nothing is selected anymore.
            EventAggregator.GetEvent<SelectedInstallationClientsChangedEvent>().Publish(null);
            // Dropping the popup makes a dialog result that arrives later be ignored.
            m_DeleteClientConfirmationPopupViewModel = null;
            if (m_InstallationClientBoSelected != null)
            {
                // Clears the same list instance that SelectionChanged published, so anyone holding
                // it sees it emptied.
                m_InstallationClientBoSelected.Clear();
            }
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            if (navigationContext != null)
            {
                bool hasError;
                // A missing or unparsable error parameter leaves hasError false.
                bool.TryParse(navigationContext.Parameters["error"], out hasError);

                // When an error is flagged and popups are open, they are all closed on the UI
                // thread.
                if (hasError && !DialogService.HasNoPopupDisplayed)
                {
                    ThreadingHelper.ExecuteOnUiThread(RemoveAllPopups);
                }

                // Sets the field without the setter; UpdateDataFromDatabase then filters with the
                // empty text.
                m_FilterResearch = string.Empty;
                UpdateDataFromDatabase();
            }
        }

        private void ResetClientsToDelete()
        {
            m_InstallationClientToDelete = null;
        }

        /// <summary>
        /// Removes each pending row with the same linked-installation choice inside the loading
        /// action, then reloads. The pending list is set only by OnClientsToDelete, which opens the
        /// confirmation only for a non-empty list.
        /// </summary>
        private void ExecuteDeleteClients()
        {
            ExecuteActionWithLoading(() =>
            {
                foreach (var installationClient in m_InstallationClientToDelete)
                {
                    m_InstallationClientService.RemoveClient(installationClient, m_DeleteLinkedInstallationsWithClient);
                }
            },
            UpdateDataFromDatabase,
            LocalizationStrings.LoadingDeleteTitle, LocalizationStrings.LoadingDeleteContent);
        }
        
        private void RemoveAllPopups()
        {
            DialogService.CloseAll();
        }

        /// <summary>
        /// Counts rows in ClientsComplete, including rows hidden by the filter, that carry the same
        /// client Id. Example: rows A-I1 and A-I2 give 2, so the result is true.
        /// </summary>
        private bool HasClientMultiInstallationsAssociated(InstallationClientBo installationClient)
        {
            bool hasClientMultiInstallationsAssociated = false;
            if (installationClient != null)
            {
                var client = installationClient.Client;
                if (client != null)
                {
                    hasClientMultiInstallationsAssociated = ClientsComplete.Count(x => x.ClientItem != null && x.ClientItem.ClientInfos.Id == client.Id) > 1;
                }
            }

            return hasClientMultiInstallationsAssociated;
        }

        #region DeleteFiltersCommand

        /// <summary>
        /// Goes through the setter, so the filter reruns and this command's CanExecute is
        /// refreshed.
        /// </summary>
        private void DeleteFilters()
        {
            FilterResearch = string.Empty;
        }

        private bool CanDeleteFilter()
        {
            return !string.IsNullOrEmpty(FilterResearch);
        }

        #endregion
        
        #endregion

        #region Handle language event

        /// <summary>
        /// The culture argument is not read; the rows are rebuilt from the services.
        /// </summary>
        private void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateDataFromDatabase();
        }

        #endregion

        #region Handle prism events

        private void OnClientsToDelete(IList<InstallationClientBo> installationClientToDelete)
        {
            // Stored even when null or empty, although the dialog opens only for a non-empty list.
            m_InstallationClientToDelete = installationClientToDelete;
            if (installationClientToDelete != null && installationClientToDelete.Any())
            {
                // The first flag is true only when no row has an installation; the second is true
                // when any row's client appears in more than one loaded row.
                bool associatedWithNoInstallation = installationClientToDelete.All(x => x.Installation == null);
                bool hasClientMultiInstallationsAssociated = installationClientToDelete.Any(HasClientMultiInstallationsAssociated);

                m_DeleteClientConfirmationPopupViewModel = new DeleteClientConfirmationPopupViewModel(associatedWithNoInstallation, hasClientMultiInstallationsAssociated);
				// OnSuppressValidationFinished receives the result when the dialog closes.
				DialogService.ShowModuleDialog(LocalizationStrings.Delete, @"DeleteClientConfirmationPopupView", OnSuppressValidationFinished, m_DeleteClientConfirmationPopupViewModel);
			}
        }

        /// <summary>
        /// The linked-installation choice is read whatever the result; Ok deletes, and any other
        /// result clears the pending rows.
        /// </summary>
        private void OnSuppressValidationFinished(CustomDialogResult result)
        {
            if (m_DeleteClientConfirmationPopupViewModel != null)
            {
                m_DeleteLinkedInstallationsWithClient = m_DeleteClientConfirmationPopupViewModel.DeleteLinkedInstallations;
                if (result == CustomDialogResult.Ok)
                {
                    ExecuteDeleteClients();
                }
                else
                {
                    ResetClientsToDelete();
                }
            }
        }

        #endregion
    }
}
