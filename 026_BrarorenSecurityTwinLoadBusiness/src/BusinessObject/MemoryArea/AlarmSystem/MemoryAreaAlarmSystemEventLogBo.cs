using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business class representing a memory area log of an alarm system.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.EventLog)]
    public class MemoryAreaAlarmSystemEventLogBo : MemoryAreaBo
    {
        /// <summary>
        /// Constructor of MemoryAreaAlarmSystemEventLogBo.
        /// </summary>
        /// <param name="content">Content of the memory area.</param>
        public MemoryAreaAlarmSystemEventLogBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Constructor of MemoryAreaAlarmSystemEventLogBo.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <exception cref="MemoryAreaException">Occurs in case of error.</exception>
        public MemoryAreaAlarmSystemEventLogBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // A null area is left to the base constructor. A missing header is refused as a wrong
            // type.
            if (memoryArea != null)
            {
                // Check if the type matches the expected type
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.EventLog)
                {
                    // Only this log line names the class. The exception message does not.
                    String message = GetType().Name + " - Constructor MemoryAreaAlarmSystemEventLogBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// The area from the dictionary must carry the EventLog type, because the call passes
        /// through the typed constructor.
        /// </summary>
        public MemoryAreaAlarmSystemEventLogBo(IDictionary<String, Object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
