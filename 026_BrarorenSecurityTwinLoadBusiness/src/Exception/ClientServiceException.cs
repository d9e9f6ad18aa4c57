/*
 * Exception for client service failures; the second constructor keeps the underlying exception as
 * InnerException for diagnosis.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class ClientServiceException : global::System.Exception
    {
        public ClientServiceException(string message) : base(message) { }
        public ClientServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
