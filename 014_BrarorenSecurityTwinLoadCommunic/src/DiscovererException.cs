using System;
using System.Runtime.Serialization;

namespace Braroren.Security.TwinLoad.Communication.Generic.Discoverer
{
    /// <summary>
    /// The class <see cref="DiscovererException"/> represents an exception for discoverer context.
    /// </summary>
    [Serializable]
    public class DiscovererException : Exception
    {
        /// <summary>
        /// Constructor of <see cref="DiscovererException"/>. 
        /// </summary>
        public DiscovererException()
        {
        }

        /// <summary>
        /// Constructor of <see cref="DiscovererException"/>. 
        /// </summary>
        /// <param name="message">The exception message.</param>
        public DiscovererException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor of <see cref="DiscovererException"/>. 
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        public DiscovererException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructor of <see cref="DiscovererException"/>. 
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        protected DiscovererException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
