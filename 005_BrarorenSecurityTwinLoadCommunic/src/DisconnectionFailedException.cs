using System;
using System.Runtime.Serialization;

// ReSharper disable once CheckNamespace - namespace changed for convenient because of file in a different folder
namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    /// <summary>
    /// This exception is thrown when the disconnection from a device failed.
    /// </summary>
    [Serializable]
    public class DisconnectionFailedException : CommunicatorException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectionFailedException"/> class.
        /// </summary>
        public DisconnectionFailedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectionFailedException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public DisconnectionFailedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectionFailedException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The exception that is the cause of this exception.</param>
        public DisconnectionFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectionFailedException"/> class.
        /// </summary>
        /// <param name="info">Indicates the source or destination of a serialized stream.</param>
        /// <param name="context">
        /// Dictionary for state objects.
        /// </param>
        protected DisconnectionFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
