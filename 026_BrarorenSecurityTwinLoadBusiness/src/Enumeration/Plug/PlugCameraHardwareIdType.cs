/*
 * Names three camera hardware id types with implicit values 0 to 2.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    public enum PlugCameraHardwareIdType
    {
        Unknown,
        GetDeviceInformation,
        GetNetworkInterfaces,
    }
}
