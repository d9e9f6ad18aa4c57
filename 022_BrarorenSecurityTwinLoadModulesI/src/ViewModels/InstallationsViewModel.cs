/*
 * Drives the installations list view. Installations holds one InstallationItemViewModel per
 * InstallationClientBo returned by FindAll. UpdateData rebuilds it after add, rename and
 * reminder-note events and after deletions, and each rebuild publishes InstallationsUpdatedEvent.
 * Grid selection arrives through SelectionChangedCommand, which stores the selected business
 * objects, publishes them and re-queries the commands: consult, connect and rename need exactly
 * one selected item, and delete needs at least one. Deletion stores the target list, asks a yes/no
 * question, then removes each entry or forgets the list. Subscriptions are made in the constructor
 * and released in Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Installation;
using Braroren.Security.TwinLoad.Controls.Collections;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;

namespace Braroren.Security.TwinLoad.Modules.Installations.ViewModels
{
    public class InstallationsViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Subscription tokens are kept so Cleanup can unsubscribe each handler registered in the
        /// constructor.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;
        private readonly IConfigurationService m_ConfigurationService;
        private readonly IInstallationClientService m_InstallationClientService;

        private SubscriptionToken m_InstallationAddedToken;
        private SubscriptionToken m_InstallationReminderNoteChangedToken;
        private SubscriptionToken m_InstallationsToDeleteEventToken;

        private DelegateCommand m_ConsultationCommand;
        private DelegateCommand m_DeleteCommand;
        private DelegateCommand<IList<object>> m_SelectionChangedCommand;
        /// <summary>
        /// Stays null until the first SelectionChanged. Each selection change replaces it with a
        /// new list, and navigating away clears it in place.
        /// </summary>
        private IList<InstallationClientBo> m_InstallationClientsBoSelected;
        /// <summary>
        /// Set by OnInstallationsToDelete and read after the user answers Yes. A No or any other
        /// answer sets it back to null.
        /// </summary>
        private IList<InstallationClientBo> m_InstallationClientsToDelete;
        private DelegateCommand m_RenameInstallationCommand;

        private SubscriptionToken m_InstallationRenamedToken;

        private DelegateCommand m_ConnectCommand;

        private DelegateCommand<InstallationItemViewModel> m_EditReminderNoteCommand;

        #endregion Fields
        #region Properties / Commands

        public DelegateCommand ConsultationCommand
        {
            // Commands are created lazily on first access. Their can-execute state is refreshed
            // only in SelectionChanged.
            get { return m_ConsultationCommand ?? (m_ConsultationCommand = new DelegateCommand(ConsultInstallation, CanConsultInstallation)); }
        }

        public DelegateCommand RenameInstallationCommand
        {
            get { return m_RenameInstallationCommand ?? (m_RenameInstallationCommand = new DelegateCommand(OnRenameInstallation, CanRenameInstallation)); }
        }

        public DelegateCommand DeleteCommand
        {
            get { return m_DeleteCommand ?? (m_DeleteCommand = new DelegateCommand(DeleteInstallations, CanDeleteInstallation)); }
        }

        public DelegateCommand ConnectCommand
        {
            get { return m_ConnectCommand ?? (m_ConnectCommand = new DelegateCommand(ConnectToInstallation, CanConnectToInstallation)); }
        }

        public DelegateCommand<InstallationItemViewModel> EditReminderNoteCommand
        {
            // No can-execute predicate is given, so this command is always enabled, and
            // EditReminderNote checks its argument itself.
            get { return m_EditReminderNoteCommand ?? (m_EditReminderNoteCommand = new DelegateCommand<InstallationItemViewModel>(EditReminderNote)); }
        }

        public DelegateCommand<IList<object>> SelectionChangedCommand
        {
            get { return m_SelectionChangedCommand ?? (m_SelectionChangedCommand = new DelegateCommand<IList<object>>(SelectionChanged)); }
        }

        /// <summary>
        /// Assigned once in the constructor and afterwards only cleared and refilled, so bindings
        /// keep the same collection instance.
        /// </summary>
        public ObservableCollectionExtended<InstallationItemViewModel> Installations { get; private set; }

        #endregion Properties / Commands
        #region Constructor

        public InstallationsViewModel(IConfigurationService configurationService, IInstallationClientService installationClientService)
        {
            if (configurationService == null)
            {
                const string errorMessage = "{0} - Constructor InstallationsViewModel - The parameter 'configurationService' is null.";
                string formattedErrorMessage = string.Format(CultureInfo.InvariantCulture, errorMessage, GetType().Name);
                // Both constructor checks log at Exception category before throwing.
                Logger.Log(formattedErrorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            if (installationClientService == null)
            {
                const string errorMessage = "{0} - Constructor InstallationsViewModel - The parameter 'installationClientService' is null.";
                string formattedErrorMessage = string.Format(CultureInfo.InvariantCulture, errorMessage, GetType().Name);
                Logger.Log(formattedErrorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("installationClientService", "The parameter 'installationClientService' is null");
            }

            m_ConfigurationService = configurationService;
            m_InstallationClientService = installationClientService;

            // The collection is created before the subscriptions, so any handler that calls
            // UpdateData finds it ready.
            Installations = new ObservableCollectionExtended<InstallationItemViewModel>();

            // Events Subscription
            m_InstallationAddedToken = EventAggregator.GetEvent<InstallationAddedEvent>().Subscribe(OnInstallationAdded);
            m_InstallationsToDeleteEventToken = EventAggregator.GetEvent<InstallationsToDeleteEvent>().Subscribe(OnInstallationsToDelete);
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            m_InstallationRenamedToken = EventAggregator.GetEvent<InstallationRenamedEvent>().Subscribe(OnInstallationRenamedEvent);
            m_InstallationReminderNoteChangedToken = EventAggregator.GetEvent<InstallationReminderNoteChangedEvent>().Subscribe(OnInstallationReminderNoteChanged);
        }

        #endregion Constructor
        #region Events callback

        /// <summary>
        /// The id is ignored, and the whole list is reloaded.
        /// </summary>
        private void OnInstallationRenamedEvent(Guid renamedInstallationId)
        {
            UpdateData();
        }

        /// <summary>
        /// This method should be called when the view is updated.
        /// It updates the installations data, shows the installation warning list if needed.
        /// </summary>
        private void UpdateDataAndDisplayReminderNoteWarning()
        {
            // The check runs on the freshly rebuilt list. One dialog is shown no matter how many
            // installations have ReminderPassed, and none if there are none.
            UpdateData();

            // Show the warning to the user if at least one installation has a delayed reminder note
            if (Installations.Any(x => x.ReminderNoteState == InstallationReminderNoteState.ReminderPassed))
            {
                DialogService.ShowModuleDialog(LocalizationStrings.InstallationReminderNoteWarningTitle, "InstallationReminderNoteWarningView", null);
            }
        }

        /// <summary>
        /// This method should be called when a new installation is added.
        /// It updates the installations data.
        /// </summary>
        private void UpdateData()
        {
            // Update installations
            Installations.Clear();
            // Clear runs before the query, so a null result leaves the list empty; the updated
            // event is still published in that case.
            IList<InstallationClientBo> installationClients = m_InstallationClientService.FindAll();
            if (installationClients != null)
            {
                Installations.AddRange(installationClients.Select(installation => new InstallationItemViewModel(installation)));
            }

            // Publish that Installation have been updated
            EventAggregator.GetEvent<InstallationsUpdatedEvent>().Publish(null);
        }

        #endregion Events callback
        #region Navigation

        /// <summary>
        /// The command call to consultation.
        /// </summary>
        private void ConsultInstallation()
        {
            // Repeats the exactly-one check from CanConsultInstallation, so a direct call with no
            // or several selected items does nothing.
            if (m_InstallationClientsBoSelected != null && m_InstallationClientsBoSelected.Count == 1)
            {
                InstallationBo installationToConsult = m_InstallationClientsBoSelected.First().Installation;

                // Out parameters cannot be used inside lambdas, so these locals carry the results.
                // The first delegate sets them, and the second reads them to choose between
                // navigating and showing the error.
                bool hasNoError = true;
                string messageError = null;

                ExecuteActionWithLoading(() =>
                {
                    ConsultConfigurationCallback(installationToConsult, out hasNoError, out messageError);
                }, () =>
                {
                    NavigateToConfigurationView(installationToConsult.Id, hasNoError, messageError);
                }, LocalizationStrings.LoadingConsultationTitle, LocalizationStrings.LoadingConsultationContent);
            }
        }

        /// <summary>
        /// Only NoCurrentAlarmSystemException and SystemNotCompatibleException become hasNoError
        /// false with a localized message; any other exception propagates to the caller. For
        /// example, an incompatible system yields false and SystemNotCompatible.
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

        private void NavigateToConfigurationView(Guid installationId, bool hasNoError, string messageError)
        {
            // On failure, the dialog is closed and the error shown through a Dispatcher
            // BeginInvoke call. When there is no current Application or Dispatcher, neither
            // happens.
            if (hasNoError == false)
            {
                // Close popup
                if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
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
                // On success, MainRegion is navigated to the configuration manager view with the
                // installation id as the "installationid" query parameter.
                string urlParameterInstallationId = string.Format(CultureInfo.CurrentCulture, "ConfigurationManagerView?installationid={0}", installationId);
                // Go to the configurationManager view
                SendRelativeNavigationRequest(@"MainRegion", urlParameterInstallationId);
            }
        }

        private bool CanRenameInstallation()
        {
            // Same single-selection rule as consult and connect; the three predicates must stay
            // aligned with the guard in ConsultInstallation.
            if (m_InstallationClientsBoSelected == null || m_InstallationClientsBoSelected.Count != 1)
            {
                return false;
            }
            return true;
        }

        private void OnRenameInstallation()
        {
            // There is no guard here, so this relies on CanRenameInstallation having ensured
            // exactly one selected item. The "installationid" key is the one
            // InstallationRenameViewModel.OnNavigatedTo parses.
            string urlParameterInstallationId = string.Format("InstallationRenameView?installationid={0}", m_InstallationClientsBoSelected.First().Installation.Id);
            DialogService.ShowModuleDialog(LocalizationStrings.RenameAnInstallation, urlParameterInstallationId, null);
        }

        private bool CanConsultInstallation()
        {
            if (m_InstallationClientsBoSelected == null || m_InstallationClientsBoSelected.Count != 1)
            {
                return false;
            }
            return true;
        }

        private bool CanConnectToInstallation()
        {
            if (m_InstallationClientsBoSelected == null || m_InstallationClientsBoSelected.Count != 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the list item whose InstallationInfos is the selected object by reference, because
        /// SelectionChanged stores each item's own InstallationInfos. First throws
        /// InvalidOperationException when no item matches.
        /// </summary>
        private void ConnectToInstallation()
        {
            // Execute 'connecting' command
            Installations.First(x => ReferenceEquals(x.InstallationInfos, m_InstallationClientsBoSelected.First())).ConnectToInstallation();
        }

        /// <summary>
        /// Edits the reminder note.
        /// </summary>
        /// <param name="installationItem">The installation item.</param>
        public void EditReminderNote(InstallationItemViewModel installationItem)
        {
            // A null item, or an item lacking client info or an installation, opens nothing.
            if (installationItem != null && installationItem.InstallationInfos != null && installationItem.InstallationInfos.Installation != null)
            {
                InstallationBo installationBo = installationItem.InstallationInfos.Installation;

                // The dialog title depends on the item's state: NoReminder gives the "add" title,
                // and any other state gives the "edit" title.
                string urlParameterTitle = installationItem.ReminderNoteState == InstallationReminderNoteState.NoReminder ? LocalizationStrings.InstallationsReminderAdd : LocalizationStrings.InstallationsReminderEdit;

                string urlParameterInstallationId = string.Format(CultureInfo.CurrentCulture, "InstallationEditReminderNoteView?installationid={0}", installationBo.Id);
                DialogService.ShowModuleDialog(urlParameterTitle, urlParameterInstallationId, null);
            }
        }

        #endregion Navigation
        #region Deleting installations process

        /// <summary>
        /// Deletes the installations.
        /// </summary>
        private void DeleteInstallations()
        {
            // Launch the delete process
            OnInstallationsToDelete(m_InstallationClientsBoSelected);
        }

        /// <summary>
        /// Unlike the single-selection commands, delete accepts one or more selected items.
        /// </summary>
        private bool CanDeleteInstallation()
        {
            if (m_InstallationClientsBoSelected != null && m_InstallationClientsBoSelected.Any())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Entries that are not InstallationItemViewModel are skipped, and a null argument yields
        /// an empty list. For example, selecting two rows stores two objects, which enables delete
        /// and disables consult, connect and rename.
        /// </summary>
        public void SelectionChanged(IList<object> installationClientsBo)
        {
            m_InstallationClientsBoSelected = new List<InstallationClientBo>();
            if (installationClientsBo != null)
            {
                installationClientsBo.ToList().ForEach(x =>
                {
                    var item = x as InstallationItemViewModel;
                    if (item != null)
                    {
                        m_InstallationClientsBoSelected.Add(item.InstallationInfos);
                    }
                });
            }

            // Publish event
            EventAggregator.GetEvent<SelectedInstallationClientsChangedEvent>().Publish(m_InstallationClientsBoSelected);
            // The commands are re-queried only after the new selection has been stored, because
            // their predicates read m_InstallationClientsBoSelected.
            DeleteCommand.RaiseCanExecuteChanged();
            ConnectCommand.RaiseCanExecuteChanged();
            ConsultationCommand.RaiseCanExecuteChanged();
            RenameInstallationCommand.RaiseCanExecuteChanged();
        }

        #endregion Deleting installations process
        #region IDisposable & al

        public override void Cleanup()
        {
            // Releases all five subscriptions made in the constructor, skipping any null token.
            base.Cleanup();

            if (m_InstallationAddedToken != null)
            {
                EventAggregator.GetEvent<InstallationAddedEvent>().Unsubscribe(m_InstallationAddedToken);
            }

            if (m_InstallationsToDeleteEventToken != null)
            {
                EventAggregator.GetEvent<InstallationsToDeleteEvent>().Unsubscribe(m_InstallationsToDeleteEventToken);
            }

            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }

            if (m_InstallationRenamedToken != null)
            {
                EventAggregator.GetEvent<InstallationRenamedEvent>().Unsubscribe(m_InstallationRenamedToken);
            }

            if (m_InstallationReminderNoteChangedToken != null)
            {
                EventAggregator.GetEvent<InstallationReminderNoteChangedEvent>().Unsubscribe(m_InstallationReminderNoteChangedToken);
            }
            
        }

        #endregion IDisposable & al
        #region Navigation

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);

            // Publishing null tells listeners the selection is gone. The list is then cleared in
            // place, and it is the same instance published by the last SelectionChanged.
            EventAggregator.GetEvent<SelectedInstallationClientsChangedEvent>().Publish(null);

            if (m_InstallationClientsBoSelected != null)
            {
                m_InstallationClientsBoSelected.Clear();
            }
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                bool isError;
                // A missing or unparsable "error" value leaves isError false, so popups are closed
                // only when the parameter parses as true.
                bool.TryParse(navigationContext.Parameters["error"], out isError);
                if (isError)
                {
                    // Close all popup, in the main UI thread
                    if (DialogService.HasNoPopupDisplayed == false)
                    {
                        // Popups are closed on the UI thread and only when at least one is
                        // displayed.
                        ThreadingHelper.ExecuteOnUiThread(RemoveAllPopups);
                    }
                }

                // The reload and the reminder warning run on every navigation with a non-null
                // context, whether or not there was an error.
                UpdateDataAndDisplayReminderNoteWarning();
            }
        }

        #endregion Navigation
        #region Private helpers

        #region Delete installations

        /// <summary>
        /// Resets the installations to delete.
        /// </summary>
        private void ResetInstallationsToDelete()
        {
            // Dropping the stored list means a later confirmation cannot act on a stale selection.
            m_InstallationClientsToDelete = null;
        }

        private void ExecuteDeleteInstallations()
        {
            // Each stored installation is removed with false as the second argument, and
            // UpdateData runs as the follow-up delegate to refresh the list.
            ExecuteActionWithLoading(() =>
            {
                foreach (InstallationClientBo installationToDelete in m_InstallationClientsToDelete)
                {
                    m_InstallationClientService.RemoveInstallation(installationToDelete, false);
                }
            }, UpdateData, LocalizationStrings.LoadingDeleteTitle, LocalizationStrings.LoadingDeleteContent);
        }

        #endregion Delete installations

        /// <summary>
        /// This method closes all popup.
        /// </summary>
        private void RemoveAllPopups()
        {
            DialogService.CloseAll();
        }

        /// <summary>
        /// Called when [local culture info changed event].
        /// </summary>
        /// <param name="cultureInfo">The new culture info.</param>
        private void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Existing items are updated in place without reloading from the service.
            foreach (InstallationItemViewModel installation in Installations)
            {
                installation.UpdateCulture(cultureInfo);
            }
        }

        private void OnInstallationAdded(object value)
        {
            UpdateData();
        }

        /// <summary>
        /// This method is called when an installation reminder note changed:
        /// - added
        /// - deleted
        /// - edited
        /// </summary>
        /// <param name="value">Not used.</param>
        private void OnInstallationReminderNoteChanged(object value)
        {
            UpdateData();
        }

        private void OnInstallationsToDelete(IList<InstallationClientBo> installationClientsToDelete)
        {
            // The list is stored even when it is null or empty, but the confirmation dialog
            // appears only for a non-empty list.
            m_InstallationClientsToDelete = installationClientsToDelete;

            if (installationClientsToDelete != null && installationClientsToDelete.Any())
            {
                // The answer is handled by OnSuppressValidationFinished, which reads the list
                // stored just above.
                DialogService.ShowYesNo(LocalizationStrings.Delete, LocalizationStrings.DeleteInstallationValidation, OnSuppressValidationFinished);
            }
        }

        private void OnSuppressValidationFinished(CustomDialogResult result)
        {
            // Only Yes deletes the stored list; any other result resets it.
            if (result == CustomDialogResult.Yes)
            {
                ExecuteDeleteInstallations();
            }
            else
            {
                ResetInstallationsToDelete();
            }
        }

        #endregion Private helpers
    }
}
