/*
 * Wraps the AfterSalesService memory area of a transmitter device. The byte constructor goes
 * straight to the base class. The copy and dictionary constructors require a header of type
 * AfterSalesService.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.TT)]
    [TypeMemoryArea(TypeMemoryArea.AfterSalesService)]
    public class MemoryAreaTransmittorAfterSalesServiceBo : MemoryAreaBo
    {
        public MemoryAreaTransmittorAfterSalesServiceBo(byte[] content) : base(content)
        {
        }

        public MemoryAreaTransmittorAfterSalesServiceBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // At this point the base constructor has completed. A null memoryArea is accepted,
            // while a null header or another type is logged and thrown as MemoryAreaException.
            if (memoryArea != null && (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.AfterSalesService))
            {
                String message = GetType().Name + " - Constructor MemoryAreaTransmittorAfterSalesServiceBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        public MemoryAreaTransmittorAfterSalesServiceBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

    }
}
