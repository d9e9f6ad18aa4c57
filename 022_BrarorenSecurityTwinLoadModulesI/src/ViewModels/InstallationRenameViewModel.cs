/*
 * Runs the dialog that renames a single installation. Navigation passes the installation id in the
 * "installationid" parameter. OnNavigatedTo parses it, and Initialize loads the installation and
 * copies its name into both the baseline m_CurrentName and the editable Name. The apply command is
 * enabled only when Name is non-empty and differs from the baseline. Applying calls ChangeName,
 * publishes InstallationRenamedEvent with the installation id and closes the dialog with Ok.
 * Cancelling restores Name to the baseline and closes the dialog with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;

namespace Braroren.Security.TwinLoad.Modules.Installations.ViewModels
{
    public class InstallationRenameViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Editable text, exposed through Name; compared against m_CurrentName to decide whether
        /// apply is allowed.
        /// </summary>
        private string m_Name;
        private DelegateCommand m_CancelRenameCommand;
        private DelegateCommand m_ApplyRenameCommand;
        /// <summary>
        /// Baseline name, set from the loaded installation and again on each apply; cancel reverts
        /// Name to this value.
        /// </summary>
        private string m_CurrentName;
        private Guid m_InstallationId;
        private readonly IInstallationService m_InstallationService;
        /// <summary>
        /// Stays null until Initialize finds the installation; while it is null, OnApplyRename
        /// makes no service call and does not close the dialog.
        /// </summary>
        private InstallationBo m_InstallationToRename;

        #endregion Fields
        #region Properties / Commands

        public string Name
        {
            get { return m_Name; }
            set
            {
                // Notifications fire only on a real change, and both commands are re-queried each
                // time. For example, with baseline "Site A", typing "Site B" enables apply, while
                // clearing the text or typing "Site A" again disables it.
                if (value != m_Name)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => Name);
                    CancelRenameCommand.RaiseCanExecuteChanged();
                    ApplyRenameCommand.RaiseCanExecuteChanged();
                }
            }
        }
        public DelegateCommand ApplyRenameCommand
        {
            get { return m_ApplyRenameCommand ?? (m_ApplyRenameCommand = new DelegateCommand(OnApplyRename, CanApplyRename)); }
        }

        public DelegateCommand CancelRenameCommand
        {
            get { return m_CancelRenameCommand ?? (m_CancelRenameCommand = new DelegateCommand(OnCancelRename)); }
        }

        #endregion Properties / Commands
        #region Constructor

        public InstallationRenameViewModel(IInstallationService installationService)
        {
            if (installationService == null)
            {
                // The failure is logged before throwing, so a missing service is recorded even if
                // the exception is handled elsewhere.
                const string errorMessage = "{0} - Constructor - The parameter 'installationService' is null.";
                string formattedErrorMessage = string.Format(CultureInfo.InvariantCulture, errorMessage, GetType().Name);
                Logger.Log(formattedErrorMessage, Category.Info, Priority.Low);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }

            m_InstallationService = installationService;
        }

        #endregion Constructor
        #region Navigation

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            Guid installationId;
            // If the parameter is missing or not a valid Guid, Initialize is skipped, Name stays
            // null and CanApplyRename returns false.
            if (navigationContext != null && Guid.TryParse(navigationContext.Parameters["installationid"], out installationId))
            {
                m_InstallationId = installationId;
                Initialize();
            }
        }

        #endregion Navigation
        #region Private Helpers

        private void Initialize()
        {
            // Queries with a one-element id list. A null or empty result leaves every field
            // unchanged; if the result has several entries, only the first is used.
            IList<InstallationBo> findByIdsResult = m_InstallationService.FindByIds(new List<Guid> { m_InstallationId });
            if (findByIdsResult != null && findByIdsResult.Any())
            {
                m_InstallationToRename = findByIdsResult.First();
                m_CurrentName = m_InstallationToRename.Name;
                // m_CurrentName is set before Name, so when the change notification fires both
                // values are equal and apply remains disabled.
                Name = m_CurrentName;
            }
        }

        private bool CanApplyRename()
        {
            if (string.IsNullOrEmpty(Name) == false && m_CurrentName != Name)
            {
                return true;
            }
            return false;
        }

        private void OnApplyRename()
        {
            // The baseline takes the new name before the service call and even when no
            // installation is loaded.
            m_CurrentName = Name;
            if (m_InstallationToRename != null)
            {
                // The rename is the first delegate. Publishing the event and closing the dialog
                // with Ok are in the second delegate, along with the localized loading title and
                // content.
                ExecuteActionWithLoading(() =>
                {
                    m_InstallationService.ChangeName(m_InstallationToRename, Name);
                }, () =>
                {
                    // Publish the installation renamed event
                    EventAggregator.GetEvent<InstallationRenamedEvent>().Publish(m_InstallationToRename.Id);

                    // Close the view
                    DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
                }, LocalizationStrings.RenamingInProgressTitle, LocalizationStrings.RenamingInProgressContent);
            }
        }

        private void OnCancelRename()
        {
            // Clean the "renaming" textbox value
            Name = m_CurrentName;

            // Close the view
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        #endregion Private Helpers
    }
}
