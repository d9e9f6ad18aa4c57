/*
 * Exception of the after-sales service, carrying a message and the exception that caused it; it is
 * marked serializable.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception
{
    [global::System.Serializable]
    public class AfterSalesServiceServiceException : global::System.Exception
    {
        public AfterSalesServiceServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
