/*
 * A serializable exception that ConnectionService throws to wrap failures of the installation and
 * communication services.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class ConnectionServiceException : global::System.Exception
    {
        public ConnectionServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
