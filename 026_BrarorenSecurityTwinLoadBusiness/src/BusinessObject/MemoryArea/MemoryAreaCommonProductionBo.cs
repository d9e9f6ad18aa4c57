/*
 * Wraps the production memory area shared by the eight device types listed in the attributes. The
 * copy constructor accepts a header of type Production or ProductionPlug. The other constructors
 * take raw bytes or a parameter dictionary that resolves to a MemoryAreaBo.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

// ReSharper disable once CheckNamespace

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea
{
    [Descriptor(0xFFFF)]
    [TypeMemoryArea(TypeMemoryArea.Production)]
    [TypeDevice(TypeDevice.TT)]
    [TypeDevice(TypeDevice.Detector)]
    [TypeDevice(TypeDevice.Command)]
    [TypeDevice(TypeDevice.Alarm)]
    [TypeDevice(TypeDevice.Relay)]
    [TypeDevice(TypeDevice.Plug)]
    [TypeDevice(TypeDevice.Inorec)]
    [TypeDevice(TypeDevice.AlarmSystem)]
    public class MemoryAreaCommonProductionBo : MemoryAreaBo
    {

        public MemoryAreaCommonProductionBo(byte[] content) : base(content)
        {
            
        }

        public MemoryAreaCommonProductionBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // && binds tighter than ||, so this rejects an area whose header is missing or whose
            // type is neither Production nor ProductionPlug. For example, a ProductionPlug header
            // passes, while a FactoryOptions header is logged and throws MemoryAreaException. A
            // null memoryArea is not checked.
            if (memoryArea != null
                && (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.Production
                    && memoryArea.Header.Type!= TypeMemoryArea.ProductionPlug))
            {
                string message = GetType().Name + " - Constructor MemoryAreaCommonProductionBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        public MemoryAreaCommonProductionBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

    }
}
