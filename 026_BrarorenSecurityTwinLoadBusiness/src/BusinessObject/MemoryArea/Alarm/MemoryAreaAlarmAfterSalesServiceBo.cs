using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Business class representing a memory area after sales service of an alarm.
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.AfterSalesService)]
    public class MemoryAreaAlarmAfterSalesServiceBo : MemoryAreaBo
    {
        /// <summary>
        /// Constructor of MemoryAreaAlarmAfterSalesServiceBo.
        /// </summary>
        /// <param name="content">Content of the memory area.</param>
        public MemoryAreaAlarmAfterSalesServiceBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Constructor of MemoryAreaAlarmAfterSalesServiceBo.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <exception cref="MemoryAreaException">Occurs in case of error.</exception>
        public MemoryAreaAlarmAfterSalesServiceBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // The check runs only when memoryArea is non-null. A null header is handled as a wrong
            // type, not as an error of its own.
            if (memoryArea != null)
            {
                // Check if the type matches the expected type
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.AfterSalesService)
                {
                    // Only the log records which class refused the area. Callers that catch
                    // MemoryAreaException see a generic message.
                    String message = GetType().Name + " - Constructor MemoryAreaAlarmAfterSalesServiceBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// Routing through this(...) means an area from the dictionary is checked against
        /// AfterSalesService before the object exists.
        /// </summary>
        public MemoryAreaAlarmAfterSalesServiceBo(IDictionary<String, Object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
