/*
 * Defines a serializable exception carrying only base Exception data, with four constructors that
 * each forward to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract
{
    [Serializable]
    public class MemoryAreaFactoryServiceException : Exception
    {
        public MemoryAreaFactoryServiceException() { }
        public MemoryAreaFactoryServiceException(string message) : base(message) { }
        public MemoryAreaFactoryServiceException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Serializers call this constructor to recreate the exception from SerializationInfo; it
        /// works with the Serializable attribute on the class.
        /// </summary>
        protected MemoryAreaFactoryServiceException(
            SerializationInfo info,
            StreamingContext context
            ) : base(info, context) { }
    }
}
