/*
 * Contract that builds a versioned memory area from an existing one, chosen by device type and
 * memory area type, with a loading flag passed through.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract
{
    public interface IMemoryAreaFactoryService : IDeviceService
    {
        MemoryAreaBo GetVersionedMemoryArea(TypeDevice typeDevice, MemoryAreaBo memoryArea, TypeMemoryArea typeMemoryArea, bool loading);
    }
}
