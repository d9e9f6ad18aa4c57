/*
 * Holds the state of the confirmation popup shown before a client is deleted. The constructor sets
 * whether the "delete linked installations" option is visible and whether the multi-installation
 * warning is shown, then builds the caption from localized strings. The two commands close the
 * dialog that DialogService keeps under this view model's UniqueId, returning Ok or Cancel.
 * DeleteLinkedInstallations is only stored and announced here; no code in this class reads it.
 */
using System.Text;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Security.TwinLoad.Modules.Clients.ViewModels
{
    /// <summary>
    /// ViewModel to manage the view 'DeleteClientConfirmationPopupView'
    /// </summary>
    public class DeleteClientConfirmationPopupViewModel : BrarorenViewModelBase
    {
        #region Properties

        #region Validation Command

        /// <summary>
        /// Created lazily on first access, so bindings always get the same command instance, which
        /// closes the dialog with Ok.
        /// </summary>
        DelegateCommand m_ValidationCommand;
        public DelegateCommand ValidationCommand
        {
            get
            {
                if (m_ValidationCommand == null)
                {
                    m_ValidationCommand = new DelegateCommand(OnValidation);
                }
                return m_ValidationCommand;
            }
        }

        #endregion

        #region Cancel Command
        /// <summary>
        /// Command invoked when user trigger a cancellation
        /// </summary>
        DelegateCommand m_CancelCommand;
        /// <summary>
        /// Same lazy creation as ValidationCommand, but the command closes the dialog with Cancel.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                {
                    m_CancelCommand = new DelegateCommand(OnCancel);
                }
                return m_CancelCommand;
            }
        }
        #endregion

        /// <summary>
        /// Starts as false, so linked installations are not selected for deletion until the user
        /// sets this.
        /// </summary>
        bool m_DeleteLinkedInstallations;
        public bool DeleteLinkedInstallations
        {
            get
            {
                return m_DeleteLinkedInstallations;
            }
            set
            {
                // Raising only on a real change avoids extra PropertyChanged events when a binding
                // writes back the same value.
                if (m_DeleteLinkedInstallations != value)
                {
                    m_DeleteLinkedInstallations = value;
                    RaisePropertyChanged(() => this.DeleteLinkedInstallations);
                }
            }
        }

        bool m_DeleteLinkedInstallationsVisible;
        public bool DeleteLinkedInstallationsVisible
        {
            get
            {
                return m_DeleteLinkedInstallationsVisible;
            }
            set
            {
                if (m_DeleteLinkedInstallationsVisible != value)
                {
                    m_DeleteLinkedInstallationsVisible = value;
                    RaisePropertyChanged(() => this.DeleteLinkedInstallationsVisible);
                }
            }
        }

        /// <summary>
        /// Additional (Warning for multi-installations client)
        /// </summary>
        bool m_MultiInstallationsClientWarning;
        public bool MultiInstallationsClientWarning
        {
            get
            {
                return m_MultiInstallationsClientWarning;
            }
            set
            {
                if (m_MultiInstallationsClientWarning != value)
                {
                    m_MultiInstallationsClientWarning = value;
                    RaisePropertyChanged(() => this.MultiInstallationsClientWarning);
                }
            }
        }

        /// <summary>
        /// DeleteClientConfirmationPopup (Title)
        /// </summary>
        string m_Caption;
        public string Caption
        {
            get
            {
                return m_Caption;
            }
            set
            {
                if (m_Caption != value)
                {
                    m_Caption = value;
                    RaisePropertyChanged(() => this.Caption);
                }
            }
        }

        #endregion

        #region Ctors

        /// <param name="noInstallationClients">Does the client has installations ?.</param>
        /// <param name="multiInstallationsClientWarning">Is the client concerned by the multi installations use case ?.</param>
        public DeleteClientConfirmationPopupViewModel(bool noInstallationClients, bool multiInstallationsClientWarning)
        {
            // The option is hidden when the client has no installations, since there is nothing
            // linked to delete. For example, noInstallationClients = true gives
            // DeleteLinkedInstallationsVisible = false.
            DeleteLinkedInstallationsVisible = !noInstallationClients;
            MultiInstallationsClientWarning = multiInstallationsClientWarning;

            // The caption is the localized validation text, with the warning added on a second
            // line when the flag is set. For example, true gives
            // "DeleteClientValidation\nMultiInstallationsClientWarning".
            StringBuilder sb = new StringBuilder();
            sb.Append(LocalizationStrings.DeleteClientValidation);
            if (MultiInstallationsClientWarning)
            {
                sb.Append("\n");
                sb.Append(LocalizationStrings.MultiInstallationsClientWarning);
            }
            // Built once here, so later changes to MultiInstallationsClientWarning do not rebuild
            // the caption.
            Caption = sb.ToString();
        }

        #endregion

        #region Private methods

        private void OnValidation()
        {
            // UniqueId tells DialogService which open dialog to close. The Ok result is what the
            // caller gets back as confirmation.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
        }

        private void OnCancel()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        #endregion
    }
}
