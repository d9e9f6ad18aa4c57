/*
 * Base type for communication failures; its single constructor takes a message and an inner
 * exception, which may be null.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class CommunicationServiceException : global::System.Exception
    {
        public CommunicationServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
