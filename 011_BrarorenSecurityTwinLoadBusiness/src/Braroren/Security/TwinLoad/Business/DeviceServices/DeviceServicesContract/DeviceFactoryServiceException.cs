/*
 * Defines a serializable exception type that adds no state; each constructor forwards its message
 * and inner exception to Exception, so catch blocks can single out this type.
 */
using System;

using System.Runtime.Serialization;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract
{
    [Serializable]
    public class DeviceFactoryServiceException : Exception
    {
        public DeviceFactoryServiceException() { }
        public DeviceFactoryServiceException(string message) : base(message) { }
        /// <summary>
        /// Keeps the underlying cause available through InnerException.
        /// </summary>
        public DeviceFactoryServiceException(string message, Exception innerException) : base(message, innerException) { }
        protected DeviceFactoryServiceException(
            SerializationInfo info,
            StreamingContext context
            ) : base(info, context) { }



    }
}
