/*
 * Called number slots in event log entries. CorrespondentN has the value N (Correspondent8 is 8),
 * then CorrespondentSystem is 9 and CorrespondentService is 10.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogPlugCalledNumber
    {
        Unknow = 0,
        Correspondent1,
        Correspondent2,
        Correspondent3,
        Correspondent4,
        Correspondent5,
        Correspondent6,
        Correspondent7,
        Correspondent8,
        CorrespondentSystem,
        CorrespondentService
    }
}
