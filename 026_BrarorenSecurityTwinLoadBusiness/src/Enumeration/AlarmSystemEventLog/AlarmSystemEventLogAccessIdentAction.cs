/*
 * Actions on an access identity, numbered 0 to 3 implicitly. They are followed by an explicit 4
 * that continues the run without a gap.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogAccessIdentAction
    {
        appIDENT_ACCES_SUPPRIMER = 0,
        appIDENT_ACCES_AJOUTER,
        appIDENT_ACCES_MODIFIER,
        appIDENT_ACCES_RAZ,
        LOG_EVENT_ACTION_SERVICE_CODE_ENABLE = 4
    }
}
