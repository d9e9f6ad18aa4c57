/*
 * Access identity kinds in event log entries, numbered 0 to 6 implicitly, from
 * appIDENT_ACCES_MAITRE at 0 to appIDENT_ACCES_INCONNU at 6.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogAccessIdent
    {
        appIDENT_ACCES_MAITRE = 0,
        appIDENT_ACCES_INSTALLATEUR,
        appIDENT_ACCES_TELESURVEILLEUR1,
        appIDENT_ACCES_SERVICE,
        appIDENT_ACCES_BADGE,
        appIDENT_ACCES_VIDEOS,
        appIDENT_ACCES_INCONNU,
    }
}
