/*
 * Holds a password-style configuration entry: a string Value with a maximum length, a validator,
 * an error message and a guide text built from the validator's rules. A change to Value raises
 * ValueChanged with the old and new value, except while a cancel is restoring the value. For the
 * Value property, ValidateProperty clears Error and sets a localized message naming Title when
 * HasError reports the value as invalid. BeginEdit saves a copy of Value and rebuilds the guide,
 * EndEdit makes the current value the new copy, and CancelEdit restores the copy. CancelEdit also
 * runs when ValidateValueFailedCommand executes, and the guide is rebuilt again when the culture
 * changes.
 */
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Behaviors;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Text;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
   
    public class PasswordBoxValidatorViewModel : BaseConfigurationParameterViewModel
    {
        #region Fields
        private TextBoxValidationErrorAction m_ErrorAction;
        private string m_ErrorMessage;
        private DelegateCommand<string> m_ValidateValueCommand;
        private DelegateCommand m_ValidateValueFailedCommand;
        private string m_Value;
        private string m_ValueCopy;
        private int m_MaxLength;
        private string m_Guide;
        /// <summary>
        /// This flag is true only while CancelEdit writes the saved copy back. The restore
        /// therefore does not raise ValueChanged, but PropertyChanged is still raised.
        /// </summary>
        private bool m_IsCancelling;
        #endregion Fields

        #region Properties

        public string Guide
        {
            get { return m_Guide; }
            set
            {
                if (value != m_Guide)
                {
                    m_Guide = value;
                    RaisePropertyChanged(() => Guide);
                }
            }
        }

        /// <summary>
        /// Contiene la longitud máxima de la entrada.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return this.m_MaxLength;
            }

            set
            {
                if (this.m_MaxLength != value)
                {
                    this.m_MaxLength = value;
                    this.RaisePropertyChanged(() => this.MaxLength);
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el valor de la entrada.
        /// </summary>
        /// <value>El valor.</value>
        public virtual string Value
        {
            get
            {
                return m_Value;
            }

            set
            {
                if (m_Value != value)
                {
                    var last = this.m_Value;
                    m_Value = value;

                    if (ValueChanged != null && !this.m_IsCancelling)
                    {
                        ValueChanged(this, last, m_Value);
                    }

                    RaisePropertyChanged(() => Value);
                }
            }
        }

        public DelegateCommand ValidateValueFailedCommand
        {
            get
            {
                // The command is created on first read and then reused, so every binding gets the
                // same instance.
                return this.m_ValidateValueFailedCommand ?? (this.m_ValidateValueFailedCommand = new DelegateCommand(this.ValidatePropertyFailed));
            }
        }

        /// <summary>
        /// Contiene el mensaje de error
        /// </summary>
        public override string Error
        {
            get
            {
                return m_ErrorMessage;
            }

            protected set
            {
                m_ErrorMessage = value;
                RaisePropertyChanged(() => Error);
            }
        }
        
        /// <summary>
        /// Contiene la acción a tomar cuando un campo está en error.
        /// </summary>
        public TextBoxValidationErrorAction ErrorAction
        {
            get
            {
                return m_ErrorAction;
            }

            set
            {
                if (m_ErrorAction != value)
                {
                    m_ErrorAction = value;
                    RaisePropertyChanged(() => ErrorAction);
                }
            }
        }

        protected IInputValidator Validator { get; set; }
        #endregion

        #region Constructors
        public PasswordBoxValidatorViewModel(string title, string description, string value,int length)
            : base(title, description)
        {
            // This validator has no rules added here. Derived types can replace it through the
            // protected Validator setter.
            Validator = new InputManagerValidator();
            this.MaxLength = length;
            // m_ValueCopy stays null until BeginEdit runs, so a CancelEdit before any BeginEdit
            // sets Value to null.
            Value = value;
            this.ErrorAction = TextBoxValidationErrorAction.StayFocusIfErrorExists;
        }
        #endregion Constructors

        #region Methods

        public override void Validate()
        {
            base.ValidateProperty(() => Value);
        }
        
        protected virtual bool HasError(string inputValue)
        {
            // A null Validator counts as no error.
            return this.Validator != null && !this.Validator.IsValid(inputValue);
        }

        protected virtual void ValidatePropertyFailed()
        {
            // Failed validation undoes the edit by restoring the value saved at the last BeginEdit
            // or EndEdit.
            this.CancelEdit();
        }
        
        protected override void ValidateProperty(string propertyName)
        {
            // Only the Value property is checked; other property names leave Error untouched.
            if (propertyName == PropertySupport.ExtractPropertyName(() => this.Value))
            {
                // Error is cleared first so that a value which is now valid drops the previous
                // message.
                this.Error = string.Empty;

                if (this.HasError(this.Value))
                {
                    // The localized template is formatted with the invariant culture and Title as
                    // its only argument.
                    var strErrorMessage = new System.Text.StringBuilder(string.Format(CultureInfo.InvariantCulture, LocalizationStrings.InputDefaultErrorMessage, this.Title));
                    this.Error = strErrorMessage.ToString();
                }
            }
        }

        protected void UpdateGuide()
        {
            System.Text.StringBuilder content = new System.Text.StringBuilder(string.Empty);
            // For guides x, y and z the text becomes the localized Guide label, then " : ", then x
            // with its first letter upper-cased through StringHelper, then ", y, z".
            var validations = this.Validator.GetGuides();

            if (validations != null && validations.Any())
            {
                content.Append(LocalizationStrings.Guide + " : ");
                var i = 1;
          
                foreach (var validation in validations)
                {
                    if (i == 1)
                    {
                        content.Append(StringHelper.ToUpperFirst(validation));
                    }
                    else
                    {
                        content.Append(", " + validation);
                    }

                    i++;
                }
            }
            
            // With a null or empty guide list, Guide becomes the empty string.
            this.Guide = content.ToString();
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);
            // The guide contains a localized label, so it is rebuilt after the base has handled
            // the culture change.
            this.UpdateGuide();
        }
       
        public override void BeginEdit()
        {
            this.m_ValueCopy = this.Value;
            this.UpdateGuide();
        }

        public override void CancelEdit()
        {
            // The flag suppresses ValueChanged for the restore and is reset right after, so later
            // edits notify again.
            this.m_IsCancelling = true;
            this.Value = this.m_ValueCopy;
            this.m_IsCancelling = false;
        }

        public override void EndEdit()
        {
            // Committing moves the saved copy forward, so a later CancelEdit returns to this
            // value.
            this.m_ValueCopy = this.Value;
        }
        #endregion Methods
    }
}
