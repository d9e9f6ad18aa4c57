/*
 * Builds the siren settings of an alarm system device as a list of parameter view models, writes
 * edited values back to the device object on apply, and drops them on cancel. Initialize must run
 * first. It stores the device and adds one view model to Parameters for each setting whose
 * visibility is not NotVisible. It enables them only in connected mode on a loaded device, then
 * opens an edit on each. Starting values come from private properties that read the device once
 * and cache the result. Each child change is forwarded through ValueChanged, and Cleanup detaches
 * those handlers and releases the children.
 */
using System.Linq;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using System;
using System.Linq.Expressions;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    public class SirenAlarmSystemViewModel : CommonAlarmSystemViewModel
    {
        /// <summary>
        /// Each of these fields stays null when the device reports its setting as NotVisible, and
        /// OnApplyEvent relies on that null to skip the setting.
        /// </summary>
        private BaseConfigurationParameterViewModel m_BellSoundingDelayViewModel = null;
        private BaseConfigurationParameterViewModel m_BellSoundingIntrusionDurationViewModel = null;
        private BaseConfigurationParameterViewModel m_SirenActivationZonesManagerViewModel = null;
        /// <summary>
        /// Check items of the siren activation zones, keyed by zone group. They are filled by
        /// InitializePartiallyActiveZones inside the zone parameter's factory, and the dictionary's
        /// values become the items of the CheckManagerViewModel.
        /// </summary>
        private IDictionary<NumberGroup, CheckItemValueViewModel> m_SirenActivationZonesViewModel = null;
        private BaseConfigurationParameterViewModel m_BellSoundingIntrusionTriggeredViewModel = null;
        private BaseConfigurationParameterViewModel m_BellSoundingPZInhibitionViewModel = null;
        private BaseConfigurationParameterViewModel m_BellSoundingAttenuatedPowerViewModel = null;

        /// <summary>
        /// Holds the parameters in the order Initialize adds them. Each loop over it works on a
        /// ToList copy, because IList has no ForEach.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        /// <summary>
        /// Raised with this view model as source and null for both values whenever any child
        /// parameter changes, so listeners learn only that an edit happened.
        /// </summary>
        public Infrastructure.Delegates.ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Null means not yet read. The first get copies the device value and later gets return the
        /// cache, so a change on the device after that first read is not seen here. The setter
        /// replaces the cache directly.
        /// </summary>
        private Nullable<int> m_BellSoundingDelay = null;
        private int BellSoundingDelay
        {
            get
            {
                if (!m_BellSoundingDelay.HasValue)
                {
                    m_BellSoundingDelay = m_AlarmSystem.BellSoundingDelay;
                }
                return m_BellSoundingDelay.Value;
            }
            set { m_BellSoundingDelay = value; }
        }

        /// <summary>
        /// The bounds come from device methods, are read once and cached like the value, and become
        /// the limits of the text box validator.
        /// </summary>
        private Nullable<int> m_BellSoundingDelayMin = null;
        private int BellSoundingDelayMin
        {
            get
            {
                if (!m_BellSoundingDelayMin.HasValue)
                {
                    m_BellSoundingDelayMin = m_AlarmSystem.BellSoundingDelayMin();
                }
                return m_BellSoundingDelayMin.Value;
            }
        }

        private Nullable<int> m_BellSoundingDelayMax = null;
        private int BellSoundingDelayMax
        {
            get
            {
                if (!m_BellSoundingDelayMax.HasValue)
                {
                    m_BellSoundingDelayMax = m_AlarmSystem.BellSoundingDelayMax();
                }
                return m_BellSoundingDelayMax.Value;
            }
        }

        /// <summary>
        /// Same read-once cache as BellSoundingDelay, for the intrusion sounding duration and its
        /// bounds below.
        /// </summary>
        private Nullable<int> m_BellSoundingIntrusionDuration = null;
        private int BellSoundingIntrusionDuration
        {
            get
            {
                if (!m_BellSoundingIntrusionDuration.HasValue)
                {
                    m_BellSoundingIntrusionDuration = m_AlarmSystem.BellSoundingIntrusionDuration;
                }
                return m_BellSoundingIntrusionDuration.Value;
            }
            set { m_BellSoundingIntrusionDuration = value; }
        }

        private Nullable<int> m_BellSoundingIntrusionDurationMin = null;
        private int BellSoundingIntrusionDurationMin
        {
            get
            {
                if (!m_BellSoundingIntrusionDurationMin.HasValue)
                {
                    m_BellSoundingIntrusionDurationMin = m_AlarmSystem.BellSoundingIntrusionDurationMin();
                }
                return m_BellSoundingIntrusionDurationMin.Value;
            }
        }

        private Nullable<int> m_BellSoundingIntrusionDurationMax = null;
        private int BellSoundingIntrusionDurationMax
        {
            get
            {
                if (!m_BellSoundingIntrusionDurationMax.HasValue)
                {
                    m_BellSoundingIntrusionDurationMax = m_AlarmSystem.BellSoundingIntrusionDurationMax();
                }
                return m_BellSoundingIntrusionDurationMax.Value;
            }
        }

        /// <summary>
        /// A null reference plays the role HasValue plays for the int caches, so assigning null
        /// through the setter makes the next get read the device again.
        /// </summary>
        private BinaryZoneContainer m_SirenActivationZone = null;
        private BinaryZoneContainer SirenActivationZone
        {
            get
            {
                if (m_SirenActivationZone == null) m_SirenActivationZone = m_AlarmSystem.SirenActivationZone;
                return m_SirenActivationZone;
            }
            set { m_SirenActivationZone = value; }
        }

        /// <summary>
        /// Same read-once cache for the three function states. A null backing field triggers the
        /// device read.
        /// </summary>
        private Nullable<AlarmSystemFunctionState> m_BellSoundingIntrusionTriggered = null;
        private AlarmSystemFunctionState BellSoundingIntrusionTriggered
        {
            get
            {
                if (!m_BellSoundingIntrusionTriggered.HasValue)
                {
                    m_BellSoundingIntrusionTriggered = m_AlarmSystem.BellSoundingIntrusionTriggered;
                }
                return m_BellSoundingIntrusionTriggered.Value;
            }
            set { m_BellSoundingIntrusionTriggered = value; }
        }

        private Nullable<AlarmSystemFunctionState> m_BellSoundingPZInhibition = null;
        private AlarmSystemFunctionState BellSoundingPZInhibition
        {
            get
            {
                if (!m_BellSoundingPZInhibition.HasValue)
                {
                    m_BellSoundingPZInhibition = m_AlarmSystem.BellSoundingPZInhibition;
                }
                return m_BellSoundingPZInhibition.Value;
            }
            set { m_BellSoundingPZInhibition = value; }
        }

        private Nullable<AlarmSystemFunctionState> m_BellSoundingAttenuatedPower = null;
        private AlarmSystemFunctionState BellSoundingAttenuatedPower
        {
            get
            {
                if (!m_BellSoundingAttenuatedPower.HasValue)
                {
                    m_BellSoundingAttenuatedPower = m_AlarmSystem.BellSoundingAttenuatedPower;
                }
                return m_BellSoundingAttenuatedPower.Value;
            }
            set { m_BellSoundingAttenuatedPower = value; }
        }

        /// <summary>
        /// Parameters is an ObservableCollection, so bound views see each Add made in Initialize.
        /// Both collections start empty, so Cleanup before Initialize loops over nothing.
        /// </summary>
        public SirenAlarmSystemViewModel()
        {
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            m_SirenActivationZonesViewModel = new Dictionary<NumberGroup, CheckItemValueViewModel>();
        }

        /// <summary>
        /// Builds the child view models from the device, then sets their enabled state, opens an
        /// edit on each and subscribes to their changes, in that order.
        /// </summary>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem)
        {
            m_AlarmSystem = alarmSystem;
            // With a null device no parameter is added, yet the steps after this block still run.
            // SetConnectionMode then has nothing to disable and the edit loop has no items.
            if (m_AlarmSystem != null)
            {
                string title;
                string description;

                // GetParameterVisibility picks the property by expression. The type argument is
                // byte for the two timing values, which OnApplyEvent writes back as bytes.
                if (m_AlarmSystem.GetParameterVisibility<byte>(x => x.BellSoundingDelay) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BellSoundingDelay;
                    description = LocalizationStrings.BellSoundingDelay;
                    // The text box starts at the cached BellSoundingDelay and is bounded by the
                    // cached min and max, with seconds as its unit label.
                    m_BellSoundingDelayViewModel = InstantiateParameter(title, description, () => new TextBoxIntegerValidatorViewModel(title, description, BellSoundingDelay, LocalizationStrings.Second, BellSoundingDelayMin, BellSoundingDelayMax));
                    Parameters.Add(m_BellSoundingDelayViewModel);
                }
                if (m_AlarmSystem.GetParameterVisibility<byte>(x => x.BellSoundingIntrusionDuration) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BellSoundingIntrusionDuration;
                    description = LocalizationStrings.BellSoundingIntrusionDuration;
                    m_BellSoundingIntrusionDurationViewModel = InstantiateParameter(title, description, () => new TextBoxIntegerValidatorViewModel(title, description, BellSoundingIntrusionDuration, LocalizationStrings.Second, BellSoundingIntrusionDurationMin, BellSoundingIntrusionDurationMax));
                    Parameters.Add(m_BellSoundingIntrusionDurationViewModel);
                }
                if (m_AlarmSystem.GetParameterVisibility<BinaryZoneContainer>(x => x.SirenActivationZone) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.SirenActivationZone;
                    description = LocalizationStrings.SirenActivationZone;
                    // The factory rebuilds the zone check items from the device's current zone
                    // container and working zone count before creating the manager. The manager
                    // therefore lists one item per entry the helper put in the dictionary.
                    m_SirenActivationZonesManagerViewModel = InstantiateParameter(title, description, () =>
                    {
                        InitializePartiallyActiveZones(m_AlarmSystem, m_AlarmSystem.SirenActivationZone, m_AlarmSystem.WorkingZonesNumber, m_SirenActivationZonesViewModel);
                        return new CheckManagerViewModel(title, description, m_SirenActivationZonesViewModel.Values.ToList());
                    });
                    Parameters.Add(m_SirenActivationZonesManagerViewModel);
                }
                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.BellSoundingIntrusionTriggered) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BellSoundingIntrusionTriggered;
                    description = LocalizationStrings.BellSoundingIntrusionTriggered;
                    m_BellSoundingIntrusionTriggeredViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, BellSoundingIntrusionTriggered));
                    Parameters.Add(m_BellSoundingIntrusionTriggeredViewModel);
                }
                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.BellSoundingPZInhibition) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BellSoundingPZInhibition;
                    description = LocalizationStrings.BellSoundingPZInhibition;
                    m_BellSoundingPZInhibitionViewModel = InstantiateParameter(title, description, () => new BellSoundingPZInhibitionViewModel(title, description, BellSoundingPZInhibition));
                    Parameters.Add(m_BellSoundingPZInhibitionViewModel);
                }
                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.BellSoundingAttenuatedPower) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BellSoundingAttenuatedPower;
                    // Unlike the other settings, this one takes a separate description string
                    // instead of repeating the title.
                    description = LocalizationStrings.BellSoundingAttenuatedPowerDescription;
                    m_BellSoundingAttenuatedPowerViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, BellSoundingAttenuatedPower));
                    Parameters.Add(m_BellSoundingAttenuatedPowerViewModel);
                }
            }
            // The enabled state is set over the complete list before BeginEdit and the handler
            // subscription.
            SetConnectionMode();
            Parameters.ToList().ForEach(x =>
            {
                // BeginEdit opens the edit that OnApplyEvent closes with EndEdit and OnCancelEvent
                // drops with CancelEdit. The change handler is attached after it.
                x.BeginEdit();
                x.ValueChanged += OnValueChanged;
            });
        }

        private void SetConnectionMode()
        {
            // Parameters stay disabled unless all three conditions hold. The null check comes
            // before Loaded, so a missing device yields false instead of a dereference.
            bool isConnectionMode = CheckIfIsConnectedMode() && m_AlarmSystem != null && m_AlarmSystem.Loaded;
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode);
        }

        /// <summary>
        /// Rebuilds the labels in the new language. A parameter hidden at Initialize is null here,
        /// and one out of bounds is an OutOfBoundsErrorViewModel: neither gets the text box labels.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateTextBoxLabels(m_BellSoundingDelayViewModel as TextBoxIntegerValidatorViewModel, LocalizationStrings.BellSoundingDelay, LocalizationStrings.BellSoundingDelayDescription, LocalizationStrings.Second);
            UpdateTextBoxLabels(m_BellSoundingIntrusionDurationViewModel as TextBoxIntegerValidatorViewModel, LocalizationStrings.BellSoundingIntrusionDuration, LocalizationStrings.BellSoundingIntrusionDurationDescription, LocalizationStrings.Second);
            UpdateDefaultsLabels(m_SirenActivationZonesManagerViewModel, LocalizationStrings.SirenActivationZone, LocalizationStrings.SirenActivationZone);
            UpdateDefaultsLabels(m_BellSoundingIntrusionTriggeredViewModel, LocalizationStrings.BellSoundingIntrusionTriggered, LocalizationStrings.BellSoundingIntrusionTriggered);
            UpdateDefaultsLabels(m_BellSoundingPZInhibitionViewModel, LocalizationStrings.BellSoundingPZInhibition, LocalizationStrings.BellSoundingPZInhibition);
            UpdateDefaultsLabels(m_BellSoundingAttenuatedPowerViewModel, LocalizationStrings.BellSoundingAttenuatedPower, LocalizationStrings.BellSoundingAttenuatedPower);
        }

        protected override void OnApplyEvent()
        {
            // EndEdit runs on all parameters first. Then each visible setting that is not flagged
            // out of bounds is copied to the device, and a flagged one leaves the device value
            // unchanged.
            Parameters.ToList().ForEach(x => x.EndEdit());
            if (m_BellSoundingDelayViewModel != null && !m_BellSoundingDelayViewModel.IsOutOfBoundsError)
            {
                // byte.Parse accepts only integer text from 0 to 255, so "30" becomes 30. Larger
                // or negative text throws OverflowException and non-numeric text throws
                // FormatException, and neither is caught here.
                m_AlarmSystem.BellSoundingDelay = byte.Parse(((TextBoxIntegerValidatorViewModel)m_BellSoundingDelayViewModel).Value);
            }
            if (m_BellSoundingIntrusionDurationViewModel != null && !m_BellSoundingIntrusionDurationViewModel.IsOutOfBoundsError)
            {
                m_AlarmSystem.BellSoundingIntrusionDuration = byte.Parse(((TextBoxIntegerValidatorViewModel)m_BellSoundingIntrusionDurationViewModel).Value);
            }
            if (m_SirenActivationZonesManagerViewModel != null && !m_SirenActivationZonesManagerViewModel.IsOutOfBoundsError)
            {
                // The check groups are converted back into a BinaryZoneContainer, which replaces
                // the container held by the device object.
                m_AlarmSystem.SirenActivationZone = ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel)m_SirenActivationZonesManagerViewModel).Groups);
            }
            if (m_BellSoundingIntrusionTriggeredViewModel != null && !m_BellSoundingIntrusionTriggeredViewModel.IsOutOfBoundsError)
            {
                // SelectedItem is the state chosen in the view, written unchanged to the device
                // property.
                m_AlarmSystem.BellSoundingIntrusionTriggered = ((FunctionStateViewModel)m_BellSoundingIntrusionTriggeredViewModel).SelectedItem;
            }
            if (m_BellSoundingPZInhibitionViewModel != null && !m_BellSoundingPZInhibitionViewModel.IsOutOfBoundsError)
            {
                m_AlarmSystem.BellSoundingPZInhibition = ((FunctionStateViewModel)m_BellSoundingPZInhibitionViewModel).SelectedItem;
            }
            if (m_BellSoundingAttenuatedPowerViewModel != null && !m_BellSoundingAttenuatedPowerViewModel.IsOutOfBoundsError)
            {
                m_AlarmSystem.BellSoundingAttenuatedPower = ((FunctionStateViewModel)m_BellSoundingAttenuatedPowerViewModel).SelectedItem;
            }
        }

        protected override void OnCancelEvent()
        {
            // CancelEdit runs on every parameter. Nothing is written to the device, and the cached
            // properties keep their values.
            Parameters.ToList().ForEach(x => x.CancelEdit());
        }

        void OnValueChanged(object source, object lastValue, object newValue)
        {
            // The child's source and values are dropped. Listeners receive this view model and two
            // nulls, and nothing is raised when no handler is attached.
            if (ValueChanged != null) ValueChanged(this, null, null);
        }

        public override void Cleanup()
        {
            // Base cleanup runs first. Then each child is detached from OnValueChanged before its
            // own Cleanup, so no forwarded event from it reaches this view model.
            base.Cleanup();
            Parameters.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });

            // With these fields null, the null checks in OnApplyEvent skip these settings if apply
            // is raised after cleanup.
            m_BellSoundingIntrusionDurationViewModel = null;
            m_SirenActivationZonesManagerViewModel = null;
            m_BellSoundingIntrusionTriggeredViewModel = null;
            m_BellSoundingPZInhibitionViewModel = null;
            m_BellSoundingAttenuatedPowerViewModel = null;
        }

        public override void Validate()
        {
            // The result is stored in m_ValidationSucceed instead of being returned.
            m_ValidationSucceed = TestIsValid(Parameters);
        }

        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting makes this a one-time switch: later calls return without touching the
            // parameters.
            if (!IsPrinting)
            {
                if (Parameters != null) Parameters.ToList().ForEach(x =>
                {
                    if (x != null)
                    {
                        // Each non-null parameter is disabled and handed the same parameters
                        // dictionary.
                        x.IsEnabled = false;
                        x.SetAsPrintableViewModel(parameters);
                    }
                });
                IsPrinting = true;
            }
        }
    }
}
