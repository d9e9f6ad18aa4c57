/*
 * Wraps the FactoryOptions memory area of a relay device. It can be created from raw bytes, from a
 * MemoryAreaBo whose header type is verified, or from a dictionary that yields one.
 */
using log4net;
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Relay
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.Relay)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaRelayFactoryOptionsBo : MemoryAreaBo
    {
       

        public MemoryAreaRelayFactoryOptionsBo(byte[] content) : base(content)
        {
        }

        public MemoryAreaRelayFactoryOptionsBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // The base constructor runs first. A null memoryArea skips the test, while a null
            // header or a type other than FactoryOptions is logged and thrown as
            // MemoryAreaException.
            if (memoryArea != null && (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.FactoryOptions))
            {
                String message = GetType().Name + " - Constructor MemoryAreaRelayFactoryOptionsBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        public MemoryAreaRelayFactoryOptionsBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

    }
}
