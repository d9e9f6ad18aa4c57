/*
 * Shows a warning dialog that counts installations whose reminder is overdue, with a cancel
 * command that closes it. On each navigation to the view it loads all client installations from
 * the service. Each one is wrapped in an InstallationItemViewModel so that the same reminder rules
 * apply. Those in the ReminderPassed state are counted, and Content is set to the singular or
 * plural localized text. Only the resulting text is kept, not the installation list.
 */
namespace Braroren.Security.TwinLoad.Modules.Installations.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Installation;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
    using Braroren.Security.TwinLoad.Localization;

    using Microsoft.Practices.ObjectBuilder2;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// InstallationReminderNoteWarningViewModel class.
    /// </summary>
    public class InstallationReminderNoteWarningViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Describes Content.
        /// </summary>
        private string m_Content;

        /// <summary>
        /// Describes CancelCommand.
        /// </summary>
        private DelegateCommand m_CancelCommand;

        /// <summary>
        /// Describes InstallationClientService.
        /// </summary>
        private IInstallationClientService m_InstallationClientService;

        /// <summary>
        /// Gets or sets Content.
        /// </summary>
        public string Content
        {
            get
            {
                return m_Content;
            }

            set
            {
                // Compares strings by value, so setting the same text again raises no
                // notification.
                if (value != m_Content)
                {
                    m_Content = value;
                    RaisePropertyChanged(() => Content);
                }
            }
        }

        /// <summary>
        /// Gets CancelCommand.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                {
                    // Created on first read and reused; with no can-execute delegate it is always
                    // enabled.
                    m_CancelCommand = new DelegateCommand(OnCancel);
                }

                return m_CancelCommand;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationReminderNoteWarningViewModel" /> class.
        /// </summary>
        /// <param name="installationClientService">The InstallationClientService.</param>
        public InstallationReminderNoteWarningViewModel(IInstallationClientService installationClientService)
        {
            // The service is required because every navigation with a context queries it.
            if (installationClientService == null)
            {
                string msg = GetType().Name + " - Constructor - The parameter "
                             + "'installationClientService' is null.";
                Logger.Log(msg, Category.Info, Priority.Low);
                throw new ArgumentNullException(
                    "installationClientService",
                    "The parameter 'installationClientService' is null");
            }

            m_InstallationClientService = installationClientService;
        }

        /// <summary>
        /// Called when the view is navigated to; initializes the viewModel.
        /// </summary>
        /// <param name="navigationContext">The navigationContext.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Base navigation runs first, and the content is computed only when a context is
            // given, so a null context leaves the previous text in place.
            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                // Queried again on every navigation, so the count reflects the reminder dates and
                // the current day at that moment.
                var resultInstallationClients = m_InstallationClientService.FindAll();

                IList<InstallationItemViewModel> installationItems = new List<InstallationItemViewModel>();
                if (resultInstallationClients != null)
                {
                    // A null result leaves the list empty, giving a count of zero; a null element
                    // would make the InstallationItemViewModel constructor throw
                    // ArgumentNullException.
                    resultInstallationClients.ForEach(x => installationItems.Add(new InstallationItemViewModel(x)));
                }

                // Only ReminderPassed reminders count; ReminderClose and ReminderSet states are not included in the
                // warning.
                var nbResult = installationItems.Count(x => x.ReminderNoteState == InstallationReminderNoteState.ReminderPassed);

                // Exactly one overdue installation uses the singular text, which takes no number;
                // any other count, including zero, fills the plural text's placeholder, so 3 gives
                // the plural text with 3 inserted, formatted under the current culture.
                Content = nbResult == 1
                              ? LocalizationStrings.InstallationReminderNoteWarningText
                              : string.Format(
                                  LocalizationStrings.InstallationReminderNoteWarningTextPlural,
                                  nbResult);
            }
        }

        /// <summary>
        /// Close the current dialog.
        /// </summary>
        private void OnCancel()
        {
            // Closes this dialog by its UniqueId and passes the Cancel result to the dialog
            // service.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }
    }
}
