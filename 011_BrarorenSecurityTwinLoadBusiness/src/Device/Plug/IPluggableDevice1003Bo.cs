namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;

    /// <summary>
    /// Functions of read-only implementation of a Plug or a Transmittor (plugged) device.
    /// </summary>
    public interface IPluggableDevice1003Bo : IPluggableDevice003Bo, IDeviceBo
    {
        #region GSMParameters

        /// <summary>
        /// Gets or sets the order between sending to mains and media
        /// <para>
        /// default value: <see cref="ParameterBase.GetDefaultInstance{TParameter}()"/>
        /// </para>
        /// </summary>
        byte SectorTransmissionDelay { get; set; }
        #endregion GSMParameters

        /// <summary>
        /// Gets the minimum bound of <see cref="SectorTransmissionDelay"/>.
        /// </summary>
        byte SectorTransmissionDelayMin();

        /// <summary>
        /// Gets the maximum bound of <see cref="SectorTransmissionDelay"/>.
        /// </summary>
        byte SectorTransmissionDelayMax();
    }
}
