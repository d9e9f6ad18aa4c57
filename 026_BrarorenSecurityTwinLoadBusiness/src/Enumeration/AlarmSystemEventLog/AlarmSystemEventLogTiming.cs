/*
 * Timing markers in event log entries, numbered 0 to 5 with no gaps.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogTiming
    {
        Beginning = 0,
        End,
        FirstCall = 2,
        SecondCall = 3,
        Short = 4,
        Long = 5
    }
}
