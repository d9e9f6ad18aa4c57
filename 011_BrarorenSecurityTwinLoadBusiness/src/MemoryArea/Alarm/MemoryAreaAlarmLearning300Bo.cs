using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Alarm;
using TypeDevice = Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.TypeDevice;
using TypeMemoryArea = Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.TypeMemoryArea;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Représente les zones mémoires associées à l'apprentissage des alarmes.
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(0x300)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaAlarmLearning300Bo : MemoryAreaAlarmLearningBo
    {
        /// <summary>
        /// Constructeur de la classe MemoryAreaAlarmLearning300Bo.
        /// </summary>
        public MemoryAreaAlarmLearning300Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Constructeur de la classe MemoryAreaAlarmLearning300Bo.
        /// </summary>
        public MemoryAreaAlarmLearning300Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Constructeur de la classe MemoryAreaAlarmLearning300Bo.
        /// </summary>
        public MemoryAreaAlarmLearning300Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
