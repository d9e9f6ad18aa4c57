using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Business class representing a memory area user parameters of an alarm.
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaAlarmUserParametersBo : MemoryAreaBo
    {
        /// <summary>
        /// Constructor of MemoryAreaAlarmUserParametersBo.
        /// </summary>
        /// <param name="content">Content of the memory area.</param>
        public MemoryAreaAlarmUserParametersBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Constructor of MemoryAreaAlarmUserParametersBo.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <exception cref="MemoryAreaException">Occurs in case of error.</exception>
        public MemoryAreaAlarmUserParametersBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // Only a non-null area is checked. A missing header is treated as a wrong type.
            if (memoryArea != null)
            {
                // Check if the type matches the expected type
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.UserParameters)
                {
                    // The class name appears only in the log line, not in the exception message.
                    String message = GetType().Name + " - Constructor MemoryAreaAlarmUserParametersBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// The area from the dictionary must be of the UserParameters type, because the call is
        /// delegated to the typed constructor.
        /// </summary>
        public MemoryAreaAlarmUserParametersBo(IDictionary<String, Object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
