/*
 * Subtype of CommunicationServiceException for a lost connection; it is raised with no inner
 * exception when an action result reports the loss.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class UnexpectedDisconnectionException : CommunicationServiceException
    {
        public UnexpectedDisconnectionException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
