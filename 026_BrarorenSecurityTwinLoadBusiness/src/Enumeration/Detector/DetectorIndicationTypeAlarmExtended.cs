/*
 * Uses the same values 1 to 7 as DetectorIndicationTypeAlarm, so shared members cast unchanged.
 * Alarm is added at 8 and FourFlash at 9.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorIndicationTypeAlarmExtended
    {
        Inactive = 1,
        Audible,
        VocalMessage1,
        VocalMessage2,
        VocalMessage3,
        VocalMessage4,
        VocalMessage5,
        Alarm,
        FourFlash = 9
    }
}
