using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Business class representing a memory area learning of an alarm.
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaAlarmLearningBo : MemoryAreaBo
    {
        /// <summary>
        /// Constructor of MemoryAreaAlarmLearningBo.
        /// </summary>
        /// <param name="content">Content of the memory area.</param>
        public MemoryAreaAlarmLearningBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Constructor of MemoryAreaAlarmLearningBo.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <exception cref="MemoryAreaException">Occurs in case of error.</exception>
        public MemoryAreaAlarmLearningBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // Null input skips validation here. A null header counts as a mismatch and is
            // rejected, not skipped.
            if (memoryArea != null)
            {
                // Check if the type matches the expected type
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.Learning)
                {
                    // The log names this class. The exception text is generic and does not say
                    // which type was expected.
                    String message = GetType().Name + " - Constructor MemoryAreaAlarmLearningBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// Chaining to the MemoryAreaBo overload applies the Learning type check to areas taken
        /// from a dictionary.
        /// </summary>
        public MemoryAreaAlarmLearningBo(IDictionary<String, Object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
