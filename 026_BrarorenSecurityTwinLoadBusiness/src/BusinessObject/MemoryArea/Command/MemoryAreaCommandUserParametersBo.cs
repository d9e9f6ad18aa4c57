using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command
{
    /// <summary>
    /// Business class representing a memory area user parameters of a command.
    /// </summary>
    [TypeDevice(TypeDevice.Command)]
    [Descriptor(65535)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaCommandUserParametersBo : MemoryAreaBo
    {
        /// <summary>
        /// Constructor of MemoryAreaCommandUserParametersBo.
        /// </summary>
        /// <param name="content">Content of the memory area.</param>
        public MemoryAreaCommandUserParametersBo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Constructor of MemoryAreaCommandUserParametersBo.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <exception cref="MemoryAreaException">Occurs in case of error.</exception>
        public MemoryAreaCommandUserParametersBo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
            // A null memoryArea is not rejected here and is left to the base constructor. A
            // missing header fails the UserParameters check.
            if (memoryArea != null)
            {
                // Check if the type matches the expected type
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.UserParameters)
                {
                    // The log line names the concrete class, while the thrown message is shared by
                    // every memory area class.
                    String message = GetType().Name + " - Constructor MemoryAreaCommandUserParametersBo - The property 'Type' does not match the expected type.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// This constructor goes through the MemoryAreaBo overload, so an area from the dictionary
        /// must still carry the UserParameters type.
        /// </summary>
        public MemoryAreaCommandUserParametersBo(IDictionary<String, Object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
