/*
 * Defines a serializable exception with no members of its own, so callers can catch it apart from
 * other failures; each constructor passes its arguments unchanged to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract
{
    [Serializable]
    public class CarirLensCatalogServiceException : Exception
    {
        public CarirLensCatalogServiceException() { }
        public CarirLensCatalogServiceException(string message) : base(message) { }
        public CarirLensCatalogServiceException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Rebuilds the exception from serialized data; because the class adds no fields, only base
        /// Exception state is restored.
        /// </summary>
        protected CarirLensCatalogServiceException(
            SerializationInfo info,
            StreamingContext context
            ) : base(info, context) { }
    }
}
