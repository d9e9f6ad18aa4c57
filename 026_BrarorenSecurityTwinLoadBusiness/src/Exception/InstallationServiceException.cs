/*
 * Exception for installation service failures; pass the original exception to the second
 * constructor to keep it as InnerException.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class InstallationServiceException : global::System.Exception
    {
        public InstallationServiceException(string message) : base(message) { }
        public InstallationServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
