/*
 * Types a TT device memory area as Learning on top of MemoryAreaBo. Raw content goes straight to
 * the base with no check in this class. An existing area, or one taken from parameters, is
 * accepted only when its header says Learning; otherwise the error is logged and a
 * MemoryAreaException is thrown.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor
{
    [TypeDevice(Enumeration.TypeDevice.TT)]
    [Descriptor(0xFFFF)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaTransmittorLearningBo : MemoryAreaBo
    {
        /// <exception cref="ArgumentNullException"><paramref name="content"/> is null.</exception>
        public MemoryAreaTransmittorLearningBo(byte[] content)
            : base(content)
        {
        }

        /// <exception cref="ArgumentNullException"><paramref name="memoryArea"/> is null.</exception>
        /// <exception cref="MemoryAreaException">The property 'Type' does not match the expected type.</exception>
        public MemoryAreaTransmittorLearningBo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
            // Intentionally empty, since the chained base constructor sees the null first.
            if (memoryArea == null)
            {
                // The inner constructor raise an exception
            }
            else
            {
                // The header test runs after the base copy, so an area of the wrong type is
                // rejected only once the base has processed it.
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.Learning)
                {
                    string errorMessage = GetType().Name + " - " + "Constructor MemoryAreaTransmittorLearningBo - The property 'Type' " +
                                          "does not match the expected type.";
                    // The log line names the actual runtime type for tracing.
                    m_Logger.Error(errorMessage);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// Chains through the MemoryAreaBo overload, so the Learning type check applies to
        /// parameters as well.
        /// </summary>
        public MemoryAreaTransmittorLearningBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
