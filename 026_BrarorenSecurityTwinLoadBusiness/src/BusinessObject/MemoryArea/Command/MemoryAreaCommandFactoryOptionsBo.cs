/*
 * Typed memory area for a Command device whose header type is FactoryOptions. It can be built from
 * raw bytes, from an existing MemoryAreaBo, or from a parameter dictionary.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.Command)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaCommandFactoryOptionsBo : MemoryAreaBo
    {
        #region Constructors

        /// <summary>
        /// This constructor passes the bytes to the base class and does no type check of its own.
        /// </summary>
        public MemoryAreaCommandFactoryOptionsBo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaCommandFactoryOptionsBo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
            // The check runs after the base constructor, and a null memoryArea skips it. A missing
            // header or a type other than FactoryOptions is logged and throws MemoryAreaException.
            if ((memoryArea != null) && ((memoryArea.Header == null) || (memoryArea.Header.Type != TypeMemoryArea.FactoryOptions)))
            {
                string message = GetType().Name + " - Constructor MemoryAreaCommandFactoryOptionsBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        /// <summary>
        /// The area taken from the dictionary by the base helper is then validated by the
        /// constructor above.
        /// </summary>
        public MemoryAreaCommandFactoryOptionsBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
