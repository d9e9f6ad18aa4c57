/*
 * Camera configuration states numbered 0 to 5. Unknown is 0 and is therefore the default.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Camera
{
    public enum CameraConfigurationState
    {
        Unknown = 0,
        Unreachable,
        Unauthorized,
        Unconfigurated,
        Configurated,
        Busy = 5
    }
}
