using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Deletes a hand badge from the device that holds it.
    /// </summary>
    public interface ILaunchingDeleteHandBadgeService
    {
        void DeleteHandBadge(IDeviceWithServiceCodes motherDevice, AlarmSystemServiceCode handBadge, bool isEdited);
    }
}
