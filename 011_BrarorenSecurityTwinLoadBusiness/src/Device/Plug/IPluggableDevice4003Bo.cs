namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;

    /// <summary>
    /// Functions of read-only implementation of a Plug or a Transmittor (plugged) device.
    /// </summary>
    public interface IPluggableDevice4003Bo : IPluggableDevice3003Bo, IPluggableDevice2003Bo, IPluggableDevice1003Bo, IPluggableDevice003Bo, IDeviceBo
    {
        #region VDSIP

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

        /// <summary>
        /// Gets the VdsSecurIpInitializationKeyLength
        /// </summary>
        byte VdsSecurIpInitializationKeyLength();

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
    }
}
