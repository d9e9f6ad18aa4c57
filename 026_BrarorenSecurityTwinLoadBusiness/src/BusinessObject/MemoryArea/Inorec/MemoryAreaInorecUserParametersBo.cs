/*
 * Wraps the UserParameters memory area of an Inorec device. The byte constructor goes straight to
 * the base class. The copy and dictionary constructors reject any area whose header is not of type
 * UserParameters.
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
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaInorecUserParametersBo : MemoryAreaBo
    {
        

        public MemoryAreaInorecUserParametersBo(byte[] content) : base(content)
        {
        }

        public MemoryAreaInorecUserParametersBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // Evaluated after base(memoryArea) has run. A null memoryArea is let through; a
            // missing header or a type other than UserParameters is logged and thrown as
            // MemoryAreaException.
            if (memoryArea != null && (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.UserParameters))
            {
                String message = GetType().Name + " - Constructor MemoryAreaInorecUserParametersBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        public MemoryAreaInorecUserParametersBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

    }
}
