/*
 * Exception for memory area service failures; the two-argument constructor wraps the exception
 * that caused the failure as InnerException.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class MemoryAreaServiceException : global::System.Exception
    {
        public MemoryAreaServiceException(string message) : base(message) { }
        public MemoryAreaServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
