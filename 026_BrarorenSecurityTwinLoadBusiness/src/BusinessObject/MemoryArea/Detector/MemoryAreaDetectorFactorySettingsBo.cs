/*
 * Typed memory area for a Detector device whose header type is FactorySettings. It can be created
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
    [TypeMemoryArea(TypeMemoryArea.FactorySettings)]
    public class MemoryAreaDetectorFactorySettingsBo : MemoryAreaBo
    {
        #region Constructors

        /// <summary>
        /// The bytes go straight to the base class, and this constructor does not check the header
        /// type.
        /// </summary>
        public MemoryAreaDetectorFactorySettingsBo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaDetectorFactorySettingsBo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
            // This check follows the base constructor, and a null memoryArea skips it. A null
            // header or a type other than FactorySettings is logged and raises
            // MemoryAreaException.
            if ((memoryArea != null) && ((memoryArea.Header == null) || (memoryArea.Header.Type != TypeMemoryArea.FactorySettings)))
            {
                string message = GetType().Name + " - Constructor MemoryAreaDetectorFactorySettingsBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        /// <summary>
        /// The base helper extracts the MemoryAreaBo from the dictionary, and the type check above
        /// is then applied to it.
        /// </summary>
        public MemoryAreaDetectorFactorySettingsBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
