/*
 * Subtype of CommunicationServiceException for a communicator that failed to disconnect; the
 * communication service then keeps that communicator.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class DisconnectionFailedException : CommunicationServiceException
    {
        public DisconnectionFailedException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
