/*
 * Typed memory area for a Detector device whose header type is FactoryOptions. It can be built
 * from raw bytes, from another MemoryAreaBo, or from a parameter dictionary.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.Detector)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaDetectorFactoryOptionsBo : MemoryAreaBo
    {
        #region Constructors

        /// <summary>
        /// This constructor does no type check and only forwards the bytes to the base class.
        /// </summary>
        public MemoryAreaDetectorFactoryOptionsBo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaDetectorFactoryOptionsBo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
            // Because the base constructor has already run, the check here comes last, and a null
            // memoryArea skips it. A missing header or a type other than FactoryOptions is logged
            // and throws MemoryAreaException.
            if ((memoryArea != null) && ((memoryArea.Header == null) || (memoryArea.Header.Type != TypeMemoryArea.FactoryOptions)))
            {
                string message = GetType().Name + " - Constructor MemoryAreaDetectorFactoryOptionsBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        /// <summary>
        /// The area the base helper takes from the dictionary is then validated by the constructor
        /// above.
        /// </summary>
        public MemoryAreaDetectorFactoryOptionsBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
