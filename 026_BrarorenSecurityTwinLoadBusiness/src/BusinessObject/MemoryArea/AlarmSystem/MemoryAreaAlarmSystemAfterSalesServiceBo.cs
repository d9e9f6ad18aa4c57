using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business class representing a memory area after sales service of an alarm system.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.AfterSalesService)]
    public class MemoryAreaAlarmSystemAfterSalesServiceBo : MemoryAreaBo
    {
        /// <summary>
        /// Constructor of MemoryAreaAlarmSystemAfterSalesServiceBo.
        /// </summary>
        /// <param name="content">Content of the memory area.</param>
        public MemoryAreaAlarmSystemAfterSalesServiceBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Constructor of MemoryAreaAlarmSystemAfterSalesServiceBo.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <exception cref="MemoryAreaException">Occurs in case of error.</exception>
        public MemoryAreaAlarmSystemAfterSalesServiceBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // A null area skips the check. A headerless area fails the AfterSalesService check.
            if (memoryArea != null)
            {
                // Check if the type matches the expected type
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.AfterSalesService)
                {
                    // The failing class is identified only by this log text. The exception message
                    // is shared.
                    String message = GetType().Name + " - Constructor MemoryAreaAlarmSystemAfterSalesServiceBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// The dictionary route is checked against AfterSalesService through the typed constructor.
        /// </summary>
        public MemoryAreaAlarmSystemAfterSalesServiceBo(IDictionary<String, Object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
