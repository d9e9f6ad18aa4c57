/*
 * A serializable exception that carries a message and the exception it wraps, with no other
 * members.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class VocalMessagesServiceException : global::System.Exception
    {
        public VocalMessagesServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
