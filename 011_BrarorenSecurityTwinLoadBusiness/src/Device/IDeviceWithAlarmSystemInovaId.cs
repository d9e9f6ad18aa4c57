/*
 * Contract for a device that exposes its alarm system Inova identifier as a read-only byte array.
 */
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device
{
    public interface IDeviceWithAlarmSystemInovaId
    {
        // Data
        byte[] AlarmSystemInovaId { get; }
    }
}
