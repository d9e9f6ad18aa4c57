/*
 * Transmission media in event log entries, numbered 0 to 3 implicitly.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogPlugMedia
    {
        parMEDIA_RTC = 0,
        parMEDIA_GSM,
        parMEDIA_GPRS,
        parMEDIA_ETHERNET
    }
}
