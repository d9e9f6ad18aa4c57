using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business class representing a memory area hand badge of an alarm system.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.HandBadge)]
    public class MemoryAreaAlarmSystemHandBadgeBo : MemoryAreaBo
    {
        /// <summary>
        /// Constructor of MemoryAreaAlarmSystemHandBadgeBo.
        /// </summary>
        /// <param name="content">Content of the memory area.</param>
        public MemoryAreaAlarmSystemHandBadgeBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Constructor of MemoryAreaAlarmSystemHandBadgeBo.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <exception cref="MemoryAreaException">Occurs in case of error.</exception>
        public MemoryAreaAlarmSystemHandBadgeBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // Only a non-null area is checked. A missing header counts as a wrong type.
            if (memoryArea != null)
            {
                // Check if the type matches the expected type
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.HandBadge)
                {
                    // The class name is logged. The thrown message is identical for every memory
                    // area type.
                    String message = GetType().Name + " - Constructor MemoryAreaAlarmSystemHandBadgeBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// The area from the dictionary is checked against HandBadge through the typed constructor.
        /// </summary>
        public MemoryAreaAlarmSystemHandBadgeBo(IDictionary<String, Object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
