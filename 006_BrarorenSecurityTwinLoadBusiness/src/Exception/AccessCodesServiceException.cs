/*
 * Exception of the access codes service that wraps the failure causing it with a message.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class AccessCodesServiceException : global::System.Exception
    {
        public AccessCodesServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
