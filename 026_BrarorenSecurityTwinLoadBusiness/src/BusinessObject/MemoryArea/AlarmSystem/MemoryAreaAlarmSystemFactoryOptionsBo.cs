using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business class representing a memory area factory options of an alarm system.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaAlarmSystemFactoryOptionsBo : MemoryAreaBo
    {
        /// <summary>
        /// Constructor of MemoryAreaAlarmSystemFactoryOptionsBo.
        /// </summary>
        /// <param name="content">Content of the memory area.</param>
        public MemoryAreaAlarmSystemFactoryOptionsBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Constructor of MemoryAreaAlarmSystemFactoryOptionsBo.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <exception cref="MemoryAreaException">Occurs in case of error.</exception>
        public MemoryAreaAlarmSystemFactoryOptionsBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // Null input is not checked here. A headerless area is rejected as a mismatch.
            if (memoryArea != null)
            {
                // Check if the type matches the expected type
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.FactoryOptions)
                {
                    // The log is the only place that records which class rejected the area.
                    String message = GetType().Name + " - Constructor MemoryAreaAlarmSystemFactoryOptionsBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// The area from the dictionary goes through the FactoryOptions type check before
        /// construction finishes.
        /// </summary>
        public MemoryAreaAlarmSystemFactoryOptionsBo(IDictionary<String, Object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
