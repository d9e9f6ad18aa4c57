using System;
using System.Runtime.Serialization;

namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    /// <summary>
    /// Base of the exceptions thrown by the communicators and the communicator factory.
    /// </summary>
    [Serializable]
    public class CommunicatorException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorException"/> class.
        /// </summary>
        public CommunicatorException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public CommunicatorException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The exception that is the cause of this exception.</param>
        public CommunicatorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorException"/> class.
        /// </summary>
        /// <param name="info">Indicates the source or destination of a serialized stream.</param>
        /// <param name="context">
        /// Dictionary for state objects.
        /// </param>
        protected CommunicatorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
