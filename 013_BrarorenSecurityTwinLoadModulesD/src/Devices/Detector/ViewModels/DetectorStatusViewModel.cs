/*
 * Shows a detector's status flags (inhibition, power supply 1, self-monitoring, default radio and
 * SD card anomalies, ejection), read from the alarm system it belongs to. Initialize stores the
 * alarm system and detector, records the printing mode, then sets IsEnabled from the
 * connected-mode check and the detector's Loaded flag. Only when IsEnabled is true does it query
 * the alarm system for each flag, keyed by the detector's DeviceIndex. Every setter raises a
 * change notification only when the value actually changes. Until Initialize succeeds, all flags
 * keep their default of false.
 */
using System.Linq.Expressions;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels {
    /// <summary>
    ///     Provide detector status properties.
    /// </summary>
    public class DetectorStatusViewModel : CommonDeviceViewModel {
        #region Fields

        /// <summary>
        /// Set only through SetConnectionMode during Initialize; gates whether the status flags are
        /// refreshed at all.
        /// </summary>
        private bool m_IsEnabled;
        /// <summary>
        /// May be null, in which case IsEnabled becomes false and no status is read.
        /// </summary>
        private IDetectorDeviceBo m_Detector;
        private IAlarmSystemDeviceBo m_AlarmSystem;
        private bool m_Inhibited;
        private bool m_PowerSupply1Anomaly;
        private bool m_SelfMonitoringAnomaly;
        private bool m_DefaultRadioAnomaly;
        private bool m_SdCardAnomaly;
        private bool m_Ejected;

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets a value indicating whether detector properties are loaded.
        /// </summary>
        public bool IsEnabled {
            get { return m_IsEnabled; }
            set {
                // Comparing first avoids raising PropertyChanged when the value is unchanged, so
                // re-initializing with the same state notifies nothing.
                if (m_IsEnabled != value) {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }

        /// <summary>
        ///     Gets detector inhibited state.
        /// </summary>
        public bool Inhibited {
            get { return m_Inhibited; }
            // Private setters on the status flags mean only Initialize can change them.
            private set { if (m_Inhibited != value) { m_Inhibited = value; RaisePropertyChanged(() => Inhibited); } }
        }

        /// <summary>
        ///     Gets power supply 1 anomaly value.
        /// </summary>
        public bool PowerSupply1Anomaly {
            get { return m_PowerSupply1Anomaly; }
            private set { if (m_PowerSupply1Anomaly != value) { m_PowerSupply1Anomaly = value; RaisePropertyChanged(() => PowerSupply1Anomaly); } }
        }

        /// <summary>
        ///     Gets self monitoring anomaly value.
        /// </summary>
        public bool SelfMonitoringAnomaly {
            get { return m_SelfMonitoringAnomaly; }
            private set { if (m_SelfMonitoringAnomaly != value) { m_SelfMonitoringAnomaly = value; RaisePropertyChanged(() => SelfMonitoringAnomaly); } }
        }

        /// <summary>
        ///     Gets default radio anomaly value.
        /// </summary>
        public bool DefaultRadioAnomaly {
            get { return m_DefaultRadioAnomaly; }
            private set { if (m_DefaultRadioAnomaly != value) { m_DefaultRadioAnomaly = value; RaisePropertyChanged(() => DefaultRadioAnomaly); } }
        }

        /// <summary>
        ///     Gets SD card anomaly value.
        /// </summary>
        public bool SdCardAnomaly {
            get { return m_SdCardAnomaly; }
            private set { if (m_SdCardAnomaly != value) { m_SdCardAnomaly = value; RaisePropertyChanged(() => SdCardAnomaly); } }
        }

        /// <summary>
        ///     Gets or sets a value, indicating whether detector has been ejected from the console.
        /// </summary>
        public bool Ejected {
            get { return m_Ejected; }
            set {
                // Unlike the anomaly flags, Ejected is publicly settable, so outside code can
                // change it between Initialize calls.
                if (!value.Equals(m_Ejected)) {
                    m_Ejected = value;
                    RaisePropertyChanged(() => Ejected);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Initialize view model.
        /// </summary>
        /// <param name="alarmSystem">Alarm system instance.</param>
        /// <param name="detector">Detector instance.</param>
        /// <param name="isPrinting">Value indicating whether printing mode is selected.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IDetectorDeviceBo detector, bool isPrinting) {
            // The detector must be stored before SetConnectionMode runs, because that method reads
            // m_Detector and its Loaded flag.
            m_Detector = detector;
            m_AlarmSystem = alarmSystem;
            IsPrinting = isPrinting;
            SetConnectionMode();

            // When this fails, for example a null argument or an unloaded detector, the flags are
            // not reset and keep whatever values a previous Initialize gave them.
            if (m_Detector != null && m_AlarmSystem != null && IsEnabled) {
                // Only the Active state counts as inhibited; any other AlarmSystemFunctionState
                // yields false.
                Inhibited = m_AlarmSystem.GetConnectedDetectorInhibited(m_Detector.DeviceIndex) == AlarmSystemFunctionState.Active;
                PowerSupply1Anomaly = m_AlarmSystem.GetConnectedDetectorPowerSupply1Anomaly(m_Detector.DeviceIndex);
                SelfMonitoringAnomaly = m_AlarmSystem.GetConnectedDetectorSelfMonitoringAnomaly(m_Detector.DeviceIndex);
                DefaultRadioAnomaly = m_AlarmSystem.GetConnectedDetectorDefaultRadioAnomaly(m_Detector.DeviceIndex);
                // The && short-circuits: the SD card anomaly is queried only when
                // GetConnectedDetectorIsCarir returns true, otherwise the flag is false.
                SdCardAnomaly = m_AlarmSystem.GetConnectedDetectorIsCarir(m_Detector.DeviceIndex) && m_AlarmSystem.GetConnectedDetectorSdCardAnomaly(m_Detector.DeviceIndex);
                // For a detector that is not Ejectable, Ejected is left untouched rather than
                // cleared, so it keeps its prior value.
                if (m_AlarmSystem.GetConnectedDetectorEjectable(m_Detector.DeviceIndex) == DetectorEjectableState.Ejectable)
                    Ejected = m_AlarmSystem.GetConnectedDetectorEjected(m_Detector.DeviceIndex) == AlarmSystemFunctionState.Active;
            }
        }

        /// <summary>
        ///     Check if connected mode is selected.
        /// </summary>
        private void SetConnectionMode() { IsEnabled = CheckIfIsConnectedMode() && m_Detector != null && m_Detector.Loaded; }
        #endregion
    }
}
