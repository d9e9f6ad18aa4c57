/*
 * Text box whose allowed input is switched at run time: each Set method clears the shared
 * InputManagerValidator, builds a new rule chain on it, may change MaxLength, and calls
 * UpdateGuide. Validation runs lazily: HasError only checks the text after the user has changed it
 * or while Validate forces a check, and it strips spaces from the value first. Contact-id mode
 * also upper-cases every new value.
 */
using System;
using System.Linq.Expressions;
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class TextBoxSelectorValidatorViewModel : TextBoxValidatorViewModel
    {
        #region Properties

        public override string Value
        {
            get { return base.Value; }
            set
            {
                // Example with upper-casing on: setting "ab1f" stores it, then CurrentValueChanged
                // assigns "AB1F", which re-enters this setter and stores that; the third pass
                // finds no difference and stops.
                if (base.Value != value)
                {
                    m_ValueIsModified = true;
                    base.Value = value;
                    CurrentValueChanged();
                }
            }
        }
        #endregion

        #region members
        /// <summary>
        /// Same instance as Validator, so clearing or extending its list changes the active
        /// validation.
        /// </summary>
        private Modules.DeviceViewFinder.Devices.Common.Validators.InputManagerValidator m_ValidatorManager;
        /// <summary>
        /// Set by every value change and cleared by every HasError call, so it means "changed since
        /// the last check".
        /// </summary>
        private bool m_ValueIsModified;
        /// <summary>
        /// True only during Validate, to force a check of an unchanged value.
        /// </summary>
        private bool m_CanValidateActualValue;
        /// <summary>
        /// When true, each new value is upper-cased; only SetContactIdValidator sets it, and
        /// ClearValidators resets it.
        /// </summary>
        bool m_IsUpper;
        #endregion

        #region Constructor

        public TextBoxSelectorValidatorViewModel(string title, string description, string value, string unitValue, int length)
            : base(title, description, value, unitValue, length)
        {
            m_ValidatorManager = new Validators.InputManagerValidator();
            this.Validator = m_ValidatorManager;

            // Starts false, so the initial value is not reported as an error until it is edited or
            // Validate is called.
            m_ValueIsModified = false;
        }

        public TextBoxSelectorValidatorViewModel(string title, string description, string value, int length)
            : base(title, description, value, string.Empty, length)
        {
            m_ValidatorManager = new Validators.InputManagerValidator();
            this.Validator = m_ValidatorManager;

            m_ValueIsModified = false;
        }
        #endregion

        #region public function
        /// <summary>
        /// Clear the current list of validator. After this call every char is authorized
        /// </summary>
        public void ClearValidators()
        {
            // Also turns off upper-casing, so every Set method starts from no rules and no case
            // change.
            m_ValidatorManager.Validators.Clear();
            m_IsUpper = false;
        }

        public void SetAllCharButNotEmpty()
        {
            ClearValidators();
            m_ValidatorManager.NotEmpty();
            UpdateGuide();
        }

        /// <summary>
        /// Only authorize the creation of IP
        /// </summary>
        public void SetIpValidator()
        {
            ClearValidators();
            m_ValidatorManager.NotEmpty().IsIp();
            UpdateGuide();
        }

        /// <summary>
        /// Authorize only number and the specified size
        /// </summary>
        public void SetNumericWithFixedLength(int newLength)
        {
            ClearValidators();
            // SetLength and SetMaxLength receive the same length, so the box cannot take more
            // characters than the rule allows.
            m_ValidatorManager.NotEmpty().SetLength(newLength).IsNumeric();
            SetMaxLength(newLength);
            UpdateGuide();
        }

        /// <summary>
        /// Authorize number only
        /// </summary>
        public void SetNumeric(int maxLength)
        {
            ClearValidators();
            m_ValidatorManager.NotEmpty().IsNumeric();
            SetMaxLength(maxLength);
            UpdateGuide();
        }

        /// <summary>
        /// Authorize number and letter A - F
        /// </summary>
        public void SetHexadecimal(int maxLength)
        {
            ClearValidators();
            m_ValidatorManager.NotEmpty().IsHexadecimal();
            SetMaxLength(maxLength);
            UpdateGuide();
        }

        public void SetPhoneNumberValidator()
        {
            ClearValidators();
            m_ValidatorManager.NotEmpty().IsPhoneNumber();
            UpdateGuide();
        }

        public void SetPhoneNumberWithoutStarValidator()
        {
            ClearValidators();
            m_ValidatorManager.NotEmpty().IsPhoneNumber().ForbiddenChar('*');
            UpdateGuide();
        }

        public void SetContactIdValidator()
        {
            ClearValidators();
            m_ValidatorManager.NotEmpty().SetLength(4).SetContactId();
            SetMaxLength(4);
            // Must come after ClearValidators, which resets this flag; it affects values set from
            // now on, not text already present.
            m_IsUpper = true;
            UpdateGuide();
        }
        #endregion

        public void SetMaxLength(int newLength)
        {
            this.MaxLength = newLength;
        }

        #region private function
        private void CurrentValueChanged()
        {
            if (m_IsUpper)
            {
                Value = Value.ToUpper();
            }
        }

        /// <summary>
        /// Test if the input value is in error
        /// true : the value is in error
        /// false : the value is valid or was not tested
        /// </summary>
        protected override bool HasError(string inputValue)
        {
            // Assigning the space-stripped text goes through the Value setter, which sets
            // m_ValueIsModified again; the flag is cleared right after so the next call does not
            // treat this as a user edit. The check runs on Value, not on inputValue.
            if (m_ValueIsModified || m_CanValidateActualValue)
            {
                if (!string.IsNullOrEmpty(Value))
                {
                    Value = Value.Replace(" ", "");
                }
                m_ValueIsModified = false;
                return base.HasError(Value);
            }
            else
            {
                m_ValueIsModified = false;
                // An unchanged value is reported as valid without consulting the validator.
                return false;
            }
        }

        /// <summary>
        /// Force all property to be tested
        /// </summary>
        public override void Validate()
        {
            // The flag is set only around ValidateProperty so that the HasError run it triggers
            // checks the text even when it is unchanged.
            m_CanValidateActualValue = true;
            base.ValidateProperty(() => Value);
            m_CanValidateActualValue = false;
        }

        /// <summary>
        /// Overrides the base hook with an empty body.
        /// </summary>
        protected override void ValidatePropertyFailed()
        {
            
        }
        #endregion
    }
}
