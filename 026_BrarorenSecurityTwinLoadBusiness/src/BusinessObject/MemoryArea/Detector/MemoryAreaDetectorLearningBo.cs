/*
 * Typed memory area for a Detector device whose header type is Learning. It can be built from raw
 * bytes, from an existing MemoryAreaBo, or from a parameter dictionary.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.Detector)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaDetectorLearningBo : MemoryAreaBo
    {
        #region Constructors

        /// <summary>
        /// Raw bytes are forwarded to the base class without any header type check.
        /// </summary>
        public MemoryAreaDetectorLearningBo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaDetectorLearningBo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
            // This runs after the base constructor, and a null memoryArea skips it. A missing
            // header or a type other than Learning is logged through the inherited logger and
            // throws MemoryAreaException.
            if ((memoryArea != null) && ((memoryArea.Header == null) || (memoryArea.Header.Type != TypeMemoryArea.Learning)))
            {
                string message = GetType().Name + " - Constructor MemoryAreaDetectorLearningBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        /// <summary>
        /// The base helper turns the dictionary into a MemoryAreaBo, which then goes through the
        /// type check above.
        /// </summary>
        public MemoryAreaDetectorLearningBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
