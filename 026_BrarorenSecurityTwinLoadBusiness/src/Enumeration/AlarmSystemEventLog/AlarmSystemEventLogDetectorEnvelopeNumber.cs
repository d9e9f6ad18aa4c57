/*
 * Detector envelope numbers in event log entries, numbered 0 to 4, with appENVELOPPE_INDEFINIE at
 * 0 as the default.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogDetectorEnvelopeNumber
    {
        appENVELOPPE_INDEFINIE = 0,
        appENVELOPPE_DETECTION_PERIMETRIQUE,
        appENVELOPPE_DETECTION_PERIPHERIQUE,
        appENVELOPPE_DETECTION_PROCHE,
        appENVELOPPE_DETECTION_LOINTAINE
    }
}
