/*
 * Checks an entered password against one passed in encrypted form at construction. The view writes
 * the entry through the write-only Password property, and the validation command decrypts the
 * stored value and compares the two. On a match, the dialog identified by this view model's
 * UniqueId closes with Ok. On a mismatch, Error is set for the view to show. The cancel command
 * closes the same dialog with Cancel.
 */
using System;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Encryption;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels
{
    /// <summary>
    /// Compares an entered password with a stored encrypted one and closes its dialog as Ok
    /// on a match.
    /// </summary>
    public class PasswordCheckViewModel : BrarorenViewModelBase
    {
        #region private members

        private bool m_Error;
        /// <summary>
        /// Starts empty rather than null, so if the view never sets Password, Validate compares the
        /// decrypted value with an empty entry.
        /// </summary>
        private string m_Password=string.Empty;
        private string m_PasswordCheck;
        private DelegateCommand m_CancelCommand;
        private DelegateCommand m_ValidationCommand;
        private EncryptionHelper m_EncryptionHelper = new EncryptionHelper();

        #endregion private members
        public bool Error
        {
            get { return m_Error; }
            set
            {
                if (value != m_Error)
                {
                    m_Error = value;
                    RaisePropertyChanged(() => Error);
                }
            }
        }

        public PasswordCheckViewModel(string password)
        {
            m_PasswordCheck = password;
        }

        /// <summary>
        /// Write-only, so the view can push the entry in but cannot read it back through this
        /// property.
        /// </summary>
        public string Password
        {
            set { m_Password = value; }
        }

        public DelegateCommand CancelCommand
        {
            get
            {
                // Created on first access and reused afterwards, so repeated reads by bindings get
                // the same command instance.
                if (m_CancelCommand == null)
                {
                    m_CancelCommand = new DelegateCommand(Cancel);
                }
                return m_CancelCommand;
            }
        }

        public void Cancel()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        public DelegateCommand ValidationCommand
        {
            get
            {
                if (m_ValidationCommand == null)
                {
                    m_ValidationCommand = new DelegateCommand(Validate);
                }
                return m_ValidationCommand;
            }
        }

        public void Validate()
        {
            // Decrypts the stored value on each attempt and compares with string Equals, which is
            // ordinal and case-sensitive.
            if (m_EncryptionHelper.Decrypt(m_PasswordCheck).Equals(m_Password))
            {
                DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
            }
            else
            {
                // The dialog stays open on a mismatch. Setting Error again while it is already
                // true raises no new notification.
                Error = true;
            }
        }
    }
}
