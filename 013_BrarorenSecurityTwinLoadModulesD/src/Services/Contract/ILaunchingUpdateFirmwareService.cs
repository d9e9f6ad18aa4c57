using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Asks for a firmware file and updates the firmware (main, radio or video) of a device.
    /// </summary>
    public interface ILaunchingUpdateFirmwareService
    {
        void LaunchUpdateFirmwarePrincipal(IDeviceBo device, bool forTransmissionModule, Version currentVersion);

        void LaunchUpdateFirmwareRadio(IDeviceBo device);

        void LaunchUpdateFirmwareVideo(IDeviceBo device, Version currentVersion);
    }
}
