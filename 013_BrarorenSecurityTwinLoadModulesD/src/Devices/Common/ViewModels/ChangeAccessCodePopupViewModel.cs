/*
 * Drives the change-code dialog: the user types the current code, a new code and its confirmation.
 * Every change to those fields reruns CheckValues, which recomputes the validity flags and the
 * Validate command's enabled state. Validation takes two steps. The first Validate press is
 * allowed only when the old code matches and the new code is valid and confirmed; it switches the
 * button text to OK and sets IsCodeModified. The second press closes the dialog with Ok. Any edit
 * in between resets IsCodeModified and returns to the first step, and while IsCodeModified is true
 * the Cancel command is disabled.
 */
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class ChangeAccessCodePopupViewModel : BrarorenViewModelBase
    {
        #region Constructors
        /// <summary>
        /// Fields are set directly, so no checks run at construction and all validity flags start
        /// false. A null invalid-code list becomes an empty one; otherwise the caller's instance is
        /// kept, so later changes the caller makes to it affect the check.
        /// </summary>
        public ChangeAccessCodePopupViewModel(string currentValue, string currentLabel, int characterNumber, IList<string> invalidPasswords)
        {
            this.m_CurrentValue = currentValue;
            this.m_CharacterNumber = characterNumber;
            this.m_CurrentLabel = currentLabel;
            ValidationButtonContent = LocalizationStrings.Validate;
            if (invalidPasswords != null)
            {
                this.m_InvalidPasswords = invalidPasswords;
            }
            else
            {
                this.m_InvalidPasswords = new List<string>();
            }
        }
        #endregion

        #region members
        
        private string m_LastValue;
        private string m_NewPasswordConfirmation;
        private string m_NewPassword;
        private DelegateCommand m_ValidateCommand;
        private DelegateCommand m_CancelCommand;
        /// <summary>
        /// The code the user must retype in LastValue; it is compared with ordinal, case-sensitive
        /// string.Equals.
        /// </summary>
        private string m_CurrentValue;
        /// <summary>
        /// Required length of both the new code and its confirmation.
        /// </summary>
        private int m_CharacterNumber;
        private bool m_IsValidLastValue;
        private bool m_IsMatchingPassword;
        private bool m_IsValidPassword;
        private bool m_IsMatchingPasswordChecked;
        private bool m_IsPasswordChecked;
        private bool m_IsLastValueChecked;
        private IList<string> m_InvalidPasswords;
        private string m_CurrentLabel;
        private string m_ValidationButtonContent;
        private bool m_IsCodeModified;
        #endregion

        #region Properties

        public string LastValue
        {
            get { return m_LastValue; }
            set
            {
                if (m_LastValue != value)
                {
                    m_LastValue = value;
                    CheckValues();
                    RaisePropertyChanged(() => LastValue);
                }
            }
        }

        public string ValidationButtonContent
        {
            get { return m_ValidationButtonContent; }
            set
            {
                if (m_ValidationButtonContent != value)
                {
                    m_ValidationButtonContent = value;
                    RaisePropertyChanged(() => ValidationButtonContent);
                }
            }
        }

        /// <summary>
        /// The constructor bypasses this setter; setting it later reruns every check and so also
        /// cancels a pending first Validate press.
        /// </summary>
        public string CurrentLabel
        {
            get { return m_CurrentLabel; }
            set
            {
                if (m_CurrentLabel != value)
                {
                    m_CurrentLabel = value;
                    CheckValues();
                    RaisePropertyChanged(() => CurrentLabel);
                }
            }
        }

        public string NewPassword
        {
            get { return m_NewPassword; }
            set
            {
                if (m_NewPassword != value)
                {
                    m_NewPassword = value;
                    CheckValues();
                    RaisePropertyChanged(() => NewPassword);
                }
            }
        }
        public string NewPasswordConfirmation
        {
            get { return m_NewPasswordConfirmation; }
            set
            {
                if (m_NewPasswordConfirmation != value)
                {
                    m_NewPasswordConfirmation = value;
                    CheckValues();
                    RaisePropertyChanged(() => NewPasswordConfirmation);
                }
            }
        }
        #endregion

        #region Commands
        public DelegateCommand ValidateCommand
        {
            get
            {
                if (m_ValidateCommand == null)
                {
                    // CanValidateCommand is only reevaluated when RaiseCanExecuteChanged is
                    // called, which CheckValues does after each entry change.
                    m_ValidateCommand = new DelegateCommand(OnValidateCommand, CanValidateCommand);
                }

                return m_ValidateCommand;
            }
        }

        public DelegateCommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                {
                    // Its enabled state depends on IsCodeModified, whose setter calls
                    // RaiseCanExecuteChanged on this command.
                    m_CancelCommand = new DelegateCommand(OnCancelCommand, CanCancelCommand);
                }

                return m_CancelCommand;
            }
        }
        #endregion

        public bool IsValidLastValue
        {
            get { return m_IsValidLastValue; }
            set
            {
                if (m_IsValidLastValue != value)
                {
                    m_IsValidLastValue = value;
                    RaisePropertyChanged(() => IsValidLastValue);
                }
            }
        }

        /// <summary>
        /// IsValidPassword Property
        /// used to know if the new password is valid & filled in
        /// </summary>
        public bool IsValidPassword
        {
            get { return m_IsValidPassword; }
            set
            {
                if (m_IsValidPassword != value)
                {
                    m_IsValidPassword = value;
                    RaisePropertyChanged(() => IsValidPassword);
                }
            }
        }

        /// <summary>
        /// IsMatchingPassword Property
        /// used to know if the new password verification match generates the global new password
        /// </summary>
        public bool IsMatchingPassword
        {
            get { return m_IsMatchingPassword; }
            set
            {
                if (m_IsMatchingPassword != value)
                {
                    m_IsMatchingPassword = value;
                    RaisePropertyChanged(() => IsMatchingPassword);
                }
            }
        }

        /// <summary>
        /// IsLastValueChecked Property
        /// used to know if the user has filled in his last password
        /// </summary>
        public bool IsLastValueChecked
        {
            get { return m_IsLastValueChecked; }
            set
            {
                if (m_IsLastValueChecked != value)
                {
                    m_IsLastValueChecked = value;
                    RaisePropertyChanged(() => IsLastValueChecked);
                }
            }
        }

        /// <summary>
        /// IsPasswordChecked Property
        /// used to know if the user has filled in his new password
        /// </summary>
        public bool IsPasswordChecked
        {
            get { return m_IsPasswordChecked; }
            set
            {
                if (m_IsPasswordChecked != value)
                {
                    m_IsPasswordChecked = value;
                    RaisePropertyChanged(() => IsPasswordChecked);
                }
            }
        }

        /// <summary>
        /// IsMatchingPasswordChecked Property
        /// used to know if the user has filled in the new password confirmation textbox
        /// </summary>
        public bool IsMatchingPasswordChecked
        {
            get { return m_IsMatchingPasswordChecked; }
            set
            {
                if (m_IsMatchingPasswordChecked != value)
                {
                    m_IsMatchingPasswordChecked = value;
                    RaisePropertyChanged(() => IsMatchingPasswordChecked);
                }
            }
        }

        /// <summary>
        /// used to know if the user wants to change the code
        /// </summary>
        public bool IsCodeModified
        {
            get { return m_IsCodeModified; }
            set
            {
                    if (m_IsCodeModified != value)
                    {
                        m_IsCodeModified = value;
                        // Setting it true also clears IsValidPassword, so the three-way check in
                        // CanValidateCommand no longer holds and Validate stays enabled only
                        // through m_IsCodeModified.
                        if (m_IsCodeModified)
                        {
                            IsValidPassword = false;
                        }
                        CancelCommand.RaiseCanExecuteChanged();

                        RaisePropertyChanged(() => IsCodeModified);
                    }
            }
        }

        public int CharacterNumber
        {
            get { return m_CharacterNumber; }
            set
            {
                if (m_CharacterNumber != value)
                {
                    m_CharacterNumber = value;
                    RaisePropertyChanged(() => CharacterNumber);
                }
            }
        }
        #region private function

        /// <summary>
        /// called when one of the entered values changes
        /// </summary>
        private void CheckValues()
        {
            // Order matters: CheckPasswordConfirmation reads IsValidPassword, so CheckNewPassword
            // must run before it. Because the button text and IsCodeModified are reset here, any
            // keystroke after the first Validate press means Validate must be pressed again before
            // the dialog can close with Ok.
            CheckLastValue(m_LastValue);
            CheckNewPassword(m_NewPassword);
            CheckPasswordConfirmation(m_NewPasswordConfirmation);
            ValidationButtonContent = LocalizationStrings.Validate;
            IsCodeModified = false;
            ValidateCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Check if the pwd match the CR/BR Code standard
        /// </summary>
        /// <param name="pwd">string that must be checked</param>
        private void CheckNewPassword(string pwd)
        {
            // Worked case with CharacterNumber 4: "1234", when not in the invalid list, is valid
            // and checked; "12a4" has the right length but fails TryParse, so it is checked but
            // invalid; "123" is unchecked and invalid; an empty entry clears validity but leaves
            // IsPasswordChecked as it was.
            if (!string.IsNullOrEmpty(pwd))
            {
                if (pwd.Length == m_CharacterNumber)
                {
                    int number;
                    // TryParse also fails for digit strings beyond the Int32 range, so such codes
                    // are treated as non-numeric.
                    bool isNumeric = Int32.TryParse(pwd, out number);
                    bool isRightLength = (pwd.Length == m_CharacterNumber);

                    // A code found in the invalid-code list is rejected even when it is numeric
                    // and of the right length.
                    IsValidPassword = (isNumeric && isRightLength) && (!m_InvalidPasswords.Contains(pwd));
                    IsPasswordChecked = true;
                }
                else
                {
                    IsPasswordChecked = false;
                    IsValidPassword = false;
                }
            }
            else
            {
                IsValidPassword = false;
            }
        }

        /// <summary>
        /// Check if the pwd is exactly equals to the old password
        /// </summary>
        /// <param name="pwd">string that must be checked</param>
        private void CheckLastValue(string pwd)
        {
            // An empty entry clears IsValidLastValue but leaves IsLastValueChecked untouched, so
            // once that flag is set it stays true.
            if (!string.IsNullOrEmpty(pwd))
            {
                IsValidLastValue = pwd.Equals(m_CurrentValue);
                IsLastValueChecked = true;
            }
            else
            {
                IsValidLastValue = false;
            }
        }

        /// <summary>
        /// Check if the pwd is exactly equals to the new password
        /// </summary>
        /// <param name="pwd">string that must be checked</param>
        private void CheckPasswordConfirmation(string pwd)
        {
            // The confirmation is only compared once the new code itself is valid; otherwise both
            // confirmation flags are cleared. Example with length 4 and NewPassword "1234": "1234"
            // is matching and checked, "1235" is checked but not matching, and "12" is neither.
            if (!string.IsNullOrEmpty(pwd) && this.IsValidPassword)
            {
                if (pwd.Length == m_CharacterNumber)
                {
                    IsMatchingPassword = pwd.Equals(this.NewPassword);
                    IsMatchingPasswordChecked = true;
                }
                else
                {
                    IsMatchingPasswordChecked = false;
                    IsMatchingPassword = false;
                }
            }
            else
            {
                IsMatchingPassword = false;
                IsMatchingPasswordChecked = false;
            }
        }

        private void OnCancelCommand()
        {
            // Closes with Cancel, which leads AccessCodeEditorViewModel.OnCodeChangedFinished to
            // keep its code, since this command is only enabled while IsCodeModified is false.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, Infrastructure.Services.DialogService.CustomDialogResult.Cancel);
        }

        private bool CanCancelCommand()
        {
            return !m_IsCodeModified;
        }

        /// <summary>
        /// can the button Validate be enabled
        /// </summary>
        private bool CanValidateCommand()
        {
            // Enabled either when all three entry checks pass (first step) or once the first step
            // is done (second step); the second condition is needed because entering that step
            // clears IsValidPassword.
            return (IsMatchingPassword && IsValidPassword && IsValidLastValue) || m_IsCodeModified;
        }

        private void OnValidateCommand()
        {
            // Second press: IsCodeModified was set by the first press and no edit has cleared it
            // since.
            if (m_IsCodeModified == true)
            {
                DialogService.CloseDialogByModuleViewModelId(UniqueId, Infrastructure.Services.DialogService.CustomDialogResult.Ok);
            }
            else
            {
                // First press: changes the button caption and arms the next press; the command
                // stays enabled because CanValidateCommand now holds through m_IsCodeModified.
                ValidationButtonContent = LocalizationStrings.OK;
                IsCodeModified = true;
            }
        }
        #endregion
    }
}
