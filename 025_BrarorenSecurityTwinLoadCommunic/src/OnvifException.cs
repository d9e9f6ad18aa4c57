/*
 * Raised by discovery code to wrap timeout, fault, communication, web and other errors, keeping
 * the original as inner exception. It also has a serialization constructor for the Serializable
 * attribute.
 */
using System;
using System.Runtime.Serialization;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif
{
    [Serializable]
    public class OnvifException : Exception
    {
        public OnvifException()
        {
        }

        public OnvifException(String message)
            : base(message)
        {
        }

        public OnvifException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected OnvifException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
