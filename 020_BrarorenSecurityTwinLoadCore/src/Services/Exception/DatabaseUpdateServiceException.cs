using System.Runtime.Serialization;

namespace Braroren.Security.TwinLoad.Core.Services.Exception
{
    /// <summary>
    /// global::System names avoid clashing with the enclosing Exception namespace and the sibling Core.Services.System.
    /// </summary>
    [global::System.Serializable]
    public class DatabaseUpdateServiceException : global::System.Exception
    {
        public DatabaseUpdateServiceException() { }
        public DatabaseUpdateServiceException(string message) : base(message) { }
        public DatabaseUpdateServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Formatters call this constructor when deserializing; without it, deserialization fails.
        /// </summary>
        protected DatabaseUpdateServiceException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
