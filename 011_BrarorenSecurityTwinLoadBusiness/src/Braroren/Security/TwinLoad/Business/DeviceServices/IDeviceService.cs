namespace Braroren.Security.TwinLoad.Business.DeviceServices
{
    using System;

    /// <summary>
    /// Base of the device services (factories of devices and memory areas, catalogs).
    /// </summary>
    public interface IDeviceService : IDisposable
    {
    }
}
