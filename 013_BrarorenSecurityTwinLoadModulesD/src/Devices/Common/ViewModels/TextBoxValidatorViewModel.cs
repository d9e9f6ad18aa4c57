namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    #region References

    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;

    using Localization;

    using Validators;

    using Behaviors;

    using Helpers.Controls;

    using Core.ViewModels.Common;
    using Helpers.Text;
    
    #endregion

    /// <summary>
    /// The text box validator view model.
    /// </summary>
    public class TextBoxValidatorViewModel : BaseConfigurationParameterViewModel
    {
        #region Fields

        /// <summary>
        /// The error action.
        /// </summary>
        private TextBoxValidationErrorAction m_ErrorAction;

        /// <summary>
        /// The error message.
        /// </summary>
        private string m_ErrorMessage;

        /// <summary>
        /// The unit value.
        /// </summary>
        private string m_UnitValue;

        /// <summary>
        /// The validate value property command.
        /// </summary>
        private DelegateCommand<string> m_ValidateValueCommand;

        /// <summary>
        /// The properties validation failed command.
        /// </summary>
        private DelegateCommand m_ValidateValueFailedCommand;

        /// <summary>
        /// The value.
        /// </summary>
        private string m_Value;

        /// <summary>
        /// The value copy.
        /// </summary>
        private string m_ValueCopy;

        /// <summary>
        /// The max length.
        /// </summary>
        private int m_MaxLength;

        /// <summary>
        /// The guide.
        /// </summary>
        private string m_Guide;

        /// <summary>
        /// The char type.
        /// </summary>
        private TypeCharEnum m_CharType;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the guide.
        /// </summary>
        public string Guide
        {
            get
            {
                return this.m_Guide;
            }

            set
            {
                if (value != this.m_Guide)
                {
                    this.m_Guide = value;
                    this.RaisePropertyChanged(() => this.Guide);
                }
            }
        }

        /// <summary>
        /// Gets or sets the max length.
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
        /// Gets or sets the value.
        /// </summary>
        public virtual string Value
        {
            get
            {
                return this.m_Value;
            }

            set
            {
                if (this.m_Value != value)
                {
                    // The old value is kept so handlers get both old and new values. The field is
                    // already updated when they run.
                    string lastValue = this.m_Value;
                    this.m_Value = value;
                    if (this.ValueChanged != null)
                    {
                        this.ValueChanged(this, lastValue, this.m_Value);
                    }

                    this.RaisePropertyChanged(() => this.Value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the unit value.
        /// </summary>
        public string UnitValue
        {
            get
            {
                return this.m_UnitValue;
            }

            set
            {
                if (this.m_UnitValue != value)
                {
                    this.m_UnitValue = value;
                    this.RaisePropertyChanged(() => this.UnitValue);
                }
            }
        }

        /// <summary>
        /// Gets the properties validation failed command.
        /// </summary>
        public DelegateCommand ValidateValueFailedCommand
        {
            get
            {
                // Created on first use and reused after that.
                return this.m_ValidateValueFailedCommand ?? (this.m_ValidateValueFailedCommand = new DelegateCommand(this.ValidatePropertyFailed));
            }
        }

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        public override string Error
        {
            get
            {
                return this.m_ErrorMessage;
            }

            protected set
            {
                // There is no equality check, so PropertyChanged fires even when the message is
                // unchanged.
                this.m_ErrorMessage = value;
                this.RaisePropertyChanged(() => this.Error);
            }
        }

        /// <summary>
        /// Gets or sets the error action.
        /// </summary>
        public TextBoxValidationErrorAction ErrorAction
        {
            get
            {
                return this.m_ErrorAction;
            }

            set
            {
                if (this.m_ErrorAction != value)
                {
                    this.m_ErrorAction = value;
                    this.RaisePropertyChanged(() => this.ErrorAction);
                }
            }
        }

        /// <summary>
        /// Gets or sets the char type.
        /// </summary>
        public TypeCharEnum CharType
        {
            get
            {
                return this.m_CharType;
            }

            set
            {
                if( this.m_CharType != value)
                {
                    this.m_CharType = value;
                    this.RaisePropertyChanged(() => this.CharType);
                }
            }
        }

        /// <summary>
        /// Gets or sets the validator.
        /// </summary>
        protected IInputValidator Validator { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxValidatorViewModel"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="unitValue">
        /// The unit value.
        /// </param>
        /// <param name="length">
        /// The length.
        /// </param>
        public TextBoxValidatorViewModel(string title, string description, string value, string unitValue, int length) : base(title, description)
        {
            // This default validator has no rules. Subclasses replace it after this constructor
            // returns, so the Value set below is never checked against their rules.
            this.Validator = new InputManagerValidator();
            this.m_UnitValue = unitValue;
            this.MaxLength = length;
            // Set through the property, so PropertyChanged is raised; ValueChanged has no
            // subscribers yet.
            this.Value = value;
            // Undo is the default reaction to invalid input.
            this.ErrorAction = TextBoxValidationErrorAction.Undo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxValidatorViewModel"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="length">
        /// The length.
        /// </param>
        public TextBoxValidatorViewModel(string title, string description, string value, int length) : this(title, description, value, string.Empty, length)
        {
        }

        /// <summary>
        /// The validate.
        /// </summary>
        public override void Validate()
        {
            // Routes through the base validation entry for the Value property, which ends in the
            // override below.
            base.ValidateProperty(() => this.Value);
        }

        /// <summary>
        /// The has error.
        /// </summary>
        /// <param name="inputValue">
        /// The input value.
        /// </param>
        protected virtual bool HasError(string inputValue)
        {
            // A null validator counts as valid input.
            return this.Validator != null && !this.Validator.IsValid(inputValue);
        }

        /// <summary>
        /// The validate property failed.
        /// </summary>
        protected virtual void ValidatePropertyFailed()
        {
            // A failed check falls back to the last BeginEdit or EndEdit snapshot. Before either
            // has run, the copy is null and Value becomes null.
            this.CancelEdit();
        }

        /// <summary>
        /// The validate property.
        /// </summary>
        /// <param name="propertyName">
        /// The property name.
        /// </param>
        protected override void ValidateProperty(string propertyName)
        {
            if (propertyName == PropertySupport.ExtractPropertyName(() => this.Value))
            {
                // The error is cleared first, so valid input removes an earlier message.
                this.Error = string.Empty;
                if (this.HasError(this.Value))
                {
                    // The message is the localized default format with the Title filled in.
                    var sb = new StringBuilder(string.Format(CultureInfo.InvariantCulture, LocalizationStrings.InputDefaultErrorMessage, this.Title));
                    this.Error = sb.ToString();
                }
            }
        }

        /// <summary>
        /// The update guide.
        /// </summary>
        protected void UpdateGuide()
        {
            var sb = new StringBuilder(string.Empty);
            // This needs a non-null Validator. It is called only after one has been assigned.
            IList<string> guides = this.Validator.GetGuides();
            if (guides != null && guides.Any())
            {
                // Example: guides "a" and "b" give "<Guide> : A, b". Only the first guide gets a
                // capital letter. With no guides, Guide becomes an empty string.
                sb.Append(LocalizationStrings.Guide + " : ");
                int index = 1;
                foreach (string guide in guides)
                {
                    if (index == 1)
                    {
                        sb.Append(StringHelper.ToUpperFirst(guide));
                    }
                    else
                    {
                        sb.Append(", " + guide);
                    }

                    index++;
                }
            }

            this.Guide = sb.ToString();
        }

        /// <summary>
        /// The on culture info changed event.
        /// </summary>
        /// <param name="cultureInfo">
        /// The culture info.
        /// </param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);
            // The guide is rebuilt so it follows the new language.
            this.UpdateGuide();
        }

        #region IEditableObject implementation
        /// <summary>
        /// The begin edit.
        /// </summary>
        public override void BeginEdit()
        {
            this.m_ValueCopy = this.Value;
            // The guide is first built here, not in the constructor, so it stays empty until an
            // edit starts.
            this.UpdateGuide();
        }
        
        /// <summary>
        /// The cancel edit.
        /// </summary>
        public override void CancelEdit()
        {
            // Restored through the property, so handlers get ValueChanged and PropertyChanged when
            // the value differs.
            this.Value = this.m_ValueCopy;
        }
        
        /// <summary>
        /// The end edit.
        /// </summary>
        public override void EndEdit()
        {
            this.m_ValueCopy = this.Value;
        }
        #endregion
    }
}
