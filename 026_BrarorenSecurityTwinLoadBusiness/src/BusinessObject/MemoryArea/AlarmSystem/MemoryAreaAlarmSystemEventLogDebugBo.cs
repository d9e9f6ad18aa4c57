using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business class representing a memory area debug log of an alarm system.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.EventLogDebug)]
    public class MemoryAreaAlarmSystemEventLogDebugBo : MemoryAreaBo
    {
        /// <summary>
        /// Constructor of MemoryAreaAlarmSystemEventLogDebugBo.
        /// </summary>
        /// <param name="content">Content of the memory area.</param>
        public MemoryAreaAlarmSystemEventLogDebugBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Constructor of MemoryAreaAlarmSystemEventLogDebugBo.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <exception cref="MemoryAreaException">Occurs in case of error.</exception>
        public MemoryAreaAlarmSystemEventLogDebugBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // This check is skipped when memoryArea is null. A null header fails it.
            if (memoryArea != null)
            {
                // Check if the type matches the expected type
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.EventLogDebug)
                {
                    // The class name is logged, and the thrown message stays generic across memory
                    // area classes.
                    String message = GetType().Name + " - Constructor MemoryAreaAlarmSystemEventLogDebugBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// Delegating to the typed overload means an area from the dictionary must be of the
        /// EventLogDebug type.
        /// </summary>
        public MemoryAreaAlarmSystemEventLogDebugBo(IDictionary<String, Object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
