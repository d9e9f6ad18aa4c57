/*
 * Exception for camera service failures, built from a message alone or from a message plus the
 * exception that caused it.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class CameraServiceException : global::System.Exception
    {
        public CameraServiceException(string message) : base(message) { }
        public CameraServiceException(string message, global::System.Exception innerException) : base(message, innerException) { }
    }
}
