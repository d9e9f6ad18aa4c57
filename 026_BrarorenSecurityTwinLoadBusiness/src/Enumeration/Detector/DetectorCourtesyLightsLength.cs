/*
 * Courtesy light durations where value n names 2n seconds, up to TwelveSeconds at 6. Sec30 at 7
 * breaks that rule.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorCourtesyLightsLength
    {
        TwoSeconds = 1,
        FourSeconds,
        SixSeconds,
        EightSeconds,
        TenSeconds,
        TwelveSeconds,
        Sec30 = 7
    }
}
