/*
 * Exception with a message only, for setting a parameter on a device marked deprecated.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception
{
    [global::System.Serializable]
    public class SetParameterForDeprecatedDeviceException : global::System.Exception
    {
        public SetParameterForDeprecatedDeviceException(string message) : base(message) { }
    }
}
