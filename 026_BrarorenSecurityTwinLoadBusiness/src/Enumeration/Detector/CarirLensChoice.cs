/*
 * Lens choices numbered 1 to 5. FourMeters is 1, and 0 has no member.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum CarirLensChoice
    {
        FourMeters = 1,
        EightMeters,
        TwelveMeters,
        FifteenMeters,
        L47 = 5
    }
}
