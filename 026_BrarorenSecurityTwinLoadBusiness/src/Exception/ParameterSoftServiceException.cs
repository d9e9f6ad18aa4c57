/*
 * Exception for ParameterSoft service failures; the second constructor also keeps the originating
 * exception as InnerException for callers to inspect.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class ParameterSoftServiceException : global::System.Exception
    {
        public ParameterSoftServiceException(string message) : base(message) { }
        public ParameterSoftServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
