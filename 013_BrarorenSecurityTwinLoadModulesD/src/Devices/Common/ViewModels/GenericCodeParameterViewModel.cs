/*
 * Wraps one alarm-system generic code in an editable view model: when a code is supplied, the
 * constructor copies its activation, code string, accessible groups and first function keys into
 * an AccessCodeEditorViewModel and two CheckManagerViewModel children. Changes from the children
 * and from ActivationState funnel through ValueHasChanged into the single ValueChanged event,
 * which is muted while m_IsLoading is set. Entering a code where there was none makes the code
 * active and checks every group and key. BeginEdit, CancelEdit and EndEdit forward to the three
 * children and snapshot the local fields, and the service-code subclass extends this with
 * identification number selection through a dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Microsoft.Practices.Prism.Commands;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    #region Base ViewModels

    /// <summary>
    /// Abstract class used to synchronize generic code when a new device is selected in the combobox
    /// </summary>
    public abstract class GenericCodeParameterViewModel : BaseConfigurationParameterViewModel
    {
        #region Consts

        /// <summary>
        /// Activation state written when the wrapped code is activated; the inactive case uses the
        /// AlarmSystemFunctionState.Inactive value instead.
        /// </summary>
        private const int ACTIF_ACTIVATION_STATE_ID = 1;

        #endregion

        #region Members

        private bool m_IsActiveAccess = true;
        private IAlarmSystemDeviceBo m_AlarmSystem;
        private IDeviceWithServiceCodes m_DeviceWithGenericCodes;
        /// <summary>
        /// While true, ValueHasChanged raises nothing; set only around the culture refresh here.
        /// </summary>
        protected bool m_IsLoading;
        protected bool m_IsUserAction;
        private int m_ActivationState;
        /// <summary>
        /// The three copy fields hold the values last captured by BeginEdit or EndEdit, which
        /// CancelEdit puts back.
        /// </summary>
        private int m_ActivationStateCopy;
        private bool m_IsActiveAccessCopy;
        private IList<string> m_ActivationStateChoices;
        /// <summary>
        /// Both character counts are only passed through to the AccessCodeEditorViewModel built in
        /// SetCodes.
        /// </summary>
        private int m_CharNumber;
        private int m_MaximumCharNumber;

        /// <summary>
        /// Rebuilt by SetFirstFunctionKeys; CodeHasChanged checks every item in it and the culture
        /// refresh rewrites their texts.
        /// </summary>
        protected ObservableCollection<CheckItemValueViewModel> m_FirstFunctionKeysCollection;
        /// <summary>
        /// One item per working zone, built by SetAccessibleGroups and fully checked by
        /// CodeHasChanged.
        /// </summary>
        private ObservableCollection<CheckItemValueViewModel> m_AccessibleGroupsCollection;
        private AccessCodeEditorViewModel m_AccessCodeEditor;
        private CheckManagerViewModel m_AccessibleGroups;
        private CheckManagerViewModel m_FirstFunctionKeys;
        private AlarmSystemServiceCode m_GenericCode;
        private int m_AccessNumber;
        private byte m_IdentificationNumber;
        private byte m_IdentificationNumberCopy;

        #endregion

        #region Properties

        /// <summary>
        /// List of all available activation states for generic code
        /// </summary>
        public IList<string> ActivationStateChoices
        {
            get
            {
                return m_ActivationStateChoices;
            }
            set
            {
                if (m_ActivationStateChoices != value)
                {
                    m_ActivationStateChoices = value;
                    RaisePropertyChanged(() => ActivationStateChoices);
                }
            }
        }

        /// <summary>
        /// The selected activation State
        /// </summary>
        public int ActivationState
        {
            get
            {
                return m_ActivationState;
            }
            set
            {
                if (m_ActivationState != value)
                {
                    // Runs ValueHasChanged after notifying, so a user selection reaches
                    // ValueChanged listeners unless m_IsLoading is set.
                    m_ActivationState = value;
                    RaisePropertyChanged(() => ActivationState);
                    ValueHasChanged();
                }
            }
        }

        /// <summary>
        /// Indicate the enable status of the generic code
        /// </summary>
        public bool IsActiveAccess
        {
            // Reads as inactive whenever the base parameter is disabled, even if the stored flag
            // is true. BeginEdit and EndEdit copy the stored flag, so CancelEdit restores it as it
            // was even while the view model is disabled.
            get { return m_IsActiveAccess && base.IsEnabled; }
            set
            {
                if (m_IsActiveAccess != value)
                {
                    m_IsActiveAccess = value;
                    RaisePropertyChanged(() => IsActiveAccess);

                    // IsDisplayableIdentificationNumber is computed from m_IsActiveAccess, so its
                    // binding must be told to re-read.
                    RaisePropertyChanged(() => IsDisplayableIdentificationNumber);
                }
            }
        }

        /// <summary>
        /// Access code editor. This control includes a password and a confirm password control and check if the 2 controls are the same
        /// </summary>
        public AccessCodeEditorViewModel AccessCodeEditor
        {
            get { return m_AccessCodeEditor; }
            set
            {
                if (m_AccessCodeEditor != value)
                {
                    m_AccessCodeEditor = value;
                    RaisePropertyChanged(() => AccessCodeEditor);
                }
            }
        }

        /// <summary>
        /// Groups accessibles that you want to assign to this generic code
        /// </summary>
        public CheckManagerViewModel AccessibleGroups
        {
            get { return m_AccessibleGroups; }
            set
            {
                if (m_AccessibleGroups != value)
                {
                    m_AccessibleGroups = value;
                    RaisePropertyChanged(() => AccessibleGroups);
                }
            }
        }

        /// <summary>
        /// First function keys that you want to assign to this generic code
        /// </summary>
        public CheckManagerViewModel FirstFunctionKeys
        {
            get { return m_FirstFunctionKeys; }
            set
            {
                if (m_FirstFunctionKeys != value)
                {
                    m_FirstFunctionKeys = value;
                    RaisePropertyChanged(() => FirstFunctionKeys);
                }
            }
        }

        /// <summary>
        /// Alarm system generic code management
        /// </summary>
        public AlarmSystemServiceCode GenericCode
        {
            get { return m_GenericCode; }
            set
            {
                // object.Equals copes with a null current or new code without throwing.
                if (!object.Equals(m_GenericCode, value))
                {
                    m_GenericCode = value;
                    RaisePropertyChanged(() => GenericCode);
                }
            }
        }

        /// <summary>
        /// Access number
        /// </summary>
        public int AccessNumber
        {
            get { return m_AccessNumber; }
            set
            {
                if (!object.Equals(m_AccessNumber, value))
                {
                    m_AccessNumber = value;
                    RaisePropertyChanged(() => AccessNumber);
                }
            }
        }

        /// <summary>
        /// Service code type (hand badge, proxy badge)
        /// </summary>
        public AlarmSystemServiceCodeType GenericCodeType
        {
            // Read from the wrapped code on each access, so there is no field or change
            // notification of its own.
            get { return m_GenericCode.GetServiceCodeType(); }
        }

        /// <summary>
        /// Identification number of the generic code
        /// </summary>
        public byte IdentificationNumber
        {
            get { return m_IdentificationNumber; }
            set
            {
                if (m_IdentificationNumber != value)
                {
                    m_IdentificationNumber = value;
                    RaisePropertyChanged(() => IdentificationNumber);
                }
            }
        }

        /// <summary>
        /// Only to justify the identification number display
        /// </summary>
        public bool IsDisplayableIdentificationNumber
        {
            // Uses the stored flag, not IsActiveAccess, so disabling the parameter does not hide
            // the number; it also stays hidden when no device with service codes was given.
            get { return m_IsActiveAccess && m_DeviceWithGenericCodes != null; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: GenericCode and m_AlarmSystem must be set before the Set* helpers
        /// read them, and ActivationStateChoices must exist before SetActivation clears and fills
        /// it. All four helpers run only when a code is supplied.
        /// </summary>
        protected GenericCodeParameterViewModel(string title, string description, AlarmSystemServiceCode genericCode, string validationString, int charNumber, IAlarmSystemDeviceBo alarmSystem, IDeviceWithServiceCodes deviceWithGenericCodes, int maximumCharNumber, IList<NumberFunctionKeyExtended> availableFunctionKeys)
            : base(title, description)
        {
            m_IsUserAction = false;
            GenericCode = genericCode;
            m_CharNumber = charNumber;

            m_AlarmSystem = alarmSystem;
            m_DeviceWithGenericCodes = deviceWithGenericCodes;
            m_MaximumCharNumber = maximumCharNumber;

            // Created as an ObservableCollection so a bound list sees the names SetActivation adds
            // later.
            ActivationStateChoices = new ObservableCollection<string>();

            if (GenericCode != null)
            {
                AccessNumber = genericCode.ServiceCodeNumber;
                IdentificationNumber = genericCode.IdentificationNumber;

                SetActivation();
                SetCodes(validationString);
                SetAccessibleGroups();
                SetFirstFunctionKeys(availableFunctionKeys);
            }

            // Subscribed only after both check managers are built, so the checked states set while
            // building them are not relayed as edits. Cleanup removes these handlers.
            FirstFunctionKeys.ValueChanged += new ValueChangedDelegate(ValueChangedRaised);
            AccessibleGroups.ValueChanged += new ValueChangedDelegate(ValueChangedRaised);

            m_IsUserAction = true;
        }

        /// <summary>
        /// Adds one checkable item per NumberFunctionKeyExtended value that also appears in
        /// availableFunctionKeys, walking the enum rather than the list, so items follow enum order
        /// and a key listed twice still yields one item. If the code has no key set or the list is
        /// null, the collection stays empty and FirstFunctionKeys is not replaced.
        /// </summary>
        protected void SetFirstFunctionKeys(IList<NumberFunctionKeyExtended> availableFunctionKeys)
        {
            m_FirstFunctionKeysCollection = new ObservableCollection<CheckItemValueViewModel>();

            if (GenericCode.FirstFunctionKeys != null && availableFunctionKeys != null)
            {
                foreach (NumberFunctionKeyExtended functionKey in Enum.GetValues(typeof(NumberFunctionKeyExtended)))
                {
                    if (availableFunctionKeys.Any(x => x == functionKey))
                    {
                        m_FirstFunctionKeysCollection.Add(SetKey(functionKey));
                    }
                }

                FirstFunctionKeys = new CheckManagerViewModel(string.Empty, string.Empty, m_FirstFunctionKeysCollection);
            }
        }

        /// <summary>
        /// The item's text is the localized key label, its index is the key's byte value, which
        /// UpdateKeyTitleHeader later turns back into a label, and its checked state comes from the
        /// wrapped code.
        /// </summary>
        protected CheckItemValueViewModel SetKey(NumberFunctionKeyExtended functionKey)
        {
            return new CheckItemValueViewModel(UpdateKeyTitleHeader((byte)functionKey), (byte)functionKey) { IsChecked = GenericCode.FirstFunctionKeys.GetValue(functionKey) };
        }

        /// <summary>
        /// Builds one item per NumberGroup value, in enum order, until WorkingZonesNumber items
        /// exist, numbering them from 1. For example, with 4 working zones the items read "1" to
        /// "4" and map to the first four enum values, each with the group's name as tooltip; zero
        /// zones give an empty list.
        /// </summary>
        private void SetAccessibleGroups()
        {
            // Accessible groups
            m_AccessibleGroupsCollection = new ObservableCollection<CheckItemValueViewModel>();

            int zoneNumber = m_AlarmSystem.WorkingZonesNumber;

            if (GenericCode.AccessibleGroups != null)
            {
                Array values = Enum.GetValues(typeof(NumberGroup));

                int identifier = 1;

                foreach (var value in values)
                {
                    // Past the zone count the loop keeps going but adds nothing more.
                    if (identifier <= zoneNumber)
                    {
                        // Parsing the value's name back gives the same member as a cast would; it
                        // is needed as a typed NumberGroup for GetValue and GetNameGroup.
                        NumberGroup groupValue = (NumberGroup)Enum.Parse(typeof(NumberGroup), value.ToString());

                        // Invariant culture keeps the label digits unchanged when the UI culture
                        // changes.
                        CheckItemValueViewModel newItem = new CheckItemValueViewModel(identifier.ToString(System.Globalization.CultureInfo.InvariantCulture), (byte)identifier);
                        newItem.IsChecked = GenericCode.AccessibleGroups.GetValue(groupValue);
                        newItem.ToolTip = m_AlarmSystem.GetNameGroup(groupValue);
                        m_AccessibleGroupsCollection.Add(newItem);

                        identifier++;
                    }
                }
            }

            // Assigned even when the code has no group set, so AccessibleGroups is never left null
            // once this runs, unlike FirstFunctionKeys.
            AccessibleGroups = new CheckManagerViewModel(string.Empty, string.Empty, m_AccessibleGroupsCollection);
        }

        private void SetCodes(string validationString)
        {
            // The editor starts from the wrapped code's current string, with the charNumber and
            // maximumCharNumber given to the constructor.
            AccessCodeEditor = new AccessCodeEditorViewModel(GenericCode.Code, validationString, m_CharNumber, true, LocalizationStrings.SetMasterCode, m_MaximumCharNumber);
            // This subscription drives CodeHasChanged, which reacts to a first entered code;
            // Cleanup removes it.
            AccessCodeEditor.OnCodeChanged += new CodeChangeDelegate(CodeHasChanged);
            AccessCodeEditor.IsEnabled = true;
        }

        private void SetActivation()
        {
            // Clearing first lets the culture refresh call this again without duplicating the
            // choices.
            ActivationStateChoices.Clear();
            // The choices are the enum member names, in enum order.
            Enum.GetNames(typeof(AlarmSystemFunctionState)).ToList().ForEach(x => ActivationStateChoices.Add(x));
            // Overwrites any current selection with the state of the wrapped code, which is why
            // the culture refresh saves and restores it around this call.
            ActivationState = GenericCode.Activated ? ACTIF_ACTIVATION_STATE_ID : (int)AlarmSystemFunctionState.Inactive;
        }

        #endregion

        /// <summary>
        /// Maps a key's byte value back to its localized label, read from LocalizationStrings on
        /// each call so it follows the current culture. Any value other than Key1 to Key8 gives an
        /// empty string.
        /// </summary>
        private string UpdateKeyTitleHeader(byte keyNumber)
        {
            switch ((NumberFunctionKeyExtended)Enum.Parse(typeof(NumberFunctionKeyExtended), keyNumber.ToString(System.Globalization.CultureInfo.InvariantCulture)))
            {
                case NumberFunctionKeyExtended.Key1:
                    return LocalizationStrings.Key1;
                case NumberFunctionKeyExtended.Key2:
                    return LocalizationStrings.Key2;
                case NumberFunctionKeyExtended.Key3:
                    return LocalizationStrings.Key3;
                case NumberFunctionKeyExtended.Key4:
                    return LocalizationStrings.Key4;
                case NumberFunctionKeyExtended.Key5:
                    return LocalizationStrings.Key5;
                case NumberFunctionKeyExtended.Key6:
                    return LocalizationStrings.Key6;
                case NumberFunctionKeyExtended.Key7:
                    return LocalizationStrings.Key7;
                case NumberFunctionKeyExtended.Key8:
                    return LocalizationStrings.Key8;
                default:
                    return string.Empty;
            }
        }

        #region Methods

        /// <summary>
        /// Add an invalid password, to prevent user who isn't logged
        /// </summary>
        /// <param name="invalidPassword"></param>
        public void AddInvalidPassword(string invalidPassword)
        {
            // Quietly does nothing if no editor was built, which happens when no code was
            // supplied.
            if (AccessCodeEditor != null)
            {
                AccessCodeEditor.AddInvalidPassword(invalidPassword);
            }
        }

        /// <summary>
        /// Remove invalid password
        /// </summary>
        /// <param name="invalidPassword"></param>
        public void RemoveInvalidPassword(string invalidPassword)
        {
            if (AccessCodeEditor != null)
            {
                AccessCodeEditor.RemoveInvalidPassword(invalidPassword);
            }
        }

        protected override void IsEnabledChanged()
        {
            base.IsEnabledChanged();

            // The children follow the parameter both ways, so re-enabling unlocks them again.
            // To ensure update on UI
            AccessibleGroups.Groups.ToList().ForEach(x => x.IsEnabled = base.IsEnabled);
            FirstFunctionKeys.Groups.ToList().ForEach(x => x.IsEnabled = base.IsEnabled);

            // The editor is driven directly, as SetCodes enabled it unconditionally.
            AccessCodeEditor.IsEnabled = base.IsEnabled;
        }

        public override void Cleanup()
        {
            base.Cleanup();

            if (AccessCodeEditor != null)
            {
                // Removing through a new delegate instance works because delegates compare equal
                // by target and method.
                AccessCodeEditor.OnCodeChanged -= new CodeChangeDelegate(CodeHasChanged);
            }
            FirstFunctionKeys.ValueChanged -= new ValueChangedDelegate(ValueChangedRaised);
            AccessibleGroups.ValueChanged -= new ValueChangedDelegate(ValueChangedRaised);
        }

        private void ValueChangedRaised(object source, object lastValue, object newValue)
        {
            // Adapter so the children's ValueChanged, whose values are ignored, lands in the same
            // notification path.
            ValueHasChanged();
        }

        /// <summary>
        /// Old and new values are passed as null, so listeners learn only that something changed,
        /// not what.
        /// </summary>
        private void ValueHasChanged()
        {
            if (!m_IsLoading && ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Method triggered when the code is changed.
        /// </summary>
        /// <param name="lastValue">Old value</param>
        /// <param name="newValue">New value</param>
        protected virtual void CodeHasChanged(object source, string lastValue, string newValue)
        {
            // Acts only when the code goes from empty or null to non-empty, for example "" to
            // "1234"; changing "1234" to "5678" or clearing it leaves activation and checks as
            // they are. The first entry sets the state to Active and checks every accessible group
            // and every first function key.
            if (string.IsNullOrEmpty(lastValue) && !string.IsNullOrEmpty(newValue))
            {
                ActivationState = (int)AlarmSystemFunctionState.Active;
                m_AccessibleGroupsCollection.ToList().ForEach(x => x.IsChecked = true);
                m_FirstFunctionKeysCollection.ToList().ForEach(x => x.IsChecked = true);
            }

            // Any code change, including the cases above, is reported to listeners.
            ValueHasChanged();
        }

        /// <summary>
        /// Refreshes every culture-dependent text; m_IsLoading mutes ValueChanged throughout, since
        /// rebuilding the choices and restoring the selection are not user edits.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(System.Globalization.CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);
            m_IsLoading = true;
            m_IsUserAction = false;

            foreach (CheckItemValueViewModel key in m_FirstFunctionKeysCollection)
            {
                // Key.Index holds the key's byte value, so the label is looked up again in the new
                // culture.
                key.Text = UpdateKeyTitleHeader(key.Index);
            }

            // SetActivation resets the selection from the wrapped code, so the user's current
            // choice is kept here and put back afterwards.
            int lastValue = ActivationState;
            SetActivation();
            ActivationState = lastValue;
            AccessCodeEditor.CurrentLabel = LocalizationStrings.SetMasterCode;

            m_IsLoading = false;
            m_IsUserAction = true;
        }

        #endregion

        #region IEditableObject

        /// <summary>
        /// Starts the edit on the three children before snapshotting the local fields.
        /// </summary>
        public override void BeginEdit()
        {
            AccessCodeEditor.BeginEdit();
            AccessibleGroups.BeginEdit();
            FirstFunctionKeys.BeginEdit();

            m_ActivationStateCopy = ActivationState;
            // The raw field is copied, not IsActiveAccess, so a disabled parameter does not record
            // the flag as false.
            m_IsActiveAccessCopy = m_IsActiveAccess;
            m_IdentificationNumberCopy = IdentificationNumber;
        }

        public override void CancelEdit()
        {
            AccessCodeEditor.CancelEdit();
            AccessibleGroups.CancelEdit();
            FirstFunctionKeys.CancelEdit();

            // Restored through the properties so bindings are notified and ActivationState raises
            // ValueHasChanged.
            ActivationState = m_ActivationStateCopy;
            IsActiveAccess = m_IsActiveAccessCopy;
            IdentificationNumber = m_IdentificationNumberCopy;
        }

        /// <summary>
        /// Commits by retaking the snapshots, so a later CancelEdit returns to this point rather
        /// than to BeginEdit's.
        /// </summary>
        public override void EndEdit()
        {
            AccessCodeEditor.EndEdit();
            AccessibleGroups.EndEdit();
            FirstFunctionKeys.EndEdit();

            m_ActivationStateCopy = ActivationState;
            m_IsActiveAccessCopy = m_IsActiveAccess;
            m_IdentificationNumberCopy = IdentificationNumber;
        }

        #endregion
    }

    /// <summary>
    /// Abstract class used to synchronize hand badge when a new device is selected in the combobox
    /// </summary>
    internal abstract class HandBadgeParameterViewModel : GenericCodeParameterViewModel
    {
        #region Constructor

        /// <summary>
        /// Passes every argument through unchanged and adds no behaviour.
        /// </summary>
        protected HandBadgeParameterViewModel(string title, string description, AlarmSystemServiceCode genericCode, string validationString, int charNumber, IAlarmSystemDeviceBo alarmSystem, IDeviceWithServiceCodes deviceWithGenericCodes, int maximumCharNumber, IList<NumberFunctionKeyExtended> availableFunctionKeys)
            : base(title, description, genericCode, validationString, charNumber, alarmSystem, deviceWithGenericCodes, maximumCharNumber, availableFunctionKeys)
        {
        }

        #endregion
    }

    /// <summary>
    /// Abstract class used to synchronize proxy badge when a new device is selected in the combobox
    /// </summary>
    internal abstract class ProxyBadgeParameterViewModel : GenericCodeParameterViewModel
    {
        #region Constructor

        /// <summary>
        /// Passes every argument through unchanged and adds no behaviour.
        /// </summary>
        protected ProxyBadgeParameterViewModel(string title, string description, AlarmSystemServiceCode genericCode, string validationString, int charNumber, IAlarmSystemDeviceBo alarmSystem, IDeviceWithServiceCodes deviceWithGenericCodes, int maximumCharNumber, IList<NumberFunctionKeyExtended> availableFunctionKeys)
            : base(title, description, genericCode, validationString, charNumber, alarmSystem, deviceWithGenericCodes, maximumCharNumber, availableFunctionKeys)
        {
        }
        #endregion
    }

    /// <summary>
    /// Abstract class used to synchronize service code when a new device is selected in the combobox
    /// </summary>
    internal abstract class ServiceCodeParameterViewModel : GenericCodeParameterViewModel
    {
        #region Constants

        /// <summary>
        /// 0 and 255 count as an unassigned identification number; CodeHasChanged replaces them
        /// with the first free number from 1 to 32.
        /// </summary>
        private const int IDENTIFICATION_NUMBER_FIRST_DEFAULT_VALUE = 0;
        private const int IDENTIFICATION_NUMBER_SECOND_DEFAULT_VALUE = 255;
        private const int IDENTIFICATION_NUMBER_LOWER_SELECTABLE_VALUE = 1;
        private const int IDENTIFICATION_NUMBER_HIGHER_SELECTABLE_VALUE = 32;

        #endregion

        #region Members

        /// <summary>
        /// Numbers taken by other codes; used to find a free number and passed to the change
        /// dialog. Set by the constructor when a code is supplied and replaced by
        /// UpdateIdentificationNumberTakenValues.
        /// </summary>
        private IList<byte> m_GenericCodesIdentificationNumberTakenValues;

        private DelegateCommand m_ChangeIdentificationNumberCommand;

        private ChangeServiceCodeIdentificationNumberViewModel m_ChangeIdentificationNumberPopup;

        /// <summary>
        /// Set once a code is first entered; CancelEdit restores it from the copy taken by
        /// BeginEdit or EndEdit.
        /// </summary>
        private bool m_IsServiceCodeSessionCreated;

        private bool m_IsServiceCodeSessionCreatedCopy;

        #endregion

        #region Properties

        public bool IsServiceCodeSessionCreated
        {
            get
            {
                return m_IsServiceCodeSessionCreated;
            }
            set
            {
                if (m_IsServiceCodeSessionCreated != value)
                {
                    m_IsServiceCodeSessionCreated = value;

                    RaisePropertyChanged(() => IsServiceCodeSessionCreated);
                }
            }
        }

        /// <summary>
        /// Command to change the global identification number.
        /// </summary>
        public DelegateCommand ChangeIdentificationNumberCommand
        {
            get
            {
                // Created lazily on first read and reused afterwards.
                if (m_ChangeIdentificationNumberCommand == null)
                {
                    m_ChangeIdentificationNumberCommand = new DelegateCommand(OnChangeIdentificationNumberCommand);
                }
                return m_ChangeIdentificationNumberCommand;
            }
        }
        #endregion

        /// <summary>
        /// Abstract constructor
        /// </summary>
        /// <param name="title"></param>
        /// <param name="description"></param>
        /// <param name="genericCode"></param>
        protected ServiceCodeParameterViewModel(string title, string description, AlarmSystemServiceCode genericCode, string validationString, int charNumber, IAlarmSystemDeviceBo alarmSystem, IDeviceWithServiceCodes deviceWithGenericCodes, int maximumCharNumber, IList<byte> identificationNumberTakenValues, IList<NumberFunctionKeyExtended> availableFunctionKeys)
            : base(title, description, genericCode, validationString, charNumber, alarmSystem, deviceWithGenericCodes, maximumCharNumber, availableFunctionKeys)
        {
            m_IsUserAction = false;
            if (GenericCode != null)
            {
                // We set all users in a list, without the identification number of the current selected user
                m_GenericCodesIdentificationNumberTakenValues = identificationNumberTakenValues;
            }
            m_IsUserAction = true;
        }

        public void UpdateIdentificationNumberTakenValues(IList<byte> identificationNumberTakenValues)
        {
            m_GenericCodesIdentificationNumberTakenValues = identificationNumberTakenValues;
        }

        /// <summary>
        /// Does nothing when the number is unchanged. Otherwise it stores the number, raises
        /// ValueChanged with the old and new values, and publishes
        /// ServiceCodeIdentificationNumberChangeEvent with no payload on the UI thread.
        /// </summary>
        private void SetNewIdentificationNumber(byte newIdentificationNumber)
        {
            byte oldIdentificationNumber = IdentificationNumber;
            if (oldIdentificationNumber != newIdentificationNumber)
            {
                //Set to the new value
                IdentificationNumber = newIdentificationNumber;

                //We raise the property changed to update the valueChanged of the IsDirty detector
                if (ValueChanged != null)
                {
                    ValueChanged(this, oldIdentificationNumber, newIdentificationNumber);
                }

                // Notify all the device service code that an identification number has changed
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    EventAggregator.GetEvent<ServiceCodeIdentificationNumberChangeEvent>().Publish(null);
                });
            }
        }

        /// <summary>
        /// Returns the lowest number from 1 to 32 that is not taken, or 0 if all 32 are taken. For
        /// example, with 1, 2 and 4 taken it returns 3. The byte counter stops at 33, so it cannot
        /// wrap.
        /// </summary>
        private byte GetFirstAvailableIdentificationNumberValue()
        {
            byte firstAvailableValue = IDENTIFICATION_NUMBER_FIRST_DEFAULT_VALUE;

            //We look for the first free identification number in the selectable range
            for (byte i = IDENTIFICATION_NUMBER_LOWER_SELECTABLE_VALUE; i <= IDENTIFICATION_NUMBER_HIGHER_SELECTABLE_VALUE; i++)
            {
                if (!m_GenericCodesIdentificationNumberTakenValues.Contains(i))
                {
                    firstAvailableValue = i;
                    break;
                }
            }

            return firstAvailableValue;
        }

        public void OnChangeIdentificationNumberCommand()
        {
            // The popup is kept in a field so the close callback can read its SelectedItem, and is
            // dropped there afterwards.
            m_ChangeIdentificationNumberPopup = new ChangeServiceCodeIdentificationNumberViewModel(IdentificationNumber, m_GenericCodesIdentificationNumberTakenValues);
            DialogService.ShowModuleDialog(LocalizationStrings.ServiceCodesIdentificationNumberChange, "ChangeIdentificationNumberPopupView", OnIdentificationNumberChangedFinished, m_ChangeIdentificationNumberPopup);
        }

        private void OnIdentificationNumberChangedFinished(CustomDialogResult result)
        {
            // Only Ok applies the selection; any other result discards it.
            if (result == CustomDialogResult.Ok)
            {
                SetNewIdentificationNumber(m_ChangeIdentificationNumberPopup.SelectedItem);
            }

            m_ChangeIdentificationNumberPopup = null;
        }

        /// <summary>
        /// Runs the base reaction first, then, on the first entry of a code, gives the code a real
        /// number if it still has 0 or 255. For example, a code at 255 with 1 and 2 taken gets 3.
        /// If every number is taken the result is 0, which leaves a code at 0 unchanged.
        /// </summary>
        protected override void CodeHasChanged(object source, string lastValue, string newValue)
        {
            base.CodeHasChanged(source, lastValue, newValue);

            if (string.IsNullOrEmpty(lastValue) && !string.IsNullOrEmpty(newValue))
            {
                if (IdentificationNumber == IDENTIFICATION_NUMBER_FIRST_DEFAULT_VALUE || IdentificationNumber == IDENTIFICATION_NUMBER_SECOND_DEFAULT_VALUE)
                {
                    byte firstAvailableValue = GetFirstAvailableIdentificationNumberValue();
                    SetNewIdentificationNumber(firstAvailableValue);
                }

                // toggle is used to notify if the identification number for a session can be changed
                // so here we know that it will be changed but we won't update this value
                IsServiceCodeSessionCreated = true;
            }
        }

        #region IEditableObject

        /// <summary>
        /// Adds the session flag to the snapshot taken by the base.
        /// </summary>
        public override void BeginEdit()
        {
            base.BeginEdit();
            m_IsServiceCodeSessionCreatedCopy = IsServiceCodeSessionCreated;
        }

        /// <summary>
        /// Restores the session flag after the base restores its own state.
        /// </summary>
        public override void CancelEdit()
        {
            base.CancelEdit();
            IsServiceCodeSessionCreated = m_IsServiceCodeSessionCreatedCopy;
        }

        /// <summary>
        /// Commits the session flag alongside the base's snapshots.
        /// </summary>
        public override void EndEdit()
        {
            base.EndEdit();
            m_IsServiceCodeSessionCreatedCopy = IsServiceCodeSessionCreated;
        }

        #endregion
    }
    #endregion
}
