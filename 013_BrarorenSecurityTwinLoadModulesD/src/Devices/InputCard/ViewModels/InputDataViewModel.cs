/*
 * Backs the settings page of an input card. After construction, Initialize must be called once
 * with the alarm system and the device. It builds one child view model per setting and puts it in
 * one of two lists. Parameters holds the relay authorisation and the wired entry programming, each
 * added only if the alarm system does not report it as not visible. Learning holds the zone
 * allocation and the detector delay, whose values are written back only while the wired entry
 * programming selects an intrusion mode. Apply, cancel, culture changes, validation, cleanup and
 * printing all walk both lists the same way.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.ObservableDictionary;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.ViewModels
{
    /// <summary>
    /// Keeps the children in typed fields as well as in the two lists, because applying and
    /// relabelling need the concrete child types.
    /// </summary>
    public class InputDataViewModel : CommonDeviceViewModel
    {
        #region Members

        #region Properties

        //! Only for Learning

        private bool m_IsIntrusion;

        //! End of Learning

        private InputCardDevice000Bo m_InputCardDevice;
        /// <summary>
        /// Source of every initial value and target of every write in OnApplyEvent; it is set only
        /// by Initialize.
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;
        /// <summary>
        /// Stays null when the alarm system hides this setting; each later use checks for null
        /// first.
        /// </summary>
        private BaseConfigurationParameterViewModel m_RelayAPAuthorisationViewModel;
        /// <summary>
        /// Its selected index drives IsIntrusion, which in turn decides whether the Learning values
        /// are written back.
        /// </summary>
        private BaseConfigurationParameterViewModel m_WiredEntryProgrammationViewModel;

        /// <summary>
        /// Created only when both Initialize arguments are non-null; it is cast to
        /// RadioButtonManagerViewModel when the values are applied.
        /// </summary>
        private BaseConfigurationParameterViewModel m_AllocationZoneViewModel;
        private BaseConfigurationParameterViewModel m_TimedDetectorViewModel;
        /// <summary>
        /// Filled with the group names inside the zone-allocation factory lambda, before the radio
        /// view model is built from it.
        /// </summary>
        private ObservableDictionary<int, string> m_GroupsNames;

        #endregion Properties

        #endregion Members

        #region Constructor(s)

        /// <summary>
        /// The lists and the dictionary are created here, so they are never null. If Initialize
        /// receives a null argument, the lists simply stay empty.
        /// </summary>
        public InputDataViewModel()
        {
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            Learning = new ObservableCollection<BaseConfigurationParameterViewModel>();
            m_GroupsNames = new ObservableDictionary<int, string>();
        }

        #endregion Constructor(s)
        #region Accessor(s)

        /// <summary>
        /// Raised by OnValueChanged with null old and new values, so a listener learns only that
        /// some child changed.
        /// </summary>
        public ValueChangedDelegate ValueChanged
        {
            get;
            set;
        }

        public IList<BaseConfigurationParameterViewModel> Parameters
        {
            get;
            private set;
        }

        public IList<BaseConfigurationParameterViewModel> Learning
        {
            get;
            private set;
        }

        //! Only for Learning

        public bool IsIntrusion
        {
            get
            {
                return m_IsIntrusion;
            }
            set
            {
                if (m_IsIntrusion != value)
                {
                    m_IsIntrusion = value;

                    // Raised only on a real change, so assigning the same value again notifies no
                    // one.
                    RaisePropertyChanged(() => IsIntrusion);
                }
            }
        }

        //! End of Learning

        #endregion Accessor(s)

        public void Initialize(IAlarmSystemDeviceBo alarmSystem, InputCardDevice000Bo inputCardDevice)
        {
            m_InputCardDevice = inputCardDevice;
            m_AlarmSystem = alarmSystem;

            // If either argument is null, no children are created. SetConnectionMode and the loops
            // below still run, over empty lists.
            if(m_InputCardDevice != null && m_AlarmSystem != null)
            {
                string sTitle;
                string sDescription;

                // Any visibility other than NotVisible counts as shown, so the setting is added to
                // Parameters.
                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.GetRelayAPAuthorisation()) != ParameterVisibility.NotVisible)
                {
                    sTitle = LocalizationStrings.APAuthorizationRelay;
                    sDescription = LocalizationStrings.APAuthorizationRelayDescription;

                    // The title and description are passed both to InstantiateParameter and into
                    // the lambda, which builds the view model from the alarm system's current
                    // value.
                    m_RelayAPAuthorisationViewModel =
                        InstantiateParameter(
                                sTitle,
                                sDescription,
                                () => new FunctionStateViewModel(sTitle, sDescription, m_AlarmSystem.GetRelayAPAuthorisation()));

                    Parameters.Add(m_RelayAPAuthorisationViewModel);
                }

                if (m_AlarmSystem.GetParameterVisibility<InputCardWiredEntryProgrammation>(x => x.GetWiredEntryProgrammation()) != ParameterVisibility.NotVisible)
                {
                    sTitle = LocalizationStrings.WiredEntryProgrammation;
                    sDescription = LocalizationStrings.WiredEntryProgrammationDescription;

                    m_WiredEntryProgrammationViewModel =
                        InstantiateParameter(
                                sTitle,
                                sDescription,
                                () => new WiredEntryProgrammationViewModel(sTitle, sDescription, m_AlarmSystem.GetWiredEntryProgrammation()));

                    // The handler is subscribed first and then called once by hand with the
                    // current SelectedIndex, so IsIntrusion reflects the loaded value before any
                    // user edit.
                    m_WiredEntryProgrammationViewModel.ValueChanged += OnWiredEntryProgrammationViewModelValueChange;
                    OnWiredEntryProgrammationViewModelValueChange(m_WiredEntryProgrammationViewModel, null, ((WiredEntryProgrammationViewModel)m_WiredEntryProgrammationViewModel).SelectedIndex);

                    Parameters.Add(m_WiredEntryProgrammationViewModel);
                }

                // Unlike the two parameters above, zone allocation and delay are created without a
                // visibility check.
                sTitle = LocalizationStrings.AllocationZone;
                sDescription = LocalizationStrings.AllocationZoneInputCardDescription;

                m_AllocationZoneViewModel
                     = InstantiateParameter(
                            sTitle,
                            sDescription,
                            () =>
                            {
                                // The zone count is read once and passed both to the group-name
                                // setup and to the radio view model, so the two stay consistent.
                                int workingZonesNumber = m_AlarmSystem.WorkingZonesNumber;

                                InitializeGroupsNames(workingZonesNumber, m_GroupsNames);

                                return InitializeActiveGroup(m_AlarmSystem, m_AlarmSystem.GetInputCardAssociatedZone(), workingZonesNumber, sTitle, sDescription);
                            });
                Learning.Add(m_AllocationZoneViewModel);


                sTitle = LocalizationStrings.TimedDetector;
                sDescription = LocalizationStrings.TimedDetectorInputCardDescription;

                m_TimedDetectorViewModel =
                        InstantiateParameter(
                                sTitle,
                                sDescription,
                                () => new DetectorDelayViewModel(sTitle, sDescription, m_AlarmSystem.GetInputCardDelay()));


                Learning.Add(m_TimedDetectorViewModel);
            }

            // This runs after the manual wired-entry call above, so its IsEnabled value replaces
            // the one that call set on the Learning items; IsIntrusion keeps its value.
            SetConnectionMode();

            // Each child opens an edit here. OnApplyEvent closes it with EndEdit and OnCancelEdit
            // with CancelEdit. Each child is also hooked so its changes are forwarded.
            Parameters.ToList().ForEach(x =>
            {
                x.BeginEdit();

                x.ValueChanged += OnValueChanged;
            });

            Learning.ToList().ForEach(x =>
            {
                x.BeginEdit();

                x.ValueChanged += OnValueChanged;
            });
        }

        #region Methods

        private void SetConnectionMode()
        {
            // The controls are enabled only if the base check reports a connected mode, the device
            // exists and it has been loaded; otherwise every child is disabled.
            bool bIsConnectionMode = CheckIfIsConnectedMode() && m_InputCardDevice != null && m_InputCardDevice.Loaded;

            Parameters.ToList().ForEach(x => x.IsEnabled = bIsConnectionMode);
            Learning.ToList().ForEach(x => x.IsEnabled = bIsConnectionMode);
        }

        /// <summary>
        /// The child's old and new values are dropped and nulls are forwarded instead.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        private void OnWiredEntryProgrammationViewModelValueChange(object source, object lastValue, object newValue)
        {
            // A value that is not an int is ignored, leaving IsIntrusion and the enabled state
            // unchanged.
            if (newValue is int)
            {
                switch ((int)newValue)
                {
                    // Indexes 1 to 4 are intrusion modes. For example, selecting 3 sets
                    // IsIntrusion and enables the Learning items, while 0 or 5 clears it and
                    // disables them.
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        IsIntrusion = true;

                        Learning.ToList().ForEach(x => x.IsEnabled = true);

                        break;
                    default:
                        IsIntrusion = false;

                        Learning.ToList().ForEach(x => x.IsEnabled = false);

                        break;
                }
            }
        }

        #endregion Methods

        #region Events Dispatcher

        /// <summary>
        /// Reloads every label from the current localisation strings; the order matches the field
        /// order and does not matter.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            string sTitle;
            string sDescription;

            sTitle = LocalizationStrings.APAuthorizationRelay;
            sDescription = LocalizationStrings.APAuthorizationRelayDescription;

            UpdateDefaultsLabels(m_RelayAPAuthorisationViewModel, sTitle, sDescription);

            sTitle = LocalizationStrings.WiredEntryProgrammation;
            sDescription = LocalizationStrings.WiredEntryProgrammationDescription;

            UpdateDefaultsLabels(m_WiredEntryProgrammationViewModel, sTitle, sDescription);

            sTitle = LocalizationStrings.AllocationZone;
            sDescription = LocalizationStrings.AllocationZoneInputCardDescription;

            UpdateDefaultsLabels(m_AllocationZoneViewModel, sTitle, sDescription);

            sTitle = LocalizationStrings.TimedDetector;
            sDescription = LocalizationStrings.TimedDetectorInputCardDescription;

            UpdateDefaultsLabels(m_TimedDetectorViewModel, sTitle, sDescription);
        }

        protected override void OnApplyEvent()
        {
            // Edits are ended on all children before any value is read and written back.
            Parameters.ToList().ForEach(x =>
            {
                x.EndEdit();
            });
            Learning.ToList().ForEach(x =>
            {
                x.EndEdit();
            });

            // A setting is written only if it was created and its value is not out of bounds;
            // otherwise the alarm system keeps its previous value.
            if (m_RelayAPAuthorisationViewModel != null
                && m_RelayAPAuthorisationViewModel.IsOutOfBoundsError == false)
            {
                m_AlarmSystem.SetRelayAPAuthorisation(((FunctionStateViewModel)m_RelayAPAuthorisationViewModel).SelectedItem);
            }

            if (m_WiredEntryProgrammationViewModel != null
                && m_WiredEntryProgrammationViewModel.IsOutOfBoundsError == false)
            {
                m_AlarmSystem.SetWiredEntryProgrammation(((WiredEntryProgrammationViewModel)m_WiredEntryProgrammationViewModel).SelectedItem);
            }

            // Learning

            if (IsIntrusion)
            {
                if (m_AllocationZoneViewModel != null
                && m_AllocationZoneViewModel.IsOutOfBoundsError == false)
                {
                    // The radio index is 0-based, while the stored zone is 1-based and 0 means
                    // none. With 4 items, index 2 is stored as 3; index -1 or 4 is stored as 0.
                    int nIndex = ((RadioButtonManagerViewModel)m_AllocationZoneViewModel).SelectedIndex;
                    byte byteSelectedIndex = 0; // <=> None.

                    if (nIndex >= 0 &&
                        nIndex < ((RadioButtonManagerViewModel)m_AllocationZoneViewModel).Items.Count)
                    {
                        byteSelectedIndex = (byte)(nIndex + 1);
                    }

                    m_AlarmSystem.SetInputCardAssociatedZone((byte)byteSelectedIndex);
                }

                if (m_TimedDetectorViewModel != null
                && m_TimedDetectorViewModel.IsOutOfBoundsError == false)
                {
                    m_AlarmSystem.SetInputCardDelay(((DetectorDelayViewModel)m_TimedDetectorViewModel).SelectedItem);
                }
            }

            // End of Learning
        }

        /// <summary>
        /// Reverts the pending edits of every child in both lists; nothing is written to the alarm
        /// system.
        /// </summary>
        protected override void OnCancelEvent()
        {
            Parameters.ToList().ForEach(x =>
            {
                x.CancelEdit();
            });

            Learning.ToList().ForEach(x =>
            {
                x.CancelEdit();
            });
        }

        #endregion Events Dispatcher

        public override void Validate()
        {
            // Validation succeeds only if both lists pass; the Learning list is checked even while
            // IsIntrusion is false.
            m_ValidationSucceed = TestIsValid(Parameters) && TestIsValid(Learning);
        }

        /// <summary>
        /// Unhooks the handlers that Initialize attached, so the children no longer call back into
        /// this view model.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            Parameters.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;

                x.Cleanup();
            });

            // The wired-entry handler is attached separately from OnValueChanged, so it has to be
            // removed separately.
            if (m_WiredEntryProgrammationViewModel != null)
            {
                m_WiredEntryProgrammationViewModel.ValueChanged -= OnWiredEntryProgrammationViewModelValueChange;
            }

            Learning.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;

                x.Cleanup();
            });
        }

        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // The IsPrinting flag makes this run only once; later calls do nothing, even with
            // different parameters.
            if (IsPrinting == false)
            {
                if (Parameters != null)
                {
                    Parameters.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            // Each child is disabled before it is switched to print mode, so the
                            // printed view cannot be edited.
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                if (Learning != null)
                {
                    Learning.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;

                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                IsPrinting = true;
            }
        }
    }
}
