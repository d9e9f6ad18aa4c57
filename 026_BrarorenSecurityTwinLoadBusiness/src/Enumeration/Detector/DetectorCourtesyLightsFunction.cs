/*
 * Courtesy light triggers numbered 1 to 3. The value 0 has no member.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorCourtesyLightsFunction
    {
        Never = 1,
        HandBadgeDetection,
        Always = 3
    }
}
