/*
 * Exception for failures of the InstallationRContact service, carrying a message and, through the
 * second constructor, the exception that caused it.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class InstallationRContactServiceException : global::System.Exception
    {
        public InstallationRContactServiceException(string message) : base(message) { }
        public InstallationRContactServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
