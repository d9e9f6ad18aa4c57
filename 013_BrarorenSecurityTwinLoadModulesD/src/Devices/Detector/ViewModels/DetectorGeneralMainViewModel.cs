/*
 * Builds and manages the general settings page of a detector connected to an alarm system.
 * Initialize reads each setting from the alarm system into a parameter view model, collects them
 * in Parameters, disables them when the session is not connected or the detector is not loaded,
 * then starts editing and forwards their changes through ValueChanged. Apply commits every edit
 * and writes each non-null, in-bounds parameter back to the alarm system; Cancel rolls the edits
 * back. The four main settings exist only for intrusion detectors, and the handbadge setting only
 * for alarm systems that pass the chain of casts to the 1103, 2103 and 3103 types. Initialize must
 * run before Apply, since Apply uses m_Detector and m_AlarmSystem without null checks.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Core.ViewModels.ObservableDictionary;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorGeneralMainViewModel : CommonDeviceViewModel
    {
        #region Fields

        private IDetectorDeviceBo m_Detector;
        private IAlarmSystemDeviceBo m_AlarmSystem;
        private bool m_IsIntrusion;
        private BaseConfigurationParameterViewModel m_TimedDetector;
        private BaseConfigurationParameterViewModel m_Handbadge;
        private BaseConfigurationParameterViewModel m_Ejection;
        private BaseConfigurationParameterViewModel m_ChimeFunction;
        /// <summary>
        /// Zone names filled by InitializeGroupsNames when the allocation zone parameter is built.
        /// </summary>
        private ObservableDictionary<int, string> m_GroupsNames;
        private BaseConfigurationParameterViewModel m_AllocationZone;

        #endregion Fields

        #region Properties

        public bool IsIntrusion
        {
            get
            {
                return m_IsIntrusion;
            }
            set
            {
                // Raises PropertyChanged only on a real change, so assigning the same value again
                // does not notify bindings.
                if (m_IsIntrusion != value)
                {
                    m_IsIntrusion = value;
                    base.RaisePropertyChanged(() => IsIntrusion);
                }
            }
        }

        /// <summary>
        /// Invoked with this view model as source and null old and new values whenever any
        /// parameter reports a change.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        public BaseConfigurationParameterViewModel TimedDetector
        {
            get
            {
                return m_TimedDetector;
            }
        }

        public BaseConfigurationParameterViewModel AllocationZone
        {
            get
            {
                return m_AllocationZone;
            }
        }

        public BaseConfigurationParameterViewModel Handbadge
        {
            get
            {
                return m_Handbadge;
            }
        }

        #endregion Properties

        #region Methods

        public DetectorGeneralMainViewModel()
        {
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            m_GroupsNames = new ObservableDictionary<int, string>();
        }

        /// <summary>
        /// Both arguments must be non-null, or no parameter is built and Parameters stays empty.
        /// </summary>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IDetectorDeviceBo detector)
        {
            m_Detector = detector;
            m_AlarmSystem = alarmSystem;

            if ((m_Detector != null) && (m_AlarmSystem != null))
            {
                IsIntrusion = m_AlarmSystem.GetConnectedDetectorIsIntrusion(m_Detector.DeviceIndex);
                // Non-intrusion detectors get no parameters here. Their parameter fields stay
                // null, and the later Apply, culture and handbadge steps skip them through their
                // null checks.
                if (IsIntrusion)
                {
                    var title = LocalizationStrings.AllocationZone;
                    var description = LocalizationStrings.AllocationZoneDescription;
                    m_AllocationZone = InstantiateParameter(title, description, () =>
                     {
                         var nbOfZone = m_AlarmSystem.WorkingZonesNumber;
                         InitializeGroupsNames(nbOfZone, m_GroupsNames);
                         // The stored zone is 1-based, and GetCurrentAssociatedZone converts the
                         // selected index back with +1.
                         return InitializeActiveGroup(m_AlarmSystem, m_AlarmSystem.GetConnectedDetectorAssociatedZone(m_Detector.DeviceIndex), nbOfZone, title, description);
                     });
                    Parameters.Add(m_AllocationZone);

                    title = LocalizationStrings.TimedDetector;
                    description = LocalizationStrings.TimedDetectorDescription;
                    m_TimedDetector = InstantiateParameter(title, description, () =>
                    {
                        return new DetectorDelayViewModel(title, description, m_AlarmSystem.GetConnectedDetectorDelay(m_Detector.DeviceIndex));
                    });
                    Parameters.Add(m_TimedDetector);

                    title = LocalizationStrings.Ejection;
                    description = LocalizationStrings.EjectionDescription;
                    m_Ejection = InstantiateParameter(title, description, () =>
                    {
                        return new DetectorEjectableViewModel(title, description, m_AlarmSystem.GetConnectedDetectorEjectable(m_Detector.DeviceIndex));
                    });
                    Parameters.Add(m_Ejection);

                    title = LocalizationStrings.ChimeFunction;
                    description = LocalizationStrings.ChimeFunctionDescription;
                    m_ChimeFunction = InstantiateParameter(title, description, () =>
                    {
                        return new FunctionStateViewModel(title, description, m_AlarmSystem.GetConnectedDetectorDoorbell(m_Detector.DeviceIndex));
                    });

                    Parameters.Add(m_ChimeFunction);

                    // The cast gives null for any other alarm system type, which makes the whole
                    // handbadge chain do nothing.
                    InitializeExtendedx1103(m_AlarmSystem as AlarmSystemDevice1103Bo);
                }

                // Runs after all parameters are added so that the connection and loaded checks
                // reach every one of them, including the handbadge.
                SetConnectionMode();

                // ToList is needed because IList has no ForEach. Each parameter enters edit mode
                // before its change handler is attached.
                Parameters.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    x.ValueChanged += OnValueChanged;
                });
            }
        }

        private void InitializeExtendedx1103(AlarmSystemDevice1103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                InitializeExtendedx2103(alarmSystem as AlarmSystemDevice2103Bo);
            }
        }

        private void InitializeExtendedx2103(AlarmSystemDevice2103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                InitializeExtendedx3103(alarmSystem as AlarmSystemDevice3103Bo);
            }
        }

        /// <summary>
        /// Adds the handbadge parameter only when the alarm system reports its visibility as Active
        /// for this detector.
        /// </summary>
        private void InitializeExtendedx3103(AlarmSystemDevice3103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                var title = LocalizationStrings.DetectorHandbadge;
                var description = LocalizationStrings.DetectorHandbadgeDescription;
                if (alarmSystem.GetConnectedDetectorAssociatedHandbadgeVisibility(m_Detector.DeviceIndex) == AlarmSystemFunctionState.Active)
                {
                    m_Handbadge = InstantiateParameter(title, description, () =>
                                    {
                                        return new FunctionStateViewModel(title, description,
                                                       alarmSystem.GetConnectedDetectorAssociatedHandbadge(m_Detector.DeviceIndex));
                                    });
                    // Enabled only when at least one service code allows handbadge and has a
                    // non-empty code. SetConnectionMode can still disable it later but never
                    // enables it.
                    m_Handbadge.IsEnabled = m_AlarmSystem.GetServiceCodes().Any(x => x.HandBadge && (!string.IsNullOrEmpty(x.Code)));
                    Parameters.Add(m_Handbadge);
                }
            }
        }

        /// <summary>
        /// ANDs the existing flag, so a parameter already disabled stays disabled. A parameter is
        /// left enabled only if it was enabled, the session is in connected mode and the detector
        /// is loaded.
        /// </summary>
        private void SetConnectionMode()
        {
            var isConnectionMode = CheckIfIsConnectedMode();
            var isLoaded = m_Detector != null && m_Detector.Loaded;
            Parameters.ToList().ForEach(x =>
            {
                x.IsEnabled = x.IsEnabled && isConnectionMode && isLoaded;
            });
        }

        /// <summary>
        /// The changed parameter and its old and new values are dropped; listeners only learn that
        /// something on this page changed.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged.Invoke(this, null, null);
            }
        }

        /// <summary>
        /// Refreshes the title and description of each parameter with the strings of the new
        /// culture.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateDefaultsLabels(m_AllocationZone, LocalizationStrings.AllocationZone,
                                        LocalizationStrings.AllocationZoneDescription);
            UpdateDefaultsLabels(m_TimedDetector, LocalizationStrings.TimedDetector,
                                        LocalizationStrings.TimedDetectorDescription);
            UpdateDefaultsLabels(m_Handbadge, LocalizationStrings.DetectorHandbadge,
                                        LocalizationStrings.DetectorHandbadgeDescription);
            UpdateDefaultsLabels(m_Ejection, LocalizationStrings.Ejection,
                                        LocalizationStrings.EjectionDescription);
            UpdateDefaultsLabels(m_ChimeFunction, LocalizationStrings.ChimeFunction,
                                        LocalizationStrings.ChimeFunctionDescription);
        }

        protected override void OnApplyEvent()
        {
            // All edits are committed before any value is written, so the view models already hold
            // the final choices when SelectedItem is read.
            Parameters.ToList().ForEach(x =>
            {
                x.EndEdit();
            });

            // A parameter flagged with an out-of-bounds error is not written, and the alarm system
            // keeps its previous value.
            if ((m_AllocationZone != null) && (m_AllocationZone.IsOutOfBoundsError == false))
            {
                byte associatedZone = GetCurrentAssociatedZone();

                m_AlarmSystem.SetConnectedDetectorAssociatedZone(m_Detector.DeviceIndex, associatedZone);
            }

            if ((m_TimedDetector != null) && (m_TimedDetector.IsOutOfBoundsError == false))
            {
                // The casts rely on Initialize having built these fields with the matching
                // concrete view model types.
                m_AlarmSystem.SetConnectedDetectorDelay(m_Detector.DeviceIndex, ((DetectorDelayViewModel)m_TimedDetector).SelectedItem);
            }

            if ((m_Ejection != null) && (m_Ejection.IsOutOfBoundsError == false))
            {
                m_AlarmSystem.SetConnectedDetectorEjectable(m_Detector.DeviceIndex, ((DetectorEjectableViewModel)m_Ejection).SelectedItem);
            }

            if ((m_ChimeFunction != null) && (m_ChimeFunction.IsOutOfBoundsError == false))
            {
                m_AlarmSystem.SetConnectedDetectorDoorbell(m_Detector.DeviceIndex, ((FunctionStateViewModel)m_ChimeFunction).SelectedItem);
            }

            // The handbadge value is written only when the alarm system passes all three casts and
            // the handbadge parameter was created.
            OnApplyEventExtendedx1103(m_AlarmSystem as AlarmSystemDevice1103Bo);
        }

        private void OnApplyEventExtendedx1103(AlarmSystemDevice1103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                OnApplyEventExtendedx2103(alarmSystem as AlarmSystemDevice2103Bo);
            }
        }

        private void OnApplyEventExtendedx2103(AlarmSystemDevice2103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                OnApplyEventExtendedx3103(alarmSystem as AlarmSystemDevice3103Bo);
            }
        }

        private void OnApplyEventExtendedx3103(AlarmSystemDevice3103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                if (m_Handbadge != null && (m_Handbadge.IsOutOfBoundsError == false))
                {
                    alarmSystem.SetConnectedDetectorAssociatedHandbadge(m_Detector.DeviceIndex, ((FunctionStateViewModel)m_Handbadge).SelectedItem);
                }
            }
        }

        /// <summary>
        /// Rolls back every parameter's edit; nothing is written to the alarm system.
        /// </summary>
        protected override void OnCancelEvent()
        {
            Parameters.ToList().ForEach(x =>
            {
                x.CancelEdit();
            });
        }

        /// <summary>
        /// Turns the selected radio index into a 1-based zone number. For example, index 2 with
        /// four items gives zone 3. It returns 0 when there is no allocation parameter, it has an
        /// out-of-bounds error, or the index is outside the items, such as -1.
        /// </summary>
        public byte GetCurrentAssociatedZone()
        {
            byte associatedZone = 0;

            if ((m_AllocationZone != null) && (m_AllocationZone.IsOutOfBoundsError == false))
            {
                var selectedIndex = ((RadioButtonManagerViewModel)m_AllocationZone).SelectedIndex;
                if ((selectedIndex >= 0) && (selectedIndex < ((RadioButtonManagerViewModel)m_AllocationZone).Items.Count))
                {
                    associatedZone = (byte)(selectedIndex + 1);
                }
            }

            return associatedZone;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Detaches the change handler before cleaning each parameter, so a cleaned parameter
            // no longer raises this page's ValueChanged.
            Parameters.ToList().ForEach(x =>
                {
                    x.ValueChanged -= OnValueChanged;
                    x.Cleanup();
                });
        }

        public override void Validate()
        {
            // The page counts as valid only as TestIsValid judges the whole Parameters list.
            m_ValidationSucceed = TestIsValid(Parameters);
        }

        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // Guarded by IsPrinting, so the parameters are disabled and prepared for printing only
            // on the first call.
            if (!IsPrinting)
            {
                if (Parameters != null)
                {
                    Parameters.ToList().ForEach(x =>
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

        #endregion Methods
    }
}
