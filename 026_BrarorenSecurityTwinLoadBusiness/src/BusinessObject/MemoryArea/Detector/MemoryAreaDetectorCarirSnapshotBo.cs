/*
 * Typed memory area for a Detector device whose header type is CarirSnapshot. It can be built from
 * raw bytes, from an existing MemoryAreaBo, or from a parameter dictionary.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.Detector)]
    [TypeMemoryArea(TypeMemoryArea.CarirSnapshot)]
    public class MemoryAreaDetectorCarirSnapshotBo : MemoryAreaBo
    {
        #region Constructors

        /// <summary>
        /// The bytes are passed to the base class unchanged, and the header type is not checked
        /// here.
        /// </summary>
        public MemoryAreaDetectorCarirSnapshotBo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaDetectorCarirSnapshotBo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
            // The check runs after the base constructor, and a null memoryArea skips it. A missing
            // header or a type other than CarirSnapshot is logged and raises MemoryAreaException.
            if ((memoryArea != null) && ((memoryArea.Header == null) || (memoryArea.Header.Type != TypeMemoryArea.CarirSnapshot)))
            {
                string message = GetType().Name + " - Constructor MemoryAreaDetectorCarirSnapshotBo - The property 'Type' does not match the expected type.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Type' does not match the expected type");
            }
        }

        /// <summary>
        /// The dictionary is resolved to a MemoryAreaBo by the base helper and then validated by
        /// the constructor above.
        /// </summary>
        public MemoryAreaDetectorCarirSnapshotBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
