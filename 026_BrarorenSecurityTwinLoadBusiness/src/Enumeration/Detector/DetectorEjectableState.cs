/*
 * Ejectable is 0, so an unset field reads as Ejectable. Unejectable is 1.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorEjectableState
    {
        Ejectable = 0,
        Unejectable
    }
}
