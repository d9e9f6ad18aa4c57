/*
 * Sensitivity levels numbered 1 to 3 in rising order. The value 0 has no member.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorDetectionSensitivity
    {
        Weak = 1,
        Medium,
        Strong
    }
}
