/*
 * Typed memory area for a Detector device whose header type is UserParameters. It can be created
 * from raw bytes, from an existing MemoryAreaBo, or from a parameter dictionary.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.Detector)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaDetectorUserParametersBo : MemoryAreaBo
    {
        #region Constructors

        /// <summary>
        /// The bytes are handed to the base class as they are, and the header type is not checked
        /// here.
        /// </summary>
        public MemoryAreaDetectorUserParametersBo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaDetectorUserParametersBo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
            // The check runs once the base constructor is done, and a null memoryArea skips it. A
            // null header or a type other than UserParameters is logged and raises
            // MemoryAreaException.
            if ((memoryArea != null) && ((memoryArea.Header == null) || (memoryArea.Header.Type != TypeMemoryArea.UserParameters)))
            {
                string message = GetType().Name + " - Constructor MemoryAreaDetectorUserParametersBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        /// <summary>
        /// The area taken from the dictionary by the base helper is then validated by the
        /// constructor above.
        /// </summary>
        public MemoryAreaDetectorUserParametersBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
