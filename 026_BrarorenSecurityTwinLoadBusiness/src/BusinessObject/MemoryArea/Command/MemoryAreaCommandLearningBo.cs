using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command
{
    /// <summary>
    /// Business class representing a memory area Learning of a command.
    /// </summary>
    [TypeDevice(TypeDevice.Command)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaCommandLearningBo : MemoryAreaBo
    {
        /// <summary>
        /// Constructor of MemoryAreaCommandLearningBo.
        /// </summary>
        /// <param name="content">Content of the memory area.</param>
        public MemoryAreaCommandLearningBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Constructor of MemoryAreaCommandLearningBo.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <exception cref="MemoryAreaException">Occurs in case of error.</exception>
        public MemoryAreaCommandLearningBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // A null memoryArea skips the type check here, so whatever the base constructor does
            // with null decides the outcome. A header that is missing counts as a mismatch.
            if (memoryArea != null)
            {
                // Check if the type matches the expected type
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.Learning)
                {
                    // The class name and constructor name go only to the log. The exception
                    // message stays generic, so the log is where the failing subclass can be
                    // identified.
                    String message = GetType().Name + " - Constructor MemoryAreaCommandLearningBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// The area is taken from the dictionary and then passes through the typed constructor, so
        /// the dictionary route gets the same Learning type check.
        /// </summary>
        public MemoryAreaCommandLearningBo(IDictionary<String, Object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
