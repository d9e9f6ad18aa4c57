/*
 * Typed memory area for a Command device whose header type is AccessCodes. It can be built from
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
    [TypeMemoryArea(TypeMemoryArea.AccessCodes)]
    public class MemoryAreaCommandAccessCodesBo : MemoryAreaBo
    {
        #region Constructors

        /// <summary>
        /// Raw bytes go straight to the base class, and this constructor does no header type check.
        /// </summary>
        public MemoryAreaCommandAccessCodesBo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaCommandAccessCodesBo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
            // The base constructor has already run when this check executes, and a null memoryArea
            // skips the check. A missing header or any type other than AccessCodes is logged
            // through the inherited logger and raises MemoryAreaException.
            if ((memoryArea != null) && ((memoryArea.Header == null) || (memoryArea.Header.Type != TypeMemoryArea.AccessCodes)))
            {
                string message = GetType().Name + " - Constructor MemoryAreaCommandAccessCodesBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        /// <summary>
        /// The base helper turns the dictionary into a MemoryAreaBo, which then goes through the
        /// type check above.
        /// </summary>
        public MemoryAreaCommandAccessCodesBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
