namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug
{
    using System;
    using System.Collections.Generic;

    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;

    /// <summary>
    /// Functions of read-only implementation of a Plug or a Transmittor (plugged) device.
    /// </summary>
    public interface IPluggableDevice003Bo : IDeviceBo
    {
        /// <summary>
        /// Gets the software version of plug.
        /// </summary>
        Version PlugFirmwareSoftwareVersion { get; }

        /// <summary>
        /// Gets the Plug Camera High Definition flag.
        /// </summary>
        AlarmSystemFunctionState PlugCameraHighDefinition { get; }

        /// <summary>
        /// Gets or sets the transmission mode for sound anomalies.
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Activated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState TensionAnomaliesTransmission { get; set; }

        /// <summary>
        /// Gets or sets the IP media type.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugIPMediaType IPMediaType { get; set; }

        /// <summary>
        /// Gets or sets the vocal media type.
        /// <para>
        /// default value: <see cref="PlugVocalMediaType.ContractualVdsVisiPhone" />
        /// </para>
        /// </summary>
        PlugVocalMediaType VocalMediaType { get; set; }

        /// <summary>
        /// Gets or sets the transmission mode for action on a plug contact.
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Deactivated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState OnOffTransmission { get; set; }

        /// <summary>
        /// Sets or gets the operation mode
        /// </summary>
        PlugOperationMode OperationMode { get; set; }

        /// <summary>
        /// Gets or sets the remote monitoring call mode.
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Activated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState RemoteMonitoringCall { get; set; }

        /// <summary>
        /// Gets or sets the call cycle activation state.
        /// <para>
        /// default value: <see cref="PlugCallCycle.IsSet"/>
        /// </para>
        /// </summary>
        AlarmSystemFunctionState CallCycle { get; set; }

        /// <summary>
        /// Gets or sets the first call cycle hour mode.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte FirstCallCycleHour { get; set; }

        /// <summary>
        /// Gets or sets the first call cycle minute mode.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte FirstCallCycleMinute { get; set; }

        /// <summary>
        /// Gets or sets the call cycle periode.
        /// <para>
        /// default value: <see cref="PlugCallCyclePeriode.Day"/>
        /// </para>
        /// </summary>
        PlugCallCyclePeriode CallCyclePeriode { get; set; }

        /// <summary>
        /// Gets or sets the periodicity of call code.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte CallCyclePeriodicity { get; set; }

        /// <summary>
        /// Gets or sets the supervision on ADSL media activation state.
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Deactivated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState MediaSupervisionADSL { get; set; }

        /// <summary>
        /// Gets or sets the supervision on GSM media activation state.
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Deactivated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState MediaSupervisionGSM { get; set; }

        /// <summary>
        /// Gets or sets the supervision on RTC media activation state.
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Deactivated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState MediaSupervisionRTC { get; set; }

        /// <summary>
        /// Gets or sets the RTC dialling code for PABX exit.
        /// <para>
        /// default value: <see cref="EmptyString"/>
        /// </para>
        /// </summary>
        string RTCDiallingCodeForPABXExit { get; set; }

        /// <summary>
        /// Gets or sets the first RTC ringbells number before pickup.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte RingbellsNumberBeforeRTCPickup { get; set; }

        /// <summary>
        /// Gets or sets the number of calls on a correspondent.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte RingbellsNumberDoubleCall { get; set; }

        #region CallCycle

        /// <summary>
        /// Gets or sets the first correspondent call cycle.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCallCycle CorrespondentCallCycle1 { get; set; }

        /// <summary>
        /// Gets or sets the second correspondent call cycle.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCallCycle CorrespondentCallCycle2 { get; set; }

        /// <summary>
        /// Gets or sets the third correspondent call cycle.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCallCycle CorrespondentCallCycle3 { get; set; }
        #endregion CallCycle

        #region CorrespondentParameters

        /// <summary>
        /// Gets or sets the first correspondent.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCorrespondent Correspondent1 { get; set; }

        /// <summary>
        /// Gets or sets the second correspondent.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCorrespondent Correspondent2 { get; set; }

        /// <summary>
        /// Gets or sets the third correspondent.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCorrespondent Correspondent3 { get; set; }

        /// <summary>
        /// Gets or sets the fourth correspondent.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCorrespondent Correspondent4 { get; set; }

        /// <summary>
        /// Gets or sets the fifth correspondent.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCorrespondent Correspondent5 { get; set; }

        /// <summary>
        /// Gets or sets the sixth correspondent.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCorrespondent Correspondent6 { get; set; }

        /// <summary>
        /// Gets or sets the seventh correspondent.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCorrespondent Correspondent7 { get; set; }

        /// <summary>
        /// Gets or sets the eigth correspondent.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCorrespondent Correspondent8 { get; set; }

        /// <summary>
        /// Gets or sets the correspondent system.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCorrespondentSystem CorrespondentSystem { get; set; }

        /// <summary>
        /// Gets or sets the correspondent service.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugCorrespondentSystem CorrespondentService { get; set; }
        #endregion CorrespondentParameters

        #region GSMParameters

        /// <summary>
        /// Gets or sets the GSM antenna type.
        /// <para>
        /// default value: <see cref="PlugGSMAntennaType.ExternalAntenna"/>
        /// </para>
        /// </summary>
        PlugGSMAntennaType GSMAntennaType { get; set; }

        /// <summary>
        /// Gets or sets the first GSM ringbells number before pickup.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte RingbellsNumberBeforeGSMPickup { get; set; }

        /// <summary>
        /// Gets or sets the PIN code.
        /// <para>
        /// default value: <see cref="EmptyString"/>
        /// </para>
        /// </summary>
        string GSMPINCode { get; set; }

        /// <summary>
        /// Gets or sets the PUK code.
        /// <para>
        /// default value: <see cref="EmptyString"/>
        /// </para>
        /// </summary>
        string GSMPUKCode { get; set; }

        /// <summary>
        /// Gets or sets the GPRS access point name.
        /// <para>
        /// default value: <see cref="EmptyString"/>
        /// </para>
        /// </summary>
        string GPRSParameterAccessPointName { get; set; }

        /// <summary>
        /// Gets or sets the GPRS login.
        /// <para>
        /// default value: <see cref="EmptyString"/>
        /// </para>
        /// </summary>
        string GPRSParameterLogin { get; set; }

        /// <summary>
        /// Gets or sets the GPRS password.
        /// <para>
        /// default value: <see cref="EmptyString"/>
        /// </para>
        /// </summary>
        string GPRSParameterPassword { get; set; }

        /// <summary>
        /// Gets or sets the MMS access point name.
        /// <para>
        /// default value: <see cref="EmptyString"/>
        /// </para>
        /// </summary>
        string MMSParameterAccessPointName { get; set; }

        /// <summary>
        /// Gets or sets the MMS login.
        /// <para>
        /// default value: <see cref="EmptyString"/>
        /// </para>
        /// </summary>
        string MMSParameterLogin { get; set; }

        /// <summary>
        /// Gets or sets the MMS password.
        /// <para>
        /// default value: <see cref="EmptyString"/>
        /// </para>
        /// </summary>
        string MMSParameterPassword { get; set; }

        /// <summary>
        /// Gets or sets the MMS gateway.
        /// <para>
        /// default value: <see cref="EmptyString"/>
        /// </para>
        /// </summary>
        string MMSParameterGateway { get; set; }

        /// <summary>
        /// Gets or sets the MMS URL.
        /// <para>
        /// default value: <see cref="EmptyString"/>
        /// </para>
        /// </summary>
        string MMSParameterUrl { get; set; }

        /// <summary>
        /// Gets or sets the MMS port.
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        ushort MMSParameterPort { get; set; }
        #endregion GSMParameters

        #region CreditMonitoring

        /// <summary>
        /// Gets or sets the state of the credit monitoring.
        /// </summary>
        AlarmSystemFunctionState CreditMonitoringState { get; set; }

        /// <summary>
        /// Gets or sets the call protocol type used to retreive the credit.
        /// </summary>
        PlugCreditMonitoringCallProtocol CreditMonitoringCallType { get; set; }

        /// <summary>
        /// Gets or sets the telephone number to dial for retreiving the credit.
        /// </summary>
        string CreditMonitoringNumber { get; set; }

        /// <summary>
        /// Gets or sets the text returned when the credit is retreived.
        /// </summary>
        string CreditMonitoringText { get; set; }
        #endregion CreditMonitoring

        #region SIMValidityDate

        /// <summary>
        /// Gets or sets the state of the SIM validity monitoring.
        /// </summary>
        AlarmSystemFunctionState SIMValidityState { get; set; }

        /// <summary>
        /// Gets or sets the date of validity of the SIM.
        /// </summary>
        PlugSimValidityDate SIMValidityDate { get; set; }
        #endregion SIMValidityDate

        #region NetworkSMTPSNTP

        /// <summary>
        /// Gets or sets the state of DHCP service.
        /// </summary>
        AlarmSystemFunctionState DHCPServiceState { get; set; }

        /// <summary>
        /// Gets or sets the static IP address to use when <see cref="DHCPServiceState"/> is false.
        /// </summary>
        PlugNetworkAddress StaticIPAddress { get; set; }

        /// <summary>
        /// Gets or sets the static subnet mask to use when <see cref="DHCPServiceState"/> is false.
        /// </summary>
        PlugNetworkAddress StaticSubnetMask { get; set; }

        /// <summary>
        /// Gets or sets the static gateway address to use when <see cref="DHCPServiceState"/> is false.
        /// </summary>
        PlugNetworkAddress StaticGatewayAddress { get; set; }

        /// <summary>
        /// Gets or sets the primary DNS  address to use when <see cref="DHCPServiceState"/> is false.
        /// </summary>
        PlugNetworkAddress PrimaryDNSAddress { get; set; }

        /// <summary>
        /// Gets or sets the secondary DNS  address to use when <see cref="DHCPServiceState"/> is false.
        /// </summary>
        PlugNetworkAddress SecondaryDNSAddress { get; set; }
        #endregion NetworkSMTPSNTP

        /// <summary>
        /// Gets or sets the vocal synthesis language
        /// </summary>
        AlarmSystemVocalLanguage PlugVocalLanguage { get; set; }

        #region AuthorizedTransfert

        /// <summary>
        /// Gets or sets the <see cref="PlugDownloadAccessType"/> for downloading the installer
        /// </summary>
        PlugDownloadAccessType DownloadAccessInstaller { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="PlugDownloadAccessType"/> for monitoring operator
        /// </summary>
        PlugDownloadAccessType DownloadAccessMonitoringOperator { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="AlarmSystemFunctionState"/> for the client
        /// </summary>
        AlarmSystemFunctionState DownloadAccessClient { get; set; }
        #endregion AuthorizedTransfert

        #region MovieAndRouting

        /// <summary>
        /// Gets or sets the AlarmMovieSaving
        /// </summary>
        AlarmSystemFunctionState AlarmMovieSaving { get; set; }

        /// <summary>
        /// Gets or sets the AlarmRouting
        /// </summary>
        AlarmSystemFunctionState AlarmRouting { get; set; }
        #endregion MovieAndRouting

        /// <summary>
        /// Gets or sets the AutomaticTimeAdjustement
        /// </summary>
        AlarmSystemFunctionState AutomaticTimeAdjustement { get; set; }

        /// <summary>
        /// Gets or sets the AutomaticConnexionToMonitor
        /// </summary>
        AlarmSystemFunctionState AutomaticConnexionToMonitor { get; set; }

        /// <summary>
        /// Gets or sets the AddressMonitor
        /// </summary>
        PlugNetworkAddress AddressMonitor { get; set; }

        /// <summary>
        /// Gets or sets the IpPortMonitor
        /// </summary>
        ushort IpPortMonitor { get; set; }

        /// <summary>
        /// Gets or sets the ViewcomIpPortMonitor
        /// </summary>
        ushort ViewcomIpPortMonitor { get; set; }

        /// <summary>
        /// Gets or sets the VideoMode
        /// </summary>
        AlarmSystemVideoMode VideoMode { get; set; }

        /// <summary>
        /// Gets or sets the GatewayIpAddress
        /// </summary>
        PlugNetworkAddress GatewayIpAddress { get; set; }

        /// <summary>
        /// Gets the MaximumConfigurableCameras
        /// </summary>
        byte MaximumConfigurableCameras { get; }

        /// <summary>
        /// Gets the ConfiguratedCamerasNumber
        /// </summary>
        byte ConfiguratedCamerasNumber { get; }

        /// <summary>
        /// Gets the CamerasDiscoveryMethod
        /// </summary>
        byte CamerasDiscoveryMethod { get; }

        /// <summary>
        /// Gets or sets the UpnpIgdProfile
        /// </summary>
        UpnpIgdProfile UpnpIgdProfile { get; set; }

        /// <summary>
        /// Gets or sets the UpnpPort
        /// </summary>
        int UpnpPort { get; set; }

        /// <summary>
        /// Gets or sets the UpnpUrl
        /// </summary>
        string UpnpUrl { get; set; }

        #region CamerasAssociation

        /// <summary>
        /// Gets or sets the first system camera on association
        /// </summary>
        PlugCameraOnAssociation ArmedSystem1 { get; set; }

        /// <summary>
        /// Gets or sets the second system camera on association
        /// </summary>
        PlugCameraOnAssociation ArmedSystem2 { get; set; }

        /// <summary>
        /// Gets or sets the first system camera off association
        /// </summary>
        PlugCameraOffAssociation StoppedSystem1 { get; set; }

        /// <summary>
        /// Gets or sets the second system camera off association
        /// </summary>
        PlugCameraOffAssociation StoppedSystem2 { get; set; }
        #endregion CamerasAssociation

        /// <summary>
        /// Verifies if IPMedia types are displayable.
        /// </summary>
        /// <param name="isGsmGprs">Indicates if the media is GSM / GPRS.</param>
        /// <param name="isAdsl">Indicates if the media is ADSL.</param>
        /// <returns><c>true</c> if IPMedia types are displayable; <c>false</c> otherwise.</returns>
        bool IsIPMediaTypesDisplayable(bool isGsmGprs, bool isAdsl);

        /// <summary>
        /// Verifies if vocal media types are displayable.
        /// </summary>
        /// <param name="isGsmGprs">Indicates if the media is GSM / GPRS.</param>
        /// <param name="isRtc">Indicates if the media is RTC.</param>
        /// <returns><c>true</c> if vocal media types are displayable; <c>false</c> otherwise.</returns>
        bool IsVocalMediaTypesDisplayable(bool isGsmGprs, bool isRtc);

        /// <summary>
        /// Gets the minimum bound of <see cref="FirstCallCycleHour"/>.
        /// </summary>
        byte FirstCallCycleHourMin();

        /// <summary>
        /// Gets the maximum bound of <see cref="FirstCallCycleHour"/>.
        /// </summary>
        byte FirstCallCycleHourMax();

        /// <summary>
        /// Gets the minimum bound of <see cref="FirstCallCycleMinute"/>.
        /// </summary>
        byte FirstCallCycleMinuteMin();

        /// <summary>
        /// Gets the maximum bound of <see cref="FirstCallCycleMinute"/>.
        /// </summary>
        byte FirstCallCycleMinuteMax();

        /// <summary>
        /// Gets the minimum bound of <see cref="CallCyclePeriodicity"/>.
        /// </summary>
        byte CallCyclePeriodicityMin();

        /// <summary>
        /// Gets the maximum bound of <see cref="CallCyclePeriodicity"/>.
        /// </summary>
        byte CallCyclePeriodicityMax();

        /// <summary>
        /// Gets the maximum length of <see cref="RTCDiallingCodeForPABXExit"/>.
        /// </summary>
        int RTCDiallingCodeForPABXExitMaxLength();

        /// <summary>
        /// Gets a FSK code.
        /// </summary>
        /// <param name="fskCodeType">Type of the FSK code.</param>
        /// <returns>The code.</returns>
        byte GetFSKCode(PlugFSKCode fskCodeType);

        /// <summary>
        /// Sets a FSK code.
        /// </summary>
        /// <param name="fskCodeType">Type of the FSK code.</param>
        /// <param name="code">The code.</param>
        void SetFSKCode(PlugFSKCode fskCodeType, byte code);

        /// <summary>
        /// Gets the minimum bound of FSK code.
        /// </summary>
        byte FSKCodeMin();

        /// <summary>
        /// Gets the maximum bound of FSK code.
        /// </summary>
        byte FSKCodeMax();

        /// <summary>
        /// Sets a <see cref="PlugCorrespondent"/> with the specified index.
        /// </summary>
        /// <param name="correspondentIndex">Index of the correspondent.</param>
        /// <param name="plugCorrespondent">The plug correspondent.</param>
        void SetCorrespondent(NumberCorrespondent correspondentIndex, PlugCorrespondent plugCorrespondent);

        /// <summary>
        /// Gets the maximum length of a correspondent ID by default.
        /// </summary>
        int CorrespondentsIdDefaultMaxLength();

        /// <summary>
        /// Gets the maximum length of a correspondent ID for FSK2000 code.
        /// </summary>
        int CorrespondentsIdFSK2000CodeLength();

        /// <summary>
        /// Gets the maximum length of a correspondent ID for viewcom IP.
        /// </summary>
        int CorrespondentsIdViewcomIPLength();

        /// <summary>
        /// Gets the maximum length of a correspondent ID for VDS SecurIp.
        /// </summary>
        int CorrespondentsIdVdsSecureIpLength();

        /// <summary>
        /// Gets the maximum length of a correspondent number.
        /// </summary>
        int CorrespondentsNumberMaxLength();

        /// <summary>
        /// Gets the minimum bound of GSM ringbells numbers number.
        /// </summary>
        byte RingbellsNumberBeforeGSMPickupMin();

        /// <summary>
        /// Gets the maximum bound of GSM ringbells numbers number.
        /// </summary>
        byte RingbellsNumberBeforeGSMPickupMax();

        /// <summary>
        /// Gets the maximum length of SIM PIN code.
        /// </summary>
        int GSMPINCodeMaxLength();

        /// <summary>
        /// Gets the maximum length of SIM PUK code.
        /// </summary>
        int GSMPUKCodeMaxLength();

        /// <summary>
        /// Gets the maximum length of GPRS access point name.
        /// </summary>
        int GPRSParameterAccessPointNameMax();

        /// <summary>
        /// Gets the maximum length of GPRS login.
        /// </summary>
        int GPRSParameterLoginMax();

        /// <summary>
        /// Gets the maximum length of GPRS password.
        /// </summary>
        int GPRSParameterPasswordMax();

        /// <summary>
        /// Gets the maximum length of MMS access point name.
        /// </summary>
        int MMSParameterAccessPointNameMax();

        /// <summary>
        /// Gets the maximum length of MMS login.
        /// </summary>
        int MMSParameterLoginMax();

        /// <summary>
        /// Gets the maximum length of MMS password.
        /// </summary>
        int MMSParameterPasswordMax();

        /// <summary>
        /// Gets the maximum length of MMS gateway.
        /// </summary>
        int MMSParameterGatewayMax();

        /// <summary>
        /// Gets the maximum length of MMS URL.
        /// </summary>
        int MMSParameterUrlMax();

        /// <summary>
        /// Gets the maximum length of <see cref="CreditMonitoringNumber"/>.
        /// </summary>
        int CreditMonitoringNumberMaxLength();

        /// <summary>
        /// Gets the maximum length of <see cref="CreditMonitoringText"/>.
        /// </summary>
        int CreditMonitoringTextMaxLength();

        /// <summary>
        /// Changes the size the memory area of the ip configurator for cameras.
        /// </summary>
        /// <param name="newCamerasNumber">The new cameras number.</param>
        void AccomodateMemoryAreaLengthForCameras(int newCamerasNumber);

        /// <summary>
        /// Determines whether is video mode is plug and play.
        /// </summary>
        /// <param name="videoMode">The video mode.</param>
        /// <returns><c>true</c> if the video mode is plug and play; otherwise, <c>false</c>.</returns>
        bool IsVideoModePlugAndPlay(AlarmSystemVideoMode videoMode);

        /// <summary>
        /// Determines whether the video mode is plug and play.
        /// </summary>
        /// <returns><c>true</c> if the video mode is plug and play; otherwise, <c>false</c>.</returns>
        bool IsVideoModePlugAndPlay();

        /// <summary>
        /// Gets the maximum length of the URL of the UPNP IGD.
        /// </summary>
        int UpnpUrlMaxLength();

        /// <summary>
        /// Gets the camera numbers associated with the detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">Index of the connected detector (0 is the 1st detector)</param>
        /// <returns>A tuple containing the camera numbers</returns>
        Tuple<byte, byte> GetDetectorAssociatedCameras(int connectedDetectorIndex);

        /// <summary>
        /// Sets the camera numbers associated with the detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">Index of the connected detector (0 is the 1st detector).</param>
        /// <param name="firstCameraNumber">The first camera number.</param>
        /// <param name="secondCameraNumber">The second camera number.</param>
        void SetDetectorAssociatedCameras(int connectedDetectorIndex, int firstCameraNumber, int secondCameraNumber);

        /// <summary>
        /// Gets the detector numbers associated with the camera.
        /// </summary>
        /// <param name="connectedCameraIndex">Index of the connected camera (0 is the 1st camera).</param>
        /// <returns> a list of the detector numbers </returns>
        IList<byte> GetCameraAssociatedDetectors(int connectedCameraIndex);

        /// <summary>
        /// Gets the camera name
        /// </summary>
        /// <param name="connectedCameraIndex">Index of the connected camera (0 is the 1st camera).</param>
        /// <returns>the camera name</returns>
        string GetNameCamera(int connectedCameraIndex);

        /// <summary>
        /// Sets the camera name
        /// </summary>
        /// <param name="connectedCameraIndex">Index of the connected camera (0 is the 1st camera).</param>
        /// <param name="name">the camera name to set</param>
        void SetNameCamera(int connectedCameraIndex, string name);

        /// <summary>
        /// Gets the maximum length of the name of a camera associated to a detector
        /// </summary>
        /// <returns>the maximum length</returns>
        int NameCameraMaxLength();

        /// <summary>
        /// Gets the maximum length of the login of a camera
        /// </summary>
        /// <returns>the maximum length</returns>
        int LoginCameraMaxLength();

        /// <summary>
        /// Gets the maximum length of the password of a camera
        /// </summary>
        /// <returns>the maximum length</returns>
        int PasswordCameraMaxLength();

        /// <summary>
        /// Gets the minimum value of the port of a remote camera.
        /// </summary>
        /// <returns>the minimum value</returns>
        int RemotePortCameraMinValue();

        /// <summary>
        /// Gets the maximum value of the port of a remote camera.
        /// </summary>
        /// <returns>the maximum value</returns>
        int RemotePortCameraMaxValue();

        /// <summary>
        /// Gets the base value of the port of a remote camera.
        /// </summary>
        /// <returns>the base value</returns>
        int RemotePortBaseValue();

        /// <summary>
        /// Gets the value of the port of a remote camera for a camera based on plug and play.
        /// </summary>
        /// <returns>the port value</returns>
        int RemotePortPlugAndPlayValue();

        /// <summary>
        /// Gets the list of camera parameters.
        /// </summary>
        /// <returns>a list of plug cameras</returns>
        IList<PlugCamera> GetPlugCameras();

        /// <summary>
        /// Gets plug camera corresponding to the connectedCameraIndex
        /// </summary>
        /// <param name="connectedCameraIndex">Index of the connected camera (0 is the 1st camera).</param>
        /// <returns>the PlugCamera</returns>
        PlugCamera GetPlugCamera(int connectedCameraIndex);

        /// <summary>
        /// Sets the camera parameters.
        /// </summary>
        /// <param name="cameras">The cameras.</param>
        void SetPlugCameras(IList<PlugCamera> cameras);

        /// <summary>
        /// Sets the plug camera.
        /// </summary>
        /// <param name="orderedCameraIndex">Index of the ordered camera.</param>
        /// <param name="camera">The camera.</param>
        void SetPlugCamera(int orderedCameraIndex, PlugCamera camera);

        /// <summary>
        /// Gets the list of PCC.
        /// </summary>
        /// <param name="isRtc">If set to <c>true</c> [is RTC].</param>
        /// <param name="isGsmGprs">If set to <c>true</c> [is GSM GPRS].</param>
        /// <param name="isAdsl">If set to <c>true</c> [is ADSL].</param>
        IList<PlugVariableCorrespondentCallProtocol> PlugVariableCorrespondentCallProtocols(bool isRtc, bool isGsmGprs, bool isAdsl);

        /// <summary>
        /// Gets the list of Credit Monitoring call Protocol.
        /// </summary>
        IList<PlugCreditMonitoringCallProtocol> PlugVariableCreditMonitoringCallProtocol();
    }
}
