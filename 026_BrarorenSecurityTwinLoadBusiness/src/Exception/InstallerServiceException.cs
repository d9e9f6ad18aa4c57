/*
 * Exception for installer service failures, built from a message alone or with the underlying
 * exception kept as InnerException.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class InstallerServiceException : global::System.Exception
    {
        public InstallerServiceException(string message) : base(message) { }
        public InstallerServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
