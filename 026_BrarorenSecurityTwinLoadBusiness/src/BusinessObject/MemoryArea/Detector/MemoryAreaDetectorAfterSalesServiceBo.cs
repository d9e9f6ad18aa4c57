/*
 * Typed memory area for a Detector device whose header type is AfterSalesService. It can be
 * created from raw bytes, from another MemoryAreaBo, or from a parameter dictionary.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.Detector)]
    [TypeMemoryArea(TypeMemoryArea.AfterSalesService)]
    public class MemoryAreaDetectorAfterSalesServiceBo : MemoryAreaBo
    {
        #region Constructors

        /// <summary>
        /// Raw bytes go directly to the base class, and no header type check happens here.
        /// </summary>
        public MemoryAreaDetectorAfterSalesServiceBo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaDetectorAfterSalesServiceBo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
            // This runs only after the base constructor, and a null memoryArea skips it. A null
            // header or a type other than AfterSalesService is logged through the inherited logger
            // and throws MemoryAreaException.
            if ((memoryArea != null) && ((memoryArea.Header == null) || (memoryArea.Header.Type != TypeMemoryArea.AfterSalesService)))
            {
                string message = GetType().Name + " - Constructor MemoryAreaDetectorAfterSalesServiceBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        /// <summary>
        /// The base helper pulls the area out of the dictionary, and it then goes through the type
        /// check above.
        /// </summary>
        public MemoryAreaDetectorAfterSalesServiceBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
