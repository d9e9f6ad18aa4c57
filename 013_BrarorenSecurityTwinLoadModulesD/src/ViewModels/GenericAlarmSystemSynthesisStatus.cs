using System.Linq;
using System.Text;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    /// <summary>
    /// Generic Alarm System Synthesis Status View Model
    /// </summary>
    public class GenericAlarmSystemSynthesisStatus : BrarorenViewModelBase
    {       
        /// <summary>
        /// Always false. It is a fixed layout flag for the view and cannot be changed by callers.
        /// </summary>
        public bool ApplyMargin
        {
            get
            {
                return false;
            }
        }
        #region Fields

        private bool m_IsEnabled;
        private bool m_PowerSupply1Anomaly;
        private bool m_PowerSupply2Anomaly;
        private bool m_BatteryPresence;
        private bool m_DefaultMediaAnomaly;
        private bool m_SelfProtectionAnomaly;
        private bool m_SelfProtectionWiredAnomaly;
        private bool m_IsPlugDeviceConnected;
        private bool m_IsInputCardConnected;
        private string m_DefaultMediaDescription;
        private bool m_IsTtHsAnomaly;
        /// <summary>
        /// Null until Initialize is called, and it may stay null. Every member that reads it must
        /// check for null first.
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;
        private readonly ICommunicationService m_CommunicationService;
        #endregion Fields

        /// <summary>
        /// Indicates if component is enabled or not.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                // Each setter raises PropertyChanged only when the value really changes. Repeated
                // Initialize calls with identical data therefore cause no binding refreshes.
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the indication if the Power Supply 1 is anormal.
        /// </summary>
        public bool PowerSupply1Anomaly
        {
            get
            {
                return m_PowerSupply1Anomaly;
            }
            set
            {
                if (m_PowerSupply1Anomaly != value)
                {
                    m_PowerSupply1Anomaly = value;
                    RaisePropertyChanged(() => PowerSupply1Anomaly);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the indication if the PowerSupply 2 is anormal.
        /// </summary>
        public bool PowerSupply2Anomaly
        {
            get
            {
                return m_PowerSupply2Anomaly;
            }
            set
            {
                if (m_PowerSupply2Anomaly != value)
                {
                    m_PowerSupply2Anomaly = value;
                    RaisePropertyChanged(() => PowerSupply2Anomaly);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the presence of the Battery or not.
        /// </summary>
        public bool BatteryPresence
        {
            get
            {
                return m_BatteryPresence;
            }
            set
            {
                if (m_BatteryPresence != value)
                {
                    m_BatteryPresence = value;
                    RaisePropertyChanged(() => BatteryPresence);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the indication if there is a default media present.
        /// </summary>
        public bool DefaultMediaAnomaly
        {
            get
            {
                return m_DefaultMediaAnomaly;
            }
            set
            {
                if (m_DefaultMediaAnomaly != value)
                {
                    m_DefaultMediaAnomaly = value;
                    RaisePropertyChanged(() => DefaultMediaAnomaly);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the indication of a Self Protection anomaly.
        /// </summary>
        public bool SelfProtectionAnomaly
        {
            get
            {
                return m_SelfProtectionAnomaly;
            }
            set
            {
                if (m_SelfProtectionAnomaly != value)
                {
                    m_SelfProtectionAnomaly = value;
                    RaisePropertyChanged(() => SelfProtectionAnomaly);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the indication of a Self Protection Wired anomaly.
        /// </summary>
        public bool SelfProtectionWiredAnomaly
        {
            get
            {
                return m_SelfProtectionWiredAnomaly;
            }
            set
            {
                if (m_SelfProtectionWiredAnomaly != value)
                {
                    m_SelfProtectionWiredAnomaly = value;
                    RaisePropertyChanged(() => SelfProtectionWiredAnomaly);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the indication of a Plug device connected.
        /// </summary>
        public bool IsPlugDeviceConnected
        {
            get
            {
                return m_IsPlugDeviceConnected;
            }
            set
            {
                if (m_IsPlugDeviceConnected != value)
                {
                    m_IsPlugDeviceConnected = value;
                    RaisePropertyChanged(() => IsPlugDeviceConnected);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the indication of an input card connected.
        /// </summary>
        public bool IsInputCardConnected
        {
            get
            {
                return m_IsInputCardConnected;
            }
            set
            {
                if (m_IsInputCardConnected != value)
                {
                    m_IsInputCardConnected = value;
                    RaisePropertyChanged(() => IsInputCardConnected);
                }
            }
        }
        /// <summary>
        /// Gets or Sets the indication of an out of service anomaly of the connected plug.
        /// </summary>
        public bool IsTtHsAnomaly
        {
            get
            {
                return m_IsTtHsAnomaly;
            }
            set
            {
                if (value != m_IsTtHsAnomaly)
                {
                    m_IsTtHsAnomaly = value;
                    RaisePropertyChanged(() => IsTtHsAnomaly);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the default media description indication.
        /// </summary>
        public string DefaultMediaDescription
        {
            get
            {
                return m_DefaultMediaDescription;
            }
            set
            {
                if (value != m_DefaultMediaDescription)
                {
                    m_DefaultMediaDescription = value;
                    RaisePropertyChanged(() => DefaultMediaDescription);
                }
            }
        }
        /// <summary>
        /// Alarme System Synthesis Status constructor.
        /// </summary>
        /// <param name="communicationService">The Communication Service.</param>
        public GenericAlarmSystemSynthesisStatus(ICommunicationService communicationService)
        {
            // The service is required because SetConnectionMode relies on it to decide whether the
            // widget is enabled.
            if (communicationService == null)
            {
                string sb = GetType().Name + " - Constructor 'GenericAlarmSystemStatus' - The parameter 'communicationService' is null.";
                Logger.Log(sb, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new System.ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            m_CommunicationService = communicationService;
        }

        /// <summary>
        /// Initializes the component with appropriated parameters.
        /// </summary>
        /// <param name="alarmSystem">The alarm system bo.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem)
        {
            m_AlarmSystem = alarmSystem;

            if (m_AlarmSystem != null)
            {
                // Update device status informations.
                PowerSupply1Anomaly = m_AlarmSystem.PowerSupply1Anomaly;
                PowerSupply2Anomaly = m_AlarmSystem.PowerSupply2Anomaly;
                BatteryPresence = m_AlarmSystem.BatteryPresence;
                DefaultMediaAnomaly = m_AlarmSystem.DefaultMediaAnomaly;
                // Derived from the count rather than taken from a flag, so an empty PlugDevices
                // list means "no plug". PlugDevices must not be null.
                IsPlugDeviceConnected = m_AlarmSystem.PlugDevices.Count > 0;
                SelfProtectionAnomaly = m_AlarmSystem.SelfProtectionAnomaly;
                SelfProtectionWiredAnomaly = m_AlarmSystem.SelfProtectionWiredAnomaly;
                IsInputCardConnected = m_AlarmSystem.IsInputCardConnected;

                // Only the first plug device is inspected. The out-of-service and media anomalies
                // of any other plugs are never shown.
                if (IsPlugDeviceConnected)
                {
                    AlarmSystemLearnedDeviceBo learnedPlug = m_AlarmSystem.PlugDevices.First();
                    IsTtHsAnomaly = m_AlarmSystem.GetConnectedPlugOutOfServiceAnomaly(learnedPlug.DeviceIndex);
                    // Requires DefaultMediaAnomaly to be assigned already, since
                    // SetDefaultMediaDescription reads the property and not the device. When no
                    // plug is connected, IsTtHsAnomaly and DefaultMediaDescription keep their
                    // earlier values.
                    SetDefaultMediaDescription(m_AlarmSystem.GetConnectedPlugGSMAnomaly(learnedPlug.DeviceIndex), m_AlarmSystem.GetConnectedPlugRTCAnomaly(
                            learnedPlug.DeviceIndex), m_AlarmSystem.GetConnectedPlugIPAnomaly(learnedPlug.DeviceIndex));
                }
            }

            // Runs last so that IsEnabled reflects the alarm system reference just assigned,
            // including when it is null.
            SetConnectionMode();
        }

        /// <summary>
        /// Sets the default media anomaly description.
        /// </summary>
        /// <param name="isGsmAnomaly">Indicates if gsm anomaly is present.</param>
        /// <param name="isRtcAnomaly">Indicates if rtc anomaly is present.</param>
        /// <param name="isIpAnomaly">Indicates if ip anomaly is present.</param>
        private void SetDefaultMediaDescription(bool isGsmAnomaly, bool isRtcAnomaly, bool isIpAnomaly)
        {
            // The per-plug anomaly flags only count when the panel-level DefaultMediaAnomaly is
            // set. Otherwise the description is cleared.
            if (DefaultMediaAnomaly && m_AlarmSystem != null)
            {
                bool somethingDone = false;
                StringBuilder descriptionMessage = new StringBuilder();
                descriptionMessage.Append(LocalizationStrings.DefaultMediaDescription);
                descriptionMessage.Append(" : ");
                // A medium is listed only if it is both faulty and connected. For example, with IP
                // and GSM faulty and connected but RTC faulty and not connected, the result is the
                // prefix, " : ", then IP, ", " and GSM.
                if (isIpAnomaly && m_AlarmSystem.IsPlugIPConnected)
                {
                    descriptionMessage.Append(LocalizationStrings.DefaultMediaIP);
                    somethingDone = true;
                }

                if (isRtcAnomaly && m_AlarmSystem.IsPlugRTCConnected)
                {
                    // The ", " separator goes only between entries, so the list never starts or
                    // ends with a comma.
                    if (somethingDone)
                    {
                        descriptionMessage.Append(", ");
                    }

                    descriptionMessage.Append(LocalizationStrings.DefaultMediaRTC);
                    somethingDone = true;
                }

                if (isGsmAnomaly && m_AlarmSystem.IsPlugGSMConnected)
                {
                    if (somethingDone)
                    {
                        descriptionMessage.Append(", ");
                    }

                    descriptionMessage.Append(LocalizationStrings.DefaultMediaGSM);
                }

                // If no medium qualifies, the text still holds the prefix followed by " : " with
                // nothing after it, not an empty string.
                DefaultMediaDescription = descriptionMessage.ToString();
            }
            else
            {
                DefaultMediaDescription = string.Empty;
            }
        }

        /// <summary>
        /// Virtual so derived widgets can apply their own enabling rule. The base rule requires a
        /// connected mode, a non-null alarm system and a loaded alarm system.
        /// </summary>
        protected virtual void SetConnectionMode()
        {
            IsEnabled = CheckIfIsConnectedMode() && m_AlarmSystem != null && m_AlarmSystem.Loaded;
        }

        private bool CheckIfIsConnectedMode()
        {
            // Returns false when the service is null or its type is None; otherwise the link must
            // be connected.
            return m_CommunicationService != null && m_CommunicationService.Type != CommunicationType.None &&
                   m_CommunicationService.State == CommunicationState.Connected;
        }
    }
}
