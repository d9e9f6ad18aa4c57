/*
 * Edits one correspondent entry of the plug configuration. The constructor builds four children: a
 * call protocol chooser, an identifier text box, a listen state and a number text box. The
 * selected protocol decides which validators the identifier and number use and whether the
 * parameters may be modified. ChangeNumberValidation applies that rule at construction, and again
 * whenever OnProtocolChanged sees a new protocol, after the fields have been cleared. Value
 * changes from the four children are re-raised through this object's own ValueChanged event.
 * Validate combines the children's results, and Cleanup detaches the handlers before releasing the
 * children.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Microsoft.Practices.Prism.Commands;

using Braroren.Security.TwinLoad.Behaviors;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    public class CorrespondentViewModel : BaseConfigurationParameterViewModel
    {
        #region EnumChooserViewModel Protocol - TextBoxSelectorValidatorViewModel ID - FunctionStateViewModel Listen - TextBoxSelectorValidatorViewModel Number

        /// <summary>
        /// Chooser for the call protocol. In the constructor its ValueChanged is wired both to
        /// forwarding and to OnProtocolChanged.
        /// </summary>
        private PlugCorrespondentCallProtocolViewModel m_Protocol;
        public PlugCorrespondentCallProtocolViewModel Protocol
        {
            get
            {
                return m_Protocol;
            }
            set
            {
                if(m_Protocol != value)
                {
                    m_Protocol = value;
                    RaisePropertyChanged(() => Protocol);
                }
            }
        }
        
        /// <summary>
        /// Identifier text box. Its validator depends on CorrespondentProtocol: contact-ID,
        /// fixed-length numeric, numeric, hexadecimal, or only a maximum length.
        /// </summary>
        private TextBoxSelectorValidatorViewModel m_Id;
        public TextBoxSelectorValidatorViewModel Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                if(m_Id != value)
                {
                    m_Id = value;
                    RaisePropertyChanged(() => Id);
                }
            }
        }

        private FunctionStateViewModel m_Listen;
        public FunctionStateViewModel Listen
        {
            get
            {
                return m_Listen;
            }
            set
            {
                if(m_Listen != value)
                {
                    m_Listen = value;
                    RaisePropertyChanged(() => Listen);
                }
            }
        }
        
        private TextBoxSelectorValidatorViewModel m_Number;
        public TextBoxSelectorValidatorViewModel Number
        {
            get
            {
                return m_Number;
            }
            set
            {
                if(m_Number != value)
                {
                    // Unlike the other setters, this one raises ValueChanged before storing and
                    // passes the old and new text box objects themselves. Replacing Number, or
                    // setting it to null as Cleanup does, is therefore reported to listeners.
                    if(ValueChanged != null)
                    {
                        ValueChanged(this, m_Number, value);
                    }

                    m_Number = value;
                    RaisePropertyChanged(() => Number);
                }
            }
        }

        /// <summary>
        /// Lengths handed to the identifier and number validators. ChangeNumberValidation reads
        /// their backing fields, so they must be set before it runs.
        /// </summary>
        private int m_CorrespondentsIdDefaultMaxLength;
        public int CorrespondentsIdDefaultMaxLength
        {
            get
            {
                return m_CorrespondentsIdDefaultMaxLength;
            }
            set
            {
                if(m_CorrespondentsIdDefaultMaxLength != value)
                {
                    m_CorrespondentsIdDefaultMaxLength = value;
                    RaisePropertyChanged(() => CorrespondentsIdDefaultMaxLength);
                }
            }
        }

        private int m_CorrespondentsIdFSK2000CodeLength;
        public int CorrespondentsIdFSK2000CodeLength
        {
            get
            {
                return m_CorrespondentsIdFSK2000CodeLength;
            }
            set
            {
                if(m_CorrespondentsIdFSK2000CodeLength != value)
                {
                    m_CorrespondentsIdFSK2000CodeLength = value;
                    RaisePropertyChanged(() => CorrespondentsIdFSK2000CodeLength);
                }
            }
        }

        private int m_CorrespondentsIdViewcomIPLength;
        public int CorrespondentsIdViewcomIPLength
        {
            get
            {
                return m_CorrespondentsIdViewcomIPLength;
            }
            set
            {
                if(m_CorrespondentsIdViewcomIPLength != value)
                {
                    m_CorrespondentsIdViewcomIPLength = value;
                    RaisePropertyChanged(() => CorrespondentsIdViewcomIPLength);
                }
            }
        }

        private int m_CorrespondentsIdVdsSecureIpLength;
        public int CorrespondentsIdVdsSecureIpLength
        {
            get
            {
                return m_CorrespondentsIdVdsSecureIpLength;
            }
            set
            {
                if(m_CorrespondentsIdVdsSecureIpLength != value)
                {
                    m_CorrespondentsIdVdsSecureIpLength = value;
                    RaisePropertyChanged(() => CorrespondentsIdVdsSecureIpLength);
                }
            }
        }

        private int m_CorrespondentsNumberMaxLength;
        public int CorrespondentsNumberMaxLength
        {
            get
            {
                return m_CorrespondentsNumberMaxLength;
            }
            set
            {
                if(m_CorrespondentsNumberMaxLength != value)
                {
                    m_CorrespondentsNumberMaxLength = value;
                    RaisePropertyChanged(() => CorrespondentsNumberMaxLength);
                }
            }
        }

        /// <summary>
        /// Last protocol applied to the validators. OnProtocolChanged compares it with
        /// Protocol.SelectedItem, so repeated notifications for the same selection do not reset the
        /// fields.
        /// </summary>
        private PlugVariableCorrespondentCallProtocol m_CorrespondentProtocol;
        public PlugVariableCorrespondentCallProtocol CorrespondentProtocol
        {
            get
            {
                return m_CorrespondentProtocol;
            }
            set
            {
                if (m_CorrespondentProtocol != value)
                {
                    m_CorrespondentProtocol = value;
                    RaisePropertyChanged(() => CorrespondentProtocol);
                }
            }
        }

        /// <summary>
        /// True for each protocol that ChangeNumberValidation lists explicitly, and false for
        /// Inactive and any unlisted value.
        /// </summary>
        private Boolean m_CanModifyParameter;
        public Boolean CanModifyParameter
        {
            get
            {
                return m_CanModifyParameter;
            }
            set
            {
                if (m_CanModifyParameter != value)
                {
                    m_CanModifyParameter = value;
                    RaisePropertyChanged(() => CanModifyParameter);
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the children and applies the protocol's validators, and only then subscribes to
        /// the children's events. Setting the initial values here therefore does not reach
        /// OnValueChanged or OnProtocolChanged.
        /// </summary>
        public CorrespondentViewModel(String title,
                                      String description,
                                      PlugVariableCorrespondentCallProtocol callProtocol,
                                      String id,
                                      AlarmSystemFunctionState listener,
                                      String number,
                                      Int32 correspondentsIdDefaultMaxLength,
                                      Int32 correspondentsIdFSK2000CodeLength,
                                      Int32 correspondentsIdViewcomIPLength,
                                      Int32 correspondentsIdVdsSecureIpLength,
                                      Int32 correspondentsNumberMaxLength,
                                      IList<PlugVariableCorrespondentCallProtocol> plugVariableCorrespondentCallProtocols)            
                                      : base(title, description)
        {
            // Id starts with the default maximum length and clips over-long input. The switch
            // below picks its validator from the given protocol and uses the parameters directly,
            // because the length properties are not stored yet.
            Id = new TextBoxSelectorValidatorViewModel(title, String.Empty, id, correspondentsIdDefaultMaxLength) { ErrorAction = TextBoxValidationErrorAction.Clip };
            switch(callProtocol)
            {
                case PlugVariableCorrespondentCallProtocol.ContactID:
                    {
                        Id.SetContactIdValidator();
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.FSK200:
                    {
                        // With FSK200, for example, the identifier must be numeric with a fixed
                        // length of correspondentsIdFSK2000CodeLength.
                        Id.SetNumericWithFixedLength(correspondentsIdFSK2000CodeLength);
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.ViewComIP:
                    {
                        Id.SetNumericWithFixedLength(correspondentsIdViewcomIPLength);
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.IDEAL4CLIP:
                    {
                        Id.SetNumeric(correspondentsIdDefaultMaxLength);
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.IDEAL1:
                    {
                        Id.SetNumeric(correspondentsIdDefaultMaxLength);
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.IDEAL2:
                    {
                        Id.SetNumeric(correspondentsIdDefaultMaxLength);
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.IDEAL_IP:
                    {
                        Id.SetNumeric(correspondentsIdDefaultMaxLength);
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.TELE_FACS:
                    {
                        Id.SetNumeric(correspondentsIdDefaultMaxLength);
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.UDP:
                    {
                        Id.SetNumeric(correspondentsIdDefaultMaxLength);
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.VdsSecurIpAdsl:
                    {
                        Id.SetHexadecimal(correspondentsIdVdsSecureIpLength);
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.VdS_SECURE_IP_WITH_GIVE_BACK_EVENT:
                    {
                        Id.SetHexadecimal(correspondentsIdVdsSecureIpLength);
                        break;
                    }
                // Inactive and any other value get no validator beyond the default maximum length.
                case PlugVariableCorrespondentCallProtocol.Inactive:
                    {
                        Id.ClearValidators();
                        Id.SetMaxLength(correspondentsIdDefaultMaxLength);
                        break;
                    }
                default:
                    {
                        Id.ClearValidators();
                        Id.SetMaxLength(correspondentsIdDefaultMaxLength);
                        break;
                    }
            }

            // Number also clips over-long input. Its validator is chosen later by
            // ChangeNumberValidation.
            Number = new TextBoxSelectorValidatorViewModel(title, String.Empty, number, correspondentsNumberMaxLength) { ErrorAction = TextBoxValidationErrorAction.Clip };

            // These are stored before ChangeNumberValidation reads the backing fields; calling it
            // earlier would pass zero lengths to the validators.
            CorrespondentsIdDefaultMaxLength = correspondentsIdDefaultMaxLength;
            CorrespondentsIdFSK2000CodeLength = correspondentsIdFSK2000CodeLength;
            CorrespondentsIdViewcomIPLength = correspondentsIdViewcomIPLength;
            CorrespondentsIdVdsSecureIpLength = correspondentsIdVdsSecureIpLength;
            CorrespondentsNumberMaxLength = correspondentsNumberMaxLength;

            // Id and Number must already exist here for their titles to be set.
            UpdateErrorMessage();
            
            Protocol = new PlugCorrespondentCallProtocolViewModel(String.Empty, String.Empty, callProtocol, plugVariableCorrespondentCallProtocols);
            Listen = new FunctionStateViewModel(String.Empty, String.Empty, listener);

            // Set directly from the parameter, so OnProtocolChanged later sees a difference only
            // when the chooser's selection really changes.
            CorrespondentProtocol = callProtocol;

            // Reapplies the Id validator chosen above, then adds the Number validator and sets
            // CanModifyParameter for the initial protocol.
            ChangeNumberValidation();

            // Protocol gets two handlers, called in subscription order: the change is forwarded
            // first, and then the fields are reset for the new protocol.
            Protocol.ValueChanged += new ValueChangedDelegate(OnValueChanged);
            Protocol.ValueChanged += new ValueChangedDelegate(OnProtocolChanged);
            Listen.ValueChanged += new ValueChangedDelegate(OnValueChanged);
            Number.ValueChanged += new ValueChangedDelegate(OnValueChanged);
            Id.ValueChanged += new ValueChangedDelegate(OnValueChanged);
        }

        #endregion

        #region Edit Region

        /// <summary>
        /// Each edit operation is passed to the four children in the same order.
        /// CorrespondentProtocol and CanModifyParameter keep no snapshot of their own here.
        /// </summary>
        public override void BeginEdit()
        {
            Protocol.BeginEdit();
            Listen.BeginEdit();
            Number.BeginEdit();
            Id.BeginEdit();
        }
        public override void CancelEdit()
        {
            Protocol.CancelEdit();
            Listen.CancelEdit();
            Number.CancelEdit();
            Id.CancelEdit();
        }
        public override void EndEdit()
        {
            Protocol.EndEdit();
            Listen.EndEdit();
            Number.EndEdit();
            Id.EndEdit();
        }

        #endregion

        #region ErrorMessage

        /// <summary>
        /// Prefixes each child's title with its localized field label and this entry's title, as in
        /// label - title. The null checks cover calls made after Cleanup has released the children.
        /// </summary>
        private void UpdateErrorMessage()
        {
            if(Id != null)
            {
                Id.Title = LocalizationStrings.Ident + " - " + Title;
            }

            if(Number != null)
            {
                Number.Title = LocalizationStrings.Number + " - " + Title;
            }
        }
        /// <summary>
        /// Rebuilds the titles so the label prefix follows the new culture.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);
            UpdateErrorMessage();
        }

        #endregion

        #region ChangeValues

        /// <summary>
        /// Re-raises a child's change with this view model as the source, keeping the child's old
        /// and new values.
        /// </summary>
        private void OnValueChanged(Object source, Object lastvalue, Object newvalue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, lastvalue, newvalue);
            }
        }

        private void OnProtocolChanged(Object source, Object lastvalue, Object newvalue)
        {
            // Nothing is reset unless the selection really differs from the protocol last applied.
            if (CorrespondentProtocol != Protocol.SelectedItem)
            {
                CorrespondentProtocol = Protocol.SelectedItem;
                // Switching to Inactive also sets Listen to Unknown. Any other protocol keeps
                // Listen and only empties Id and Number.
                switch (m_CorrespondentProtocol)
                {
                    case PlugVariableCorrespondentCallProtocol.Inactive:
                        {
                            ResetValues();
                            break;
                        }
                    default:
                        {
                            ResetNumber();
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Empties both fields before ChangeNumberValidation, so the new protocol's validators
        /// apply to empty values and not to text entered under the previous protocol.
        /// </summary>
        private void ResetNumber()
        {
            Number.Value = String.Empty;
            Id.Value = String.Empty;
            ChangeNumberValidation();
        }

        private void ResetValues()
        {
            Id.Value = String.Empty;
            Listen.SelectedItem = AlarmSystemFunctionState.Unknown;
            ResetNumber();
        }

        #endregion

        #region Number Validation

        /// <summary>
        /// Maps CorrespondentProtocol to an Id validator, a Number validator and
        /// CanModifyParameter. ViewComIP, for example, gives Id a fixed length of
        /// m_CorrespondentsIdViewcomIPLength and Number an IP validator. ContactID gives Id the
        /// contact-ID validator and Number a phone-number validator without star.
        /// </summary>
        private void ChangeNumberValidation()
        {
            switch (CorrespondentProtocol)
            {
                case PlugVariableCorrespondentCallProtocol.ContactID:
                    {
                        Id.SetContactIdValidator();
                        Number.SetPhoneNumberWithoutStarValidator();
                        CanModifyParameter = true;
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.FSK200:
                    {
                        Id.SetNumericWithFixedLength(m_CorrespondentsIdFSK2000CodeLength);
                        Number.SetPhoneNumberWithoutStarValidator();
                        CanModifyParameter = true;
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.ViewComIP:
                    {
                        Id.SetNumericWithFixedLength(m_CorrespondentsIdViewcomIPLength);
                        Number.SetIpValidator();
                        CanModifyParameter = true;
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.IDEAL4CLIP:
                    {
                        Id.SetNumeric(m_CorrespondentsIdDefaultMaxLength);
                        Number.SetPhoneNumberWithoutStarValidator();
                        CanModifyParameter = true;
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.IDEAL1:
                    {
                        Id.SetNumeric(m_CorrespondentsIdDefaultMaxLength);
                        Number.SetPhoneNumberWithoutStarValidator();
                        CanModifyParameter = true;
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.IDEAL2:
                    {
                        Id.SetNumeric(m_CorrespondentsIdDefaultMaxLength);
                        Number.SetPhoneNumberWithoutStarValidator();
                        CanModifyParameter = true;
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.IDEAL_IP:
                    {
                        Id.SetNumeric(m_CorrespondentsIdDefaultMaxLength);
                        Number.SetIpValidator();
                        CanModifyParameter = true;
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.TELE_FACS:
                    {
                        Id.SetNumeric(m_CorrespondentsIdDefaultMaxLength);
                        Number.SetIpValidator();
                        CanModifyParameter = true;
                        break;
                    }
                // Both VdS protocols require a hexadecimal identifier of
                // m_CorrespondentsIdVdsSecureIpLength and an IP number.
                case PlugVariableCorrespondentCallProtocol.VdsSecurIpAdsl:
                    {
                        Id.SetHexadecimal(m_CorrespondentsIdVdsSecureIpLength);
                        Number.SetIpValidator();
                        CanModifyParameter = true;
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.VdS_SECURE_IP_WITH_GIVE_BACK_EVENT:
                    {
                        Id.SetHexadecimal(m_CorrespondentsIdVdsSecureIpLength);
                        Number.SetIpValidator();
                        CanModifyParameter = true;
                        break;
                    }
                case PlugVariableCorrespondentCallProtocol.UDP:
                    {
                        Id.SetNumeric(m_CorrespondentsIdDefaultMaxLength);
                        Number.SetIpValidator();
                        CanModifyParameter = true;
                        break;
                    }
                // Inactive and unlisted protocols leave Number without validators and limit Id
                // only by the default maximum length. They also forbid modification.
                case PlugVariableCorrespondentCallProtocol.Inactive:
                    {
                        Id.ClearValidators();
                        Id.SetMaxLength(m_CorrespondentsIdDefaultMaxLength);

                        Number.ClearValidators();

                        CanModifyParameter = false;
                        break;
                    }
                default:
                    {
                        Id.ClearValidators();
                        Id.SetMaxLength(m_CorrespondentsIdDefaultMaxLength);

                        Number.ClearValidators();

                        CanModifyParameter = false;
                        break;
                    }
            }
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Removing a freshly created delegate works because delegates compare equal by target and
        /// method. Each child is detached, cleaned up and set to null, which is why later calls
        /// such as UpdateErrorMessage check for null.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if(Protocol != null)
            {
                Protocol.ValueChanged -= new ValueChangedDelegate(OnValueChanged);
                Protocol.ValueChanged -= new ValueChangedDelegate(OnProtocolChanged);
                Protocol.Cleanup();
                Protocol = null;
            }

            if(Listen != null)
            {
                Listen.ValueChanged -= new ValueChangedDelegate(OnValueChanged);
                Listen.Cleanup();
                Listen = null;
            }

            if(Number != null)
            {
                Number.ValueChanged -= new ValueChangedDelegate(OnValueChanged);
                Number.Cleanup();
                Number = null;
            }

            if(Id != null)
            {
                Id.ValueChanged -= new ValueChangedDelegate(OnValueChanged);
                Id.Cleanup();
                Id = null;
            }            
        }

        #endregion

        #region Validator

        /// <summary>
        /// The result is reset first, so an Inactive correspondent is valid with no error whatever
        /// Id and Number contain.
        /// </summary>
        public override void Validate()
        {
            m_IsValid = true;
            Error = null;
            if (CorrespondentProtocol != PlugVariableCorrespondentCallProtocol.Inactive)
            {
                if (Id != null)
                {
                    Id.Validate();
                }

                if (Number != null)
                {
                    Number.Validate();
                }

                // A missing child counts as invalid.
                m_IsValid = Id != null && Id.IsValid && Number != null && Number.IsValid;

                if (!m_IsValid)
                {
                    if (Id != null && !Id.IsValid)
                    {
                        Error = Id.Error;
                    }

                    // When both children are invalid, Number's error replaces Id's, so only one
                    // message is reported.
                    if (Number != null && !Number.IsValid)
                    {
                        Error = Number.Error;
                    }
                }
            } 
        }

        /// <summary>
        /// False until Validate first runs, so IsValid reports invalid before any validation has
        /// happened.
        /// </summary>
        private Boolean m_IsValid;
        public override Boolean IsValid
        {
            get
            {
                return base.IsValid && m_IsValid;
            }
        }

        #endregion
    }
}
