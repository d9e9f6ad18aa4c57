/*
 * Names five camera CGI handling kinds with implicit values 0, Unknown, through 4.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    public enum PlugCameraCgiType
    {
        Unknown,
        HandledbySonyCgi,
        HandledbySonyCgiButNoVidCapSize,
        UnhandledbySonyCgi,
        HandledbyDahua,
    }
}
