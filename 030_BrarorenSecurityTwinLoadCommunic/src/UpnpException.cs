using System;
using System.Runtime.Serialization;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Upnp
{
    /// <summary>
    /// Exception which occurs during UPNP operations.
    /// </summary>
    [Serializable]
    public class UpnpException : Exception
    {

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public UpnpException() : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Message.</param>
        public UpnpException(string message) : base(message) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="innerException">Inner exception.</param>
        public UpnpException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">Info.</param>
        /// <param name="context">Context.</param>
        protected UpnpException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }
}
