/*
 * A serializable exception that carries a message and the exception it wraps, with no other
 * members.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class EventLogServiceException : global::System.Exception
    {
        public EventLogServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
