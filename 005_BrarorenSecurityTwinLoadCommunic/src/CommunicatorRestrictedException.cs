using System;
using System.Runtime.Serialization;

// ReSharper disable once CheckNamespace - namespace changed for convenient because of file in a different folder
namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    /// <summary>
    /// This exception is thrown when communication with a device is restricted.
    /// </summary>
    [Serializable]
    public class CommunicatorRestrictedException : CommunicatorException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorRestrictedException"/> class.
        /// </summary>
        public CommunicatorRestrictedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorRestrictedException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public CommunicatorRestrictedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorRestrictedException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The exception that is the cause of this exception.</param>
        public CommunicatorRestrictedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorRestrictedException"/> class.
        /// </summary>
        /// <param name="info">Indicates the source or destination of a serialized stream.</param>
        /// <param name="context">
        /// Dictionary for state objects.
        /// </param>
        protected CommunicatorRestrictedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
