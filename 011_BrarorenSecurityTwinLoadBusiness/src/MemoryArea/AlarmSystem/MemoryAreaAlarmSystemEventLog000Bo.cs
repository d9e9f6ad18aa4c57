#region Using

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System.Collections.Generic;

#endregion

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Event log.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(0)]
    [TypeMemoryArea(TypeMemoryArea.EventLog)]
    public class MemoryAreaAlarmSystemEventLog000Bo : MemoryAreaAlarmSystemEventLogBo
    {
        #region Constructors

        /// <summary>
        /// Memory area alarm system event log descriptor 0.
        /// </summary>
        public MemoryAreaAlarmSystemEventLog000Bo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Memory area alarm system event log descriptor 0.
        /// </summary>
        public MemoryAreaAlarmSystemEventLog000Bo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
        }

        /// <summary>
        /// Memory area alarm system event log descriptor 0.
        /// </summary>
        public MemoryAreaAlarmSystemEventLog000Bo(IDictionary<string, object> parameters) : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
