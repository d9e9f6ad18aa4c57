/*
 * SIM anomaly kinds in event log entries, numbered 0 to 2 implicitly.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogPlugSIMAnomaly
    {
        parDEFAUT_SIM_LOCKED = 0,
        parDEFAUT_SIM_EPUISEE,
        parDEFAUT_SIM_ABSENTE
    }
}
