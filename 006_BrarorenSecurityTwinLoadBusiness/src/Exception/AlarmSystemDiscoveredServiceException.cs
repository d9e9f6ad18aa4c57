/*
 * A serializable exception that carries only a message and the exception it wraps.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class AlarmSystemDiscoveredServiceException : global::System.Exception
    {
        public AlarmSystemDiscoveredServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
