using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem
{
    /// <summary>
    /// AlarmSystemDeviceBo class encapsulating an AlarmSystem device specifications.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(259)]
    [FilterPrincipalFirmware(".Centrale", false)]
    [FilterPrincipalFirmware(".Plug", true)]
    [FilterRadioFirmware(".Radio")]
    public class AlarmSystemDevice103Bo : AlarmSystemDeviceBo, IAlarmSystemDeviceBo, IDeviceBo, IDeviceWithAlarmSystemInovaId
    {
        #region Fields

        /// <summary>
        /// The Factory Options memory area associated to this device.
        /// </summary>
        protected MemoryAreaAlarmSystemFactoryOptions102Bo AlarmSystemFactoryOptions { get; set; }

        /// <summary>
        /// The Automatic On/Off memory area associated to this device.
        /// </summary>
        protected MemoryAreaAlarmSystemAutomaticOnOff104Bo AlarmSystemAutomaticOnOff { get; set; }

        /// <summary>
        /// The Access Codes memory area associated to this device.
        /// </summary>
        protected MemoryAreaAlarmSystemAccessCodes105Bo AlarmSystemAccessCodes { get; set; }

        /// <summary>
        /// The Learning memory area associated to this device.
        /// </summary>
        protected MemoryAreaAlarmSystemLearning100Bo AlarmSystemLearning { get; set; }

        /// <summary>
        /// The Status memory area associated to this device.
        /// </summary>
        protected MemoryAreaAlarmSystemStatus101Bo AlarmSystemStatus { get; set; }

        /// <summary>
        /// The UserParameters memory area associated to this device.
        /// </summary>
        protected MemoryAreaAlarmSystemUserParameters103Bo AlarmSystemUserParameters
        {
            get;
            set;
        }

        /// <summary>
        /// The Production memory area associated to this device.
        /// </summary>
        protected MemoryAreaCommonProduction1Bo AlarmSystemProduction { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the default list of memory areas known to be associated to the type of device.
        /// </summary>
        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            get
            {
                // Every entry here must appear in MemoryBlocks as a non-optional key.
                // AssertMemoryBlocksAreCorrectAndUpdated compares the count of non-optional keys
                // with this list's count. Adding or removing an area here without also updating
                // the memory areas breaks that check.
                return new List<TypeMemoryArea>
                       {
                           TypeMemoryArea.Production,
                           TypeMemoryArea.Learning,
                           TypeMemoryArea.Status,
                           TypeMemoryArea.UserParameters,
                           TypeMemoryArea.AutomaticOnOff,
                           TypeMemoryArea.FactoryOptions,
                           TypeMemoryArea.AccessCodes
                       };
            }
        }

        /// <summary>
        /// The Inova address of the device.
        /// </summary>
        public override string AddressInova
    {
        get
        {
            // "000000" is the same placeholder the parameter-dictionary constructor passes, so it
            // is treated like an empty address. It is replaced lazily from the Learning area's id.
            if (String.IsNullOrEmpty(base.AddressInova) || string.Equals(base.AddressInova, "000000"))
            {
                if (AlarmSystemLearning != null)
                {
                    // BitConverter.ToString renders the bytes as dash-separated hex pairs, for
                    // example {0x0A, 0x1B, 0x2C} becomes "0A-1B-2C". The result is cached in the
                    // base property, so later reads skip the conversion.
                    base.AddressInova = BitConverter.ToString(AlarmSystemLearning.AlarmSystemInovaId);
                }
            }

            return base.AddressInova;
        }
    }

        /// <summary>
        /// Gets the manufacturing date for this device.
        /// </summary>
        protected override int ManufacturingDate
        {
            get
            {
                if (AlarmSystemProduction == null)
                {
                    return 0;
                }

                return AlarmSystemProduction.ManufacturingDate;
            }
        }

        /// <summary>
        /// Gets the coded reference.
        /// </summary>
        public override int CodedReference
        {
            get
            {
                if (AlarmSystemProduction != null)
                {
                    return AlarmSystemProduction.RefCode;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the command devices.
        /// </summary>
        public override IList<AlarmSystemLearnedDeviceBo> CommandDevices
        {
            get
            {
                // The list is built once, from the Learning area that is current at first read,
                // and then reused. If the Learning area is replaced later, this cached list does
                // not reflect it.
                if (m_CommandDevices == null)
                {
                    // When Learning is absent, an empty list is cached rather than null, so
                    // callers can always enumerate the result.
                    m_CommandDevices = new List<AlarmSystemLearnedDeviceBo>();

                    if (AlarmSystemLearning != null)
                    {
                        foreach (AlarmSystemLearnedDeviceBo device in AlarmSystemLearning.ConnectedCommands)
                        {
                            m_CommandDevices.Add(device);
                        }
                    }
                }

                return m_CommandDevices;
            }
        }

        /// <summary>
        /// Gets the detector devices.
        /// </summary>
        public override IList<AlarmSystemLearnedDeviceBo> DetectorDevices
        {
            get
            {
                // This is built lazily and cached like CommandDevices. GetTypedDetectorDevices
                // filters this cached list.
                if (m_DetectorDevices == null)
                {
                    m_DetectorDevices = new List<AlarmSystemLearnedDeviceBo>();

                    if (AlarmSystemLearning != null)
                    {
                        foreach (AlarmSystemLearnedDeviceBo device in AlarmSystemLearning.ConnectedDetectors)
                        {
                            m_DetectorDevices.Add(device);
                        }
                    }
                }

                return m_DetectorDevices;
            }
        }

        /// <summary>
        /// Gets the displayable detector devices.
        /// </summary>
        public override IList<AlarmSystemLearnedDeviceBo> InputCardDevices
        {
            get
            {
                if (m_InputCardDevices == null)
                {
                    m_InputCardDevices = new List<AlarmSystemLearnedDeviceBo>();

                    if (AlarmSystemLearning != null)
                    {
                        foreach (AlarmSystemLearnedDeviceBo device in AlarmSystemLearning.ConnectedInputCards)
                        {
                            m_InputCardDevices.Add(device);
                        }
                    }
                }

                return m_InputCardDevices;
            }
        }

        /// <summary>
        /// Gets the plug devices.
        /// </summary>
        public override IList<AlarmSystemLearnedDeviceBo> PlugDevices
        {
            get
            {
                if (m_PlugDevices == null)
                {
                    m_PlugDevices = new List<AlarmSystemLearnedDeviceBo>();

                    if (AlarmSystemLearning != null)
                    {
                        foreach (AlarmSystemLearnedDeviceBo device in AlarmSystemLearning.ConnectedPlugDevices)
                        {
                            m_PlugDevices.Add(device);
                        }
                    }
                }

                return m_PlugDevices;
            }
        }

        /// <summary>
        /// Gets the alarm devices.
        /// </summary>
        public override IList<AlarmSystemLearnedDeviceBo> AlarmDevices
        {
            get
            {
                if (m_AlarmDevices == null)
                {
                    m_AlarmDevices = new List<AlarmSystemLearnedDeviceBo>();

                    if (AlarmSystemLearning != null)
                    {
                        foreach (AlarmSystemLearnedDeviceBo device in AlarmSystemLearning.ConnectedAlarms)
                        {
                            m_AlarmDevices.Add(device);
                        }
                    }
                }

                return m_AlarmDevices;
            }
        }

        /// <summary>
        /// Gets the generic transmittor devices.
        /// </summary>
        public override IList<AlarmSystemLearnedDeviceBo> GenericTransmittorDevices
        {
            get
            {
                if (m_GenericTransmittorDevices == null)
                {
                    m_GenericTransmittorDevices = new List<AlarmSystemLearnedDeviceBo>();

                    if (AlarmSystemLearning != null)
                    {
                        foreach (AlarmSystemLearnedDeviceBo device in AlarmSystemLearning.ConnectedGenericTransmittorDevices)
                        {
                            m_GenericTransmittorDevices.Add(device);
                        }
                    }
                }

                return m_GenericTransmittorDevices;
            }
        }

        /// <summary>
        /// Gets the transmittor devices.
        /// </summary>
        public override IList<AlarmSystemLearnedDeviceBo> TransmittorDevices
        {
            get
            {
                if (m_TransmittorDevices == null)
                {
                    m_TransmittorDevices = new List<AlarmSystemLearnedDeviceBo>();

                    if (AlarmSystemLearning != null)
                    {
                        foreach (AlarmSystemLearnedDeviceBo device in AlarmSystemLearning.ConnectedTransmittors)
                        {
                            m_TransmittorDevices.Add(device);
                        }
                    }
                }

                return m_TransmittorDevices;
            }
        }

        /// <summary>
        /// Gets the generic transceiver devices.
        /// </summary>
        public override IList<AlarmSystemLearnedGenericTransceiverBo> GenericTransceiverDevices
        {
            get
            {
                if (m_GenericTransceiverDevices == null)
                {
                    m_GenericTransceiverDevices = new List<AlarmSystemLearnedGenericTransceiverBo>();

                    if (AlarmSystemLearning != null)
                    {
                        foreach (AlarmSystemLearnedGenericTransceiverBo device in AlarmSystemLearning.ConnectedGenericTransceivers)
                        {
                            m_GenericTransceiverDevices.Add(device);
                        }
                    }
                }

                return m_GenericTransceiverDevices;
            }
        }

        /// <summary>
        /// Gets if IP Plug is connected.
        /// </summary>
        public override bool IsPlugIPConnected
        {
            get { return AlarmSystemLearning != null && AlarmSystemLearning.PlugIP; }             
        }

        /// <summary>
        /// Gets if RTC Plug is connected.
        /// </summary>
        public override bool IsPlugRTCConnected
        {
            get { return AlarmSystemLearning != null && AlarmSystemLearning.PlugRTC; }
        }

        /// <summary>
        /// Gets if GSM Plug is connected.
        /// </summary>
        public override bool IsPlugGSMConnected
        {
            get { return AlarmSystemLearning != null && AlarmSystemLearning.PlugGSM; }
        }

        /// <summary>
        /// Gets if Input Card is connected.
        /// </summary>
        public override bool IsInputCardConnected
        {
            get { return AlarmSystemLearning != null && AlarmSystemLearning.InputCard; }
        }

        /// <summary>
        /// Gets or sets the custom name of the Central Unit.
        /// </summary>
        public override string NameAlarmSystem
        {
            get
            {
                if (AlarmSystemLearning != null)
                {
                    return AlarmSystemLearning.NameAlarmSystem;
                }

                return string.Empty;
            }

            set
            {
                if (AlarmSystemLearning != null && !string.Equals(NameAlarmSystem, value))
                {
                    AlarmSystemLearning.NameAlarmSystem = value;
                }
            }
        }

        /// <summary>
        /// Allow clients to ask for the Name Alarm System Max Length.
        /// </summary>
        /// <returns>'nameAlarmSystem' max length</returns>
        public int GetNameAlarmSystemMaxLength()
        {
            return MemoryAreaAlarmSystemLearning100Bo.NameAlarmSystemMaxLength;
        }

        /// <summary>
        /// Gets if battery is present.
        /// </summary>
        public bool BatteryPresence 
        {
            // This defaults to true when Learning is absent, unlike the plug flags below, which
            // default to false.
            get { return AlarmSystemLearning == null || AlarmSystemLearning.BatteryPresence; }
        }

        /// <summary>
        /// Gets or sets the system mode.
        /// </summary>
        public AlarmSystemSystemMode SystemMode
        {
            get
            {
                if (AlarmSystemStatus != null)
                {
                    return AlarmSystemStatus.SystemMode;
                }

                return AlarmSystemSystemMode.Stopped;
            }

            set
            {
                // The event fires only on an actual change. Setting the current mode again raises
                // nothing.
                if (AlarmSystemStatus != null && AlarmSystemStatus.SystemMode != value)
                {
                    AlarmSystemStatus.SystemMode = value;

                    // The value passed is read back from the status area after assignment, not
                    // taken from the argument.
                    FireSystemModeChanged(AlarmSystemStatus.SystemMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the active zones.
        /// </summary>
        public BinaryZoneContainer ActiveZones
        {
            get
            {
                if (AlarmSystemStatus != null)
                {
                    return AlarmSystemStatus.ActiveZones;
                }

                return null;
            }

            set
            {
                // This compares Content, not references, so passing an equal container is a no-op.
                // A null value throws here once the stored container is non-null. If the stored
                // container is null, the new value is never written.
                if (AlarmSystemStatus != null && AlarmSystemStatus.ActiveZones != null && AlarmSystemStatus.ActiveZones.Content != value.Content)
                {
                    AlarmSystemStatus.ActiveZones = value;
                }
            }
        }

        /// <summary>
        /// Gets the active zones with delay.
        /// </summary>
        public BinaryZoneContainer ActiveZonesDelayed
        {
            get
            {
                if (AlarmSystemStatus != null)
                {
                    return AlarmSystemStatus.ActiveZonesDelayed;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets if a power supply anomaly is present.
        /// </summary>
        public bool PowerSupply1Anomaly
        {
            get { return AlarmSystemStatus != null && AlarmSystemStatus.PowerSupply1Anomaly; }
        }

        /// <summary>
        /// Gets if a power supply anomaly is present.
        /// </summary>
        public bool PowerSupply2Anomaly
        {
            get { return AlarmSystemStatus != null && AlarmSystemStatus.PowerSupply2Anomaly; }
        }

        /// <summary>
        /// Gets if a self monitoring anomaly is present.
        /// </summary>
        public bool SelfMonitoringAnomaly
        {
            get { return AlarmSystemStatus != null && AlarmSystemStatus.SelfMonitoringAnomaly; }
        }

        /// <summary>
        /// Gets if a default media anomaly is present.
        /// </summary>
        public bool DefaultMediaAnomaly
        {
            get { return AlarmSystemStatus != null && AlarmSystemStatus.DefaultMediaAnomaly; }
        }

        /// <summary>
        /// Gets if a protection anomaly is present.
        /// </summary>
        public bool SelfProtectionAnomaly
        {
            get { return AlarmSystemStatus != null && AlarmSystemStatus.SelfProtectionAnomaly; }
        }

        /// <summary>
        /// Gets if a protection wired anomaly is present.
        /// </summary>
        public bool SelfProtectionWiredAnomaly
        {
            get { return AlarmSystemStatus != null && AlarmSystemStatus.SelfProtectionWiredAnomaly; }
        }

        /// <summary>
        /// Gets the working zones number.
        /// </summary>
        public int WorkingZonesNumber
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.WorkingZonesNumber;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the language chosen for the announcements and the vocal messages.
        /// </summary>
        [ParameterLocking("VocalLanguageLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemVocalLanguage VocalLanguage
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.VocalLanguage;
                }

                return AlarmSystemVocalLanguage.Unknown;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.VocalLanguage != value)
                {
                    AlarmSystemUserParameters.VocalLanguage = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the denial of service mode.
        /// </summary>
        [ParameterLocking("StartingBlockingLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemStartingBlocking StartingBlocking
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.StartingBlocking;
                }

                return AlarmSystemStartingBlocking.Unknown;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.StartingBlocking != value)
                {
                    AlarmSystemUserParameters.StartingBlocking = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Partially 1 Activation configuration.
        /// </summary>
        [ParameterLocking("PartiallyActiveZones1Lock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer PartiallyActiveZones1
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.PartiallyActiveZones1;
                }

                return null;
            }

            set
            {
                // This follows the same rule as ActiveZones. The write happens only when a stored
                // container exists and its Content differs, and a null value throws.
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.PartiallyActiveZones1 != null && AlarmSystemUserParameters.PartiallyActiveZones1.Content != value.Content)
                {
                    AlarmSystemUserParameters.PartiallyActiveZones1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Partially 2 Activation configuration.
        /// </summary>
        [ParameterLocking("PartiallyActiveZones2Lock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer PartiallyActiveZones2
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.PartiallyActiveZones2;
                }

                return null;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.PartiallyActiveZones2 != null && AlarmSystemUserParameters.PartiallyActiveZones2.Content != value.Content)
                {
                    AlarmSystemUserParameters.PartiallyActiveZones2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Presence Activation configuration.
        /// </summary>
        [ParameterLocking("PresenceActiveZonesLock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer PresenceActiveZones
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.PresenceActiveZones;
                }

                return null;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.PresenceActiveZones != null && AlarmSystemUserParameters.PresenceActiveZones.Content != value.Content)
                {
                    AlarmSystemUserParameters.PresenceActiveZones = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the group programming configuration.
        /// That is zone 19 of the Common type.
        /// </summary>
        [ParameterLocking("GroupProgrammationLock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer GroupProgrammationCommon
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.GroupProgrammationCommon;
                }

                return null;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.GroupProgrammationCommon != null && AlarmSystemUserParameters.GroupProgrammationCommon.Content != value.Content)
                {
                    AlarmSystemUserParameters.GroupProgrammationCommon = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the group programming associated mode and state.
        /// </summary>
        [ParameterLocking("GroupProgrammationLock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer GroupProgrammationAssociated
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.GroupProgrammationAssociated;
                }

                return null;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.GroupProgrammationAssociated != null && AlarmSystemUserParameters.GroupProgrammationAssociated.Content != value.Content)
                {
                    AlarmSystemUserParameters.GroupProgrammationAssociated = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Entry route.
        /// </summary>
        [ParameterLocking("EntryRouteLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState EntryRoute
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.EntryRoute;
                }

                return AlarmSystemFunctionState.Inactive;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.EntryRoute != value)
                {
                    AlarmSystemUserParameters.EntryRoute = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Exit route.
        /// </summary>
        [ParameterLocking("ExitRouteLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState ExitRoute
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.ExitRoute;
                }

                return AlarmSystemFunctionState.Inactive;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.ExitRoute != value)
                {
                    AlarmSystemUserParameters.ExitRoute = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the line switching.
        /// </summary>
        [ParameterLocking("LineSwitchingLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemLineSwitching LineSwitching
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.LineSwitching;
                }

                return AlarmSystemLineSwitching.Unused;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.LineSwitching != value)
                {
                    AlarmSystemUserParameters.LineSwitching = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the anti tamper alarms in installation mode.
        /// </summary>
        [ParameterLocking("InstallationModeAPTransmissionAutorisationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState AntiTamperAlarmsInInstallationMode
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.InstallationModeAPTransmissionAutorisation;
                }

                return AlarmSystemFunctionState.Inactive;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.InstallationModeAPTransmissionAutorisation != value)
                {
                    AlarmSystemUserParameters.InstallationModeAPTransmissionAutorisation = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the radio faults indications.
        /// </summary>
        [ParameterLocking("RadioAnomalyHandlingLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemRadioAnomalyHandling RadioFaultsIndications
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.RadioAnomalyHandling;
                }

                return AlarmSystemRadioAnomalyHandling.DependsOnStatus;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.RadioAnomalyHandling != value)
                {
                    AlarmSystemUserParameters.RadioAnomalyHandling = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Confirmation Delay Duration.
        /// </summary>
        [ParameterLocking("ConfirmationDelayDurationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemConfirmationDelayDuration ConfirmationDelayDuration
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.ConfirmationDelayDuration;
                }

                return AlarmSystemConfirmationDelayDuration.Ten;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.ConfirmationDelayDuration != value)
                {
                    AlarmSystemUserParameters.ConfirmationDelayDuration = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Manager Reset_Password_Personalized_Products function.
        /// </summary>
        [ParameterLocking("ManagerResetFunctionLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState ManagerResetFunction
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.ManagerResetFunction;
                }

                // default(AlarmSystemFunctionState) is the enum's zero value, whatever member that
                // is.
                return default(AlarmSystemFunctionState);
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.ManagerResetFunction != value)
                {
                    AlarmSystemUserParameters.ManagerResetFunction = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Blue led signalization state.
        /// </summary>
        [ParameterLocking("BlueLEDSignalizationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState BlueLEDSignalization
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.BlueLEDSignalization;
                }

                return AlarmSystemFunctionState.Active;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.BlueLEDSignalization != value)
                {
                    AlarmSystemUserParameters.BlueLEDSignalization = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the dual band control state.
        /// </summary>
        [ParameterLocking("DualBandControlLock", TypeMemoryArea.FactoryOptions)]
        public DualBandControlType DualBandControl
        {
            get
            {
                if (AlarmSystemUserParameters == null)
                {
                    return default(DualBandControlType);
                }

                return AlarmSystemUserParameters.DualBandControl;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.DualBandControl != value)
                {
                    AlarmSystemUserParameters.DualBandControl = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the length of access codes in digits.
        /// </summary>
        [ParameterLocking("AccessCodesLengthLock", TypeMemoryArea.FactoryOptions)]
        public byte AccessCodesLength
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.AccessCodesLength;
                }

                return 0x00;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.AccessCodesLength != value)
                {
                    AlarmSystemUserParameters.AccessCodesLength = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the sound indication level.
        /// </summary>
        [ParameterLocking("SoundIndicationLevelLock", TypeMemoryArea.FactoryOptions)]
        public byte SoundIndicationLevel
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.SoundIndicationLevel;
                }

                return 0x00;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.SoundIndicationLevel != value)
                {
                    AlarmSystemUserParameters.SoundIndicationLevel = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of sound indication for intrusion protection commands.
        /// </summary>
        [ParameterLocking("TypeOfSoundIndicationForIntrusionProtectionCommandsLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands TypeOfSoundIndicationForIntrusionProtectionCommands
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.TypeOfSoundIndicationForIntrusionProtectionCommands;
                }

                return AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands.ConfirmTriggering;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.TypeOfSoundIndicationForIntrusionProtectionCommands != value)
                {
                    AlarmSystemUserParameters.TypeOfSoundIndicationForIntrusionProtectionCommands = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the protection active warning.
        /// </summary>
        [ParameterLocking("ProtectionActiveWarningLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState ProtectionActiveWarning
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.ProtectionActiveWarning;
                }

                return AlarmSystemFunctionState.Inactive;
            }
            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.ProtectionActiveWarning != value)
                {
                    AlarmSystemUserParameters.ProtectionActiveWarning = value;
                }
            }
        }
 
        /// <summary>
        /// Gets or sets the siren triggering in armed presence.
        /// </summary>
        [ParameterLocking("SirenTriggeringInArmedPresenceLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemTriggeringSirenInArmedPresence SirenTriggeringInArmedPresence
        {
            get
            {
                if (AlarmSystemUserParameters == null)
                {
                    return default(AlarmSystemTriggeringSirenInArmedPresence);
                }

                return AlarmSystemUserParameters.SirenTriggeringInArmedPresence;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.SirenTriggeringInArmedPresence != value)
                {
                    AlarmSystemUserParameters.SirenTriggeringInArmedPresence = value;
                }
            }
        }
        

        /// <summary>
        /// Gets or sets the sound indication warning.
        /// </summary>
        [ParameterLocking("SoundIndicationWarningLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemAudibleSoundIndication SoundIndicationWarning
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.SoundIndicationWarning;
                }

                return AlarmSystemAudibleSoundIndication.Audible;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.SoundIndicationWarning != value)
                {
                    AlarmSystemUserParameters.SoundIndicationWarning = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the sound indication deterrence.
        /// </summary>
        [ParameterLocking("SoundIndicationDeterrenceLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemAudibleSoundIndication SoundIndicationDeterrence
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.SoundIndicationDeterrence;
                }

                return AlarmSystemAudibleSoundIndication.Audible;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.SoundIndicationDeterrence != value)
                {
                    AlarmSystemUserParameters.SoundIndicationDeterrence = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the sound indication prealarm.
        /// </summary>
        [ParameterLocking("SoundIndicationPrealarmLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemAudibleSoundIndication SoundIndicationPrealarm
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.SoundIndicationPrealarm;
                }

                return AlarmSystemAudibleSoundIndication.Audible;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.SoundIndicationPrealarm != value)
                {
                    AlarmSystemUserParameters.SoundIndicationPrealarm = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the activation on audible signal and doorbell.
        /// </summary>
        [ParameterLocking("ActivationOnAudibleSignalAndDoorbellLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState ActivationOnAudibleSignalAndDoorbell
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.ActivationOnAudibleSignalAndDoorbell;
                }

                return default(AlarmSystemFunctionState);
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.ActivationOnAudibleSignalAndDoorbell != value)
                {
                    AlarmSystemUserParameters.ActivationOnAudibleSignalAndDoorbell = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the anti-tamper system of all Wireless Devices.
        /// </summary>
        [ParameterLocking("RadioAntiTamperSystemLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemAntiTamperDetectionSystem RadioAntiTamperSystem
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.RadioAntiTamperSystem;
                }

                return default(AlarmSystemAntiTamperDetectionSystem);
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.RadioAntiTamperSystem != value)
                {
                    AlarmSystemUserParameters.RadioAntiTamperSystem = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the anti-mask system of all Wireless Devices.
        /// </summary>
        [ParameterLocking("AntiMaskSystemLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemAntiTamperDetectionSystem AntiMaskSystem
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.AntiMaskSystem;
                }

                return default(AlarmSystemAntiTamperDetectionSystem);
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.AntiMaskSystem != value)
                {
                    AlarmSystemUserParameters.AntiMaskSystem = value;
                }
            }
        }
              
        /// <summary>
        /// Gets or sets the bell sounding delay.
        /// </summary>
        [ParameterLocking("BellSoundingDelayLock", TypeMemoryArea.FactoryOptions)]
        public byte BellSoundingDelay
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.BellSoundingDelay;
                }

                return 0x00;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.BellSoundingDelay != value)
                {
                    AlarmSystemUserParameters.BellSoundingDelay = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the bell sounding intrusion duration.
        /// </summary>
        [ParameterLocking("BellSoundingIntrusionDurationLock", TypeMemoryArea.FactoryOptions)]
        public byte BellSoundingIntrusionDuration
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.BellSoundingIntrusionDuration;
                }

                return 0x00;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.BellSoundingIntrusionDuration != value)
                {
                    AlarmSystemUserParameters.BellSoundingIntrusionDuration = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the siren activation zone.
        /// </summary>
        [ParameterLocking("SirenActivationZoneLock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer SirenActivationZone
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.SirenActivationZone;
                }

                return null;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.SirenActivationZone != null && AlarmSystemUserParameters.SirenActivationZone.Content != value.Content)
                {
                    AlarmSystemUserParameters.SirenActivationZone = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the bell sounding intrusion triggered.
        /// </summary>
        [ParameterLocking("BellSoundingIntrusionTriggeredLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState BellSoundingIntrusionTriggered
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.BellSoundingIntrusionTriggered;
                }

                return AlarmSystemFunctionState.Inactive;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.BellSoundingIntrusionTriggered != value)
                {
                    AlarmSystemUserParameters.BellSoundingIntrusionTriggered = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the bell sounding PZ inhibition.
        /// </summary>
        [ParameterLocking("BellSoundingPZInhibitionLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState BellSoundingPZInhibition
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.BellSoundingPZInhibition;
                }

                return AlarmSystemFunctionState.Inactive;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.BellSoundingPZInhibition != value)
                {
                    AlarmSystemUserParameters.BellSoundingPZInhibition = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the bell sounding attenuated power.
        /// </summary>
        [ParameterLocking("BellSoundingAttenuatedPowerLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState BellSoundingAttenuatedPower
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.BellSoundingAttenuatedPower;
                }

                return AlarmSystemFunctionState.Inactive;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.BellSoundingAttenuatedPower != value)
                {
                    AlarmSystemUserParameters.BellSoundingAttenuatedPower = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the automatic on-off function status.
        /// </summary>
        [ParameterLocking("AutomaticOnOffFunctionLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState AutomaticOnOffFunction
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.AutomaticOnOffFunction;
                }

                return default(AlarmSystemFunctionState);
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.AutomaticOnOffFunction != value)
                {
                    AlarmSystemUserParameters.AutomaticOnOffFunction = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the personnalized products number.
        /// </summary>
        public byte PersonnalizedProductsNumber
        {
            get
            {
                if (AlarmSystemUserParameters != null)
                {
                    return AlarmSystemUserParameters.PersonnalizedProductsNumber;
                }

                return 0X00;
            }

            set
            {
                if (AlarmSystemUserParameters != null && AlarmSystemUserParameters.PersonnalizedProductsNumber != value)
                {
                    AlarmSystemUserParameters.PersonnalizedProductsNumber = value;
                }
            }
        }

        /// <summary>
        /// Gets the firmware software version.
        /// </summary>
        public Version FirmwareSoftwareVersion
        {
            get
            {
                if (AlarmSystemFactoryOptions != null)
                {
                    return AlarmSystemFactoryOptions.FirmwareSoftwareVersion;
                }

                return new Version();
            }
        }

        /// <summary>
        /// Gets the transcap software version.
        /// </summary>
        public int TranscapSoftwareVersion
        {
            get
            {
                if (AlarmSystemFactoryOptions != null)
                {
                    return AlarmSystemFactoryOptions.TranscapSoftwareVersion;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the new transcap software version.
        /// </summary>
        public virtual Version NewTranscapSoftwareVersion
        {
            get
            {
                if (AlarmSystemFactoryOptions != null)
                {
                    return AlarmSystemFactoryOptions.NewTranscapSoftwareVersion;
                }

                return null;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The device inhibition state changed.
        /// </summary>
        public event Action<TypeDevice, int> DeviceInhibitionStateChanged;

        /// <summary>
        /// Occurs when the system mode has been changed.
        /// </summary>
        public event Action<AlarmSystemSystemMode> SystemModeChanged;

        #endregion

        #region AlarmSystemDevice103Bo

        /// <summary>
        /// Constructs an AlarmSystemDevice103Bo from the specified device ID in Guid format.
        ///   Using this method, the server has the possibility to maintain and configure an internal multi-device cache.
        /// </summary>
        /// <param name="id">The device's ID in Guid format.</param>
        /// <param name="installationId">The device's installationId in Guid format.</param>
        /// <param name="addresInova">The device's inova address.</param>
        /// <param name="dateLastLogin">The device's date last login.</param>
        /// <param name="memoryAreas">The device's collection of memory areas.</param>
        /// <param name="loaded">The device's loaded state.</param>
        public AlarmSystemDevice103Bo(Guid id, Guid installationId, String addresInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, addresInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Constructs an AlarmSystemDevice103Bo from a parameter dictionary containing all 
        ///   the elements needed to create the object.
        /// </summary>
        /// <param name="parameters">The low-level parameter dictionary.</param>
        public AlarmSystemDevice103Bo(IDictionary<String, Object> parameters)
            : this(Guid.Empty, Guid.Empty, "000000", GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Constructs an AlarmSystemDevice103Bo copy from the specified generic device.
        /// </summary>
        /// <param name="device">The generic device to copy.</param>
        public AlarmSystemDevice103Bo(AlarmSystemDeviceBo device)
            : base(device)
        {
        }

        /// <summary>
        /// Gets an online updated list of the Automatic On-Off triggers
        /// </summary>
        /// <returns>A list of Automatic On-Off triggers</returns>
        public IList<AlarmSystemAutomaticOnOffTrigger> GetAlarmSystemAutomaticOnOffTriggers()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAlarmSystemAutomaticOnOffTriggers called.");
            }

            if (AlarmSystemAutomaticOnOff != null)
            {
                return AlarmSystemAutomaticOnOff.GetAlarmSystemAutomaticOnOffTriggers();
            }

            return null;
        }

        /// <summary>
        /// Sets the list of Automatic On-Off triggers
        /// </summary>
        /// <param name="automaticOnOffTriggers">The triggers list</param>
        public void SetAlarmSystemAutomaticOnOffTriggers(IList<AlarmSystemAutomaticOnOffTrigger> automaticOnOffTriggers)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetAlarmSystemAutomaticOnOffTriggers called.");
            }

            // SequenceEqual uses each trigger's Equals. It throws if the getter returns null,
            // which cannot happen here because AutomaticOnOff was just checked to be non-null.
            if (AlarmSystemAutomaticOnOff != null && automaticOnOffTriggers != null && !automaticOnOffTriggers.SequenceEqual(GetAlarmSystemAutomaticOnOffTriggers()))
            {
                AlarmSystemAutomaticOnOff.SetAlarmSystemAutomaticOnOffTriggers(automaticOnOffTriggers);
            }
        }

        /// <summary>
        /// Gets the code of the requested access code type.
        /// </summary>
        /// <param name="type">The requested access code type.</param>
        /// <returns>The read access code.</returns>
        public string GetAccessCode(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCode called.");
            }

            if (AlarmSystemAccessCodes != null && AlarmSystemUserParameters != null)
            {
                // The stored code is longer than the configured length and only its leading digits
                // are significant. For example, with a stored "123456" and a length of 4, the
                // method returns "1234". Substring throws if the length exceeds the stored code.
                return AlarmSystemAccessCodes.GetAccessCode(type).Substring(0, AlarmSystemUserParameters.AccessCodesLength);
            }

            return null;
        }

        /// <summary>
        /// Gets if the current Access Code is the Factory Default one.
        /// </summary>
        /// <param name="type">The requested access code type.</param>
        /// <returns>True if the current Access Code is the Factory Default one.</returns>
        public bool GetAccessCodeIsDefault(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCodeIsDefault called.");
            }

            if (AlarmSystemAccessCodes != null && AlarmSystemUserParameters != null)
            {
                // Both sides are cut to the configured length before comparing. Digits beyond the
                // length therefore never affect the result.
                string accessCodeFactoryDefault = GetAccessCodeDefault(type).Substring(0, AlarmSystemUserParameters.AccessCodesLength);
                string accessCodeCurrent = AlarmSystemAccessCodes.GetAccessCode(type).Substring(0, AlarmSystemUserParameters.AccessCodesLength);
                return (accessCodeFactoryDefault == accessCodeCurrent);
            }

            return false;
        }

        /// <summary>
        /// Gets the default access code associated with the provided code type.
        /// </summary>
        /// <param name="type">The Access Code Type.</param>
        /// <returns>The default access code.</returns>
        public string GetAccessCodeDefault(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(@"AlarmSystemDevice103Bo - GetAccessCodeDefault called.");
            }

            return MemoryAreaAlarmSystemAccessCodes105Bo.GetAccessCodeDefault(type);
        }

        /// <summary>
        /// Gets the default access code associated with the provided code type.
        /// <param name="accessCodeTypes">The Access Code Type.</param>
        /// <param name="length">The Access Code length.</param>
        /// </summary>
        /// <returns>The default access code.</returns>
        public string GetAccessCodeDefault(AccessCodeTypes accessCodeTypes, int length)
        {
            // Substring throws ArgumentOutOfRangeException if length is negative or longer than
            // the default code.
            return GetAccessCodeDefault(accessCodeTypes).Substring(0, length);
        }

        /// <summary>
        /// Sets the code of the requested access code type.
        /// </summary>
        /// <param name="type">The requested access code type.</param>
        /// <param name="code">The Access Code to set.</param>
        public void SetAccessCode(AccessCodeTypes type, string code)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetAccessCode called.");
            }

            //check null
            if (code == null)
            {
                string message = GetType().Name + " - Method SetAccessCode - The parameter 'code' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("code", "The parameter 'code' is null");
            }

            //test if lenth is corresponding
            if (code.Length != AccessCodesLength)
            {
                string message = GetType().Name + " - Method SetAccessCode - The actual code length does not match the expected code length.";
                m_Logger.Error(message);
                throw new DeviceException("The actual code length does not match the expected code length");
            }

            //test if this is numbers
            if (!Regex.IsMatch(code, @"^\d+$"))
            {
                string message = GetType().Name + " - Method SetAccessCode - The code is not all numbers.";
                m_Logger.Error(message);
                throw new DeviceException("The code is not all numbers");
            }

            //new code is different from the one already configured
            if (AlarmSystemAccessCodes != null && AlarmSystemUserParameters != null && code != GetAccessCode(type))
            {
                //We create the full code
                byte lenghtCodeConfigured = AccessCodesLength;
                // The stored code keeps the full default length. The new digits replace only the
                // leading part, and the default's tail fills the rest. For example, a default of
                // "000000", a length of 4 and a code of "1234" give "123400".
                string fullcode = GetAccessCodeDefault(type);
                // This is the default code's tail after the configured length. The name says
                // "begining", but it is the suffix that is kept.
                string beginingOfCodeToKeep = fullcode.Substring(lenghtCodeConfigured, fullcode.Length - lenghtCodeConfigured);
                string fullNewCode = String.Format("{0}{1}", code, beginingOfCodeToKeep);

                //The AccessCode point to AccessCode MemoryArea
                AlarmSystemAccessCodes.SetAccessCode(type, fullNewCode);
                //The AccessCode point to UserParameters MemoryArea
                AlarmSystemUserParameters.SetAccessCodeSetValue(type, !String.Equals(fullcode, fullNewCode));
            }
        }

        /// <summary>
        /// Gets the list of Service codes
        /// </summary>
        /// <returns>A list of Service code</returns>
        public IList<AlarmSystemServiceCode> GetServiceCodes()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetServiceCodes called.");
            }

            if (AlarmSystemAccessCodes != null)
            {
                return AlarmSystemAccessCodes.GetServiceCodes();
            }

            return null;
        }

        /// <summary>
        /// Sets the list of Service codes
        /// </summary>
        /// <param name="serviceCodes">The service codes list</param>
        public void SetServiceCodes(IList<AlarmSystemServiceCode> serviceCodes)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetServiceCodes called.");
            }

            // The service codes are written only when the list differs element by element from the
            // current list. A null list is ignored.
            if (AlarmSystemAccessCodes != null && serviceCodes != null && !serviceCodes.SequenceEqual(GetServiceCodes()))
            {
                AlarmSystemAccessCodes.SetServiceCodes(serviceCodes);
            }
        }

        /// <summary>
        /// Get the service codes max number hard limit
        /// </summary>
        /// <returns>The service codes max number hard limit</returns>
        public int ServiceCodesMaxNumberHardLimit()
        {
            return MemoryAreaAlarmSystemAccessCodes105Bo.ServiceCodesMaxNumberHardLimit;
        }

        /// <summary>
        /// Gets the custom name of the Generic Transceiver.
        /// </summary>
        /// <param name="connectedGenericTransceiverIndex">Generic Transceiver index.</param>
        /// <returns>Returns the custom name of the Generic Transceiver.</returns>
        public string GetNameGenericTransceiver(int connectedGenericTransceiverIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameGenericTransceiver called.");
            }

            // Throughout this class an index of -1 means no device. Such calls return a neutral
            // value instead of reaching the Learning area.
            if (AlarmSystemLearning != null && connectedGenericTransceiverIndex != -1)
            {
                return AlarmSystemLearning.GetNameGenericTransceiver(connectedGenericTransceiverIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// The Inova address provided by the plug ip.
        /// </summary>
        public byte[] AlarmSystemInovaId
        {
            get
            {
                if (AlarmSystemLearning == null)
                {
                    return null;
                }
                return AlarmSystemLearning.AlarmSystemInovaId;
            }
        }

        /// <summary>
        /// Gets the specified group's name.
        /// </summary>
        /// <param name="group">The group number.</param>
        /// <returns>The group name.</returns>
        public string GetNameGroup(NumberGroup group)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameGroup called.");
            }

            if (AlarmSystemLearning != null)
            {
                return AlarmSystemLearning.GetNameGroup(group);
            }

            return null;
        }
        
        /// <summary>
        /// Gets if there is an anomaly from Alarm or from the CentralUnit.
        /// </summary>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetAnomalyAlarmSystem()
        {
            // This covers only the central unit's own status flags. Anomalies on linked devices
            // are reported by the per-device methods.
            return (PowerSupply1Anomaly || PowerSupply2Anomaly || DefaultMediaAnomaly || SelfMonitoringAnomaly || SelfProtectionAnomaly || SelfProtectionWiredAnomaly);
        }

        /// <summary>
        /// Gets the custom name of the specified alarm.
        /// </summary>
        /// <param name="connectedAlarmIndex">The alarm's index.</param>
        /// <returns>The alarm's name.</returns>
        public string GetNameAlarm(int connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameAlarm called.");
            }

            if (AlarmSystemLearning != null && connectedAlarmIndex != -1)
            {
                return AlarmSystemLearning.GetNameAlarm(connectedAlarmIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified alarm.
        /// </summary>
        /// <param name="connectedAlarmIndex">The alarm's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetAnomalyAlarm(int connectedAlarmIndex)
        {
            // An inhibited alarm counts as an anomaly. GetConnectedAlarmInhibited returns true
            // when Learning is absent or the index is -1, so this method also returns true in
            // those cases.
            return (GetConnectedAlarmDefaultRadioAnomaly(connectedAlarmIndex) || GetConnectedAlarmPowerSupply1Anomaly(connectedAlarmIndex) || 
                GetConnectedAlarmSelfMonitoringAnomaly(connectedAlarmIndex) || GetConnectedAlarmInhibited(connectedAlarmIndex));
        }

        /// <summary>
        /// Sets the custom name of the specified alarm.
        /// </summary>
        /// <param name="connectedAlarmIndex">The alarm's index.</param>
        /// <param name="name">The new name.</param>
        public void SetNameAlarm(int connectedAlarmIndex, string name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameAlarm called.");
            }

            if (AlarmSystemLearning != null && connectedAlarmIndex != -1 && !string.Equals(GetNameAlarm(connectedAlarmIndex), name))
            {
                AlarmSystemLearning.SetNameAlarm(connectedAlarmIndex, name);
            }
        }

        /// <summary>
        /// Allow clients to ask for the Name Alarm Max Length.
        /// </summary>
        /// <returns>'nameAlarm' max length</returns>
        public int GetNameAlarmMaxLength()
        {
            return MemoryAreaAlarmSystemLearning100Bo.NameAlarmMaxLength;
        }

        /// <summary>
        /// Gets the specified alarm's Inova Id.
        /// </summary>
        /// <param name="connectedAlarmIndex">The alarm's index.</param>
        /// <returns>The alarm's Inova Id.</returns>
        public byte[] GetConnectedAlarmInovaId(int connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmInovaId called.");
            }

            if (AlarmSystemLearning != null && connectedAlarmIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedAlarmInovaId(connectedAlarmIndex);
            }

            return null;
        }

        /// <summary>
        /// Gets the specified alarm's reference code.
        /// </summary>
        /// <param name="connectedAlarmIndex">The alarm's index.</param>
        /// <returns>The alarm's reference code.</returns>
        public int GetConnectedAlarmRefCode(int connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmRefCode called.");
            }

            if (AlarmSystemLearning != null && connectedAlarmIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedAlarmRefCode(connectedAlarmIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified alarm's manufacturing date.
        /// </summary>
        /// <param name="connectedAlarmIndex">The alarm's index.</param>
        /// <returns>The alarm's manufacturing date.</returns>
        public int GetConnectedAlarmManufacturingDate(int connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmManufacturingDate called.");
            }

            if (AlarmSystemLearning != null && connectedAlarmIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedAlarmManufacturingDate(connectedAlarmIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified alarm's number of relays.
        /// </summary>
        /// <param name="connectedAlarmIndex">The alarm's index.</param>
        /// <returns>The alarm's number of relays</returns>
        public int GetConnectedAlarmRelayNumber(int connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmRelayNumber called.");
            }

            if (AlarmSystemLearning != null && connectedAlarmIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedAlarmRelayNumber(connectedAlarmIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified alarm's inhibition state.
        /// </summary>
        /// <param name="connectedAlarmIndex">The alarm's index.</param>
        /// <returns>The alarm's inhibition state.</returns>
        public bool GetConnectedAlarmInhibited(int connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmInhibited called.");
            }

            // Unlike the command, relay, transmitter and transceiver getters, this returns true,
            // meaning inhibited, when Learning is missing or the index is -1.
            return (AlarmSystemLearning == null || connectedAlarmIndex == -1 || AlarmSystemLearning.GetConnectedAlarmInhibited(connectedAlarmIndex));
        }

        /// <summary>
        /// Sets the specified alarm's inhibition state.
        /// </summary>
        /// <param name="deviceIndex">The alarm's index.</param>
        /// <param name="isInhibited">The new inhibition state.</param>
        public void SetConnectedAlarmInhibitionState(int deviceIndex, bool isInhibited)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedAlarmInhibitionState called.");
            }

            if (AlarmSystemLearning != null && deviceIndex != -1)
            {
                // The event is raised after every call that passes the guard, even if the
                // inhibition state was already the requested one.
                AlarmSystemLearning.SetConnectedAlarmInhibitionState(deviceIndex, isInhibited);

                FireDeviceInhibitionStateChanged(TypeDevice.Alarm, deviceIndex);
            }
        }

        /// <summary>
        /// Gets the custom name of the specified command device.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device index.</param>
        /// <returns>The command device's name.</returns>
        public string GetNameCommand(int connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameCommand called.");
            }

            if (AlarmSystemLearning != null && connectedCommandIndex != -1)
            {
                return AlarmSystemLearning.GetNameCommand(connectedCommandIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified command device.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetAnomalyCommand(int connectedCommandIndex)
        {
            return (GetConnectedCommandDefaultRadioAnomaly(connectedCommandIndex) || GetConnectedCommandPowerSupply1Anomaly(connectedCommandIndex) || 
                GetConnectedCommandSelfMonitoringAnomaly(connectedCommandIndex) || GetConnectedCommandInhibited(connectedCommandIndex));
        }

        /// <summary>
        /// Sets the command device's custom name.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device's index.</param>
        /// <param name="name">The new name.</param>
        public void SetNameCommand(int connectedCommandIndex, string name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameCommand called.");
            }

            if (AlarmSystemLearning != null && connectedCommandIndex != -1 && !string.Equals(GetNameCommand(connectedCommandIndex), name))
            {
                AlarmSystemLearning.SetNameCommand(connectedCommandIndex, name);
            }
        }

        /// <summary>
        /// Allow clients to ask for the Name Command Max Length.
        /// </summary>
        /// <returns>'nameCommand' max length</returns>
        public int GetNameCommandMaxLength()
        {
            return MemoryAreaAlarmSystemLearning100Bo.NameCommandMaxLength;
        }

        /// <summary>
        /// Gets the specified command device's Inova ID.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device's index.</param>
        /// <returns>The command device's Inova ID.</returns>
        public byte[] GetConnectedCommandInovaId(int connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandInovaId called.");
            }

            if (AlarmSystemLearning != null && connectedCommandIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedCommandInovaId(connectedCommandIndex);
            }

            return null;
        }

        /// <summary>
        /// Gets the specified command device's reference code.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device's index.</param>
        /// <returns>The command device's reference code.</returns>
        public int GetConnectedCommandRefCode(int connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandRefCode called.");
            }

            if (AlarmSystemLearning != null && connectedCommandIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedCommandRefCode(connectedCommandIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified command device's manufacturing date.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device's index.</param>
        /// <returns>The command device's manufacturing date.</returns>
        public int GetConnectedCommandManufacturingDate(int connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandManufacturingDate called.");
            }

            if (AlarmSystemLearning != null && connectedCommandIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedCommandManufacturingDate(connectedCommandIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified command device's number of relays.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device's index.</param>
        /// <returns>The command device's number of relays.</returns>
        public int GetConnectedCommandRelayNumber(int connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandRelayNumber called.");
            }

            if (AlarmSystemLearning != null && connectedCommandIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedCommandRelayNumber(connectedCommandIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets a boolean value indicating if the specified command device has remote configuration.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device's index.</param>
        /// <returns>True if the command device has remote configuration.</returns>
        public bool GetConnectedCommandRemoteConfiguration(int connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandRemoteConfiguration called.");
            }

            return (AlarmSystemLearning != null && connectedCommandIndex != -1 && 
                AlarmSystemLearning.GetConnectedCommandRemoteConfiguration(connectedCommandIndex));
        }

        /// <summary>
        /// Gets a boolean value indicating if the specified command device is inhibited.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device's index.</param>
        /// <returns>True if the command device is inhibited.</returns>
        public bool GetConnectedCommandInhibited(int connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandInhibited called.");
            }

            return (AlarmSystemLearning != null && connectedCommandIndex != -1 && 
                AlarmSystemLearning.GetConnectedCommandInhibited(connectedCommandIndex));
        }

        /// <summary>
        /// Sets the specified device's inhibition state.
        /// </summary>
        /// <param name="deviceIndex">The index of the device.</param>
        /// <param name="isInhibited">The new inhibition state.</param>
        public void SetConnectedCommandInhibitionState(int deviceIndex, bool isInhibited)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedCommandInhibitionState called.");
            }

            if (AlarmSystemLearning != null && deviceIndex != -1)
            {
                AlarmSystemLearning.SetConnectedCommandInhibitionState(deviceIndex, isInhibited);

                FireDeviceInhibitionStateChanged(TypeDevice.Command, deviceIndex);
            }
        }

        /// <summary>
        /// Gets if the specified device's type.
        /// </summary>
        /// <param name="connectedCommandIndex">The device's index.</param>
        /// <returns>The specified device's type.</returns>
        public CommandType GetConnectedCommandDeviceType(int connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandDeviceType called.");
            }

            if (AlarmSystemLearning != null && connectedCommandIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedCommandDeviceType(connectedCommandIndex);
            }

            // With no Learning area or an index of -1, this falls back to RTC, so callers cannot
            // tell a fallback apart from a real RTC device.
            return CommandType.RTC;
        }

        /// <summary>
        /// Gets the custom name of the specified detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The detector's name.</returns>
        public string GetNameDetector(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameDetector called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetNameDetector(connectedDetectorIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetAnomalyDetector(int connectedDetectorIndex)
        {
            // Detector inhibition is an enum state, so only Activated counts as an anomaly. The SD
            // card check applies only to CARIR detectors.
            return (GetConnectedDetectorDefaultRadioAnomaly(connectedDetectorIndex) || GetConnectedDetectorPowerSupply1Anomaly(connectedDetectorIndex) ||
                GetConnectedDetectorSelfMonitoringAnomaly(connectedDetectorIndex) || GetConnectedDetectorInhibited(connectedDetectorIndex) == AlarmSystemFunctionState.Active ||
                (GetConnectedDetectorIsCarir(connectedDetectorIndex) && GetConnectedDetectorSdCardAnomaly(connectedDetectorIndex)));
        }

        /// <summary>
        /// Sets the detector's custom name.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <param name="name">The new name.</param>
        public void SetNameDetector(int connectedDetectorIndex, string name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameDetector called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1 && !string.Equals(GetNameDetector(connectedDetectorIndex), name))
            {
                AlarmSystemLearning.SetNameDetector(connectedDetectorIndex, name);
            }
        }

        /// <summary>
        /// Allow clients to ask for the Name Detector Max Length.
        /// </summary>
        /// <returns>'nameDetector' max length</returns>
        public int GetNameDetectorMaxLength()
        {
            return MemoryAreaAlarmSystemLearning100Bo.NameDetectorMaxLength;
        }

        /// <summary>
        /// Gets the specified detector's Inova Id.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The detector's Inova Id.</returns>
        public byte[] GetConnectedDetectorInovaId(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorInovaId called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorInovaId(connectedDetectorIndex);
            }

            return null;
        }

        /// <summary>
        /// Gets the specified detector's reference code.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The detector's reference code.</returns>
        public int GetConnectedDetectorRefCode(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorRefCode called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorRefCode(connectedDetectorIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified detector's manufacturing date.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The specified detector's manufacturing date.</returns>
        public int GetConnectedDetectorManufacturingDate(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorManufacturingDate called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorManufacturingDate(connectedDetectorIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified detector's number of relays.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The detector's number of relays</returns>
        public int GetConnectedDetectorRelayNumber(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorRelayNumber called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorRelayNumber(connectedDetectorIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified detector's inhibition state.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The specified detector's inhibition state.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorInhibited(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorInhibited called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorInhibited(connectedDetectorIndex);
            }

            return AlarmSystemFunctionState.Inactive;
        }

        /// <summary>
        /// Sets the specified device's inhibition state.
        /// </summary>
        /// <param name="deviceIndex">The index of the device.</param>
        /// <param name="isInhibited">The new inhibition state.</param>
        public void SetConnectedDetectorInhibitionState(int deviceIndex, bool isInhibited)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorInhibitionState called.");
            }

            if (AlarmSystemLearning != null && deviceIndex != -1)
            {
                AlarmSystemLearning.SetConnectedDetectorInhibitionState(deviceIndex, isInhibited);

                FireDeviceInhibitionStateChanged(TypeDevice.Detector, deviceIndex);
            }
        }

        /// <summary>
        /// Gets the specified detector's associated zone.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The specified detector's associated zone.</returns>
        public byte GetConnectedDetectorAssociatedZone(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorAssociatedZone called.");
            }

            if (AlarmSystemLearning != null && AlarmSystemUserParameters != null && connectedDetectorIndex != -1)
            {
                // The zone is resolved against the current working zone count, so the same stored
                // value may map differently if that count changes.
                return AlarmSystemLearning.GetConnectedDetectorAssociatedZone(connectedDetectorIndex, WorkingZonesNumber);
            }

            return 0;
        }

        /// <summary>
        /// Sets the specified device's associated zone.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <param name="connectedDetectorAssociatedZone">The detector's new associated zone.</param>
        public void SetConnectedDetectorAssociatedZone(int connectedDetectorIndex, byte connectedDetectorAssociatedZone)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorAssociatedZone called.");
            }

            // UserParameters is required even though only Learning stores the zone, because the
            // exit-closed zone table in UserParameters is updated alongside it.
            if (AlarmSystemLearning != null && AlarmSystemUserParameters != null && connectedDetectorIndex != -1
                && GetConnectedDetectorAssociatedZone(connectedDetectorIndex) != connectedDetectorAssociatedZone)
            {
                AlarmSystemLearning.SetConnectedDetectorAssociatedZone(connectedDetectorIndex, connectedDetectorAssociatedZone, WorkingZonesNumber);
                // This takes a 1-based detector number, hence index + 1. For example, detector
                // index 0 is passed as 1.
                AlarmSystemUserParameters.UpdateActiveZonesOnExitClosedDetectorAssociatedZone(connectedDetectorIndex + 1, connectedDetectorAssociatedZone);
            }
        }

        /// <summary>
        /// Gets the specified detector's device type.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The specified detector's device type.</returns>
        public DetectorType GetConnectedDetectorDeviceType(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorDeviceType called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorDeviceType(connectedDetectorIndex);
            }

            // Tilt is the fallback type when Learning is missing or the index is -1.
            return DetectorType.Tilt;
        }

        /// <summary>
        /// Gets the specified detector's delay.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The specified detector's delay.</returns>
        public DetectorDelay GetConnectedDetectorDelay(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorDelay called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorDelay(connectedDetectorIndex);
            }

            return DetectorDelay.Immediate;
        }

        /// <summary>
        /// Sets the specified detector's delay.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <param name="connectedDetectorDelay">The detector's new delay.</param>
        public void SetConnectedDetectorDelay(int connectedDetectorIndex, DetectorDelay connectedDetectorDelay)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorDelay called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1
                && GetConnectedDetectorDelay(connectedDetectorIndex) != connectedDetectorDelay)
            {
                AlarmSystemLearning.SetConnectedDetectorDelay(connectedDetectorIndex, connectedDetectorDelay);
            }
        }

        /// <summary>
        /// Gets the specified detector's ejection state.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The specified detector's ejection state.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorEjected(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorEjected called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorEjected(connectedDetectorIndex);
            }

            return AlarmSystemFunctionState.Inactive;
        }

        /// <summary>
        /// Gets the specified detector ejectable state.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The specified detector's ejectable state.</returns>
        public DetectorEjectableState GetConnectedDetectorEjectable(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorEjectable called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorEjectable(connectedDetectorIndex);
            }

            return DetectorEjectableState.Unejectable;
        }

        /// <summary>
        /// Sets the specified detector's ejectable state.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <param name="ejectableState">The detector's new ejectable state.</param>
        public void SetConnectedDetectorEjectable(int connectedDetectorIndex, DetectorEjectableState ejectableState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorEjectable called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1 
                && GetConnectedDetectorEjectable(connectedDetectorIndex) != ejectableState)
            {
                AlarmSystemLearning.SetConnectedDetectorEjectable(connectedDetectorIndex, ejectableState);
            }
        }

        /// <summary>
        /// Gets the specified detector's doorbell functionality.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The specified detector's doorbell state.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorDoorbell(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorDoorbell called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorDoorbell(connectedDetectorIndex);
            }

            return AlarmSystemFunctionState.Inactive;
        }

        /// <summary>
        /// Sets the specified detector's doorbell functionality.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <param name="functionState">The detector's new doorbell state.</param>
        public void SetConnectedDetectorDoorbell(int connectedDetectorIndex, AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorDoorbell called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1 
                && GetConnectedDetectorDoorbell(connectedDetectorIndex) != functionState)
            {
                AlarmSystemLearning.SetConnectedDetectorDoorbell(connectedDetectorIndex, functionState);
            }
        }

        /// <summary>
        /// Gets the specified detector's envelope number.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The specified detector's envelope number.</returns>
        public DetectorEnvelopeNumber GetConnectedDetectorEnvelopeNumber(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorEnvelopeNumber called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorEnvelopeNumber(connectedDetectorIndex);
            }

            return DetectorEnvelopeNumber.ContextNotSet;
        }

        /// <summary>
        /// Gets a boolean value indicating if the specified detector is an intrusion detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>True if the detector is an intrusion detector.</returns>
        public bool GetConnectedDetectorIsIntrusion(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorIsIntrusion called.");
            }

            // This returns true when Learning is missing or the index is -1. The same applies to
            // the IsTechnicalOrFire, IsOpening and IsCarir checks below, while IsCarirOutdoor
            // returns false in those cases.
            return (AlarmSystemLearning == null || connectedDetectorIndex == -1 || 
                AlarmSystemLearning.GetConnectedDetectorIsIntrusion(connectedDetectorIndex));
        }

        /// <summary>
        /// Gets a boolean value indicating if the specified detector is a technical or fire detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>True if the detector is a technical or fire detector.</returns>
        public bool GetConnectedDetectorIsTechnicalOrFire(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorIsTechnicalOrFire called.");
            }

            return (AlarmSystemLearning == null || connectedDetectorIndex == -1 || 
                AlarmSystemLearning.GetConnectedDetectorIsTechnicalOrFire(connectedDetectorIndex));
        }

        /// <summary>
        /// Gets a boolean value indicating if the specified detector is an opening detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>True if the detector is an opening detector.</returns>
        public bool GetConnectedDetectorIsOpening(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorIsOpening called.");
            }

            return (AlarmSystemLearning == null || connectedDetectorIndex == -1 || 
                AlarmSystemLearning.GetConnectedDetectorIsOpening(connectedDetectorIndex));
        }

        /// <summary>
        /// Gets a boolean value indicating if the specified detector is a CARIR detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>True if the detector is a CARIR detector.</returns>
        public bool GetConnectedDetectorIsCarir(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorIsCarir called.");
            }

            return (AlarmSystemLearning == null || connectedDetectorIndex == -1 || 
                AlarmSystemLearning.GetConnectedDetectorIsCarir(connectedDetectorIndex));
        }

        /// <summary>
        /// Gets a boolean value indicating if the specified detector is an outdoor CARIR detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>True if the detector is an outdoor CARIR detector.</returns>
        public bool GetConnectedDetectorIsCarirOutdoor(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorIsCarirOutdoor called.");
            }

            return (AlarmSystemLearning != null && connectedDetectorIndex != -1 
                && AlarmSystemLearning.GetConnectedDetectorIsCarirOutdoor(connectedDetectorIndex));
        }

        /// <summary>
        /// Gets the specified detector's view snapshot.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>The specified detector's view snapshot status.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorViewSnapshot(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorViewSnapshot called.");
            }

            if (AlarmSystemLearning != null && connectedDetectorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedDetectorViewSnapshot(connectedDetectorIndex);
            }

            return AlarmSystemFunctionState.Inactive;
        }

        /// <summary>
        /// Gets the detectors of the specified type.
        /// </summary>
        /// <param name="type">The detectors type.</param>
        /// <returns>The list of detectors of the specified type.</returns>
        public IList<AlarmSystemLearnedDetectorBo> GetTypedDetectorDevices(DetectorType type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - TypedDetectorDevices called.");
            }

            // The filter calls GetConnectedDetectorDeviceType for each device, which logs once per
            // device. The cast assumes every cached detector is an AlarmSystemLearnedDetectorBo
            // and throws InvalidCastException otherwise.
            IList<AlarmSystemLearnedDetectorBo> typedDetectorDevices = DetectorDevices.Where(device => 
            {
                return GetConnectedDetectorDeviceType(device.DeviceIndex) == type;
            }).Cast<AlarmSystemLearnedDetectorBo>().ToList<AlarmSystemLearnedDetectorBo>();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - TypedDetectorDevices returns " + typedDetectorDevices.Count.ToString(CultureInfo.InvariantCulture) + " AlarmSystemLearnedDetectorBo.");
            }

            return typedDetectorDevices;
        }

        /// <summary>
        /// Gets the specified Input Card's associated zone.
        /// </summary>
        /// <returns>The specified Input Card's associated zone.</returns>
        public byte GetInputCardAssociatedZone()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardAssociatedZone called.");
            }

            if (AlarmSystemLearning != null && AlarmSystemUserParameters != null)
            {
                return AlarmSystemLearning.GetInputCardAssociatedZone(WorkingZonesNumber);
            }

            return 0;
        }

        /// <summary>
        /// Sets the specified Input Card's associated zone.
        /// </summary>
        /// <param name="inputCardAssociatedZone">The new associated zone.</param>
        public void SetInputCardAssociatedZone(byte inputCardAssociatedZone)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardAssociatedZone called.");
            }

            // Without UserParameters there is no working zone count, so the zone is neither read
            // nor written.
            if (AlarmSystemLearning != null && AlarmSystemUserParameters != null && GetInputCardAssociatedZone() != inputCardAssociatedZone)
            {
                AlarmSystemLearning.SetInputCardAssociatedZone(inputCardAssociatedZone, WorkingZonesNumber);
            }
        }

        /// <summary>
        /// Gets the specified Input Card's delay.
        /// </summary>
        /// <returns>The Input Card's delay.</returns>
        public DetectorDelay GetInputCardDelay()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardDelay called.");
            }

            if (AlarmSystemLearning != null)
            {
                return AlarmSystemLearning.GetInputCardDelay();
            }

            return DetectorDelay.Immediate;
        }

        /// <summary>
        /// Sets the specified Input Card's delay.
        /// </summary>
        /// <param name="inputCardDelay">The Input Card's new delay.</param>
        public void SetInputCardDelay(DetectorDelay inputCardDelay)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardDelay called.");
            }

            if (AlarmSystemLearning != null && GetInputCardDelay() != inputCardDelay)
            {
                AlarmSystemLearning.SetInputCardDelay(inputCardDelay);
            }
        }

        /// <summary>
        /// Gets the custom name of the specified relay.
        /// </summary>
        /// <param name="connectedRelayIndex">The relay's index.</param>
        /// <returns>The relay's name.</returns>
        public string GetNameRelay(int connectedRelayIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameRelay called.");
            }

            if (AlarmSystemLearning != null && connectedRelayIndex != -1)
            {
                return AlarmSystemLearning.GetNameRelay(connectedRelayIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified relay.
        /// </summary>
        /// <param name="connectedRelayIndex">The relay's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetAnomalyRelay(int connectedRelayIndex)
        {
            return (GetConnectedRelayDefaultRadioAnomaly(connectedRelayIndex) || GetConnectedRelayPowerSupply1Anomaly(connectedRelayIndex) || 
                GetConnectedRelaySelfMonitoringAnomaly(connectedRelayIndex) || GetConnectedRelayInhibited(connectedRelayIndex));
        }

        /// <summary>
        /// Sets the custom name of the specified relay.
        /// </summary>
        /// <param name="connectedRelayIndex">The relay's index.</param>
        /// <param name="name">The new name.</param>
        public void SetNameRelay(int connectedRelayIndex, string name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameRelay called.");
            }

            if (AlarmSystemLearning != null && connectedRelayIndex != -1 && !string.Equals(GetNameRelay(connectedRelayIndex), name))
            {
                AlarmSystemLearning.SetNameRelay(connectedRelayIndex, name);
            }
        }

        /// <summary>
        /// Allow clients to ask for the Name Relay Max Length.
        /// </summary>
        /// <returns>'nameRelay' max length</returns>
        public int GetNameRelayMaxLength()
        {
            return MemoryAreaAlarmSystemLearning100Bo.NameRelayMaxLength;
        }

        /// <summary>
        /// Gets the specified relay's Inova ID.
        /// </summary>
        /// <param name="connectedRelayIndex">The relay's index.</param>
        /// <returns>The relay's Inova Id.</returns>
        public byte[] GetConnectedRelayInovaId(int connectedRelayIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedRelayInovaId called.");
            }

            if (AlarmSystemLearning != null && connectedRelayIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedRelayInovaId(connectedRelayIndex);
            }

            return null;
        }

        /// <summary>
        /// Gets the specified relay's reference code.
        /// </summary>
        /// <param name="connectedRelayIndex">The relay's index.</param>
        /// <returns>The relay's reference code.</returns>
        public int GetConnectedRelayRefCode(int connectedRelayIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedRelayRefCode called.");
            }

            if (AlarmSystemLearning != null && connectedRelayIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedRelayRefCode(connectedRelayIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified relay's manufacturing date.
        /// </summary>
        /// <param name="connectedRelayIndex">The relay's index.</param>
        /// <returns>The relay's manufacturing date.</returns>
        public int GetConnectedRelayManufacturingDate(int connectedRelayIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedRelayManufacturingDate called.");
            }

            if (AlarmSystemLearning != null && connectedRelayIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedRelayManufacturingDate(connectedRelayIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets a boolean value indicating if the specified relay is inhibited.
        /// </summary>
        /// <param name="connectedRelayIndex">The relay's index.</param>
        /// <returns>True if the relay is inhibited.</returns>
        public bool GetConnectedRelayInhibited(int connectedRelayIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedRelayInhibited called.");
            }

            return (AlarmSystemLearning != null && connectedRelayIndex != -1 && 
                AlarmSystemLearning.GetConnectedRelayInhibited(connectedRelayIndex));
        }

        /// <summary>
        /// Sets the specified device's inhibition state.
        /// </summary>
        /// <param name="deviceIndex">The index of the device.</param>
        /// <param name="isInhibited">The new inhibition state.</param>
        public void SetConnectedRelayInhibitionState(int deviceIndex, bool isInhibited)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedRelayInhibitionState called.");
            }

            if (AlarmSystemLearning != null && deviceIndex != -1)
            {
                AlarmSystemLearning.SetConnectedRelayInhibitionState(deviceIndex, isInhibited);

                FireDeviceInhibitionStateChanged(TypeDevice.Relay, deviceIndex);
            }
        }

        /// <summary>
        /// Gets the custom name of the specified transmitter.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>The transmitter's name.</returns>
        public string GetNameTransmittor(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameTransmittor called.");
            }

            if (AlarmSystemLearning != null && connectedTransmittorIndex != -1)
            {
                return AlarmSystemLearning.GetNameTransmittor(connectedTransmittorIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified transmitter.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetAnomalyTransmittor(int connectedTransmittorIndex)
        {
            // Transmitters also count their second power supply and default media anomalies. The
            // IP, GSM, RTC and out-of-service anomalies are not included.
            return (GetConnectedTransmittorDefaultRadioAnomaly(connectedTransmittorIndex) || GetConnectedTransmittorPowerSupply1Anomaly(connectedTransmittorIndex) ||
                GetConnectedTransmittorPowerSupply2Anomaly(connectedTransmittorIndex) || GetConnectedTransmittorSelfMonitoringAnomaly(connectedTransmittorIndex) 
                || GetConnectedTransmittorDefaultMediaAnomaly(connectedTransmittorIndex) || GetConnectedTransmittorInhibited(connectedTransmittorIndex));
        }

        /// <summary>
        /// Sets the custom name of the specified transmitter.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <param name="name">The new name.</param>
        public void SetNameTransmittor(int connectedTransmittorIndex, string name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameTransmittor called.");
            }

            if (AlarmSystemLearning != null && connectedTransmittorIndex != -1 && !string.Equals(GetNameTransmittor(connectedTransmittorIndex), name))
            {
                AlarmSystemLearning.SetNameTransmittor(connectedTransmittorIndex, name);
            }
        }

        /// <summary>
        /// Allow clients to ask for the Name Transmittor Max Length.
        /// </summary>
        /// <returns>'nameTransmittor' max length</returns>
        public int GetNameTransmittorMaxLength()
        {
            return MemoryAreaAlarmSystemLearning100Bo.NameTransmittorMaxLength;
        }

        /// <summary>
        /// Gets the specified transmitter's Inova ID.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>The transmitter's Inova ID.</returns>
        public byte[] GetConnectedTransmittorInovaId(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorInovaId called.");
            }

            if (AlarmSystemLearning != null && connectedTransmittorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedTransmittorInovaId(connectedTransmittorIndex);
            }

            return null;
        }

        /// <summary>
        /// Gets the specified transmitter's reference code.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>The transmitter's reference code.</returns>
        public int GetConnectedTransmittorRefCode(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorRefCode called.");
            }

            if (AlarmSystemLearning != null && connectedTransmittorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedTransmittorRefCode(connectedTransmittorIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified transmitter's manufacturing date.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>The transmitter's manufacturing date.</returns>
        public int GetConnectedTransmittorManufacturingDate(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorManufacturingDate called.");
            }

            if (AlarmSystemLearning != null && connectedTransmittorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedTransmittorManufacturingDate(connectedTransmittorIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified transmitter's number of relays.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>The transmitter's number of relays.</returns>
        public int GetConnectedTransmittorRelayNumber(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorRelayNumber called.");
            }

            if (AlarmSystemLearning != null && connectedTransmittorIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedTransmittorRelayNumber(connectedTransmittorIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets a boolean value indicating if the specified transmitter is inhibited.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>True if the transmitter is inhibited.</returns>
        public bool GetConnectedTransmittorInhibited(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorInhibited called.");
            }

            return (AlarmSystemLearning != null && connectedTransmittorIndex != -1 && 
                AlarmSystemLearning.GetConnectedTransmittorInhibited(connectedTransmittorIndex));
        }

        /// <summary>
        /// Sets the specified device's inhibition state.
        /// </summary>
        /// <param name="deviceIndex">The index of the device.</param>
        /// <param name="isInhibited">The new inhibition state.</param>
        public void SetConnectedTTInhibitionState(int deviceIndex, bool isInhibited)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedTTInhibitionState called.");
            }

            // The device type passed to the event is GenericTransmittorDevice, although the
            // Learning call is on the transmittor list.
            if (AlarmSystemLearning != null && deviceIndex != -1)
            {
                AlarmSystemLearning.SetConnectedTransmittorInhibitionState(deviceIndex, isInhibited);

                FireDeviceInhibitionStateChanged(TypeDevice.TT, deviceIndex);
            }
        }

        /// <summary>
        /// Gets the custom name of the specified transceiver.
        /// </summary>
        /// <param name="connectedInorecIndex">The transceiver's index.</param>
        /// <returns>The transceiver's name.</returns>
        public string GetNameInorec(int connectedInorecIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameInorec called.");
            }

            if (AlarmSystemLearning != null && connectedInorecIndex != -1)
            {
                return AlarmSystemLearning.GetNameInorec(connectedInorecIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified tranceiver.
        /// </summary>
        /// <param name="connectedInorecIndex">The transceiver's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetAnomalyInorec(int connectedInorecIndex)
        {
            return (GetConnectedInorecDefaultRadioAnomaly(connectedInorecIndex) || GetConnectedInorecPowerSupply1Anomaly(connectedInorecIndex) || 
                GetConnectedInorecSelfMonitoringAnomaly(connectedInorecIndex) || GetConnectedInorecInhibited(connectedInorecIndex));
        }

        /// <summary>
        /// Sets the custom name of the specified transceiver.
        /// </summary>
        /// <param name="connectedInorecIndex">The transceiver's index.</param>
        /// <param name="name">The new name.</param>
        public void SetNameInorec(int connectedInorecIndex, string name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameInorec called.");
            }

            if (AlarmSystemLearning != null && connectedInorecIndex != -1 && !string.Equals(GetNameInorec(connectedInorecIndex), name))
            {
                AlarmSystemLearning.SetNameInorec(connectedInorecIndex, name);
            }
        }

        /// <summary>
        /// Allow clients to ask for the Name Inorec Max Length.
        /// </summary>
        /// <returns>'nameInorec' max length</returns>
        public int GetNameInorecMaxLength()
        {
            return MemoryAreaAlarmSystemLearning100Bo.NameInorecMaxLength;
        }

        /// <summary>
        /// Gets the specified transceiver's Inova ID.
        /// </summary>
        /// <param name="connectedInorecIndex">The transceiver's index.</param>
        /// <returns>The transceiver's Inova ID.</returns>
        public byte[] GetConnectedInorecInovaId(int connectedInorecIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedInorecInovaId called.");
            }

            if (AlarmSystemLearning != null && connectedInorecIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedInorecInovaId(connectedInorecIndex);
            }

            return null;
        }

        /// <summary>
        /// Gets the specified transceiver's reference code.
        /// </summary>
        /// <param name="connectedInorecIndex">The transceiver's index.</param>
        /// <returns>The transceiver's reference code.</returns>
        public int GetConnectedInorecRefCode(int connectedInorecIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedInorecRefCode called.");
            }

            if (AlarmSystemLearning != null && connectedInorecIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedInorecRefCode(connectedInorecIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified transceiver's manufacturing date.
        /// </summary>
        /// <param name="connectedInorecIndex">The transceiver's index.</param>
        /// <returns>The transceiver's manufacturing date.</returns>
        public int GetConnectedInorecManufacturingDate(int connectedInorecIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedInorecManufacturingDate called.");
            }

            if (AlarmSystemLearning != null && connectedInorecIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedInorecManufacturingDate(connectedInorecIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified transceiver's number of relays.
        /// </summary>
        /// <param name="connectedInorecIndex">The transceiver's index.</param>
        /// <returns>The transceiver's number of relays.</returns>
        public int GetConnectedInorecRelayNumber(int connectedInorecIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedInorecRelayNumber called.");
            }

            if (AlarmSystemLearning != null && connectedInorecIndex != -1)
            {
                return AlarmSystemLearning.GetConnectedInorecRelayNumber(connectedInorecIndex);
            }

            return 0;
        }

        /// <summary>
        /// Gets a boolean value indicating if the specified inorec is inhibited.
        /// </summary>
        /// <param name="connectedInorecIndex">The device's index.</param>
        /// <returns>True if the device is inhibited.</returns>
        public bool GetConnectedInorecInhibited(int connectedInorecIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedInorecInhibited called.");
            }

            return (AlarmSystemLearning != null && connectedInorecIndex != -1 && 
                AlarmSystemLearning.GetConnectedInorecInhibited(connectedInorecIndex));
        }

        /// <summary>
        /// Sets the specified device's inhibition state.
        /// </summary>
        /// <param name="deviceIndex">The index of the device.</param>
        /// <param name="isInhibited">The new inhibition state.</param>
        public void SetConnectedInorecInhibitionState(int deviceIndex, bool isInhibited)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedInorecInhibitionState called.");
            }

            if (AlarmSystemLearning != null && deviceIndex != -1)
            {
                AlarmSystemLearning.SetConnectedInorecInhibitionState(deviceIndex, isInhibited);

                FireDeviceInhibitionStateChanged(TypeDevice.Inorec, deviceIndex);
            }
        }

        /// <summary>
        /// Returns the number of automatic On-Off triggers.
        /// </summary>
        /// <returns>The number of triggers</returns>
        public byte AutomaticOnOffTriggersMaxNumber()
        {
            return MemoryAreaAlarmSystemAutomaticOnOff104Bo.AutomaticOnOffTriggersMaxNumber;
        }

        /// <summary>
        /// Gets the Min value of Hour
        /// </summary>
        /// <returns>Min value</returns>
        public byte AutomaticOnOffTriggerHourMin()
        {
            return MemoryAreaAlarmSystemAutomaticOnOff104Bo.AutomaticOnOffTriggerHourMin;
        }

        /// <summary>
        /// Gets the Max value of Hour
        /// </summary>
        /// <returns>Max value</returns>
        public byte AutomaticOnOffTriggerHourMax()
        {
            return MemoryAreaAlarmSystemAutomaticOnOff104Bo.AutomaticOnOffTriggerHourMax;
        }

        /// <summary>
        /// Gets the Min value of Time
        /// </summary>
        /// <returns>Min value</returns>
        public byte AutomaticOnOffTriggerMinuteMin()
        {
            return MemoryAreaAlarmSystemAutomaticOnOff104Bo.AutomaticOnOffTriggerMinuteMin;
        }

        /// <summary>
        /// Gets the Max value of Time
        /// </summary>
        /// <returns>Max value</returns>
        public byte AutomaticOnOffTriggerMinuteMax()
        {
            return MemoryAreaAlarmSystemAutomaticOnOff104Bo.AutomaticOnOffTriggerMinuteMax;
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified alarm from the power supply detector.
        /// </summary>
        /// <param name="connectedAlarmIndex">The alarm's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedAlarmPowerSupply1Anomaly(int connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmPowerSupply1Anomaly called.");
            }

            return (AlarmSystemStatus != null && connectedAlarmIndex != -1 && 
                AlarmSystemStatus.GetConnectedAlarmPowerSupply1Anomaly(connectedAlarmIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified alarm from the self monitoring detector.
        /// </summary>
        /// <param name="connectedAlarmIndex">The alarm's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedAlarmSelfMonitoringAnomaly(int connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmSelfMonitoringAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedAlarmIndex != -1 && 
                AlarmSystemStatus.GetConnectedAlarmSelfMonitoringAnomaly(connectedAlarmIndex));
        }

        /// <summary>
        /// Gets if there is a default radio anomaly on the specified alarm.
        /// </summary>
        /// <param name="connectedAlarmIndex">The alarm's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedAlarmDefaultRadioAnomaly(int connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmDefaultRadioAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedAlarmIndex != -1 && 
                AlarmSystemStatus.GetConnectedAlarmDefaultRadioAnomaly(connectedAlarmIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified command device from the power supply detector.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedCommandPowerSupply1Anomaly(int connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandPowerSupply1Anomaly called.");
            }

            return (AlarmSystemStatus != null && connectedCommandIndex != -1 && 
                AlarmSystemStatus.GetConnectedCommandPowerSupply1Anomaly(connectedCommandIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified command device from the self monitoring detector.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedCommandSelfMonitoringAnomaly(int connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandSelfMonitoringAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedCommandIndex != -1 && 
                AlarmSystemStatus.GetConnectedCommandSelfMonitoringAnomaly(connectedCommandIndex));
        }

        /// <summary>
        /// Gets if there is a default radio anomaly on the specified command device.
        /// </summary>
        /// <param name="connectedCommandIndex">The command device's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedCommandDefaultRadioAnomaly(int connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandDefaultRadioAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedCommandIndex != -1 && 
                AlarmSystemStatus.GetConnectedCommandDefaultRadioAnomaly(connectedCommandIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified detector from the power supply detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedDetectorPowerSupply1Anomaly(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorPowerSupply1Anomaly called.");
            }

            return (AlarmSystemStatus != null && connectedDetectorIndex != -1 && 
                AlarmSystemStatus.GetConnectedDetectorPowerSupply1Anomaly(connectedDetectorIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified detector from the self monitoring detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedDetectorSelfMonitoringAnomaly(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorSelfMonitoringAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedDetectorIndex != -1 && 
                AlarmSystemStatus.GetConnectedDetectorSelfMonitoringAnomaly(connectedDetectorIndex));
        }

        /// <summary>
        /// Gets if there is a default radio anomaly on the specified detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedDetectorDefaultRadioAnomaly(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorDefaultRadioAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedDetectorIndex != -1 && 
                AlarmSystemStatus.GetConnectedDetectorDefaultRadioAnomaly(connectedDetectorIndex));
        }

        /// <summary>
        /// Gets if there is an Sd card anomaly on the specified detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">The detector's index.</param>
        /// <returns>Returns whether there is an Sd card anomaly.</returns>
        public bool GetConnectedDetectorSdCardAnomaly(int connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorSdCardAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedDetectorIndex != -1 && 
                AlarmSystemStatus.GetConnectedDetectorSdCardAnomaly(connectedDetectorIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified plug's IP component.
        /// </summary>
        /// <param name="connectedPlugIndex">The plug's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedPlugIPAnomaly(int connectedPlugIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedPlugIPAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedPlugIndex != -1 && 
                AlarmSystemStatus.GetConnectedPlugIPAnomaly(connectedPlugIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified plug's GSM component.
        /// </summary>
        /// <param name="connectedPlugIndex">The plug's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedPlugGSMAnomaly(int connectedPlugIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedPlugGSMAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedPlugIndex != -1 && 
                AlarmSystemStatus.GetConnectedPlugGSMAnomaly(connectedPlugIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified plug's RTC component.
        /// </summary>
        /// <param name="connectedPlugIndex">The plug's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedPlugRTCAnomaly(int connectedPlugIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedPlugRTCAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedPlugIndex != -1 && 
                AlarmSystemStatus.GetConnectedPlugRTCAnomaly(connectedPlugIndex));
        }

        /// <summary>
        /// Gets if there is an out of service anomaly on the specified plug.
        /// </summary>
        /// <param name="connectedPlugIndex">The plug's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedPlugOutOfServiceAnomaly(int connectedPlugIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedPlugOutOfServiceAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedPlugIndex != -1 && 
                AlarmSystemStatus.GetConnectedPlugOutOfServiceAnomaly(connectedPlugIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified relay from the power supply detector.
        /// </summary>
        /// <param name="connectedRelayIndex">The relay's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedRelayPowerSupply1Anomaly(int connectedRelayIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedRelayPowerSupply1Anomaly called.");
            }

            return (AlarmSystemStatus != null && connectedRelayIndex != -1 && 
                AlarmSystemStatus.GetConnectedRelayPowerSupply1Anomaly(connectedRelayIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified relay from the self monitoring detector.
        /// </summary>
        /// <param name="connectedRelayIndex">The relay's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedRelaySelfMonitoringAnomaly(int connectedRelayIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedRelaySelfMonitoringAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedRelayIndex != -1 && 
                AlarmSystemStatus.GetConnectedRelaySelfMonitoringAnomaly(connectedRelayIndex));
        }

        /// <summary>
        /// Gets if there is a default radio anomaly on the specified relay.
        /// </summary>
        /// <param name="connectedRelayIndex">The relay's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedRelayDefaultRadioAnomaly(int connectedRelayIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedRelayDefaultRadioAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedRelayIndex != -1 && 
                AlarmSystemStatus.GetConnectedRelayDefaultRadioAnomaly(connectedRelayIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specifed transmitter's IP functionality.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedTransmittorIPAnomaly(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorIPAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedTransmittorIndex != -1 && 
                AlarmSystemStatus.GetConnectedTransmittorIPAnomaly(connectedTransmittorIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specifed transmitter's GSM functionality.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedTransmittorGSMAnomaly(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorGSMAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedTransmittorIndex != -1 && 
                AlarmSystemStatus.GetConnectedTransmittorGSMAnomaly(connectedTransmittorIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specifed transmitter's RTC functionality.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedTransmittorRTCAnomaly(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorRTCAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedTransmittorIndex != -1 && 
                AlarmSystemStatus.GetConnectedTransmittorRTCAnomaly(connectedTransmittorIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specifed transmitter's Out Of Service functionality.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedTransmittorOutOfServiceAnomaly(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorOutOfServiceAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedTransmittorIndex != -1 && 
                AlarmSystemStatus.GetConnectedTransmittorOutOfServiceAnomaly(connectedTransmittorIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specifed transmitter's power supply one component.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedTransmittorPowerSupply1Anomaly(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorPowerSupply1Anomaly called.");
            }

            return (AlarmSystemStatus != null && connectedTransmittorIndex != -1 && 
                AlarmSystemStatus.GetConnectedTransmittorPowerSupply1Anomaly(connectedTransmittorIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specifed transmitter's power supply two component.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedTransmittorPowerSupply2Anomaly(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorPowerSupply2Anomaly called.");
            }

            return (AlarmSystemStatus != null && connectedTransmittorIndex != -1 && 
                AlarmSystemStatus.GetConnectedTransmittorPowerSupply2Anomaly(connectedTransmittorIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specifed transmitter's self monitoring component.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedTransmittorSelfMonitoringAnomaly(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorSelfMonitoringAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedTransmittorIndex != -1 && 
                AlarmSystemStatus.GetConnectedTransmittorSelfMonitoringAnomaly(connectedTransmittorIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specifed transmitter's default media component.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedTransmittorDefaultMediaAnomaly(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorDefaultMediaAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedTransmittorIndex != -1 && 
                AlarmSystemStatus.GetConnectedTransmittorDefaultMediaAnomaly(connectedTransmittorIndex));
        }

        /// <summary>
        /// Gets if there is a default radio anomaly on the specified transmitter.
        /// </summary>
        /// <param name="connectedTransmittorIndex">The transmitter's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedTransmittorDefaultRadioAnomaly(int connectedTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedTransmittorDefaultRadioAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedTransmittorIndex != -1 && 
                AlarmSystemStatus.GetConnectedTransmittorDefaultRadioAnomaly(connectedTransmittorIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified transceiver from the power supply detector.
        /// </summary>
        /// <param name="connectedInorecIndex">The transceiver's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedInorecPowerSupply1Anomaly(int connectedInorecIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedInorecPowerSupply1Anomaly called.");
            }

            return (AlarmSystemStatus != null && connectedInorecIndex != -1 && 
                AlarmSystemStatus.GetConnectedInorecPowerSupply1Anomaly(connectedInorecIndex));
        }

        /// <summary>
        /// Gets if there is an anomaly on the specified transceiver from the self monitoring detector.
        /// </summary>
        /// <param name="connectedInorecIndex">The transceiver's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedInorecSelfMonitoringAnomaly(int connectedInorecIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedInorecSelfMonitoringAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedInorecIndex != -1 && 
                AlarmSystemStatus.GetConnectedInorecSelfMonitoringAnomaly(connectedInorecIndex));
        }

        /// <summary>
        /// Gets if there is a default radio anomaly on the specified transceiver.
        /// </summary>
        /// <param name="connectedInorecIndex">The transceiver's index.</param>
        /// <returns>True if an anomaly has been detected.</returns>
        public bool GetConnectedInorecDefaultRadioAnomaly(int connectedInorecIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedInorecDefaultRadioAnomaly called.");
            }

            return (AlarmSystemStatus != null && connectedInorecIndex != -1 && 
                AlarmSystemStatus.GetConnectedInorecDefaultRadioAnomaly(connectedInorecIndex));
        }

        /// <summary>
        /// Get the InputDelay min value.
        /// </summary>
        /// <returns>InputDelay min value</returns>
        public int InputDelayMin()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.InputDelayMin;
        }

        /// <summary>
        /// Get the InputDelay max value.
        /// </summary>
        /// <returns>InputDelay max value</returns>
        public int InputDelayMax()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.InputDelayMax;
        }

        /// <summary>
        /// Gets the specified group's input delay.
        /// </summary>
        /// <param name="group">The group number. </param>
        /// <returns>The specified group's input delay.</returns>
        [ParameterLocking("InputDelayLock", TypeMemoryArea.FactoryOptions)]
        public int GetInputDelayGroup(NumberGroup group)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputDelayGroup called.");
            }

            if (AlarmSystemUserParameters != null)
            {
                return AlarmSystemUserParameters.GetInputDelayGroup(group);
            }
            return 0;
        }

        /// <summary>
        /// Sets the specified group's input delay.
        /// </summary>
        /// <param name="group">The group number.</param>
        /// <param name="inputDelay">The new input delay.</param>
        public void SetInputDelayGroup(NumberGroup group, byte inputDelay)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputDelayGroup called.");
            }

            if (AlarmSystemUserParameters != null && inputDelay != GetInputDelayGroup(group))
            {
                AlarmSystemUserParameters.SetInputDelayGroup(group, inputDelay);
            }
        }

        /// <summary>
        /// Gets the OutputDelay min value.
        /// </summary>
        /// <returns>OutputDelay min value</returns>
        public int OutputDelayMin()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.OutputDelayMin;
        }

        /// <summary>
        /// Gets the OutputDelay max value.
        /// </summary>
        /// <returns>OutputDelay max value</returns>
        public int OutputDelayMax()
        {
            // Unlike the other delay bounds, this one is read from the loaded area instead of a
            // static value. It returns 0 when UserParameters is missing.
            if (AlarmSystemUserParameters != null)
            {
                return AlarmSystemUserParameters.OutputDelayMax;
            }

            return 0;
        }

        /// <summary>
        /// Gets the specified group's output delay.
        /// </summary>
        /// <param name="group">The group number. </param>
        /// <returns>The specified group's output delay.</returns>
        [ParameterLocking("OutputDelayLock", TypeMemoryArea.FactoryOptions)]
        public int GetOutputDelayGroup(NumberGroup group)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetOutputDelayGroup called.");
            }

            if (AlarmSystemUserParameters != null)
            {
                return AlarmSystemUserParameters.GetOutputDelayGroup(group);
            }
            return 0;
        }

        /// <summary>
        /// Sets the specified group's output delay.
        /// </summary>
        /// <param name="group">The group number.</param>
        /// <param name="outputDelay">The new output delay.</param>
        public void SetOutputDelayGroup(NumberGroup group, byte outputDelay)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetOutputDelayGroup called.");
            }

            if (AlarmSystemUserParameters != null && outputDelay != GetOutputDelayGroup(group))
            {
                AlarmSystemUserParameters.SetOutputDelayGroup(group, outputDelay);
            }
        }

        /// <summary>
        /// Gets the specified exit closed sensors activation.
        /// </summary>
        /// <param name="exit">The exit number. </param>
        /// <returns>The specified exit closed sensors activation.</returns>
        [ParameterLocking("ActiveZonesOnExitClosedLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemActiveZonesOnExitClosed GetActiveZonesOnExitClosed(NumberExit exit)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetActiveZonesOnExitClosed called.");
            }

            if (AlarmSystemUserParameters != null)
            {
                return AlarmSystemUserParameters.GetActiveZonesOnExitClosed(exit);
            }
            return null;
        }

        /// <summary>
        /// Sets the specified exit closed sensors activation.
        /// </summary>
        /// <param name="exit">The exit number.</param>
        /// <param name="activeZonesOnExitClosed">The new exit closed sensors activation.</param>
        public void SetActiveZonesOnExitClosed(NumberExit exit, AlarmSystemActiveZonesOnExitClosed activeZonesOnExitClosed)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetActiveZonesOnExitClosed called.");
            }

            // This calls Equals on the argument, so a null configuration throws
            // NullReferenceException. The same applies to the function key and relay setters.
            if (AlarmSystemUserParameters != null && !activeZonesOnExitClosed.Equals(GetActiveZonesOnExitClosed(exit)))
            {
                AlarmSystemUserParameters.SetActiveZonesOnExitClosed(exit, activeZonesOnExitClosed);
            }
        }

        /// <summary>
        /// Returns  the min value supported by access codes length.
        /// </summary>
        /// <returns>min value</returns>
        public byte AccessCodesLengthMin()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.AccessCodesLengthMin;
        }

        /// <summary>
        /// Returns the max value supported by access codes length.
        /// </summary>
        /// <returns>max value</returns>
        public byte AccessCodesLengthMax()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.AccessCodesLengthMax;
        }

        /// <summary>
        /// Gets the specified type of Access Code reading state.
        /// </summary>
        /// <param name="type">The Access Code type.</param>
        /// <returns>The Access Code's reading status.</returns>
        public bool GetAccessCodeSetValue(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCodeSetValue called.");
            }
            return AlarmSystemUserParameters != null && AlarmSystemUserParameters.GetAccessCodeSetValue(type);
        }

        /// <summary>
        /// Allow clients to ask for the SoundIndicationLevel value Min.
        /// </summary>
        /// <returns>'soundIndicationLevel' value Min</returns>
        public byte SoundIndicationLevelMin()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.SoundIndicationLevelMin;
        }

        /// <summary>
        /// Allow clients to ask for the SoundIndicationLevel value Max.
        /// </summary>
        /// <returns>'soundIndicationLevel' value Max</returns>
        public byte SoundIndicationLevelMax()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.SoundIndicationLevelMax;
        }

        /// <summary>
        /// Get the BellSoundingDelay Min value.
        /// </summary>
        /// <returns>BellSoundingDelay min value</returns>
        public int BellSoundingDelayMin()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.BellSoundingDelayMin;
        }

        /// <summary>
        /// Get the BellSoundingDelay Max value.
        /// </summary>
        /// <returns>BellSoundingDelay max value</returns>
        public int BellSoundingDelayMax()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.BellSoundingDelayMax;
        }

        /// <summary>
        /// Get the BellSoundingIntrusionDuration Min value.
        /// </summary>
        /// <returns>BellSoundingIntrusionDuration min value</returns>
        public int BellSoundingIntrusionDurationMin()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.BellSoundingIntrusionDurationMin;
        }

        /// <summary>
        /// Get the BellSoundingIntrusionDuration Max value.
        /// </summary>
        /// <returns>BellSoundingIntrusionDuration max value</returns>
        public int BellSoundingIntrusionDurationMax()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.BellSoundingIntrusionDurationMax;
        }

        /// <summary>
        /// Gets the specified function key's configuration.
        /// </summary>
        /// <param name="functionKey">The function key number. </param>
        /// <returns>The specified function key's configuration.</returns>
        [ParameterLocking("FunctionKeyConfigurationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionKeyConfiguration GetFunctionKeyConfiguration(NumberFunctionKey functionKey)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetFunctionKeyConfiguration called.");
            }

            if (AlarmSystemUserParameters != null)
            {
                return AlarmSystemUserParameters.GetFunctionKeyConfiguration(functionKey);
            }
            return null;
        }

        /// <summary>
        /// Sets the specified function key's configuration.
        /// </summary>
        /// <param name="functionKey">The function key number.</param>
        /// <param name="alarmSystemFunctionKeyConfiguration">The new function key's configuration.</param>
        public void SetFunctionKeyConfiguration(NumberFunctionKey functionKey, AlarmSystemFunctionKeyConfiguration alarmSystemFunctionKeyConfiguration)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetFunctionKeyConfiguration called.");
            }

            if (AlarmSystemUserParameters != null && !alarmSystemFunctionKeyConfiguration.Equals(GetFunctionKeyConfiguration(functionKey)))
            {
                AlarmSystemUserParameters.SetFunctionKeyConfiguration(functionKey, alarmSystemFunctionKeyConfiguration);
            }
        }

        /// <summary>
        /// Gets the state of the authorisation of the relay configuration by AP transmission under installation mode.
        /// </summary>
        /// <returns>The state of the authorisation of the relay configuration by AP transmission under installation mode.</returns>
        [ParameterLocking("RelayAPAuthorisationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState GetRelayAPAuthorisation()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetRelayAPAuthorisation called.");
            }

            if (AlarmSystemUserParameters != null)
            {
                return AlarmSystemUserParameters.GetRelayAPAuthorisation();
            }

            return AlarmSystemFunctionState.Inactive;
        }

        /// <summary>
        /// Sets the state of the authorisation of the relay configuration by AP transmission under installation mode.
        /// </summary>
        /// <param name="relayAPAuthorisation">The new authorisation state.</param>
        public void SetRelayAPAuthorisation(AlarmSystemFunctionState relayAPAuthorisation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetRelayAPAuthorisation called.");
            }

            if (AlarmSystemUserParameters != null && GetRelayAPAuthorisation() != relayAPAuthorisation)
            {
                AlarmSystemUserParameters.SetRelayAPAuthorisation(relayAPAuthorisation);
            }
        }

        /// <summary>
        /// Gets the wired entry programmation which is a DetectorCard (Radio) number or 0 if the wired programmation is unused.
        /// </summary>
        /// <returns>The DetectorCard (Radio) wired programmation number</returns>
        [ParameterLocking("WiredEntryProgrammationLock", TypeMemoryArea.FactoryOptions)]
        public InputCardWiredEntryProgrammation GetWiredEntryProgrammation()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetWiredEntryProgrammation called.");
            }

            if (AlarmSystemUserParameters != null)
            {
                return AlarmSystemUserParameters.GetWiredEntryProgrammation();
            }
            return InputCardWiredEntryProgrammation.Inactive;
        }

        /// <summary>
        /// Sets the wired entry programmation which is a DetectorCard (Radio) number or 0 if the wired programmation is unused.
        /// If the number provided change, a recomputation of the InputCard is done.
        /// </summary>
        /// <param name="wiredEntryProgrammation">The DetectorCard (Radio) wired programmation number</param>
        public void SetWiredEntryProgrammation(InputCardWiredEntryProgrammation wiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetWiredEntryProgrammation called.");
            }

            // Changing the wired entry re-derives every input card field in Learning, plus the
            // supervision number in Status, from the new value. Setting the same value again
            // leaves them untouched.
            if (AlarmSystemUserParameters != null && GetWiredEntryProgrammation() != wiredEntryProgrammation)
            {
                AlarmSystemUserParameters.SetWiredEntryProgrammation(wiredEntryProgrammation);

                if (AlarmSystemLearning != null)
                {
                    AlarmSystemLearning.SetInputCardEnvelopeNumber(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardLoopNumber(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardInfo1(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardDoorbell(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardDelay(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardAssociatedSmoke(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardPersonnalizedProduct(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardInhibited(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardEjected(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardEjectable(wiredEntryProgrammation);
                    // The associated zone depends on WorkingZonesNumber, which is read from
                    // UserParameters after the new programmation was written above.
                    AlarmSystemLearning.SetInputCardAssociatedZone(wiredEntryProgrammation, WorkingZonesNumber);
                    AlarmSystemLearning.SetInputCardDeviceType(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardDeviceNumber(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardLoopName(wiredEntryProgrammation);
                    AlarmSystemLearning.SetInputCardInovaId(wiredEntryProgrammation);
                }

                if (AlarmSystemStatus != null)
                {
                    AlarmSystemStatus.SetInputCardSupervisionNumber(wiredEntryProgrammation);
                }
            }
        }
        
        /// <summary>
        /// Gets the specified relay configuration.
        /// </summary>
        /// <param name="relayConfigurationIndex">The relay configuration number. </param>
        /// <returns>The specified relay configuration.</returns>
        private InputCardRelayConfiguration GetRelayConfiguration(RelayConfiguration relayConfigurationIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetRelayConfiguration called.");
            }

            if (AlarmSystemUserParameters != null)
            {
                return AlarmSystemUserParameters.GetRelayConfiguration(relayConfigurationIndex);
            }
            return null;
        }

        /// <summary>
        /// Gets the first relay configuration.
        /// </summary>
        /// <returns>The first relay configuration.</returns>
        [ParameterLocking("RelayConfiguration1Lock", TypeMemoryArea.FactoryOptions)]
        public InputCardRelayConfiguration GetRelayConfiguration1()
        {
            return GetRelayConfiguration(RelayConfiguration.Configuration1);
        }

        /// <summary>
        /// Gets the second relay configuration.
        /// </summary>
        /// <returns>The second relay configuration.</returns>
        [ParameterLocking("RelayConfiguration2Lock", TypeMemoryArea.FactoryOptions)]
        public InputCardRelayConfiguration GetRelayConfiguration2()
        {
            return GetRelayConfiguration(RelayConfiguration.Configuration2);
        }

        /// <summary>
        /// Sets the specified relay configuration.
        /// </summary>
        /// <param name="relayConfigurationIndex">The relay's parameter number.</param>
        /// <param name="inputCardRelayConfiguration">The new relay configuration.</param>
        private void SetRelayConfiguration(RelayConfiguration relayConfigurationIndex, InputCardRelayConfiguration inputCardRelayConfiguration)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetRelayConfiguration called.");
            }

            // This compares against the current configuration and writes only on a difference. The
            // public First and Second wrappers are the only callers.
            if (AlarmSystemUserParameters != null && !inputCardRelayConfiguration.Equals(GetRelayConfiguration(relayConfigurationIndex)))
            {
                AlarmSystemUserParameters.SetRelayConfiguration(relayConfigurationIndex, inputCardRelayConfiguration);
            }
        }

        /// <summary>
        /// Sets the first relay configuration.
        /// </summary>
        /// <param name="inputCardRelayConfiguration">The new first relay configuration.</param>
        public void SetRelayConfiguration1(InputCardRelayConfiguration inputCardRelayConfiguration)
        {
            SetRelayConfiguration(RelayConfiguration.Configuration1, inputCardRelayConfiguration);
        }

        /// <summary>
        /// Sets the second relay configuration.
        /// </summary>
        /// <param name="inputCardRelayConfiguration">The new second relay configuration.</param>
        public void SetRelayConfiguration2(InputCardRelayConfiguration inputCardRelayConfiguration)
        {
            SetRelayConfiguration(RelayConfiguration.Configuration2, inputCardRelayConfiguration);
        }

        /// <summary>
        /// Returns the minimal value for the activation duration..
        /// </summary>
        /// <returns>The minimal value for the activation duration.</returns>
        public byte GetRelayConfigurationActivationDurationMin()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.RelayConfigurationActivationDurationMin();
        }

        /// <summary>
        /// Returns the minimal value for the activation duration when programmable timer is selected.
        /// </summary>
        /// <returns>The minimal value for the activation duration timer.</returns>
        public byte GetRelayConfigurationActivationDurationMinTimer()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.RelayConfigurationActivationDurationMinTimer();
        }

        /// <summary>
        /// Returns the maximal value for the activation duration.
        /// </summary>
        /// <returns>The maximal value for the activation duration.</returns>
        public byte GetRelayConfigurationActivationDurationMax()
        {
            return MemoryAreaAlarmSystemUserParameters103Bo.RelayConfigurationActivationDurationMax();
        }

        /// <summary>
        /// Gets the specified group's personnalized value.
        /// </summary>
        /// <param name="group">The group number. </param>
        /// <returns>The specified group's personnalized value.</returns>
        public byte GetPersonnalizedGroupValue(NumberGroup group)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetPersonnalizedGroupValue called.");
            }

            if (AlarmSystemUserParameters != null)
            {
                return AlarmSystemUserParameters.GetPersonnalizedGroupValue(group);
            }
            return 0;
        }

        /// <summary>
        /// Sets the specified group's personnalized product.
        /// </summary>
        /// <param name="group">The group number.</param>
        /// <param name="value">The new personnalized value.</param>
        public void SetPersonnalizedGroupValue(NumberGroup group, byte value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetPersonnalizedGroupValue called.");
            }

            if (AlarmSystemUserParameters != null && GetPersonnalizedGroupValue(group) != value)
            {
                AlarmSystemUserParameters.SetPersonnalizedGroupValue(group, value);
            }
        }
        #endregion

    #region DeviceBo Overridden methods

        /// <summary>
        /// Asserts the memory blocks are correct and updated.
        /// Since a device object can have its memory area added dynamically, we lazily assert devices' memory blocks to expose to the tube.
        /// </summary>
        /// <exception cref="DeviceException">Thrown if the device's internal memory areas are not correct.</exception>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
            // The base class runs its own checks first, so a failure there stops this method
            // before any typed area is bound.
            base.AssertMemoryBlocksAreCorrectAndUpdated();
            
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - AssertMemoryBlocksAreCorrectAndUpdated called.");
            }

            // Optional areas are excluded. Exactly the areas in DeviceDefaultMemoryAreas must be
            // present, with no extra and no missing non-optional areas.
            if (MemoryBlocks.Keys.Count(x => !x.IsOptional()) != DeviceDefaultMemoryAreas.Count)
            {
                string message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The property 'MemoryBlocks' does not match the expected size.";
                m_Logger.Error(message);
                throw new DeviceException("The property 'MemoryBlocks' does not match the expected size.");
            }

            MemoryAreaBo memoryArea;

            var type = TypeDevice.AlarmSystem;
            var typeMemoryArea = TypeMemoryArea.AutomaticOnOff;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // This replaces the generic block with its versioned typed instance. The
                // dictionary entry and the typed property then refer to the same object. A version
                // mismatch makes the cast throw InvalidCastException.
                MemoryBlocks[typeMemoryArea] = AlarmSystemAutomaticOnOff = (MemoryAreaAlarmSystemAutomaticOnOff104Bo)DeviceUtils.GetVersionedMemoryArea(type, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                string message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'AutomaticOnOff' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'AutomaticOnOff' memory area does not exist.");
            }

            // Each area follows the same pattern. If any area is missing, the method throws, and
            // areas earlier in the sequence stay bound while later ones keep their old values.
            typeMemoryArea = TypeMemoryArea.AccessCodes;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                MemoryBlocks[typeMemoryArea] = AlarmSystemAccessCodes = (MemoryAreaAlarmSystemAccessCodes105Bo)DeviceUtils.GetVersionedMemoryArea(type, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                string message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'AccessCodes' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'AccessCodes' memory area does not exist.");
            }

            typeMemoryArea = TypeMemoryArea.Learning;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                MemoryBlocks[typeMemoryArea] = AlarmSystemLearning = (MemoryAreaAlarmSystemLearning100Bo)DeviceUtils.GetVersionedMemoryArea(type, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                string message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Learning' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'Learning' memory area does not exist.");
            }

            typeMemoryArea = TypeMemoryArea.Status;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                MemoryBlocks[typeMemoryArea] = AlarmSystemStatus = (MemoryAreaAlarmSystemStatus101Bo)DeviceUtils.GetVersionedMemoryArea(type, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                string message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Status' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'Status' memory area does not exist.");
            }

            typeMemoryArea = TypeMemoryArea.UserParameters;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                MemoryBlocks[typeMemoryArea] = AlarmSystemUserParameters = (MemoryAreaAlarmSystemUserParameters103Bo)DeviceUtils.GetVersionedMemoryArea(type, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                string message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'UserParameters' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'UserParameters' memory area does not exist.");
            }

            typeMemoryArea = TypeMemoryArea.FactoryOptions;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                MemoryBlocks[typeMemoryArea] = AlarmSystemFactoryOptions = (MemoryAreaAlarmSystemFactoryOptions102Bo)DeviceUtils.GetVersionedMemoryArea(type, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                string message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'FactoryOptions' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'FactoryOptions' memory area does not exist.");
            }

            typeMemoryArea = TypeMemoryArea.Production;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                MemoryBlocks[typeMemoryArea] = AlarmSystemProduction = (MemoryAreaCommonProduction1Bo)DeviceUtils.GetVersionedMemoryArea(type, memoryArea, typeMemoryArea, memoryArea.Loaded);
                // Production is the last area, so the method returns once it is bound. The block
                // below runs only when Production is missing.
                return;
            }

            {
                string message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Production' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'Production' memory area does not exist.");
            }
        }

        /// <summary>
        /// Checks if a parameter is visible.
        /// </summary>
        /// <typeparam name="TValue">The parameter's type.</typeparam>
        /// <param name="selector">The selector expression.</param>
        /// <returns>The parameter's visibility state.</returns>
        public ParameterVisibility GetParameterVisibility<TValue>(Expression<Func<AlarmSystemDevice103Bo, TValue>> selector)
        {
            // The selector must be a member access expression, and its member is the one checked
            // against the ParameterLocking attributes.
            return GetParameterVisibility(selector.GetMemberInfo());
        }
    #endregion

        #region Event functions

        /// <summary>
        /// Fires device inhibition state changed event.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="deviceIndex">Index of the device.</param>
        private void FireDeviceInhibitionStateChanged(TypeDevice deviceType, int deviceIndex)
        {
            // The null check and the invocation read the field twice. An unsubscribe between them
            // on another thread could cause a NullReferenceException.
            if (DeviceInhibitionStateChanged != null)
            {
                DeviceInhibitionStateChanged(deviceType, deviceIndex);
            }
        }

        /// <summary>
        /// Fire event for system mode changed.
        /// </summary>
        /// <param name="newSystemMode">The new system mode to return.</param>
        private void FireSystemModeChanged(AlarmSystemSystemMode newSystemMode)
        {
            if (SystemModeChanged != null)
            {
                SystemModeChanged(newSystemMode);
            }
        }

        #endregion

        #region IAlarmSystemDeviceBo Interface Implementation

        /// <summary>
        /// Gets if this AlarmSystem AlarmSystemDevice does not contain device informations about a device.
        /// </summary>
        bool IAlarmSystemDeviceBo.IsEmptyFromExternalDevices
        {
            get { return base.IsEmptyFromExternalDevices; }
        }

        /// <summary>
        /// Get a learned device for this Alarm System device based on its addressInova
        /// </summary>
        /// <param name="addressInova">The device address inova</param>
        /// <param name="typeDevice">The kind of device</param>
        /// <returns>The learned device</returns>
        AlarmSystemLearnedDeviceBo IAlarmSystemDeviceBo.GetLearnedDeviceWithMatchingAddressInova(string addressInova, TypeDevice typeDevice)
        {
            // This explicit interface member only forwards to the base implementation, so the
            // lookup behaviour is entirely inherited.
            return base.GetLearnedDeviceWithMatchingAddressInova(addressInova, typeDevice);
        }
        #endregion
    }
}
