using System;
using System.Runtime.Serialization;

// ReSharper disable once CheckNamespace - namespace changed for convenient because of file in a different folder
namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    /// <summary>
    /// This exception is thrown when an unexpected disconnection from a device occurs
    /// </summary>
    [Serializable]
    public class UnexpectedDisconnectionException : CommunicatorException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnexpectedDisconnectionException"/> class.
        /// </summary>
        public UnexpectedDisconnectionException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnexpectedDisconnectionException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public UnexpectedDisconnectionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnexpectedDisconnectionException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The exception that is the cause of this exception.</param>
        public UnexpectedDisconnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnexpectedDisconnectionException"/> class.
        /// </summary>
        /// <param name="info">Indicates the source or destination of a serialized stream.</param>
        /// <param name="context">
        /// Dictionary for state objects.
        /// </param>
        protected UnexpectedDisconnectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
