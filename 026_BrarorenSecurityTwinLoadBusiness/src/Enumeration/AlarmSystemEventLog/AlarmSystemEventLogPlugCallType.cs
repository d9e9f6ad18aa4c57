/*
 * Call types in event log entries, numbered 0 to 8 without gaps. The member named unused is 0 and
 * so is the default value.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogPlugCallType
    {
        unused = 0,
        appelVideo,
        appelAlarme,
        appelChangeConfig,
        appelCyclique,
        appelTest,
        appelMarcheArret,
        appelTelegestion,
        SMSDL = 8
    }
}
