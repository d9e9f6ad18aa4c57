/*
 * Access types in event log entries, from Local at 0 to LOG_EVENT_ACCESS_TYPE_SPECIAL_SYSTEM at 5,
 * with no gaps.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogAccessType
    {
        Local = 0,
        Distant,
        Card = 2,
        Active = 3,
        Inactive = 4,
        LOG_EVENT_ACCESS_TYPE_SPECIAL_SYSTEM = 5
    }
}
