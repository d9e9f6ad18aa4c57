/*
 * Exception for device errors; it carries a message only, with no inner exception.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class DeviceException : global::System.Exception
    {
        public DeviceException(string message) : base(message) { }
    }
}
