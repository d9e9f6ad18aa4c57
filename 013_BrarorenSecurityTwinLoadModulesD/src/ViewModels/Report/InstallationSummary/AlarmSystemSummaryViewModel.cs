using System;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.InstallationSummary
{
    /// <summary>
    /// The view model of the summary of the alarm system.
    /// </summary>
    public class AlarmSystemSummaryViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// The communication service.
        /// </summary>
        private ICommunicationService m_CommunicationService;

        /// <summary>
        /// The configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Flag to detect if the application is in a connected mode.
        /// </summary>
        private bool m_IsConnectedMode;

        /// <summary>
        /// The name of the alarm system.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Indicate whether the alarm system is in anomaly.
        /// </summary>
        private bool m_IsInAnomaly;

        /// <summary>
        /// The commercial designation of the alarm system.
        /// </summary>
        private string m_CommercialDesignation;

        /// <summary>
        /// The commercial reference of the alarm system.
        /// </summary>
        private string m_CommercialReference;

        /// <summary>
        /// The serial number of the alarm system.
        /// </summary>
        private string m_SerialNumber;

        /// <summary>
        /// The firmware software version.
        /// </summary>
        private string m_FirmwareSoftwareVersion;

        /// <summary>
        /// The transcap software version.
        /// </summary>
        private string m_TranscapSoftwareVersion;

        /// <summary>
        /// Gets or sets the name of the alarm system.
        /// </summary>
        /// <value>The name of the alarm system.</value>
        public string Name
        {
            get { return m_Name; }
            set
            {
                if (value == m_Name)
                {
                    return;
                }

                m_Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the alarm system is in anomaly.
        /// </summary>
        /// <value><c>true</c> if the alarm system is in anomaly; otherwise, <c>false</c>.</value>
        public bool IsInAnomaly
        {
            get { return m_IsInAnomaly; }
            set
            {
                if (value == m_IsInAnomaly)
                {
                    return;
                }

                m_IsInAnomaly = value;
                RaisePropertyChanged(() => IsInAnomaly);
            }
        }

        /// <summary>
        /// Gets or sets the commercial designation of the alarm system.
        /// </summary>
        /// <value>The commercial designation of the alarm system.</value>
        public string CommercialDesignation
        {
            get { return m_CommercialDesignation; }
            set
            {
                if (value == m_CommercialDesignation)
                {
                    return;
                }

                m_CommercialDesignation = value;
                RaisePropertyChanged(() => CommercialDesignation);
            }
        }

        /// <summary>
        /// Gets or sets the commercial reference of the alarm system.
        /// </summary>
        /// <value>The commercial reference of the alarm system.</value>
        public string CommercialReference
        {
            get { return m_CommercialReference; }
            set
            {
                if (value == m_CommercialReference)
                {
                    return;
                }

                m_CommercialReference = value;
                RaisePropertyChanged(() => CommercialReference);
            }
        }

        /// <summary>
        /// Gets or sets the serial number of the alarm system.
        /// </summary>
        /// <value>The serial number of the alarm system.</value>
        public string SerialNumber
        {
            get { return m_SerialNumber; }
            set
            {
                if (value == m_SerialNumber)
                {
                    return;
                }

                m_SerialNumber = value;
                RaisePropertyChanged(() => SerialNumber);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in connected mode.
        /// </summary>
        /// <value><c>true</c> if this instance is in connected mode; otherwise, <c>false</c>.</value>
        public bool IsConnectedMode
        {
            get { return m_IsConnectedMode; }
            set
            {
                if (!value.Equals(m_IsConnectedMode))
                {
                    m_IsConnectedMode = value;
                    RaisePropertyChanged(() => IsConnectedMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the firmware software version.
        /// </summary>
        /// <value>The firmware software version.</value>
        public string FirmwareSoftwareVersion
        {
            get { return m_FirmwareSoftwareVersion; }
            set
            {
                if (value == m_FirmwareSoftwareVersion)
                {
                    return;
                }

                m_FirmwareSoftwareVersion = value;
                RaisePropertyChanged(() => FirmwareSoftwareVersion);
            }
        }

        /// <summary>
        /// Gets or sets the transcap software version.
        /// </summary>
        /// <value>The transcap software version.</value>
        public string TranscapSoftwareVersion
        {
            get { return m_TranscapSoftwareVersion; }
            set
            {
                if (value == m_TranscapSoftwareVersion)
                {
                    return;
                }

                m_TranscapSoftwareVersion = value;
                RaisePropertyChanged(() => TranscapSoftwareVersion);
            }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemSummaryViewModel"/> class.
        /// </summary>
        /// <param name="configurationService">The configuration service.</param>
        /// <param name="communicationService">The communication service.</param>
        public AlarmSystemSummaryViewModel(IConfigurationService configurationService, ICommunicationService communicationService)
        {
            if (configurationService == null)
            {
                var message = GetType().Name + @" - Constructor 'AlarmSystemSummaryViewModel' - The parameter 'configurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("configurationService", @"The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;

            if (communicationService == null)
            {
                var message = GetType().Name + @" - Constructor 'AlarmSystemSummaryViewModel' - The parameter 'communicationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("communicationService", @"The parameter 'communicationService' is null");
            }
            m_CommunicationService = communicationService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initialize the model.
        /// </summary>
        internal void Initialize()
        {
            // After Cleanup the service is null, and the summary then keeps whatever values it
            // already had.
            if (m_ConfigurationService != null)
            {
                AlarmSystemDeviceBo alarmSystem = m_ConfigurationService.CurrentAlarmSystem;

                if (alarmSystem != null)
                {
                    // Only an IAlarmSystemDeviceBo carries the anomaly state and the firmware
                    // versions; for other devices the anomaly flag stays false and both versions
                    // keep their previous values.
                    IAlarmSystemDeviceBo alarmSystemWithCalculatedDataDevice = alarmSystem as IAlarmSystemDeviceBo;

                    bool anomalyAlarmSystem = false;
                    if (alarmSystemWithCalculatedDataDevice != null)
                    {
                        anomalyAlarmSystem = alarmSystemWithCalculatedDataDevice.GetAnomalyAlarmSystem();
                        FirmwareSoftwareVersion = alarmSystemWithCalculatedDataDevice.FirmwareSoftwareVersion.ToString();
                        TranscapSoftwareVersion = alarmSystemWithCalculatedDataDevice.NewTranscapSoftwareVersion.ToString();
                    }

                    // The designation is looked up in a dictionary keyed by the current culture
                    // name, for example "fr-FR"; a culture without an entry leaves it unset.
                    var cultureTypeSelected = LocalizationService.CurrentCulture;
                    Name = alarmSystem.NameAlarmSystem;
                    IsInAnomaly = anomalyAlarmSystem;
                    if (alarmSystem.CommercialDesignations.ContainsKey(cultureTypeSelected.Name))
                    {
                        CommercialDesignation = alarmSystem.CommercialDesignations[cultureTypeSelected.Name];
                    }
                    CommercialReference = alarmSystem.CommercialReference;
                    SerialNumber = m_ConfigurationService.GetSerialNumberDisplayed(alarmSystem.SerialNumber);
                    // The summary counts as connected only over a real link: an emulator never
                    // counts, and neither does a link that is offline or whose connection failed;
                    // every other state counts as connected.
                    IsConnectedMode = m_CommunicationService != null && m_CommunicationService.Type != CommunicationType.None
                    && m_CommunicationService.State != CommunicationState.Disconnected;
                }
            }
        }
        /// <summary>
        /// Only the configuration service is released; the communication service reference is kept.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            m_ConfigurationService = null;
        }

        #endregion //Methods
    }
}
