/*
 * Exception subclass with no members of its own; each constructor hands its arguments straight to
 * Exception.
 */
using System;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle
{
    [Serializable()]
    public class DongleException : Exception
    {
        public DongleException()
        {
        }

        public DongleException(string message) : base(message)
        {
        }

        public DongleException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data; works with the Serializable attribute.
        /// </summary>
        protected DongleException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
