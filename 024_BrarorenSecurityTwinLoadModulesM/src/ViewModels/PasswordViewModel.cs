/*
 * View model for the password dialog, built with the stored password value, which is compared with
 * encrypted input and must therefore be in the same encrypted form. Each edit of OldPassword,
 * NewPassword or NewPasswordConfirmation reruns CheckValues. CheckValues refreshes the check flags
 * the view binds to and makes ValidationCommand re-query CanValidateCommand. A non-empty stored
 * value puts the dialog in update mode, where the old password must also match; an empty one means
 * a password is being created. Validate and Cancel close the dialog through DialogService, keyed
 * by UniqueId.
 */
using System;
using System.Windows;
using Braroren.Security.TwinLoad.Core;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Encryption;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.MyProfile.ViewModels
{
    /// <summary>
    /// ViewModel for the view PasswordView
    /// </summary>
    public class PasswordViewModel : BrarorenViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PasswordViewModel(string currentPassword)
        {
            // Going through the property derives HasExistingPassword and PasswordTitle; a null
            // argument equals the initial null field and returns early, leaving
            // HasExistingPassword false and PasswordTitle null.
            OldPasswordConfirmation = currentPassword;
        }
        #endregion

        #region Properties

        private string m_PasswordTitle;
        public string PasswordTitle
        {
            get
            {
                return m_PasswordTitle;
            }
            set
            {
                // Equals is called on value, so value must not be null here.
                if (value.Equals(m_PasswordTitle))
                {
                    return;
                }

                m_PasswordTitle = value;
                RaisePropertyChanged(() => PasswordTitle);
            }
        }

        private bool m_HasExistingPassword;

        public bool HasExistingPassword
        {
            get
            {
                return m_HasExistingPassword;
            }
            set
            {
                if (value.Equals(m_HasExistingPassword))
                {
                    return;
                }

                m_HasExistingPassword = value;
                RaisePropertyChanged(() => HasExistingPassword);
            }
        }

        private string m_OldPasswordConfirmation;
        public string OldPasswordConfirmation
        {
            get
            {
                return m_OldPasswordConfirmation;
            }
            set
            {
                if (value == m_OldPasswordConfirmation)
                {
                    return;
                }

                m_OldPasswordConfirmation = value;
                // The mode is chosen by non-emptiness alone, for example "" gives false and the
                // CreatePassword title, while any non-empty string gives true and UpdatePassword;
                // no change notification is raised for OldPasswordConfirmation itself.
                HasExistingPassword = !String.IsNullOrEmpty(m_OldPasswordConfirmation);
                PasswordTitle = m_HasExistingPassword ? ClientResources.UpdatePassword : ClientResources.CreatePassword;
            }
        }
        
        private string m_OldPassword;
        public string OldPassword
        {
            get
            {
                return m_OldPassword;
            }
            set
            {
                if (value == m_OldPassword)
                {
                    return;
                }

                m_OldPassword = value;
                // All checks are rerun, not only the old-password one, because the match and
                // modified flags depend on all three inputs together.
                CheckValues();
                RaisePropertyChanged(() => OldPassword);
            }
        }

        /// <summary>
        /// Starts empty, not null, so CheckValues can encrypt and compare it before anything is
        /// typed.
        /// </summary>
        private string m_NewPassword = string.Empty;
        public string NewPassword
        {
            get
            {
                return m_NewPassword;
            }
            set
            {
                if (value == m_NewPassword)
                {
                    return;
                }

                m_NewPassword = value;
                CheckValues();                
                RaisePropertyChanged(() => NewPassword);
            }
        }

        /// <summary>
        /// Starts empty so CheckPasswordConfirmation can call Equals on it in update mode before a
        /// confirmation is typed.
        /// </summary>
        private string m_NewPasswordConfirmation = string.Empty;
        public string NewPasswordConfirmation
        {
            get
            {
                return m_NewPasswordConfirmation;
            }
            set
            {
                if (value != m_NewPasswordConfirmation)
                {                    
                    m_NewPasswordConfirmation = value;
                    CheckValues();                    
                    RaisePropertyChanged(() => NewPasswordConfirmation);
                }
            }
        }

        private DelegateCommand m_CancelCommand;
        public DelegateCommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                {
                    m_CancelCommand = new DelegateCommand(Cancel);
                }
                return m_CancelCommand;
            }
        }
        
        private DelegateCommand m_ValidationCommand;
        public DelegateCommand ValidationCommand
        {
            get
            {
                if (m_ValidationCommand == null)
                {
                    // CanValidateCommand is the can-execute predicate, and each query also writes
                    // IsReadyToApply as a side effect.
                    m_ValidationCommand = new DelegateCommand(Validate, CanValidateCommand);
                }
                return m_ValidationCommand;
            }
        }

        private bool m_IsReadyToApply;
        public bool IsReadyToApply
        {
            get
            {
                return m_IsReadyToApply;
            }
            set
            {
                if (m_IsReadyToApply != value)
                {
                    m_IsReadyToApply = value;
                    RaisePropertyChanged(() => IsReadyToApply);
                }
            }
        }

        private bool m_IsValidLastValue;
        public bool IsValidLastValue
        {
            get
            {
                // In create mode there is no old password to check, so the getter reports valid
                // regardless of the stored flag.
                return m_IsValidLastValue || !m_HasExistingPassword;
            }
            set
            {
                if (m_IsValidLastValue != value)
                {
                    m_IsValidLastValue = value;
                    RaisePropertyChanged(() => IsValidLastValue);
                }
            }
        }

        private bool m_IsMatchingPassword;
		public bool IsMatchingPassword
		{
		    get 
			{ 
				return m_IsMatchingPassword;
			}
		    set
		    {
		        if (m_IsMatchingPassword != value)
		        {
                    m_IsMatchingPassword = value;
                    RaisePropertyChanged(() => IsMatchingPassword);
		        }
		    }
		}

        private bool m_IsMatchingPasswordChecked;
        public bool IsMatchingPasswordChecked
        {
            get
            {
                return m_IsMatchingPasswordChecked;
            }
            set
            {
                if (m_IsMatchingPasswordChecked != value)
                {
                    m_IsMatchingPasswordChecked = value;
                    RaisePropertyChanged(() => IsMatchingPasswordChecked);
                }
            }
        }

        private bool m_IsLastValueChecked;
        public bool IsLastValueChecked
        {
            get
            {
                // Reported as checked only in update mode, so create mode never shows an
                // old-password result.
                return m_IsLastValueChecked && m_HasExistingPassword;
            }
            set
            {
                if (m_IsLastValueChecked != value)
                {
                    m_IsLastValueChecked = value;
                    RaisePropertyChanged(() => IsLastValueChecked);
                }
            }
        }

        private bool m_IsCodeModified;
        public bool IsCodeModified
        {
            get
            {
                return m_IsCodeModified;
            }
            set
            {
                if (m_IsCodeModified != value)
                {
                    m_IsCodeModified = value;
                    // CancelCommand listeners are told to re-query whenever the modified state
                    // flips.
                    CancelCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged(() => IsCodeModified);
                }
            }
        }
        #endregion

        #region Public Methods
        public void Cancel()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        /// <summary>
        /// The first Validate only sets IsCodeModified; the dialog closes with Ok on a later
        /// call while it is still set.
        /// </summary>
        public void Validate()
        {
            // CheckValues sets IsCodeModified whenever the encrypted new password differs from the
            // stored value, and CanValidateCommand requires it, so a call through
            // ValidationCommand takes the closing branch.
            if (IsCodeModified)
            {
                DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
            }
            else
            {
                IsCodeModified = true;
            }
        }
        #endregion

        #region Private Methods

        private bool CanValidateCommand()
        {
            // Update mode also requires the old password to match; for example, with new and
            // confirmation both "abc" but a wrong OldPassword, IsValidLastValue is false and the
            // command stays disabled.
            if (HasExistingPassword)
            {
                IsReadyToApply = IsMatchingPassword && IsValidLastValue && IsCodeModified;
            }
            else
            {
                IsReadyToApply = IsMatchingPassword && IsCodeModified;
            }

            // The field is returned directly; it has just been assigned by one of the two branches
            // above.
            return m_IsReadyToApply;
        }
        private readonly EncryptionHelper m_EncryptionHelper = new EncryptionHelper();

		private void CheckValues()
		{
		    CheckLastValue(m_OldPassword);
            // Re-entering the current password makes the encrypted value equal the stored one,
            // giving false, so an unchanged password cannot be submitted.
            IsCodeModified = !m_EncryptionHelper.Encrypt(m_NewPassword).Equals(m_OldPasswordConfirmation);
		    CheckPasswordConfirmation(m_NewPasswordConfirmation);
            // Raised last, so the command re-queries CanValidateCommand only after every flag has
            // been updated.
            ValidationCommand.RaiseCanExecuteChanged();
		}

        private void CheckLastValue(string pwd)
        {
            // An empty old-password box resets both flags, so the view shows neither match nor
            // mismatch until something is typed.
            if (!String.IsNullOrEmpty(pwd))
            {
                IsValidLastValue = m_EncryptionHelper.Encrypt(pwd).Equals(m_OldPasswordConfirmation);
                IsLastValueChecked = true;
            }
            else
            {
                IsValidLastValue = false;
                IsLastValueChecked = false;
            }
        }
        
        private void CheckPasswordConfirmation(string passwordConfirmation)
        {
            // The condition reduces to "confirmation non-empty, or update mode"; in update mode it
            // compares even an empty confirmation, e.g. NewPassword "x" with confirmation "" gives
            // a checked mismatch, while in create mode an empty confirmation stays unchecked.
            if ((!String.IsNullOrEmpty(passwordConfirmation) && !HasExistingPassword) || HasExistingPassword)
            {
                IsMatchingPassword = passwordConfirmation.Equals(NewPassword);
                IsMatchingPasswordChecked = true;
            }
            else
            {
                IsMatchingPassword = false;
                IsMatchingPasswordChecked = false;
            }
        }
        #endregion
    }
}
