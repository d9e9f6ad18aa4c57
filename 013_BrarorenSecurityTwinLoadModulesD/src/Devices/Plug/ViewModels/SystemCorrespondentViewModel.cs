using System.Globalization;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Behaviors;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
	/// <summary>   The plug system correspondent view model. </summary>
	public class SystemCorrespondentViewModel : BaseConfigurationParameterViewModel
	{
		#region Fields

		/// <summary>   The identifier. </summary>
		TextBoxLinkedValidatorViewModel m_Id;
		/// <summary>   The number. </summary>
		TextBoxLinkedValidatorViewModel m_Number;
		/// <summary>   Maximum size of the correspondents identifier. </summary>
		int m_CorrespondentsIdMaxLength;
		/// <summary>   Maximum size of the correspondents number. </summary>
		int m_CorrespondentsNumberMaxLength;
		/// <summary>
		///     true if this object is valid.
		/// </summary>
		bool m_IsValid;
		/// <summary>   The reset command. </summary>
		DelegateCommand m_ResetCommand;

		#endregion Fields

		#region Properties

		/// <summary>   Gets or sets the identifier. </summary>
		/// <value> The identifier. </value>
		public TextBoxLinkedValidatorViewModel Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				// ValueChanged is raised before the field is updated, so handlers receive the old
				// and new instances as arguments while the getter still returns the old one.
				if (m_Id != value)
				{
					if (ValueChanged != null)
					{
						ValueChanged(this, m_Id, value);
					}
					m_Id = value;
					RaisePropertyChanged(() => Id);
				}
			}
		}

		/// <summary>   Gets or sets the number. </summary>
		/// <value> The number. </value>
		public TextBoxLinkedValidatorViewModel Number
		{
			get
			{
				return m_Number;
			}
			set
			{
				if (m_Number != value)
				{
					if (ValueChanged != null)
					{
						ValueChanged(this, m_Number, value);
					}
					m_Number = value;
					RaisePropertyChanged(() => Number);
				}
			}
		}

		/// <summary>   Gets or sets the length of the correspondents identifier maximum. </summary>
		/// <value> The length of the correspondents identifier maximum. </value>
		public int CorrespondentsIdMaxLength
		{
			get { return m_CorrespondentsIdMaxLength; }
			set
			{
				if (m_CorrespondentsIdMaxLength != value)
				{
					m_CorrespondentsIdMaxLength = value;
					RaisePropertyChanged(() => CorrespondentsIdMaxLength);
				}
			}
		}

		/// <summary>   Gets or sets the length of the correspondents number maximum. </summary>
		/// <value> The length of the correspondents number maximum. </value>
		public int CorrespondentsNumberMaxLength
		{
			get { return m_CorrespondentsNumberMaxLength; }
			set
			{
				if (m_CorrespondentsNumberMaxLength != value)
				{
					m_CorrespondentsNumberMaxLength = value;
					RaisePropertyChanged(() => CorrespondentsNumberMaxLength);
				}
			}
		}



		/// <summary>   Gets the reset command. </summary>
		/// <value> The reset command. </value>
		public DelegateCommand ResetCommand
		{
		    // The command is created on first access. Its CanExecute state is refreshed from
		    // OnValueChanged.
		    get { return m_ResetCommand ?? (m_ResetCommand = new DelegateCommand(OnReset, CanReset)); }
		}


		#endregion Properties

		#region Constructors

		/// <summary>   Constructor. </summary>
		/// <param name="title">       The title. </param>
		/// <param name="description"> The description. </param>
		/// <param name="id">          The identifier. </param>
		/// <param name="number">      The number. </param>
		/// <param name="correspondentsIdMaxLength">
		///     Maximum length of the correspondents identifier.
		/// </param>
		/// <param name="correspondentsNumberMaxLength">
		///     Maximum length of the correspondents number.
		/// </param>
		public SystemCorrespondentViewModel(string title, string description, string id, string number, int correspondentsIdMaxLength, int correspondentsNumberMaxLength) :
			base(title, description)
		{
            // With the Restore error action, the field is given the Restore behaviour when its
            // input does not validate. The Id field only accepts digits, up to the configured
            // maximum length.
            Id = new TextBoxLinkedValidatorViewModel(title, string.Empty, id, correspondentsIdMaxLength) { ErrorAction = TextBoxValidationErrorAction.Restore };
            Id.SetNumeric(correspondentsIdMaxLength);

            Number = new TextBoxLinkedValidatorViewModel(title, string.Empty, number, correspondentsNumberMaxLength) { ErrorAction = TextBoxValidationErrorAction.Restore };
            Number.SetPhoneNumberWithoutStarValidator();

		    CorrespondentsIdMaxLength = correspondentsIdMaxLength;
			CorrespondentsNumberMaxLength = correspondentsNumberMaxLength;

			// Called once Id and Number both exist, so each field's title gets the "Ident - " or
			// "Number - " prefix followed by this parameter's title.
			UpdateErrorMessage();

            // The handlers are attached only after construction, so setting up the initial values
            // does not trigger the validation toggling or raise ValueChanged.
            Number.ValueChanged += OnValueChanged;
            Id.ValueChanged += OnValueChanged;
			
		}

		#endregion Constructors

		#region Methods

		/// <summary>   Begins an edit. </summary>
		public override void BeginEdit()
		{
			Id.BeginEdit();
			Number.BeginEdit();
		}

		/// <summary>   Cancel edit. </summary>
		public override void CancelEdit()
		{
			Id.CancelEdit();
			Number.CancelEdit();
		}

		/// <summary>   End edit. </summary>
		public override void EndEdit()
		{
			Id.EndEdit();
			Number.EndEdit();
		}

		/// <summary>   Executes the culture information changed event action. </summary>
		/// <param name="cultureInfo">  Information describing the culture. </param>
		protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
		{
			base.OnCultureInfoChangedEvent(cultureInfo);
			UpdateErrorMessage();
		}

		/// <summary>   Executes the reset action. </summary>
		private void OnReset()
		{
		    string lastIdValue = Id.Value;
			string lastNumberValue = Number.Value;

			Id.Value = string.Empty;
			Number.Value = string.Empty;
			
			// ValueChanged is raised with null old and new values, and only when both Id and
			// Number differ from their values before the reset. If either was already empty,
			// nothing is raised here.
			if (ValueChanged != null && lastIdValue != Id.Value && lastNumberValue != Number.Value)
			{
				ValueChanged(this, null, null);
			}
		}

		/// <summary>   Updates the error message. </summary>
		void UpdateErrorMessage()
		{
			if (Id != null)
			{
				Id.Title = LocalizationStrings.Ident + " - " + Title;
			}
			if (Number != null)
			{
				Number.Title = LocalizationStrings.Number + " - " + Title;
			}
		}

        /// <summary>   Executes the value changed event action. </summary>
        /// <param name="source">       Source for the. </param>
        /// <param name="lastvalue">    The lastvalue. </param>
        /// <param name="newvalue">     The newvalue. </param>
        void OnValueChanged(object source, object lastvalue, object newvalue)
        {
            // When both fields are empty, per-field validation is switched off, because an empty
            // correspondent counts as valid (see Validate). As soon as either field has text, both
            // fields must validate.
            if (string.IsNullOrEmpty(Id.Value) && string.IsNullOrEmpty(Number.Value))
            {
                Id.SetMustNotValidateValue();
                Number.SetMustNotValidateValue();
            }
            else
            {
                Id.SetMustValidateValue();
                Number.SetMustValidateValue();
            }

            // Whether Reset is available depends on whether either field has text, so it is
            // re-evaluated after every edit.
            ResetCommand.RaiseCanExecuteChanged();

            if (ValueChanged != null)
            {
                ValueChanged(this, lastvalue, newvalue);
            }
        }

		/// <summary>   Validates this object. </summary>
		public override void Validate()
		{
			m_IsValid = true;
			Error = null;

			//Validate for Id
			if (Id != null)
			{
				Id.Validate();
			}
			//Validate for Number
			if (Number != null)
			{
				Number.Validate();
			}
		    bool b1 = (Id != null && Id.IsValid);
            bool b2 = (Number != null && Number.IsValid);

		    bool b1Empty = (Id != null && string.IsNullOrEmpty(Id.Value));
            bool b2Empty = (Number != null && string.IsNullOrEmpty(Number.Value));
          
            bool b1AndB2 = b1 && b2 && !b1Empty && !b2Empty;

		    // The object is valid in two cases: both fields are valid and non-empty, or both are
		    // empty. A single filled field makes it invalid even when that field passes its own
		    // check, because the other side is empty.
		    m_IsValid = b1AndB2 || (b1Empty && b2Empty);

			if (!m_IsValid)
			{
				//if at least !b1 or !b2
				if (Id != null && !Id.IsValid)
				{
				    Error = Id.Error;
				}
				// This check comes after the Id check, so when both fields fail, Error shows the
				// Number error.
				if (Number != null && !Number.IsValid)
				{
				    Error = Number.Error;
				}
			}
		}

		/// <summary>   Gets a value indicating whether this object is valid. </summary>
		/// <value> true if this object is valid, false if not. </value>
        public override bool IsValid
        {
            get
            {
                // Both the base state and the result of the last Validate call must be true.
                // m_IsValid is updated only by Validate.
                return base.IsValid && m_IsValid;
            }
        }


        /// <summary>   Query if this object can reset. </summary>
        /// <returns>   true if we can reset, false if not. </returns>
        bool CanReset()
        {
            // Evaluated as (both fields exist and at least one has text) OR not enabled. A
            // disabled instance can therefore always reset.
            return (Id != null && Number != null) && !(string.IsNullOrEmpty(Id.Value) && string.IsNullOrEmpty(Number.Value)) || !IsEnabled;
        }

		#endregion
	}
}
