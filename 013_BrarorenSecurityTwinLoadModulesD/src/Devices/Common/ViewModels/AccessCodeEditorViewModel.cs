/*
 * Holds one device access code and lets the user replace it through a modal popup.
 * ChangeCodeHandler builds a fresh ChangeAccessCodePopupViewModel from VerificationValue,
 * CurrentLabel, the digit count and the shared invalid-code list, and shows it through
 * DialogService. When the dialog closes, OnCodeChangedFinished copies the popup's NewPassword into
 * CurrentValue and reports the old and new values through OnCodeChanged. The invalid-code list is
 * handed to the popup by reference, so codes added or removed here are seen by a popup built from
 * it. The IEditableObject methods keep a snapshot that BeginEdit and EndEdit refresh and
 * CancelEdit restores.
 */
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class AccessCodeEditorViewModel : BrarorenViewModelBase, IEditableObject
    {
        #region Constructors
        /// <summary>
        /// m_CharacterNumber is assigned directly, so no CharacterNumber change notification is
        /// raised here, while CurrentValue, CurrentLabel, IsPasswordDisplay and MaximumCharNumber
        /// go through their setters. Both lists start empty, and the working list keeps this same
        /// instance for the object's life, which matters because popups hold it.
        /// </summary>
        public AccessCodeEditorViewModel(string currentValue, string verificationValue, int characterNumber, bool isPasswordDisplay, string checkLabel, int maximumCharNumber)
        {
            CurrentValue = currentValue;
            this.m_CharacterNumber = characterNumber;
            this.CurrentLabel = checkLabel;
            IsPasswordDisplay = isPasswordDisplay;
            m_InvalidPasswords = new List<string>();
            m_InvalidPasswordsCopy = new List<string>();
            VerificationValue = verificationValue;
            MaximumCharNumber = maximumCharNumber;
        }
        #endregion

        #region members
        private string m_CurrentValue;
        private int m_CharacterNumber;
        private bool m_IsPasswordDisplay; 
        private DelegateCommand m_ChangeCodeCommand;
        private ChangeAccessCodePopupViewModel m_ChangeAccessCodePopup;
        private bool m_IsEnabled;
        /// <summary>
        /// Codes the popup rejects as a new code; the popup checks candidates with Contains against
        /// this very instance.
        /// </summary>
        private IList<string> m_InvalidPasswords;
        private string m_CurrentLabel;
        private string m_VerificationValueCopy;
        private int m_CharacterNumberCopy;
        private bool m_IsEnabledCopy;
        private string m_CurrentValueCopy;
        private IList<string> m_InvalidPasswordsCopy;
        private int m_MaximumCharNumber;
        #endregion

        #region Properties
        /// <summary>
        /// Called after a dialog result is applied, with this object, the previous CurrentValue and
        /// the popup's NewPassword; a null delegate is skipped.
        /// </summary>
        public CodeChangeDelegate OnCodeChanged { get; set;}

        public string CurrentValue
        {
            get { return m_CurrentValue; }
            set
            {
                if (m_CurrentValue != value)
                {
                    m_CurrentValue = value;
                    RaisePropertyChanged(() => CurrentValue);
                }
            }
        }

        public bool IsPasswordDisplay
        {
            get { return m_IsPasswordDisplay; }
            set
            {
                if (m_IsPasswordDisplay != value)
                {
                    m_IsPasswordDisplay = value;
                    RaisePropertyChanged(() => IsPasswordDisplay);
                }
            }
        }

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }
        #endregion

        #region Command

        /// <summary>
        /// Created on first access and then cached; it is built without a can-execute check, so the
        /// command stays enabled.
        /// </summary>
        public DelegateCommand ChangeCodeCommand
        {
            get
            {
                if (m_ChangeCodeCommand == null)
                {
                    m_ChangeCodeCommand = new DelegateCommand(ChangeCodeHandler);
                }

                return m_ChangeCodeCommand;
            }
        }
        #endregion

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

        public string CurrentLabel
        {
            get { return m_CurrentLabel; }
            set
            {
                if (m_CurrentLabel != value)
                {
                    m_CurrentLabel = value;
                    RaisePropertyChanged(() => CurrentLabel);
                }
            }
        }

        /// <summary>
        /// Plain auto-property with no notification; it is passed to the popup as the code the user
        /// must retype. OnCodeChangedFinished updates CurrentValue only, not this value.
        /// </summary>
        public string VerificationValue { get; set; }

        public int MaximumCharNumber
        {
            get { return m_MaximumCharNumber; }
            set
            {
                if (m_MaximumCharNumber != value)
                {
                    m_MaximumCharNumber = value;
                    RaisePropertyChanged(() => MaximumCharNumber);
                }
            }
        }

        #region cMD
        /// <summary>
        /// handler when pressing button "Change Access Code"
        /// it will open the popup for entering the concerned access code
        /// </summary>
        public void ChangeCodeHandler()
        {
            // A new popup is built on every press, so entries typed in an earlier dialog are not
            // kept; the field holds this instance so the close callback can read its NewPassword
            // and IsCodeModified.
            m_ChangeAccessCodePopup = new ChangeAccessCodePopupViewModel(VerificationValue, CurrentLabel, m_CharacterNumber, m_InvalidPasswords);

            // OnCodeChangedFinished runs with the dialog result once the dialog closes.
            DialogService.ShowModuleDialog(LocalizationStrings.CodeChange, "ChangeAccessCodePopupView", OnCodeChangedFinished, m_ChangeAccessCodePopup);
        }
        #endregion

        #region InvalidPasswords
        /// <summary>
        /// Duplicate codes are ignored, so each code appears at most once in the list.
        /// </summary>
        public void AddInvalidPassword(string invalidPassword)
        {
            if (!m_InvalidPasswords.Contains(invalidPassword))
            {
                m_InvalidPasswords.Add(invalidPassword);
            }
        }

        /// <summary>
        /// Removing a code that is not in the list does nothing.
        /// </summary>
        public void RemoveInvalidPassword(string invalidPassword)
        {
            if (m_InvalidPasswords.Contains(invalidPassword))
            {
                m_InvalidPasswords.Remove(invalidPassword);
            }
        }
        #endregion

        /// <summary>
        /// update the value if the user changed access code and validated
        /// </summary>
        /// <param name="result">validation to update or not the value</param>
        private void OnCodeChangedFinished(Infrastructure.Services.DialogService.CustomDialogResult result)
        {
            // Ok applies NewPassword unconditionally; any other result applies it only when the
            // popup had reached its confirmed state (IsCodeModified true). In both branches the
            // old value is captured before the setter runs, and OnCodeChanged fires even when the
            // new code equals the old one, because the setter's no-change check does not gate the
            // call.
            switch(result)
            {
                case Infrastructure.Services.DialogService.CustomDialogResult.Ok:

                    string currentValue = this.CurrentValue;
                    this.CurrentValue = m_ChangeAccessCodePopup.NewPassword;


                    if (OnCodeChanged != null)
                    {
                        this.OnCodeChanged.Invoke(this, currentValue, m_ChangeAccessCodePopup.NewPassword);
                    }
                    break;
                default:
                    if (m_ChangeAccessCodePopup.IsCodeModified)
                    {
                        string previousValue = this.CurrentValue;
                        this.CurrentValue = m_ChangeAccessCodePopup.NewPassword;

                        if (OnCodeChanged != null)
                        {
                            this.OnCodeChanged.Invoke(this, previousValue, m_ChangeAccessCodePopup.NewPassword);
                        }
                    }
                    break;
            }
        }

        #region IEditableObject

        /// <summary>
        /// The snapshot covers VerificationValue, CharacterNumber, IsEnabled, CurrentValue and the
        /// invalid-code list; CurrentLabel, IsPasswordDisplay and MaximumCharNumber are outside it.
        /// </summary>
        public void BeginEdit()
        {
            m_VerificationValueCopy = VerificationValue;
            m_CharacterNumberCopy = CharacterNumber;
            m_IsEnabledCopy = IsEnabled;
            m_CurrentValueCopy = CurrentValue;
            // The copy list is cleared first, so calling BeginEdit twice without EndEdit or
            // CancelEdit leaves no duplicate entries in it.
            m_InvalidPasswordsCopy.Clear();
            m_InvalidPasswords.ToList().ForEach(x => 
            {
                m_InvalidPasswordsCopy.Add(x);
            });
        }

        /// <summary>
        /// Restores through the property setters, so change notifications fire for values that
        /// differ. The list is cleared and refilled in place rather than replaced, which keeps the
        /// instance that popups hold; the copy is enumerated through ToList.
        /// </summary>
        public void CancelEdit()
        {
            VerificationValue = m_VerificationValueCopy;
            CharacterNumber = m_CharacterNumberCopy;
            IsEnabled = m_IsEnabledCopy;
            CurrentValue = m_CurrentValueCopy;
            m_InvalidPasswords.Clear();
            m_InvalidPasswordsCopy.ToList().ForEach(x =>
            {
                m_InvalidPasswords.Add(x);
            });
        }

        /// <summary>
        /// Accepts the current state as the new baseline, so a later CancelEdit returns to these
        /// values rather than to the ones taken at BeginEdit.
        /// </summary>
        public void EndEdit()
        {
            m_VerificationValueCopy = VerificationValue;
            m_CharacterNumberCopy = CharacterNumber;
            m_IsEnabledCopy = IsEnabled;
            m_CurrentValueCopy = CurrentValue;
            m_InvalidPasswordsCopy.Clear();
            m_InvalidPasswords.ToList().ForEach(x =>
            {
                m_InvalidPasswordsCopy.Add(x);
            });
        }
        #endregion
    }
}
