/*
 * Wraps the EventLog memory area of a transmitter device. It can be built from raw bytes, from an
 * existing MemoryAreaBo with an EventLog header, or from a parameter dictionary.
 */
using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using System.Collections.Generic;


namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.TT)]
    [TypeMemoryArea(TypeMemoryArea.EventLog)]
    public class MemoryAreaTransmittorEventLogBo : MemoryAreaBo
    {
       

        public MemoryAreaTransmittorEventLogBo(byte[] content) : base(content)
        {
        }

        public MemoryAreaTransmittorEventLogBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // Checked after the base constructor has run. A null memoryArea passes, while a
            // missing header or a type other than EventLog is logged and throws
            // MemoryAreaException.
            if (memoryArea != null && (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.EventLog))
            {
                String message = GetType().Name + " - Constructor MemoryAreaTransmittorEventLogBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        public MemoryAreaTransmittorEventLogBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

    }
}
