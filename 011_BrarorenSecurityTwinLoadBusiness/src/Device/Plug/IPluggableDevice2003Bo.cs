namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;

    /// <summary>
    /// Functions of read-only implementation of a Plug or a Transmittor (plugged) device.
    /// </summary>
    public interface IPluggableDevice2003Bo : IPluggableDevice1003Bo, IPluggableDevice003Bo, IDeviceBo
    {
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

        /// <summary>
        /// Gets or sets the GSMJammingDetection
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte GSMJammingDetection { get; set; }

        #endregion CommunicationVds2465
        
        #region MinAndMaxValues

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

        /// <summary>
        /// Gets a value indicating whether to display Vds2465 alarm addresses instead of SécurIp.
        /// </summary>
        /// <returns>A value indicating whether to display Vds2465 alarm addresses instead of SécurIp.</returns>
        bool GetDisplayVds2465AlarmAddressesInsteadOfSecurIp();
        
        #endregion MinAndMaxValues
    }
}
