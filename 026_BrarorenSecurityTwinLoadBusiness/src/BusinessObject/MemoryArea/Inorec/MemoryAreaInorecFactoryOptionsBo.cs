/*
 * Wraps a FactoryOptions memory area for an Inorec device. It can be built from raw bytes, from an
 * existing MemoryAreaBo whose header type is checked, or from a parameter dictionary that resolves
 * to such an area.
 */
using log4net;
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.Inorec)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaInorecFactoryOptionsBo : MemoryAreaBo
    {
       

        public MemoryAreaInorecFactoryOptionsBo(byte[] content) : base(content)
        {
        }

        public MemoryAreaInorecFactoryOptionsBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // The base constructor has already run by this point. A null memoryArea skips the
            // check, while a missing header or any type other than FactoryOptions is logged and
            // thrown as MemoryAreaException.
            if (memoryArea != null && (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.FactoryOptions))
            {
                String message = GetType().Name + " - Constructor MemoryAreaInorecFactoryOptionsBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        public MemoryAreaInorecFactoryOptionsBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

    }
}
