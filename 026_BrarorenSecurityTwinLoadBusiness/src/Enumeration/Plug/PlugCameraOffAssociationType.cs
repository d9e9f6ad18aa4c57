/*
 * Names camera off associations with sparse explicit values 0, 4, 6 and 255. Any other number cast
 * to this type stays unnamed.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    public enum PlugCameraOffAssociationType
    {
        Inactive = 0,
        Stopped = 4,
        StoppedZone = 6,
        AllTypes = 255,
    }
}
