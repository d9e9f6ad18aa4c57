/*
 * Maps a learned-device object to its TypeDevice by reading the TypeLearnedDeviceAttribute on the
 * object's runtime class rather than on any enum field.
 */
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.EnumHelper
{
    public static class EnumHelperAlarmSystemLearnedDeviceBo
    {
        public static TypeDevice GetTypeLearnedDevice(this AlarmSystemLearnedDeviceBo learnedDevice)
        {
            // GetType gives the runtime class, so a subclass resolves through its own or an
            // inherited attribute. With no attribute, FirstOrDefault yields default(TypeDevice),
            // and a null learnedDevice throws at GetType.
            return global::System.Attribute.GetCustomAttributes(learnedDevice.GetType()).OfType<TypeLearnedDeviceAttribute>().Select(attribute => attribute.TypeLearnedDevice).FirstOrDefault();
        }
    }
}
