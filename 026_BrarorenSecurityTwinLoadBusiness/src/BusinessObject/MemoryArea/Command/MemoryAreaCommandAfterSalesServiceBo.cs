/*
 * Typed memory area for a Command device whose header type is AfterSalesService. It is created
 * from raw bytes, from an existing MemoryAreaBo, or from a parameter dictionary.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.Command)]
    [TypeMemoryArea(TypeMemoryArea.AfterSalesService)]
    public class MemoryAreaCommandAfterSalesServiceBo : MemoryAreaBo
    {
        #region Constructors

        /// <summary>
        /// Bytes are handed to the base class unchanged, and the header type is not checked here.
        /// </summary>
        public MemoryAreaCommandAfterSalesServiceBo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaCommandAfterSalesServiceBo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
            // This runs after the base constructor, and a null memoryArea skips it. A null header
            // or a type other than AfterSalesService is logged and raises MemoryAreaException.
            if ((memoryArea != null) && ((memoryArea.Header == null) || (memoryArea.Header.Type != TypeMemoryArea.AfterSalesService)))
            {
                string message = GetType().Name + " - Constructor MemoryAreaCommandAfterSalesServiceBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        /// <summary>
        /// The base helper extracts the MemoryAreaBo from the dictionary, and the result passes
        /// through the type check above.
        /// </summary>
        public MemoryAreaCommandAfterSalesServiceBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
