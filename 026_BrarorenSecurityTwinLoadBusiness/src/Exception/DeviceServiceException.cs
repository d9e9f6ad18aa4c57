/*
 * Exception for device service failures, built from a message or from a message plus the exception
 * that caused it.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class DeviceServiceException : global::System.Exception
    {
        public DeviceServiceException(string message) : base(message) { }
        public DeviceServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
