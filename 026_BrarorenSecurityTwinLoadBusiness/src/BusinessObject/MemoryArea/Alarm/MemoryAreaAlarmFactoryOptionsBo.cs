using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Business class representing a memory area factory options of an alarm.
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaAlarmFactoryOptionsBo : MemoryAreaBo
    {
        /// <summary>
        /// Constructor of MemoryAreaAlarmFactoryOptionsBo.
        /// </summary>
        /// <param name="content">Content of the memory area.</param>
        public MemoryAreaAlarmFactoryOptionsBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Constructor of MemoryAreaAlarmFactoryOptionsBo.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <exception cref="MemoryAreaException">Occurs in case of error.</exception>
        public MemoryAreaAlarmFactoryOptionsBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // A null memoryArea passes this block without a check. An area with no header is
            // refused, the same as an area of another type.
            if (memoryArea != null)
            {
                // Check if the type matches the expected type
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.FactoryOptions)
                {
                    // The concrete class name is written only to the log, because the exception
                    // text is identical across the memory area classes.
                    String message = GetType().Name + " - Constructor MemoryAreaAlarmFactoryOptionsBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// The area from the parameters goes through the typed constructor, so it must carry the
        /// FactoryOptions type or construction throws.
        /// </summary>
        public MemoryAreaAlarmFactoryOptionsBo(IDictionary<String, Object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
