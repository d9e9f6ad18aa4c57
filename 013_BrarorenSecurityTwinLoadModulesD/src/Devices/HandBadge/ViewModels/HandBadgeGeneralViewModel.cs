/*
 * Builds and manages the editable settings for one hand badge service code held by a parent
 * device. Initialize stores the alarm system, the parent device and the service code, then creates
 * parameter view models: activation and accessible groups, plus either two button code pickers
 * when the parent is an alarm system or a function-key check list when it is a 601 command device.
 * Each parameter is opened for editing, and its change event is forwarded through ValueChanged. On
 * apply, the committed values are written back to the service code, which is then stored into the
 * parent's service code list at its own index; cancel rolls the parameters back, and Cleanup
 * detaches the handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.HandBadge.ViewModels
{
    /// <summary>
    /// View model for the general page of a hand badge; it only holds useful state after Initialize
    /// has run with three non-null objects.
    /// </summary>
    public class HandBadgeGeneralViewModel : CommonDeviceViewModel
    {

        #region Constructor

        /// <summary>
        /// Only creates empty containers; no parameter exists until Initialize fills Parameters.
        /// </summary>
        public HandBadgeGeneralViewModel()
        {
            // Exposed to the view and walked by every cycle method (apply, cancel, validate,
            // print, cleanup), so each parameter added here takes part in all of them.
            this.Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();

			this.m_AccessibleGroupsTemp = new Dictionary <NumberGroup, CheckItemValueViewModel>();
			this.m_FirstFunctionKeysChecks = new Dictionary <NumberFunctionKeyExtended, CheckItemValueViewModel>();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Raised with this view model as source and null values whenever any child parameter
        /// reports a change; see OnValueChanged.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Can be called again for another badge: the list and both check dictionaries are cleared
        /// first, because the dictionary Add calls further down would throw on keys left over from
        /// an earlier call.
        /// </summary>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IDeviceWithServiceCodes motherDevice, AlarmSystemServiceCode handBadge)
        {
            this.Parameters.Clear();
            this.m_FirstFunctionKeysChecks.Clear();
            this.m_AccessibleGroupsTemp.Clear();

            m_AlarmSystem = alarmSystem;
            m_MotherDevice = motherDevice;
            m_HandBadge = handBadge;

            // If any of the three objects is null, Parameters stays empty and no change handlers
            // are attached, so the page shows nothing.
            if (this.m_HandBadge != null && this.m_MotherDevice != null && this.m_AlarmSystem != null)
            {
                // -------------------------------------------------------------------------------
                //  Activation
                // -------------------------------------------------------------------------------

                string title, description;

                title = Braroren.Security.TwinLoad.Localization.LocalizationStrings.Activation;
                description = Braroren.Security.TwinLoad.Localization.LocalizationStrings.HandbadgeActivationFunctionDesc;
                // The state passed in is read from the service code's Activated flag, so true maps
                // to Active and false to Inactive.
                this.m_ActivationFunction = this.InstantiateParameter(title, description,
                    () => new FunctionStateViewModel(title, description,
                        this.m_HandBadge.Activated ? AlarmSystemFunctionState.Active : AlarmSystemFunctionState.Inactive));
                this.Parameters.Add(this.m_ActivationFunction);

                // -------------------------------------------------------------------------------
                //  Accessible groups
                // -------------------------------------------------------------------------------

                title = Braroren.Security.TwinLoad.Localization.LocalizationStrings.HandbadgeAccessibleGroups;
                description = Braroren.Security.TwinLoad.Localization.LocalizationStrings.HandbadgeAccessibleGroupsDesc;
                // The factory fills m_AccessibleGroupsTemp first and then hands its values to the
                // check manager, so the items shown are those built by InitializeAccessibleGroups.
                this.m_AccessibleGroups = this.InstantiateParameter(title, description,
                    () =>
                    {
                        this.InitializeAccessibleGroups();
                        return new CheckManagerViewModel(title, description,
                            this.m_AccessibleGroupsTemp.Values.ToList(), false
                        );
                    });
                this.Parameters.Add(this.m_AccessibleGroups);

                // -------------------------------------------------------------------------------
                //  Buttons
                // -------------------------------------------------------------------------------

                if (this.m_MotherDevice is IAlarmSystemDeviceBo)
                {
                    // -------------------------------------------------------------------------------
                    //  Button 1
                    // -------------------------------------------------------------------------------

                    title = Braroren.Security.TwinLoad.Localization.LocalizationStrings.ServiceCodesHandbadgeButton1;
                    description = Braroren.Security.TwinLoad.Localization.LocalizationStrings.ServiceCodesHandbadgeButton1Desc;
                    // The last constructor argument is passed as true for both buttons.
                    this.m_FirstKeyGenericCode = this.InstantiateParameter(title, description,
                        () => new HandBadgeGenericCodeViewModel(title, description,
                            this.m_HandBadge.FirstKeyGenericCode, true)
                        );
                    this.Parameters.Add(this.m_FirstKeyGenericCode);

                    // -------------------------------------------------------------------------------
                    //  Button 2
                    // -------------------------------------------------------------------------------

                    title = Braroren.Security.TwinLoad.Localization.LocalizationStrings.ServiceCodesHandbadgeButton2;
                    description = Braroren.Security.TwinLoad.Localization.LocalizationStrings.ServiceCodesHandbadgeButton2Desc;
                    this.m_SecondKeyGenericCode = this.InstantiateParameter(title, description,
                        () => new HandBadgeGenericCodeViewModel(title, description,
                            this.m_HandBadge.SecondKeyGenericCode, true)
                        );
                    this.Parameters.Add(this.m_SecondKeyGenericCode);
                }

                // -------------------------------------------------------------------------------
                //  Function Keys module
                // -------------------------------------------------------------------------------

                else if (this.m_MotherDevice is CommandDevice601Bo)
                {
                    title = Braroren.Security.TwinLoad.Localization.LocalizationStrings.HandbadgeFirstFunctionKeys;
                    description = Braroren.Security.TwinLoad.Localization.LocalizationStrings.HandbadgeFirstFunctionKeysDesc;
                    m_FirstFunctionKeys = this.InstantiateParameter(title, description,
                        () =>
                        {
                            // The parent is passed again as CommandDevice601Bo; inside this branch
                            // the cast cannot yield null, since the type test above already
                            // passed.
                            this.InitializeFirstFunctionKeys(this.m_HandBadge.FirstFunctionKeys, this.m_FirstFunctionKeysChecks,
                                this.m_MotherDevice as CommandDevice601Bo);

                            return new CheckManagerViewModel(title, description,
                                this.m_FirstFunctionKeysChecks.Values.ToList(), false);
                        });
                    this.Parameters.Add(m_FirstFunctionKeys);
                }

                // -------------------------------------------------------------------------------
                //  Parameters initialisation
                // -------------------------------------------------------------------------------

				this.SetConnectionMode();

				// ToList walks a copy of the list; BeginEdit opens each parameter for editing so
				// that Apply can commit it with EndEdit or Cancel can undo it with CancelEdit.
				this.Parameters.ToList().ForEach(x =>
				{
					x.BeginEdit();
					x.ValueChanged += this.OnValueChanged;
				});
			}
        }

		#endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Builds one check item per function key that the command device exposes as read-write,
        /// keyed by its enum value, with the checked state taken from the service code content.
        /// Labels count only the visible keys: if keys 0 and 2 are read-write and key 1 is not, the
        /// items are labelled "1" and "2" but stored under enum values 0 and 2.
        /// </summary>
        private void InitializeFirstFunctionKeys(AlarmSystemServiceCodeFunctionKeys content, IDictionary <NumberFunctionKeyExtended, CheckItemValueViewModel> partiallyActiveZones, CommandDevice601Bo command)
        {
            // With no content or no command device, the dictionary stays empty and the check
            // manager gets no items.
            if (content != null && command != null)
            {
                // Control validity of the buttons
                int indexButton = 1;
                
                // Enum.GetValues yields the members sorted by value; each one is unboxed to int so
                // it can be tested against the cases in GetIsFunctionKeyConfigurationVisible.
                foreach (int value in Enum.GetValues(typeof(NumberFunctionKeyExtended)))
                {
                    bool isShow = this.GetIsFunctionKeyConfigurationVisible(value, command);

                    if (isShow)
                    {
                        // Turns the number back into the enum member by parsing its
                        // invariant-culture text.
                        NumberFunctionKeyExtended index = (NumberFunctionKeyExtended)Enum.Parse(typeof(NumberFunctionKeyExtended), value.ToString(CultureInfo.InvariantCulture));

                        CheckItemValueViewModel groupItem = new CheckItemValueViewModel(indexButton.ToString(CultureInfo.InvariantCulture), (byte)indexButton);
                        groupItem.IsChecked = content.GetValue(index);
                        // Add throws if the key is already present, which is why Initialize clears
                        // this dictionary beforehand.
                        partiallyActiveZones.Add(index, groupItem);
                        indexButton++;
                    }
                }
            }
        }

        /// <summary>
        /// Maps function key numbers 0 to 7 onto configuration parameters 1 to 8 and reports
        /// whether the command device shows that parameter as read-write. Any other number, a null
        /// command, or a visibility other than ReadWrite gives false.
        /// </summary>
        private bool GetIsFunctionKeyConfigurationVisible(int functionKey, CommandDevice601Bo command)
        {
            bool isVisible = false;

            if (command != null)
            {
                bool isVisibleCurrentParameter = false;

                switch (functionKey)
                {
                    case 0:
                        isVisibleCurrentParameter = command.GetParameterVisibility(x => x.FunctionKeyConfiguration1) == ParameterVisibility.ReadWrite;
                        break;

                    case 1:
                        isVisibleCurrentParameter = command.GetParameterVisibility(x => x.FunctionKeyConfiguration2) == ParameterVisibility.ReadWrite;
                        break;

                    case 2:
                        isVisibleCurrentParameter = command.GetParameterVisibility(x => x.FunctionKeyConfiguration3) == ParameterVisibility.ReadWrite;
                        break;

                    case 3:
                        isVisibleCurrentParameter = command.GetParameterVisibility(x => x.FunctionKeyConfiguration4) == ParameterVisibility.ReadWrite;
                        break;

                    case 4:
                        isVisibleCurrentParameter = command.GetParameterVisibility(x => x.FunctionKeyConfiguration5) == ParameterVisibility.ReadWrite;
                        break;

                    case 5:
                        isVisibleCurrentParameter = command.GetParameterVisibility(x => x.FunctionKeyConfiguration6) == ParameterVisibility.ReadWrite;
                        break;

                    case 6:
                        isVisibleCurrentParameter = command.GetParameterVisibility(x => x.FunctionKeyConfiguration7) == ParameterVisibility.ReadWrite;
                        break;

                    case 7:
                        isVisibleCurrentParameter = command.GetParameterVisibility(x => x.FunctionKeyConfiguration8) == ParameterVisibility.ReadWrite;
                        break;
                }

                isVisible = isVisibleCurrentParameter;
            }

            return isVisible;
        }

        /// <summary>
        /// Keeps a parameter enabled only if it already was enabled, the connection check passes
        /// and the parent device is loaded. A parameter disabled earlier stays disabled, because
        /// the current value is ANDed in.
        /// </summary>
        private void SetConnectionMode()
        {
            bool isConnectionMode = this.CheckIfIsConnectedMode();
            bool isLoaded = this.m_MotherDevice != null && this.m_MotherDevice.Loaded;

            this.Parameters.ToList().ForEach(x =>
            {
                x.IsEnabled = x.IsEnabled && isConnectionMode && isLoaded;
            });
        }

        /// <summary>
        /// Creates check items for the first WorkingZonesNumber group values, numbered from 1, each
        /// checked from the badge's group container and given the alarm system's group name as
        /// tooltip. For example, with WorkingZonesNumber 3, only the three lowest NumberGroup
        /// values get items, labelled "1" to "3".
        /// </summary>
        private void InitializeAccessibleGroups()
        {
            int maximumGroup = m_AlarmSystem.WorkingZonesNumber;

            // With no group container on the badge, no item is built and the check manager
            // receives an empty list.
            if (m_HandBadge.AccessibleGroups != null)
            {
                int currentGroup = 1;

                foreach (int value in Enum.GetValues(typeof (NumberGroup)))
                {
                    // As soon as the count passes the maximum, the method returns; with a maximum
                    // of zero or less, the very first value ends the loop.
                    if (currentGroup <= maximumGroup)
                    {
                        NumberGroup index = (NumberGroup) Enum.Parse(typeof (NumberGroup), value.ToString(CultureInfo.InvariantCulture));

                        CheckItemValueViewModel accessibleGroup = new CheckItemValueViewModel(currentGroup.ToString(CultureInfo.InvariantCulture), 
                            (byte)currentGroup);
                        accessibleGroup.IsChecked = m_HandBadge.AccessibleGroups.GetValue(index);
                        accessibleGroup.ToolTip = m_AlarmSystem.GetNameGroup(index);

                        // Add throws on a repeated key, so this relies on Initialize having
                        // cleared the dictionary.
                        m_AccessibleGroupsTemp.Add(index, accessibleGroup);

                        currentGroup++;
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }

		#region Event processing

		#region ValueChanged

		/// <summary>
		/// The child's source and values are dropped; listeners only learn that something changed
		/// on this page.
		/// </summary>
		void OnValueChanged(object source, object lastValue, object newValue)
		{
			if (this.ValueChanged != null)
			{
				this.ValueChanged(this, null, null);
			}
		}

		#endregion ValueChanged

		#endregion Event processing

		#endregion Private Methods

		#region ViewModelBase

		/// <summary>
		/// Reloads titles and descriptions from the localized strings after a culture change, field
		/// by field, using the same text pairs as Initialize.
		/// </summary>
		protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
		{
			this.UpdateDefaultsLabels(this.m_ActivationFunction, Braroren.Security.TwinLoad.Localization.LocalizationStrings.Activation,
				Braroren.Security.TwinLoad.Localization.LocalizationStrings.HandbadgeActivationFunctionDesc);

			this.UpdateDefaultsLabels(this.m_AccessibleGroups, Braroren.Security.TwinLoad.Localization.LocalizationStrings.HandbadgeAccessibleGroups,
				Braroren.Security.TwinLoad.Localization.LocalizationStrings.HandbadgeAccessibleGroupsDesc);

			this.UpdateDefaultsLabels(this.m_FirstKeyGenericCode, Braroren.Security.TwinLoad.Localization.LocalizationStrings.ServiceCodesHandbadgeButton1,
				Braroren.Security.TwinLoad.Localization.LocalizationStrings.ServiceCodesHandbadgeButton1Desc);

			this.UpdateDefaultsLabels(this.m_SecondKeyGenericCode, Braroren.Security.TwinLoad.Localization.LocalizationStrings.ServiceCodesHandbadgeButton2,
				Braroren.Security.TwinLoad.Localization.LocalizationStrings.ServiceCodesHandbadgeButton2Desc);

			this.UpdateDefaultsLabels(this.m_FirstFunctionKeys, Braroren.Security.TwinLoad.Localization.LocalizationStrings.HandbadgeFirstFunctionKeys,
				Braroren.Security.TwinLoad.Localization.LocalizationStrings.HandbadgeFirstFunctionKeysDesc);
		}

		#region Cycle management

		#region Apply

		/// <summary>
		/// Apply path: EndEdit commits each parameter first, so the values read below are the
		/// committed ones.
		/// </summary>
		protected override void OnApplyEvent()
        {
            this.Parameters.ToList().ForEach(x => x.EndEdit());

            // A field is written back only when its parameter exists and reports no out-of-bounds
            // error; otherwise the badge keeps its previous value. The casts depend on the
            // concrete types created by the factories in Initialize.
            if (this.m_ActivationFunction != null && !this.m_ActivationFunction.IsOutOfBoundsError)
            {
                this.m_HandBadge.Activated = ((FunctionStateViewModel)this.m_ActivationFunction).SelectedItem == 
                    AlarmSystemFunctionState.Active;
            }

            if (this.m_AccessibleGroups != null && !this.m_AccessibleGroups.IsOutOfBoundsError)
            {
                // The checked state of the group items is converted into the badge's group
                // container.
                this.m_HandBadge.AccessibleGroups = this.ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel)
                    this.m_AccessibleGroups).Groups);
            }

            if (this.m_FirstKeyGenericCode != null && !this.m_FirstKeyGenericCode.IsOutOfBoundsError)
            {
                this.m_HandBadge.FirstKeyGenericCode = ((HandBadgeGenericCodeViewModel)
                    this.m_FirstKeyGenericCode).SelectedItem;
            }

            if (this.m_SecondKeyGenericCode != null && !this.m_SecondKeyGenericCode.IsOutOfBoundsError)
            {
                this.m_HandBadge.SecondKeyGenericCode = ((HandBadgeGenericCodeViewModel)
                    this.m_SecondKeyGenericCode).SelectedItem;
            }

            if (this.m_FirstFunctionKeys != null && !this.m_FirstFunctionKeys.IsOutOfBoundsError)
            {
                // The check items go through the same conversion as the groups, and its Content is
                // wrapped into a new function-keys object.
                m_HandBadge.FirstFunctionKeys = new AlarmSystemServiceCodeFunctionKeys
                    (this.ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel)
                    this.m_FirstFunctionKeys).Groups).Content);
            }

            // The changed badge is written into a copy of the parent's service code array at
            // ServiceCodeIndex, and the whole list is handed back to the parent. An index outside
            // the array throws IndexOutOfRangeException, and a null parent or badge throws before
            // that.
            AlarmSystemServiceCode[] codes = this.m_MotherDevice.GetServiceCodes().ToArray();
            codes[this.m_HandBadge.ServiceCodeIndex] = this.m_HandBadge;

            this.m_MotherDevice.SetServiceCodes(codes.ToList());
        }

        #endregion Apply

        #region Cancel

        protected override void OnCancelEvent()
        {
            // Undoes uncommitted edits on every parameter; the badge object is left unchanged.
            this.Parameters.ToList().ForEach(x => x.CancelEdit());
        }

        #endregion Cancel

        #endregion Cycle management

		#region Clean

		/// <summary>
		/// Detaching OnValueChanged stops cleaned-up children from raising this view model's
		/// ValueChanged.
		/// </summary>
		public override void Cleanup()
		{
			base.Cleanup();
			this.Parameters.ToList().ForEach(x =>
			{
				x.ValueChanged -= this.OnValueChanged;
				x.Cleanup();
			});
		}

		#endregion Clean

		#region Validate

		public override void Validate()
        {
            // The result is only stored here; it covers every parameter in the list.
            this.m_ValidationSucceed = TestIsValid(this.Parameters);
        }

        #endregion Validate

        #region Printable

        /// <summary>
        /// Runs once: later calls do nothing while IsPrinting stays true. Each parameter is
        /// disabled before it is switched to printable form.
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            if (!this.IsPrinting)
            {
                if (this.Parameters != null)
                    this.Parameters.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });

                this.IsPrinting = true;
            }
        }

		#endregion Printable

		#endregion ViewModelBase

		#region Fields

		/// <summary>
		/// Set by Initialize and read by the group builder, where WorkingZonesNumber gives the
		/// group count and GetNameGroup gives the tooltips.
		/// </summary>
		IAlarmSystemDeviceBo m_AlarmSystem;
        /// <summary>
        /// The service code being edited; Apply writes its fields and stores it back into the
        /// parent's list.
        /// </summary>
        AlarmSystemServiceCode m_HandBadge;
        /// <summary>
        /// The parent that owns the service code list; its runtime type decides which key
        /// parameters Initialize creates.
        /// </summary>
        IDeviceWithServiceCodes m_MotherDevice;
		BaseConfigurationParameterViewModel m_ActivationFunction;
        BaseConfigurationParameterViewModel m_AccessibleGroups;
        BaseConfigurationParameterViewModel m_FirstKeyGenericCode;
        BaseConfigurationParameterViewModel m_SecondKeyGenericCode;
        BaseConfigurationParameterViewModel m_FirstFunctionKeys;
        /// <summary>
        /// Group check items keyed by group, refilled by InitializeAccessibleGroups and emptied by
        /// Initialize.
        /// </summary>
        IDictionary<NumberGroup, CheckItemValueViewModel> m_AccessibleGroupsTemp;
		/// <summary>
		/// Function-key check items keyed by key value, filled by InitializeFirstFunctionKeys and
		/// emptied by Initialize.
		/// </summary>
		IDictionary<NumberFunctionKeyExtended, CheckItemValueViewModel> m_FirstFunctionKeysChecks;

		#endregion Fields
	}
}
