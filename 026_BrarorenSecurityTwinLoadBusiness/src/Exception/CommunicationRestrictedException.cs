/*
 * Subtype of CommunicationServiceException for communication the communicator reports as
 * restricted, so catching the base type also catches it.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class CommunicationRestrictedException : CommunicationServiceException
    {
        public CommunicationRestrictedException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
