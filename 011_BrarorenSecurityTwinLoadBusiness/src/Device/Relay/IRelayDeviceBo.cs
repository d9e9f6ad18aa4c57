namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Relay
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;

    /// <summary>
    /// Functions of read-only implementation of a Relay device.
    /// </summary>
    public interface IRelayDeviceBo : IDeviceBo
    {
    }
}
