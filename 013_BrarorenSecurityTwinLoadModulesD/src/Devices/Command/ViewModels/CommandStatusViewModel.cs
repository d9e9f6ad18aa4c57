using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels
{
    /// <summary>
    /// Class CommandStatusViewModel.
    /// </summary>
    public class CommandStatusViewModel : CommonDeviceViewModel
    {
        /// <summary>
        /// The m enabled
        /// </summary>
        private bool m_IsEnabled;

        /// <summary>
        /// The m anomalies displayable
        /// </summary>
        private bool m_AnomaliesDisplayable;

        /// <summary>
        /// The m command
        /// </summary>
        private ICommandDeviceBo m_Command;

        /// <summary>
        /// The m alarm system
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;

        /// <summary>
        /// The m inhibited
        /// </summary>
        private bool m_Inhibited;

        /// <summary>
        /// The m power supply 1 anomaly
        /// </summary>
        private bool m_PowerSupply1Anomaly;

        /// <summary>
        /// The m self monitoring anomaly
        /// </summary>
        private bool m_SelfMonitoringAnomaly;

        /// <summary>
        /// The m default radio anomaly
        /// </summary>
        private bool m_DefaultRadioAnomaly;

        /// <summary>
        /// Gets or sets the enabled.
        /// </summary>
        /// <value>The enabled.</value>
        public bool IsEnabled
        {
            get => m_IsEnabled;
            set
            {
                // The equality guard raises PropertyChanged only on a real change, so calling
                // Initialize repeatedly with unchanged values triggers no needless UI refresh.
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }

        /// <summary>
        /// Gets or sets the anomalies displayable.
        /// </summary>
        /// <value>The anomalies displayable.</value>
        public bool AnomaliesDisplayable
        {
            get => m_AnomaliesDisplayable;
            set
            {
                if (m_AnomaliesDisplayable != value)
                {
                    m_AnomaliesDisplayable = value;
                    RaisePropertyChanged(() => AnomaliesDisplayable);
                }
            }
        }

        /// <summary>
        /// Gets the inhibited.
        /// </summary>
        /// <value>The inhibited.</value>
        public bool Inhibited
        {
            get => m_Inhibited;
            // The status flags have private setters; they change only through Initialize, so
            // bindings to them should be one-way.
            private set
            {
                if (m_Inhibited != value)
                {
                    m_Inhibited = value;
                    RaisePropertyChanged(() => Inhibited);
                }
            }
        }

        /// <summary>
        /// Gets the power supply 1 anomaly.
        /// </summary>
        /// <value>The power supply 1 anomaly.</value>
        public bool PowerSupply1Anomaly
        {
            get => m_PowerSupply1Anomaly;
            private set
            {
                if (m_PowerSupply1Anomaly != value)
                {
                    m_PowerSupply1Anomaly = value;
                    RaisePropertyChanged(() => PowerSupply1Anomaly);
                }
            }
        }

        /// <summary>
        /// Gets the self monitoring anomaly.
        /// </summary>
        /// <value>The self monitoring anomaly.</value>
        public bool SelfMonitoringAnomaly
        {
            get => m_SelfMonitoringAnomaly;
            private set
            {
                if (m_SelfMonitoringAnomaly != value)
                {
                    m_SelfMonitoringAnomaly = value;
                    RaisePropertyChanged(() => SelfMonitoringAnomaly);
                }
            }
        }

        /// <summary>
        /// Gets the default radio anomaly.
        /// </summary>
        /// <value>The default radio anomaly.</value>
        public bool DefaultRadioAnomaly
        {
            get => m_DefaultRadioAnomaly;
            private set
            {
                if (m_DefaultRadioAnomaly != value)
                {
                    m_DefaultRadioAnomaly = value;
                    RaisePropertyChanged(() => DefaultRadioAnomaly);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandStatusViewModel"/> class.
        /// </summary>
        public CommandStatusViewModel()
        {
        }

        /// <summary>
        /// Initializes the specified alarm system.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        /// <param name="command">The command.</param>
        /// <param name="isPrinting">if set to <c>true</c> [is printing].</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, ICommandDeviceBo command, bool isPrinting)
        {
            m_Command = command;
            m_AlarmSystem = alarmSystem;
            // IsPrinting is stored before the connection check, so the print flag is kept even
            // when the command is not loaded and no status is read.
            IsPrinting = isPrinting;

            // IsEnabled must be computed before the status block below, since that block reads it
            // and skips every panel query when the view is not connected or the command is not
            // loaded.
            SetConnectionMode();

            // With a null command or alarm system, the status flags keep their previous values
            // rather than being reset, so a reused instance still shows the last known state.
            if (m_Command != null && m_AlarmSystem != null)
            {
                // When disabled, the flags are not cleared either; the view relies on IsEnabled to
                // hide them.
                if (IsEnabled)
                {
                    // Anomalies are hidden when the connected command reports type LAC_X; every
                    // other type, including an unrecognised one, shows them.
                    AnomaliesDisplayable = !(m_AlarmSystem.GetConnectedCommandDeviceType(m_Command.DeviceIndex) == CommandType.LAC_X);
                    // Every status query is keyed by the command's DeviceIndex, so this index must
                    // identify the same slot the alarm system uses for its connected commands.
                    Inhibited = m_AlarmSystem.GetConnectedCommandInhibited(m_Command.DeviceIndex);
                    PowerSupply1Anomaly = m_AlarmSystem.GetConnectedCommandPowerSupply1Anomaly(m_Command.DeviceIndex);
                    SelfMonitoringAnomaly = m_AlarmSystem.GetConnectedCommandSelfMonitoringAnomaly(m_Command.DeviceIndex);
                    DefaultRadioAnomaly = m_AlarmSystem.GetConnectedCommandDefaultRadioAnomaly(m_Command.DeviceIndex);
                }
            }
        }

        /// <summary>
        /// Sets the connection mode.
        /// </summary>
        private void SetConnectionMode()
        {
            // Connected mode alone is not enough: the command must also be non-null and report
            // Loaded. The null check comes before Loaded so a missing command yields false instead
            // of throwing.
            IsEnabled = CheckIfIsConnectedMode() && m_Command != null && m_Command.Loaded;
        }
    }
}
