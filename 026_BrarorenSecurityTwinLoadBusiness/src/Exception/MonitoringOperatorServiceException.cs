/*
 * Exception for monitoring operator service failures, created with a message or with a message
 * plus the exception that caused it.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class MonitoringOperatorServiceException : global::System.Exception
    {
        public MonitoringOperatorServiceException(string message) : base(message) { }
        public MonitoringOperatorServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
