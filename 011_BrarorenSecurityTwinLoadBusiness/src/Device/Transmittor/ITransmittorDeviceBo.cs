namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;


    /// <summary>
    /// Functions of read-only implementation of a Transmittor Device with a Plug.
    /// </summary>
    public interface ITransmittorDeviceBo : IPluggableDevice003Bo, IDeviceBo
    {     
        #region HardwareInfo

        /// <summary>
        /// Gets the commercial designation of Plug: One of TIC, FFR, FIX, COM, RII
        /// </summary>
        IDictionary<string, string> CommercialDesignationsPlug { get; }

        /// <summary>
        /// Gets the commercial reference Plug
        /// </summary>
        string CommercialReferencePlug { get; set; }

        /// <summary>
        /// Gets the serial number Plug
        /// </summary>
        string SerialNumberPlug { get; }

        /// <summary>
        /// Gets the coded reference Plug
        /// </summary>
        int CodedReferencePlug { get; }

        /// <summary>
        /// Gets the address Inova Plug
        /// </summary>
        string AddressInovaPlug { get; }

        /// <summary>
        /// Gets the Alarm System Inova ID
        /// </summary>
        byte[] AlarmSystemInovaId { get; }
        #endregion HardwareInfo

        #region LocalPreferences

        /// <summary>
        /// Gets or sets the vocal synthesis language
        /// <para>
        /// default value: <see cref="AlarmSystemVocalLanguage.French"/>
        /// </para>
        /// </summary>
        AlarmSystemVocalLanguage VocalLanguage { get; set; }

        /// <summary>
        /// Gets or sets the sound indication level
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte SoundIndicationLevel { get; set; }

        /// <summary>
        /// Gets or sets the RadioAnomalyHandling
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Activated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState RadioAnomalyHandling { get; set; }

        /// <summary>
        /// Gets or sets the InstallationModeAPTransmissionAutorisation
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Activated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState InstallationModeAPTransmissionAutorisation { get; set; }

        /// <summary>
        /// Gets or sets the LineSwitching
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Activated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState LineSwitching { get; set; }

        /// <summary>
        /// Gets or sets the BlueLEDSignalization
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Activated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState BlueLEDSignalization { get; set; }

        /// <summary>
        /// Gets or sets the RadioAntiTamperSystem
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Activated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState RadioAntiTamperSystem { get; set; }

        /// <summary>
        /// Gets or sets the AntiMaskSystem
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Activated" />
        /// </para>
        /// </summary>
        AlarmSystemFunctionState AntiMaskSystem { get; set; }

        /// <summary>
        /// Gets or sets the DualBandControl
        /// <para>
        /// default value: <see cref="DualBandControlType.Deactivated" />
        /// </para>
        /// </summary>
        DualBandControlType DualBandControl { get; set; }
        #endregion LocalPreferences

        #region PersonnalizedParameters

        /// <summary>
        /// Gets or sets the AccessCodesLength
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte AccessCodesLength { get; set; }

        /// <summary>
        /// Gets or sets the PersonnalizedProductsNumber
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte PersonnalizedProductsNumber { get; set; }
        #endregion PersonnalizedParameters

        #region Versions

        /// <summary>
        /// Gets the FirmwareSoftwareVersion
        /// </summary>
        Version FirmwareSoftwareVersion { get; }
        
        /// <summary>
        /// Gets the transcapsoftwareversion of barenetram
        /// </summary>
        int TranscapSoftwareVersion { get; }

        /// <summary>
        /// Gets the new transcapsoftwareversion of barenetram (0.00 if not updatable)
        /// </summary>
        Version NewTranscapSoftwareVersion { get; }
        #endregion Versions

        #region PlugParameters

        /// <summary>
        /// Gets a value indicating whether IP Plug is connected.
        /// </summary>
        bool IsPlugIPConnected { get; }

        /// <summary>
        /// Gets a value indicating whether RTC Plug is connected.
        /// </summary>
        bool IsPlugRTCConnected { get; }

        /// <summary>
        /// Gets a value indicating whether GSM Plug is connected.
        /// </summary>
        bool IsPlugGSMConnected { get; }

        /// <summary>
        /// Gets a value indicating whether to present battery.
        /// </summary>
        bool BatteryPresence { get; }

        /// <summary>
        /// Gets a descriptor on the user settings for the mains
        /// </summary>
        int PlugUserParametersDescriptor { get; }

        /// <summary>
        /// Gets or sets the order between sending to mains and media
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte SectorTransmissionDelay { get; set; }

        /// <summary>
        /// Gets or sets the TimezoneInformation
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        PlugTimezoneInformation TimezoneInformation { get; set; }

        #region CommunicationVds2465

        /// <summary>
        /// Gets or sets the Vds2465ConnexionPort
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        ushort Vds2465ConnexionPort { get; set; }

        /// <summary>
        /// Gets or sets the Vds2465EncryptionKeyNumber
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        ushort Vds2465EncryptionKeyNumber { get; set; }

        /// <summary>
        /// Gets or sets the Vds2465EncryptionKey
        /// <para>
        /// default value: <see cref="EmptyByteArray"/>
        /// </para>
        /// </summary>
        byte[] Vds2465EncryptionKey { get; set; }

        /// <summary>
        /// Gets or sets the Vds2465PermanentConnexion
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Deactivated"/>
        /// </para>
        /// </summary>
        AlarmSystemFunctionState Vds2465PermanentConnexion { get; set; }

        /// <summary>
        /// Gets or sets the IntrusionTransmissionDelay
        /// <para>
        /// default value: <see cref="AlarmSystemFunctionState.Deactivated"/>
        /// </para>
        /// </summary>
        AlarmSystemFunctionState IntrusionTransmissionDelay { get; set; }
        #endregion CommunicationVds2465

        #region VDSIP

        /// <summary>
        /// Gets or sets the BackupCyclicCallCondition
        /// </summary>
        PlugBackupCyclicCallConditionType BackupCyclicCallCondition { get; set; }

        /// <summary>
        /// Gets or sets the BackupCyclicCallPeriod
        /// </summary>
        PlugCallCyclePeriode BackupCyclicCallPeriod { get; set; }

        /// <summary>
        /// Gets or sets the BackupCyclicCallPeriodicity
        /// </summary>
        byte BackupCyclicCallPeriodicity { get; set; }

        /// <summary>
        /// Gets or sets the VDSAddressAddition
        /// </summary>
        AlarmSystemFunctionState VDSAddressAddition { get; set; }

        /// <summary>
        /// Gets or sets the VDSIPPort
        /// </summary>
        ushort VDSIPPort { get; set; }

        /// <summary>
        /// Gets or sets the VDSGPRSPort
        /// </summary>
        ushort VDSGPRSPort { get; set; }

        /// <summary>
        /// Gets or sets the DeviceNameVdsTransmission
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        AlarmSystemFunctionState DeviceNameVdsTransmission { get; set; }

        /// <summary>
        /// Gets or sets the VdsSecurIpInitializationKey
        /// <para>
        /// default value: <see cref="EmptyByteArray"/>
        /// </para>
        /// </summary>
        byte[] VdsSecurIpInitializationKey { get; set; }
        #endregion VDSIP
        #endregion PlugParameters

        #region Management

        #region
        #region AccessCode

        /// <summary>
        /// Gets an access code.
        /// </summary>
        /// <param name="type"> is the type (Installer/Master/Private)</param>
        /// <returns> the code</returns>
        string GetAccessCode(AccessCodeTypes type);

        /// <summary>
        /// Checks if the access code is the factory default
        /// </summary>
        /// <param name="type"> is the type (Installer/Master/Private)</param>
        /// <returns> True if the access code is set to factory default</returns>
        bool GetAccessCodeIsDefault(AccessCodeTypes type);

        /// <summary>
        /// Gets the default access code.
        /// </summary>
        /// <param name="type"> is the type (Installer/Master/Private)</param>
        /// <returns> the code</returns>
        string GetAccessCodeDefault(AccessCodeTypes type);

        /// <summary>
        /// Gets the default access code.
        /// </summary>
        /// <param name="accessCodeTypes"> is the type (Installer/Master/Private)</param>
        /// <param name="length">the desired length of the access code</param>
        /// <returns> the code</returns>
        string GetAccessCodeDefault(AccessCodeTypes accessCodeTypes, int length);

        /// <summary>
        /// Sets an access code.
        /// <para>
        /// default value : <see cref="AccessCodeTypes.Installer"/> : "1234"
        /// </para>
        /// <para>
        /// default value : <see cref="AccessCodeTypes.Master"/> : "0000"
        /// </para>
        /// <para>
        /// default value : <see cref="AccessCodeTypes.Private"/> : A number between 0 and 10 columns before the length of access codes
        /// For example: for 8-digits access codes, the private access codes is between 10000000 and 10000009.
        /// </para>
        /// </summary>
        /// <param name="type"> is the type (Installer/Master/Private)</param>
        /// <param name="code">the Code to be set</param>
        void SetAccessCode(AccessCodeTypes type, string code);
        #endregion AccessCode

        #region SoundAndDateType

        /// <summary>
        /// Gets the minimum bound of <see cref="SoundIndicationLevel"/>.
        /// </summary>
        byte SoundIndicationLevelMin();

        /// <summary>
        /// Gets the maximum bound of <see cref="SoundIndicationLevel"/>.
        /// </summary>
        byte SoundIndicationLevelMax();

        /// <summary>
        /// Gets a access code set value
        /// </summary>
        /// <param name="type">is the type (Installer/Master/Private)</param>
        /// <returns>a boolean</returns>
        bool GetAccessCodeSetValue(AccessCodeTypes type);

        /// <summary>
        /// Gets the minimum bound of AccessCodesLength; the default codes returned by
        /// GetAccessCodeDefault are built for a given length, so a length below this bound should
        /// not be passed there or set on AccessCodesLength.
        /// </summary>
        byte AccessCodesLengthMin();

        /// <summary>
        /// Gets the maximum bound of AccessCodesLength; as documented for SetAccessCode, the
        /// private default code grows with this length, for example an 8-digit length gives private
        /// codes from 10000000 to 10000009.
        /// </summary>
        byte AccessCodesLengthMax();
        #endregion SoundAndDateType

        #region FunctionKeys

        /// <summary>
        /// Returns the stored configuration of the given function key; the key is chosen by
        /// NumberFunctionKey, not by a raw index, so the set of valid keys is fixed by that
        /// enumeration.
        /// </summary>
        AlarmSystemFunctionKeyConfiguration GetFunctionKeyConfiguration(NumberFunctionKey functionKey);

        /// <summary>
        /// Replaces the configuration of the given function key; pair it with
        /// GetFunctionKeyConfiguration using the same NumberFunctionKey value to read back what was
        /// written.
        /// </summary>
        void SetFunctionKeyConfiguration(NumberFunctionKey functionKey, AlarmSystemFunctionKeyConfiguration functionKeyConfiguration);
        #endregion FunctionKeys

        #region GroupsTypes
        /// <summary>
        /// Gets the personnalized group value.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns>0 = personal control, 1 = group control, 2 = group control or group A activation.</returns>
        byte GetPersonnalizedGroupValue(NumberGroup group);

        /// <summary>
        /// Sets the personnalized group value.
        /// <para>
        /// default value: <see cref="AlarmSystemGroupState.PersonalControl"/>
        /// </para>
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="value">0 = personal control, 1 = group control, 2 = group control or group A activation.</param>
        void SetPersonnalizedGroupValue(NumberGroup group, byte value);
        #endregion Groups

        #region MediaParameters
        /// <summary>
        /// Gets the minimum bound of <see cref="SectorTransmissionDelay"/>.
        /// </summary>
        byte SectorTransmissionDelayMin();

        /// <summary>
        /// Gets the maximum bound of <see cref="SectorTransmissionDelay"/>.
        /// </summary>
        byte SectorTransmissionDelayMax();
        #endregion MediaParameters
        #endregion

        #region Visiphone
        #region CommunicationVds2465

        /// <summary>
        /// Gets the Vds2465EncryptionKeyLength
        /// </summary>
        byte Vds2465EncryptionKeyLength();

        /// <summary>
        /// Gets the Vds2465AlarmAddressMin
        /// </summary>
        byte Vds2465AlarmAddressMin();

        /// <summary>
        /// Gets the Vds2465AlarmAddressMax
        /// </summary>
        byte Vds2465AlarmAddressMax();

        /// <summary>
        /// Gets a VDS2465 alarm address.
        /// </summary>
        /// <param name="vds2465AlarmAddressType">Type of the VDS2465 alarm address.</param>
        /// <returns>The alarm address.</returns>
        string GetVds2465AlarmAddress(PlugVds2465AlarmAddress vds2465AlarmAddressType);

        /// <summary>
        /// Sets a VDS2465 alarm address.
        /// </summary>
        /// <param name="vds2465AlarmAddressType">Type of the VDS2465 alarm address.</param>
        /// <param name="value">The value.</param>
        void SetVds2465AlarmAddress(PlugVds2465AlarmAddress vds2465AlarmAddressType, string value);
        #endregion CommunicationVds2465

        #region VDSIP

        /// <summary>
        /// Determines whether VDS addresses will be displayed instead of SécurIp.
        /// If true is returned then VDS addresses will be displayed instead of SécurIp.
        /// </summary>
        /// <returns>if VDS addresses will be displayed instead of SécurIp</returns>
        bool GetDisplayVds2465AlarmAddressesInsteadOfSecurIp();

        /// <summary>
        /// Gets the VdsSecurIpInitializationKeyLength
        /// </summary>
        byte VdsSecurIpInitializationKeyLength();

        /// <summary>
        /// Gets the VdsSecurIpInitializationKeyDefault
        /// </summary>
        byte[] VdsSecurIpInitializationKeyDefault();

        /// <summary>
        /// Resets the VDS SecurIP initialization key to default value
        /// </summary>
        void ResetVdsSecurIpInitializationKey();

        /// <summary>
        /// Gets the VdsSecurIpAlarmAddressMin
        /// </summary>
        byte VdsSecurIpAlarmAddressMin();

        /// <summary>
        /// Gets the VdsSecurIpAlarmAddressMax
        /// </summary>
        byte VdsSecurIpAlarmAddressMax();

        /// <summary>
        /// Gets the VdsSecurIpAlarmAddressDisabled
        /// </summary>
        byte VdsSecurIpAlarmAddressDisabled();

        /// <summary>
        /// Gets a VDS SecurIP alarm address.
        /// </summary>
        /// <param name="vdsSecurIpAlarmAddressType">Type of the VDS secure IP alarm address.</param>
        /// <returns>The alarm address.</returns>
        int GetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress vdsSecurIpAlarmAddressType);

        /// <summary>
        /// Sets a VDS SecurIP alarm address.
        /// </summary>
        /// <param name="vdsSecurIpAlarmAddressType">Type of the VDS secure IP alarm address.</param>
        /// <param name="value">The value.</param>
        void SetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress vdsSecurIpAlarmAddressType, int value);
        #endregion VDSIP
        #endregion
        #endregion Management

        /// <summary>
        /// Gets the parameter visibility.
        /// </summary>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="selector">The selector.</param>
        /// <returns>The <see cref="ParameterVisibility"/> of the specified <paramref name="selector"/>.</returns>
        ParameterVisibility GetParameterVisibility<TValue>(Expression<System.Func<TransmittorDevice207Bo, TValue>> selector);
    }
}
