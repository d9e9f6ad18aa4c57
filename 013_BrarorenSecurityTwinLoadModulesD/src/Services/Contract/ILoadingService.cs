using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Loads a device of the installation (through the "DeviceLoadingView" popup) before its screen is shown.
    /// </summary>
    public interface ILoadingService
    {
        void LoadDevice(TypeDevice type, String addressInova, Int32 refCode, Int32 deviceIndex, Action callback);

        void LoadDeviceAsync(TypeDevice type, String addressInova, Int32 refCode, Int32 deviceIndex, Action callback, Action<Exception> errorCallback = null);
    }
}
