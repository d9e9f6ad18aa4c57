using System;
using System.Collections.Generic;
using System.Reflection;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor
{
    /// <summary>Business object of 000 transmittor.</summary>
	[TypeDevice(TypeDevice.TT)]
	[Descriptor(0)]
	public sealed class TransmittorDevice000Bo : TransmittorDeviceBo, ITransmittorDeviceBo, IPluggableDevice003Bo
    {
        #region Public Instance Methods

        #region Transmittor Part

        /// <summary>
        /// This is null because this device carries no alarm-system id.
        /// </summary>
        public byte[] AlarmSystemInovaId
        {
            get { return null; }
        }

        string ITransmittorDeviceBo.CommercialReferencePlug
        {
            // The explicit implementation forwards to the base plug fields, so the interface reads
            // and writes the values the base class holds.
            get { return base.CommercialReferencePlug; }
            set { base.CommercialReferencePlug = value; }
        }

        string ITransmittorDeviceBo.SerialNumberPlug
        {
            // The base value is exposed read-only through the interface.
            get { return base.SerialNumberPlug; }
        }

        [ParameterLocking("VocalLanguageLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemVocalLanguage VocalLanguage
        {
            // The getters return fixed values and never read the memory areas, so a value passed
            // to the setter is never read back here.
            get { return AlarmSystemVocalLanguage.French;}
            // Every setter here passes the name from MethodBase.GetCurrentMethod(), which is the
            // accessor name, so for this one it is "set_VocalLanguage" rather than
            // "VocalLanguage". Any handler keyed on names must expect the "set_" prefix, and
            // renaming a property changes the name it receives.
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("SoundIndicationLevelLock", TypeMemoryArea.UserParameters)]
        public byte SoundIndicationLevel
        {
            get { return 4; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("RadioAnomalyHandlingLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState RadioAnomalyHandling
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("InstallationModeAPTransmissionAutorisationLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState InstallationModeAPTransmissionAutorisation
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("LineSwitchingLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState LineSwitching
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("BlueLEDSignalizationLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState BlueLEDSignalization
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("RadioAntiTamperSystemLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState RadioAntiTamperSystem
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("AntiMaskSystemLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState AntiMaskSystem
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("DualBandControlLock", TypeMemoryArea.UserParameters)]
        public DualBandControlType DualBandControl
        {
            get { return DualBandControlType.SingleBandControl; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("AccessCodesLengthLock", TypeMemoryArea.UserParameters)]
        public byte AccessCodesLength
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public byte PersonnalizedProductsNumber
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public Version FirmwareSoftwareVersion
        {
            // A zero version, rather than null, is reported here, and also for the other version
            // properties.
            get { return new Version(0,0); }
        }

        public Int32 TranscapSoftwareVersion
        {
            get { return 0; }
        }

        public Version NewTranscapSoftwareVersion
        {
            get { return new Version(0, 0, 0); }
        }

        public bool IsPlugIPConnected
        {
            get { return false; }
        }

        public bool IsPlugRTCConnected
        {
            get { return false; }
        }

        public bool IsPlugGSMConnected
        {
            get { return false; }
        }

        public bool BatteryPresence
        {
            // The battery is reported as present, unlike the connection flags, which are all
            // false.
            get { return true; }
        }
        #endregion

        #region Plug Part

        public Int32 PlugUserParametersDescriptor
        {
            get { return 0; }
        }

        public Version PlugFirmwareSoftwareVersion
        {
            get { return new Version(0, 0); }
        }

        public AlarmSystemFunctionState PlugCameraHighDefinition
        {
            get { return AlarmSystemFunctionState.Inactive; }
        }

        [ParameterLocking("TensionAnomaliesTransmissionLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState TensionAnomaliesTransmission
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }


        [ParameterLocking("IPMediaTypeLock", TypeMemoryArea.UserParametersPlug)]
        public PlugIPMediaType IPMediaType
        {
            get { return PlugIPMediaType.None; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("VocalMediaTypeLock", TypeMemoryArea.UserParametersPlug)]
        public PlugVocalMediaType VocalMediaType
        {
            get { return PlugVocalMediaType.None; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("OnOffTransmissionLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState OnOffTransmission
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("OperationModeLock", TypeMemoryArea.UserParametersPlug)]
        public PlugOperationMode OperationMode
        {
            get { return PlugOperationMode.None; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("RemoteMonitoringCallLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState RemoteMonitoringCall
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("CallCycleLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState CallCycle
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("FirstCallCycleHourLock", TypeMemoryArea.UserParametersPlug)]
        public byte FirstCallCycleHour
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        /// <summary>
        /// The minute shares the hour's lock name, so locking one locks both.
        /// </summary>
        [ParameterLocking("FirstCallCycleHourLock", TypeMemoryArea.UserParametersPlug)]
        public byte FirstCallCycleMinute
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("CallCyclePeriodeLock", TypeMemoryArea.UserParametersPlug)]
        public PlugCallCyclePeriode CallCyclePeriode
        {
            get { return PlugCallCyclePeriode.None; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        /// <summary>
        /// The periodicity shares CallCyclePeriodeLock with CallCyclePeriode. It reports 1, not 0,
        /// which matches BackupCyclicCallPeriodicity below.
        /// </summary>
        [ParameterLocking("CallCyclePeriodeLock", TypeMemoryArea.UserParametersPlug)]
        public byte CallCyclePeriodicity
        {
            get { return 1; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("MediaSupervisionADSLLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState MediaSupervisionADSL
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("MediaSupervisionGSMLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState MediaSupervisionGSM
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("MediaSupervisionRTCLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState MediaSupervisionRTC
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("RTCDiallingCodeForPABXExitLock", TypeMemoryArea.UserParametersPlug)]
        public String RTCDiallingCodeForPABXExit
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("RingbellsNumberBeforeRTCPickupLock", TypeMemoryArea.UserParametersPlug)]
        public byte RingbellsNumberBeforeRTCPickup
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("RingbellsNumberDoubleCallLock", TypeMemoryArea.UserParametersPlug)]
        public byte RingbellsNumberDoubleCall
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("CorrespondentCallCycle1Lock", TypeMemoryArea.UserParametersPlug)]
        public PlugCallCycle CorrespondentCallCycle1
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("CorrespondentCallCycle2Lock", TypeMemoryArea.UserParametersPlug)]
        public PlugCallCycle CorrespondentCallCycle2
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("CorrespondentCallCycle3Lock", TypeMemoryArea.UserParametersPlug)]
        public PlugCallCycle CorrespondentCallCycle3
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("Correspondent1Lock", TypeMemoryArea.UserParametersPlug)]
        public PlugCorrespondent Correspondent1
        {
            // Every correspondent getter goes through GetCorrespondent, which returns null for
            // every index, so all eight slots read as empty.
            get { return GetCorrespondent(NumberCorrespondent.Correspondent1); }
            // Setting any slot sends the name "SetCorrespondent" to the handler rather than the
            // accessor name, because GetCurrentMethod is evaluated inside SetCorrespondent.
            set { SetCorrespondent(NumberCorrespondent.Correspondent1, value); }
        }

        [ParameterLocking("Correspondent2Lock", TypeMemoryArea.UserParametersPlug)]
        public PlugCorrespondent Correspondent2
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent2); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent2, value); }
        }

        [ParameterLocking("Correspondent3Lock", TypeMemoryArea.UserParametersPlug)]
        public PlugCorrespondent Correspondent3
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent3); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent3, value); }
        }

        [ParameterLocking("Correspondent4Lock", TypeMemoryArea.UserParametersPlug)]
        public PlugCorrespondent Correspondent4
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent4); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent4, value); }
        }

        [ParameterLocking("Correspondent5Lock", TypeMemoryArea.UserParametersPlug)]
        public PlugCorrespondent Correspondent5
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent5); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent5, value); }
        }

        [ParameterLocking("Correspondent6Lock", TypeMemoryArea.UserParametersPlug)]
        public PlugCorrespondent Correspondent6
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent6); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent6, value); }
        }

        [ParameterLocking("Correspondent7Lock", TypeMemoryArea.UserParametersPlug)]
        public PlugCorrespondent Correspondent7
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent7); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent7, value); }
        }

        [ParameterLocking("Correspondent8Lock", TypeMemoryArea.UserParametersPlug)]
        public PlugCorrespondent Correspondent8
        {
            get { return GetCorrespondent(NumberCorrespondent.Correspondent8); }
            set { SetCorrespondent(NumberCorrespondent.Correspondent8, value); }
        }

        [ParameterLocking("CorrespondentSystemLock", TypeMemoryArea.UserParametersPlug)]
        public PlugCorrespondentSystem CorrespondentSystem
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("GSMAntennaTypeLock", TypeMemoryArea.UserParametersPlug)]
        public PlugGSMAntennaType GSMAntennaType
        {
            // Ant1 is reported as the fixed antenna type.
            get { return PlugGSMAntennaType.Internal; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }
        
        [ParameterLocking("RingbellsNumberBeforeGSMPickupLock", TypeMemoryArea.UserParametersPlug)]
        public byte RingbellsNumberBeforeGSMPickup
        {
            // Three rings is the fixed default reported.
            get { return 3; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("GSMPINCodeLock", TypeMemoryArea.UserParametersPlug)]
        public String GSMPINCode
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        /// <summary>
        /// The PUK shares GSMPINCodeLock with the PIN.
        /// </summary>
        [ParameterLocking("GSMPINCodeLock", TypeMemoryArea.UserParametersPlug)]
        public String GSMPUKCode
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("GPRSParametersLock", TypeMemoryArea.UserParametersPlug)]
        public String GPRSParameterAccessPointName
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("GPRSParametersLock", TypeMemoryArea.UserParametersPlug)]
        public String GPRSParameterLogin
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("GPRSParametersLock", TypeMemoryArea.UserParametersPlug)]
        public String GPRSParameterPassword
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("MMSParametersLock", TypeMemoryArea.UserParametersPlug)]
        public String MMSParameterAccessPointName
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("MMSParametersLock", TypeMemoryArea.UserParametersPlug)]
        public String MMSParameterLogin
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("MMSParametersLock", TypeMemoryArea.UserParametersPlug)]
        public String MMSParameterPassword
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("MMSParametersLock", TypeMemoryArea.UserParametersPlug)]
        public String MMSParameterGateway
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("MMSParameterUrlLock", TypeMemoryArea.UserParametersPlug)]
        public String MMSParameterUrl
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("MMSParameterPortLock", TypeMemoryArea.UserParametersPlug)]
        public UInt16 MMSParameterPort
        {
            // This fixed port is returned as-is and does not depend on any memory area.
            get { return 61731; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("CreditMonitoringStateLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState CreditMonitoringState
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("CreditMonitoringLock", TypeMemoryArea.UserParametersPlug)]
        public PlugCreditMonitoringCallProtocol CreditMonitoringCallType
        {
            // This fixed protocol is not in the list returned by
            // PlugVariableCreditMonitoringCallProtocol, which is always empty.
            get { return PlugCreditMonitoringCallProtocol.SMS; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("CreditMonitoringLock", TypeMemoryArea.UserParametersPlug)]
        public String CreditMonitoringNumber
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("CreditMonitoringLock", TypeMemoryArea.UserParametersPlug)]
        public String CreditMonitoringText
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("SIMValidityStateLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState SIMValidityState
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("SIMValidityDateLock", TypeMemoryArea.UserParametersPlug)]
        public PlugSimValidityDate SIMValidityDate
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("DHCPServiceStateLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState DHCPServiceState
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("StaticIPAddressLock", TypeMemoryArea.UserParametersPlug)]
        public PlugNetworkAddress StaticIPAddress
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("StaticSubnetMaskLock", TypeMemoryArea.UserParametersPlug)]
        public PlugNetworkAddress StaticSubnetMask
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("StaticGatewayAddressLock", TypeMemoryArea.UserParametersPlug)]
        public PlugNetworkAddress StaticGatewayAddress
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("PrimaryDNSAddressLock", TypeMemoryArea.UserParametersPlug)]
        public PlugNetworkAddress PrimaryDNSAddress
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }   

        [ParameterLocking("SecondaryDNSAddressLock", TypeMemoryArea.UserParametersPlug)]
        public PlugNetworkAddress SecondaryDNSAddress
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public AlarmSystemVocalLanguage PlugVocalLanguage
        {
            // -1 is not a defined member of AlarmSystemVocalLanguage, so unchecked is needed for
            // the cast. Code that maps this enum by name or through a switch gets no matching
            // member.
            get { return unchecked((AlarmSystemVocalLanguage)(-1)); }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public PlugCorrespondentSystem CorrespondentService
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }        

        public PlugDownloadAccessType DownloadAccessInstaller
        {
            get { return PlugDownloadAccessType.Forbidden; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public PlugDownloadAccessType DownloadAccessMonitoringOperator
        {
            get { return PlugDownloadAccessType.Forbidden; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public AlarmSystemFunctionState DownloadAccessClient
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public AlarmSystemFunctionState AlarmMovieSaving
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public AlarmSystemFunctionState AlarmRouting
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public AlarmSystemFunctionState AutomaticTimeAdjustement
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public AlarmSystemFunctionState AutomaticConnexionToMonitor
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public PlugNetworkAddress AddressMonitor
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public UInt16 IpPortMonitor
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public UInt16 ViewcomIpPortMonitor
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("SectorTransmissionDelayLock", TypeMemoryArea.UserParametersPlug)]
        public Byte SectorTransmissionDelay
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("TimezoneInformationLock", TypeMemoryArea.UserParametersPlug)]
        public PlugTimezoneInformation TimezoneInformation
        {
            get { return PlugTimezoneInformation.None; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("Vds2465ConnexionPortLock", TypeMemoryArea.UserParametersPlug)]
        public UInt16 Vds2465ConnexionPort
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("Vds2465EncryptionKeyNumberLock", TypeMemoryArea.UserParametersPlug)]
        public UInt16 Vds2465EncryptionKeyNumber
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("Vds2465EncryptionKeyLock", TypeMemoryArea.UserParametersPlug)]
        public byte[] Vds2465EncryptionKey
        {
            // Each read allocates a fresh all-zero array of Vds2465EncryptionKeyLength() bytes, so
            // a caller that changes the array changes nothing held by the device.
            get { return new byte[Vds2465EncryptionKeyLength()]; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("Vds2465PermanentConnexionLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState Vds2465PermanentConnexion
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("IntrusionTransmissionDelayLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState IntrusionTransmissionDelay
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public byte GSMJammingDetection
        {
            get { return 0; }
        }

        [ParameterLocking("VDSAddressAdditionLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState VDSAddressAddition
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("VDSIPGPRSPortLock", TypeMemoryArea.UserParametersPlug)]
        public UInt16 VDSIPPort
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("VDSIPGPRSPortLock", TypeMemoryArea.UserParametersPlug)]
        public UInt16 VDSGPRSPort
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("BackupCyclicCallConditionLock", TypeMemoryArea.UserParametersPlug)]
        public PlugBackupCyclicCallConditionType BackupCyclicCallCondition
        {
            // ByIP is reported as the fixed backup cyclic-call condition.
            get { return PlugBackupCyclicCallConditionType.ByIP; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("BackupCyclicCallPeriodLock", TypeMemoryArea.UserParametersPlug)]
        public PlugCallCyclePeriode BackupCyclicCallPeriod
        {
            get { return PlugCallCyclePeriode.None; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        [ParameterLocking("BackupCyclicCallPeriodLock", TypeMemoryArea.UserParametersPlug)]
        public byte BackupCyclicCallPeriodicity
        {
            // This matches CallCyclePeriodicity's fixed 1.
            get { return 1; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        /// <summary>
        /// This uses the same lock as VDSAddressAddition, so the two are locked together.
        /// </summary>
        [ParameterLocking("VDSAddressAdditionLock", TypeMemoryArea.UserParametersPlug)]
        public AlarmSystemFunctionState DeviceNameVdsTransmission
        {
            get { return AlarmSystemFunctionState.Inactive; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        /// <summary>
        /// This shares the VDS 2465 key's lock, so locking one key locks the other.
        /// </summary>
        [ParameterLocking("Vds2465EncryptionKeyLock", TypeMemoryArea.UserParametersPlug)]
        public byte[] VdsSecurIpInitializationKey
        {
            // Like Vds2465EncryptionKey, each read returns a new zeroed array with the length from
            // the 4003 area, not the array returned by VdsSecurIpInitializationKeyDefault().
            get { return new byte[VdsSecurIpInitializationKeyLength()]; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public AlarmSystemVideoMode VideoMode
        {
            // Sequential is reported here, while both IsVideoModePlugAndPlay overloads return
            // false.
            get { return AlarmSystemVideoMode.Sequential; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public PlugNetworkAddress GatewayIpAddress
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public byte MaximumConfigurableCameras
        {
            get { return 0; }
        }

        public byte ConfiguratedCamerasNumber
        {
            get { return 0; }
        }

        public byte CamerasDiscoveryMethod
        {
            get { return 0; }
        }

        public UpnpIgdProfile UpnpIgdProfile
        {
            // The UPnP IGD profile is reported as a fixed value.
            get { return UpnpIgdProfile.EchosUv200; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public Int32 UpnpPort
        {
            get { return 0; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public String UpnpUrl
        {
            get { return string.Empty; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public PlugCameraOnAssociation ArmedSystem1
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public PlugCameraOnAssociation ArmedSystem2
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public PlugCameraOffAssociation StoppedSystem1
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }

        public PlugCameraOffAssociation StoppedSystem2
        {
            get { return null; }
            set { SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); }
        }
        #endregion
        #endregion Public Instance Methods

        #region Constructors

        /// <summary>Constructor for load.</summary>
        /// <param name="id">Id of <see cref="TransmittorDeviceBo"/>.</param>
        /// <param name="installationId">Installation id.</param>
        /// <param name="deviceIndex">Device index in installation</param>
        /// <param name="addressInova">Address Inova of <see cref="TransmittorDeviceBo"/>.</param>
        /// <param name="dateLastLogin">Date of last login on <see cref="TransmittorDeviceBo"/>.</param>
        /// <param name="memoryAreas">Memory areas of <see cref="TransmittorDeviceBo"/>.</param>
        /// <param name="fireExceptionIfNotCorrect">True if we wish to fire an exception if error detected, false otherwise.</param>
        /// <param name="loading">True for loading</param>
        public TransmittorDevice000Bo(Guid id, Guid installationId, Int32 deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool fireExceptionIfNotCorrect, bool loading)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, fireExceptionIfNotCorrect, loading)
        {
        }

        /// <summary>
        /// Constructor for <see cref="TransmittorDevice000Bo"/> creation.
        /// </summary>
        /// <param name="parameters">Dictionary containing all objects given by web service.</param>
        public TransmittorDevice000Bo(IDictionary<string, object> parameters)
            : this(Guid.Empty, Guid.Empty, GetParameterDeviceIndex(parameters), "000000", GetParameterDateLastLogin(parameters),
                GetParameterMemoryAreas(parameters), GetParameterFireExceptionIfNotCorrect(parameters), GetParameterLoaded(parameters))
        {
            // This runs after the chained constructor has already set DeviceIndex, and that index
            // is used for the lookups below. When the parameter is missing or is not an
            // IAlarmSystemDeviceBo, the address, manufacturing date and coded reference keep their
            // base values.
            var alarmSystemDevice = GetParameterAlarmSystem(parameters) as IAlarmSystemDeviceBo;
            if (alarmSystemDevice != null)
            {
                var transmittorId = alarmSystemDevice.GetConnectedTransmittorInovaId(DeviceIndex);
                if (transmittorId != null)
                {
                    // BitConverter.ToString renders each byte as two hex digits joined by hyphens,
                    // so two bytes give a string of the form "XX-XX". A null id leaves
                    // AddressInova at the "000000" given to the chained constructor.
                    AddressInova = BitConverter.ToString(transmittorId);
                    // When the first character is not '0' it is replaced by '0' and the rest is
                    // kept, so the length is unchanged. An empty id array gives an empty string,
                    // which also fails StartsWith, and Substring(1, -1) then throws
                    // ArgumentOutOfRangeException.
                    if (!AddressInova.StartsWith("0"))
                        AddressInova = "0" + AddressInova.Substring(1, AddressInova.Length - 1);
                }
                // The date and reference are read even when the id lookup returns null. Only the
                // address depends on the id.
                ManufacturingDate = alarmSystemDevice.GetConnectedTransmittorManufacturingDate(DeviceIndex);
                CodedReference = alarmSystemDevice.GetConnectedTransmittorRefCode(DeviceIndex);
            }
        }

        /// <summary>
        /// Constructor for cloning a transmittor.
        /// </summary>
        /// <param name="device">Base transmittor.</param>
        public TransmittorDevice000Bo(TransmittorDeviceBo device)
            : base(device)
        {
        }
        #endregion

        #region User parameters

        /// <summary>Gets a user code.</summary>
        /// <param name="type">Access code type.</param>
        /// <returns>The expected user access code.</returns>
        public string GetAccessCode(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetAccessCode called.");
            }
            // This returns null for every AccessCodeTypes, so callers must handle a missing code.
            return null;
        }

        /// <summary>Gets <see cref="AccessCodeTypes"/> is default value or no.</summary>
        /// <param name="type">Access code type.</param>
        /// <returns>True if default value, false otherwise.</returns>
        public bool GetAccessCodeIsDefault(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetAccessCodeIsDefault called.");
            }
            return false;
        }

        /// <summary>Gets a user code default value.</summary>
        /// <param name="type">Access code type.</param>
        /// <returns>user access code.</returns>
        public string GetAccessCodeDefault(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetAccessCodeDefault called.");
            }
            // Defaults come from the 203 access-codes memory area even though this device stores
            // no codes. GetAccessCode returns null, so this default and the stored value never
            // match.
            return MemoryAreaTransmittorAccessCodes203Bo.GetAccessCodeDefault(type);
        }

        /// <summary>Gets a user code default value.</summary>
        /// <param name="accessCodeTypes">Access code type.</param>
        /// <param name="length">Length of code to select.</param>
        /// <returns>user access code.</returns>
        public string GetAccessCodeDefault(AccessCodeTypes accessCodeTypes, int length)
        {
            // This takes the first length characters of the default for AccessCodeTypes. A length
            // greater than the default's length, or a negative length, throws
            // ArgumentOutOfRangeException, and a null default throws NullReferenceException. No
            // logging happens here beyond what the overload it calls writes.
            return GetAccessCodeDefault(accessCodeTypes).Substring(0,length);
        }

        /// <summary>Sets a user code.</summary>
        /// <param name="type">Access code type.</param>
        /// <param name="code">The user code to set.</param>
        public void SetAccessCode(AccessCodeTypes type, string code)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - SetAccessCode called.");
            }
            // Only the code is forwarded. The access-code type is not passed to the handler.
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, code);
        }

        /// <summary>Gets min value of the sound indication level.</summary>
        /// <returns>Sound indication level min.</returns>
        public byte SoundIndicationLevelMin()
        {
            // The limits come from the 207 user-parameters area, while the getter reports a fixed
            // level of 4 from this class.
            return MemoryAreaTransmittorUserParameters207Bo.SoundIndicationLevelMin;
        }

        /// <summary>Gets max value of the sound indication level.</summary>
        /// <returns>Sound indication level max.</returns>
        public byte SoundIndicationLevelMax()
        {
            return MemoryAreaTransmittorUserParameters207Bo.SoundIndicationLevelMax;
        }

        /// <summary>
        ///Gets set value of the access code sent to the plug.
        /// </summary>
        /// <param name="type">Access code type.</param>
        public bool GetAccessCodeSetValue(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetAccessCodeSetValue called.");
            }
            // This returns false for every access code type.
            return false;
        }

        /// <summary>Gets min value of the access code length.</summary>
        /// <returns>Length of the access code min.</returns>
        public byte AccessCodesLengthMin()
        {
            return MemoryAreaTransmittorUserParameters207Bo.AccessCodesLengthMin;
        }

        /// <summary>Gets max value of the access code length.</summary>
        /// <returns>Length of the access code max.</returns>
        public byte AccessCodesLengthMax()
        {
            return MemoryAreaTransmittorUserParameters207Bo.AccessCodesLengthMax;
        }
        #endregion

        #region Transmittor Part

        /// <summary>Gets a function key configuration.</summary>
        /// <param name="functionKey">The function key number.</param>
        /// <returns>Function key configuration.</returns>
        [ParameterLocking("FunctionKeyConfigurationLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionKeyConfiguration GetFunctionKeyConfiguration(NumberFunctionKey functionKey)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetFunctionKeyConfiguration called.");
            }
            // This returns null for every function key, so callers must handle a missing
            // configuration.
            return null;
        }

        /// <summary>Sets a function key configuration.</summary>
        /// <param name="functionKey">The function key number.</param>
        /// <param name="functionKeyConfiguration">The new function key configuration.</param>
        public void SetFunctionKeyConfiguration(NumberFunctionKey functionKey, AlarmSystemFunctionKeyConfiguration functionKeyConfiguration)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - SetFunctionKeyConfiguration called.");
            }
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, functionKeyConfiguration);
        }

        /// <summary>Gets a personnalized group value.</summary>
        /// <param name="group">The number of personnalized product group.</param>
        /// <returns>The personnalized product id.</returns>
        public byte GetPersonnalizedGroupValue(NumberGroup group)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetPersonnalizedGroupValue called.");
            }
            // Zero is returned for every group.
            return 0;
        }

        /// <summary>Sets a personnalized group value.</summary>
        /// <param name="group">The number of personnalised product group.</param>
        /// <param name="value">The id of the personalized product.</param>
        public void SetPersonnalizedGroupValue(NumberGroup group, byte value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - SetPersonnalizedGroupValue called.");
            }
            // Only the value is forwarded and the group number is dropped, as with the other
            // indexed setters in this class.
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value);
        }

        /// <summary>Verify if IPMediaTypes can be displayed.</summary>
        /// <param name="isGsmGprs">True if IP control by GSM/GPRS.</param>
        /// <param name="isAdsl">True if IP control by ADSL.</param>
        /// <returns>True if IP Media Types can be displayed.</returns>
        public bool IsIPMediaTypesDisplayable(bool isGsmGprs, bool isAdsl)
        {
            // Media types can be displayed only when both GSM/GPRS and ADSL are present. A single
            // medium leaves them hidden.
            return isGsmGprs && isAdsl;
        }

        /// <summary>Verify if VocalMediaTypes can be displayed.</summary>
        /// <param name="isGsmGprs">True if vocal control by GSM/GPRS</param>
        /// <param name="isRtc">True if vocal control by RTC.</param>
        /// <returns>True if vocal Media Types can be displayed.</returns>
        public bool IsVocalMediaTypesDisplayable(bool isGsmGprs, bool isRtc)
        {
            // As with IP media, vocal media types need both GSM/GPRS and RTC to be true.
            return isGsmGprs && isRtc;
        }

        #region User parameters

        #region Call cycle

        /// <summary>Gets the min value of the first call cycle hour of the plug.</summary>
        /// <returns>Min value of the first call cycle hour of the plug.</returns>
        public byte FirstCallCycleHourMin()
        {
            // The call-cycle limits come from the 003 plug area, which is the same area named in
            // this class's lock attributes.
            return MemoryAreaPlugUserParameters003Bo.FirstCallCycleHourMin;
        }

        /// <summary>Gets the max value of the first call cycle hour of the plug.</summary>
        /// <returns>Max value of he first call cycle hour of the plug.</returns>
        public byte FirstCallCycleHourMax()
        {
            return MemoryAreaPlugUserParameters003Bo.FirstCallCycleHourMax;
        }

        /// <summary>Gets the min value of the first call cycle minute of the plug.</summary>
        /// <returns>Min value of the first call cycle minute of the plug.</returns>
        public byte FirstCallCycleMinuteMin()
        {
            return MemoryAreaPlugUserParameters003Bo.FirstCallCycleMinuteMin;
        }

        /// <summary>Gets the max value of the first call cycle minute of the plug.</summary>
        /// <returns>Max value of he first call cycle minute of the plug.</returns>
        public byte FirstCallCycleMinuteMax()
        {
            return MemoryAreaPlugUserParameters003Bo.FirstCallCycleMinuteMax;
        }

        /// <summary>Gets the min value of the call cycle periodicity.</summary>
        /// <returns>Min value of the call cycle periodicity.</returns>
        public byte CallCyclePeriodicityMin()
        {
            return MemoryAreaPlugUserParameters003Bo.CallCyclePeriodicityMin;
        }

        /// <summary>Gets the max value of the call cycle periodicity.</summary>
        /// <returns>Max value of the call cycle periodicity.</returns>
        public byte CallCyclePeriodicityMax()
        {
            return MemoryAreaPlugUserParameters003Bo.CallCyclePeriodicityMax;
        }

        /// <summary>Gets the max length of Correspondent 1 RTC diallilng code for portable exit parameter.</summary>
        /// <returns>Max length of Correspondent 1 RTC diallilng code for portable exit parameter.</returns>
        public int RTCDiallingCodeForPABXExitMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.RTCDiallingCodeForPABXExitMaxLength;
        }

        #endregion

        /// <summary>Gets the peripheral FSK code min.</summary>
        /// <returns>Value of the peripheral FSK code min.</returns>
        public byte FSKCodeMin()
        {
            return MemoryAreaPlugUserParameters003Bo.FSKCodeMin;
        }

        /// <summary>Gets the peripheral FSK code max.</summary>
        /// <returns>Value of the peripheral FSK code max.</returns>
        public byte FSKCodeMax()
        {
            return MemoryAreaPlugUserParameters003Bo.FSKCodeMax;
        }

        /// <summary>Gets the value of the FSK code according to the type specified.</summary>
        /// <param name="fskCodeType">The type of code FSK sought.</param>
        /// <returns>Value of the FSK code.</returns>
        [ParameterLocking("FSKCodeLock", TypeMemoryArea.UserParametersPlug)]
        public byte GetFSKCode(PlugFSKCode fskCodeType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetFSKCode called.");
            }
            // Zero is returned for every PlugFSKCode type, which may fall outside FSKCodeMin to
            // FSKCodeMax.
            return 0;
        }

        /// <summary>Sets the value of the FSK code according to the type specified.</summary>
        /// <param name="fskCodeType">The type of code FSK to set.</param>
        /// <param name="code">The value of the FSK code to set.</param>
        public void SetFSKCode(PlugFSKCode fskCodeType, byte code)
        {
            if (m_Logger.IsInfoEnabled)
	        {
	            m_Logger.Info(this.GetType().Name + " - SetFSKCode called.");
	        }
            // The FSK code type is dropped, and only the code value reaches the handler.
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, code);
        }

        /// <summary>Gets the max length of Correspondent simplified identifier default.</summary>
        /// <returns>Max length of Correspondent simplified identifier default.</returns>
        public int CorrespondentsIdDefaultMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdDefaultMaxLength;
        }

        /// <summary>Gets the max length of Correspondent simplified identifier FSK 2000.</summary>
        /// <returns>Max length of Correspondent simplified identifier FSK 2000.</returns>
        public int CorrespondentsIdFSK2000CodeLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdFSK2000CodeLength;
        }

        /// <summary>Gets the max length of Correspondent simplified identifier ViewCom IP.</summary>
        /// <returns>Max length of Correspondent simplified identifier ViewCom IP.</returns>
        public int CorrespondentsIdViewcomIPLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdViewcomIPLength;
        }


        /// <summary>Gets the max length of Correspondent simplified identifier VDS SECURIP.</summary>
        /// <returns>Max length of Correspondent simplified identifier VDS SECURIP.</returns>
        public int CorrespondentsIdVdsSecureIpLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CorrespondentsIdVdsSecureIpLength;
        }

        /// <summary>Gets the max length of Correspondent number.</summary>
        /// <returns>Max length of Correspondent number.</returns>
        public int CorrespondentsNumberMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CorrespondentsNumberMaxLength;
        }

        /// <summary>Gets the security correspondent to the specified index.</summary>
        /// <param name="correspondentIndex">The index of the security correspondent sought.</param>
        /// <returns>Correspondent corresponding to the index.</returns>
        private PlugCorrespondent GetCorrespondent(NumberCorrespondent correspondentIndex)
        {
                // This returns null whatever the index, including values outside
                // NumberCorrespondent.
                return null;
        }

        /// <summary>Sets the security correspondent to the specified index.</summary>
        /// <param name="correspondentIndex">The index of the security correspondent to set.</param>
        /// <param name="plugCorrespondent">The new security correspondent.</param>
        public void SetCorrespondent(NumberCorrespondent correspondentIndex, PlugCorrespondent plugCorrespondent)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - SetCorrespondent called.");
            }
            // The index is not passed on, so the handler cannot tell which of the eight slots was
            // targeted.
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, plugCorrespondent);
        }

        /// <summary>Gets the min number of rings for GSM pickup.</summary>
        /// <returns>Min number of rings for GSM pickup.</returns>
        public byte RingbellsNumberBeforeGSMPickupMin()
        {
            return MemoryAreaPlugUserParameters003Bo.RingbellsNumberBeforeGSMPickupMin;
        }

        /// <summary>Gets the max number of rings for GSM pickup.</summary>
        /// <returns>Max number of rings for GSM pickup.</returns>
        public byte RingbellsNumberBeforeGSMPickupMax()
        {
            return MemoryAreaPlugUserParameters003Bo.RingbellsNumberBeforeGSMPickupMax;
        }


        /// <summary>Gets the max length of GSM PIN code.</summary>
        /// <returns>Max length of GSM PIN code.</returns>
        public int GSMPINCodeMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.GSMPINCodeMaxLength;
        }

        /// <summary>Gets the max length of GSM PUK code.</summary>
        /// <returns>Max length of GSM PUK code.</returns>
        public int GSMPUKCodeMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.GSMPUKCodeMaxLength;
        }   
        
        /// <summary>Gets the max length of the GPRS access point name.</summary>
        /// <returns>The max length of the GPRS access point name.</returns>
        public int GPRSParameterAccessPointNameMax()
        {
            return MemoryAreaPlugUserParameters003Bo.GPRSParameterAccessPointNameMax;
        } 

        /// <summary>Gets the max length of the GPRS login.</summary>
        /// <returns>The max length of the GPRS login.</returns>
        public int GPRSParameterLoginMax()
        {
            return MemoryAreaPlugUserParameters003Bo.GPRSParameterLoginMax;
        }

        /// <summary>Gets the max length of the GPRS password.</summary>
        /// <returns>The max length of the GPRS password.</returns>
        public int GPRSParameterPasswordMax()
        {
            return MemoryAreaPlugUserParameters003Bo.GPRSParameterPasswordMax;
        }

        /// <summary>Gets the max length of the MMS access point name.</summary>
        /// <returns>The max length of the MMS access point name.</returns>
        public int MMSParameterAccessPointNameMax()
        {
            return MemoryAreaPlugUserParameters003Bo.MMSParameterAccessPointNameMax;
        } 

        /// <summary>Gets the max length of the MMS login.</summary>
        /// <returns>The max length of the MMS login.</returns>
        public int MMSParameterLoginMax()
        {
            return MemoryAreaPlugUserParameters003Bo.MMSParameterLoginMax;
        }

        /// <summary>Gets the max length of the MMS password.</summary>
        /// <returns>The max length of the MMS password.</returns>
        public int MMSParameterPasswordMax()
        {
            return MemoryAreaPlugUserParameters003Bo.MMSParameterPasswordMax;
        }

        /// <summary>Gets the max length of the MMS gateway.</summary>
        /// <returns>The max length of the MMS gateway.</returns>
        public int MMSParameterGatewayMax()
        {
            return MemoryAreaPlugUserParameters003Bo.MMSParameterGatewayMax;
        }

        /// <summary>Gets the max length of the MMS url.</summary>
        /// <returns>The max length of the MMS url.</returns>
        public int MMSParameterUrlMax()
        {
            return MemoryAreaPlugUserParameters003Bo.MMSParameterUrlMax;
        }

        /// <summary>Gets the max length of the Credit monitoring number.</summary>
        /// <returns>The max length of the Credit monitoring number.</returns>
        public int CreditMonitoringNumberMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CreditMonitoringNumberMaxLength;
        }

        /// <summary>Gets the max length of the Credit monitoring text.</summary>
        /// <returns>The max length of the Credit monitoring text.</returns>
        public int CreditMonitoringTextMaxLength()
        {
            return MemoryAreaPlugUserParameters003Bo.CreditMonitoringTextMaxLength;
        }

        /// <summary>Gets the min value of the sector transmission delay parameter.</summary>
        /// <returns>Min value of the sector transmission delay parameter.</returns>
        public byte SectorTransmissionDelayMin()
        {
            // These limits come from the 1003 user-parameters area. The neighbouring limits use
            // 003, 2003, 4003 or Video005, so each range belongs to the area that defines that
            // parameter.
            return MemoryAreaPlugUserParameters1003Bo.SectorTransmissionDelayMin;
        }

        /// <summary>Gets the max value of the sector transmission delay parameter.</summary>
        /// <returns>Max value of the sector transmission delay parameter.</returns>
        public byte SectorTransmissionDelayMax()
        {
            return MemoryAreaPlugUserParameters1003Bo.SectorTransmissionDelayMax;
        }

        /// <summary>Gets the length of the VDS 2465 encryption of the key</summary>
        /// <returns>Length of the VDS 2465 encryption key.</returns>
        public byte Vds2465EncryptionKeyLength()
        { 
            // This length also sizes the zeroed array returned by Vds2465EncryptionKey.
            return MemoryAreaPlugUserParameters2003Bo.Vds2465EncryptionKeyLength;
        }

        /// <summary>Gets the min value of the VDS 2465 alarm address.</summary>
        /// <returns>Min value of the VDS 2465 alarm address.</returns>
        public byte Vds2465AlarmAddressMin()
        {
            return MemoryAreaPlugUserParameters2003Bo.Vds2465AlarmAddressMin;
        }

        /// <summary>Gets the max value of the VDS 2465 alarm address.</summary>
        /// <returns>Max value of the VDS 2465 alarm address.</returns>
        public byte Vds2465AlarmAddressMax()
        {
            return MemoryAreaPlugUserParameters2003Bo.Vds2465AlarmAddressMax;
        }

        [ParameterLocking("Vds2465AlarmAddressLock", TypeMemoryArea.UserParametersPlug)]
        public String GetVds2465AlarmAddress(PlugVds2465AlarmAddress vds2465AlarmAddressType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetVds2465AlarmAddress called.");
            }
            // The address is empty for every alarm-address type.
            return string.Empty;
        }

        public void SetVds2465AlarmAddress(PlugVds2465AlarmAddress vds2465AlarmAddressType, string value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - SetVds2465AlarmAddress called.");
            }
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value);
        }


        /// <summary>
        /// This always returns true, so the display uses the VDS 2465 alarm-address view rather
        /// than the SecurIP one.
        /// </summary>
        public bool GetDisplayVds2465AlarmAddressesInsteadOfSecurIp()
        {
            return true;
        }

        /// <summary>Gets the length and default value of the VDS Secur IP parameters.</summary>
        /// <returns>Length and default value of the VDS Secur IP parameters.</returns>
        public byte VdsSecurIpInitializationKeyLength()
        {
            // This length also sizes the array returned by VdsSecurIpInitializationKey.
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpInitializationKeyLength;
        }

        /// <summary>Gets the default value of the VDS Secur IP Initialization key.</summary>
        /// <returns>Default value of the VDS Secur IP initialization key.</returns>
        public byte[] VdsSecurIpInitializationKeyDefault()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpInitializationKeyDefault;
        }

        /// <summary>Reset the VDS Secur IP Initialization key to its factory value.</summary>
        public void ResetVdsSecurIpInitializationKey()
        {
            // This only logs. It neither changes stored state nor goes through the
            // deprecated-device handler.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - ResetVdsSecurIpInitializationKey called.");
            }
        }

        /// <summary>Gets the min value of the VDS Secur Ip alarm address.</summary>
        /// <returns>Min value of the VDS Secur Ip alarm address.</returns>
        public byte VdsSecurIpAlarmAddressMin()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpAlarmAddressMin;
        }

        /// <summary>Gets the max value of the VDS Secur Ip alarm address.</summary>
        /// <returns>Max value of the VDS Secur Ip alarm address.</returns>
        public byte VdsSecurIpAlarmAddressMax()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpAlarmAddressMax;
        }

        /// <summary>Gets the disabled value of the VDS Secur Ip alarm address.</summary>
        /// <returns>Disabled value of the VDS Secur Ip alarm address.</returns>
        public byte VdsSecurIpAlarmAddressDisabled()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpAlarmAddressDisabled;
        }

        /// <summary>
        /// The SecurIP getter uses the VDS 2465 lock name, so both address families lock together.
        /// </summary>
        [ParameterLocking("Vds2465AlarmAddressLock", TypeMemoryArea.UserParametersPlug)]
        public int GetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress vdsSecurIpAlarmAddressType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetVdsSecurIpAlarmAddress called.");
            }
            // Zero is returned for every SecurIP address type.
            return 0;
        }

        public void SetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress vdsSecurIpAlarmAddressType, int value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - SetVdsSecurIpAlarmAddress called.");
            }
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value);
        }
        #endregion

        /// <summary>
        /// The requested camera count is passed on to the handler. No memory area is resized.
        /// </summary>
        public void AccomodateMemoryAreaLengthForCameras(int newCamerasNumber)
        {
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, newCamerasNumber);
        }

        public bool IsVideoModePlugAndPlay(AlarmSystemVideoMode videoMode)
        {
            return false;
        }

        public bool IsVideoModePlugAndPlay()
        {
            return false;
        }

        public Int32 UpnpUrlMaxLength()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.UpnpUrlMaxLength;
        }

        public Tuple<Byte, Byte> GetDetectorAssociatedCameras(Int32 connectedDetectorIndex)
        {
			// This reports zero for both camera numbers for every detector index.
			return new Tuple<byte, byte>( 0,0);
        }

        public void SetDetectorAssociatedCameras(Int32 connectedDetectorIndex, Int32 firstCameraNumber, Int32 secondCameraNumber)
        {
            // This passes string.Empty instead of either camera number, so the handler receives
            // only the method name.
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, string.Empty);
        }

        public IList<Byte> GetCameraAssociatedDetectors(Int32 connectedCameraIndex)
        {
			// This is an empty list rather than null, unlike GetPlugCameras.
			return new List<byte>();
        }

        public string GetNameCamera(Int32 connectedCameraIndex)
        {
            return string.Empty;
        }

        public void SetNameCamera(Int32 connectedCameraIndex, string name)
        {
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, name);
        }

        public Int32 NameCameraMaxLength()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.NameCameraMaxLength;
        }

        public Int32 LoginCameraMaxLength()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.LoginCameraMaxLength;
        }

        public Int32 PasswordCameraMaxLength()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.PasswordCameraMaxLength;
        }

        public Int32 RemotePortCameraMinValue()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.RemotePortCameraMinValue;
        }

        public Int32 RemotePortCameraMaxValue()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.RemotePortCameraMaxValue;
        }

        public Int32 RemotePortBaseValue()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.RemotePortBaseValue;
        }

        public Int32 RemotePortPlugAndPlayValue()
        {
            return MemoryAreaPlugUserParametersVideo005Bo.RemotePortPlugAndPlayValue;
        }

        public IList<PlugCamera> GetPlugCameras()
        {
            // This returns null, not an empty list, so callers must check for null before
            // enumerating.
            return null;
        }

        public PlugCamera GetPlugCamera(Int32 connectedCameraIndex)
        {
            return null;
        }

        public void SetPlugCameras(IList<PlugCamera> cameras)
        {
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, cameras);
        }

        public void SetPlugCamera(Int32 orderedCameraIndex, PlugCamera camera)
        {
            SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, camera);
        }
        #endregion Public Instance Methods

        #region Protected Instance Methods

        /// <summary>Assert that memory blocks are correct and updated.</summary>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
        }

        /// <summary>Gets available plug destination call protocol depending on the plug specifications.</summary>
        /// <param name="isRtc">True if transmittor has an RTC modem, false otherwise.</param>
        /// <param name="isGsmGprs">True if transmittor has a GSM/GPRS modem, false otherwise.</param>
        /// <param name="isAdsl">True if transmittor has an ADSL modem, false otherwise.</param>
        /// <returns>List of available plug destination call protocol.</returns>
        public IList<PlugVariableCorrespondentCallProtocol> PlugVariableCorrespondentCallProtocols(bool isRtc, bool isGsmGprs, bool isAdsl)
        {
            // The list always holds just Undefined, whatever modem flags are passed, so callers
            // never get an empty list.
            var callProtocolsList = new List<PlugVariableCorrespondentCallProtocol> { PlugVariableCorrespondentCallProtocol.Inactive };
            return callProtocolsList;
        }

        /// <summary>Gets available plug destination credit monitoring call protocol depending on the plug specifications.</summary>
        /// <returns>List of available plug destination credit monitoring call protocol.</returns>
        public IList<PlugCreditMonitoringCallProtocol> PlugVariableCreditMonitoringCallProtocol()
        {
            // This list is always empty, unlike the call-protocol list above, so the
            // credit-monitoring type has no selectable option here.
            var callProtocolsList = new List<PlugCreditMonitoringCallProtocol>();
            return callProtocolsList;
        }

        /// <summary>Gets the parameter access.</summary>
        /// <typeparam name="TValue">Type of value.</typeparam>
        /// <param name="selector">Selector to a property of <see cref="TransmittorDevice207Bo"/>.</param>
        /// <returns>Acces of the specified property.</returns>
        public ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<TransmittorDevice207Bo, TValue>> selector)
        {
            // This returns Global for every selector, and the selector is never evaluated.
            return ParameterVisibility.ReadWrite;
        }
        #endregion Protected Instance Methods
    }
}
