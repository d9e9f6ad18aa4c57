/*
 * Alarm indications numbered 1 to 7, where VocalMessageN has the value N plus 2. The value 0 has
 * no member.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorIndicationTypeAlarm
    {
        Inactive = 1,
        Audible,
        VocalMessage1,
        VocalMessage2,
        VocalMessage3,
        VocalMessage4,
        VocalMessage5
    }
}
