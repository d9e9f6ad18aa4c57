/*
 * Exception for command device service failures; callers may pass just a message or also wrap the
 * original exception as InnerException.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class CommandDeviceServiceException : global::System.Exception
    {
        public CommandDeviceServiceException(string message) : base(message) { }
        public CommandDeviceServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
