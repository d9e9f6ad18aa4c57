/*
 * Conditions under which arming was forced, each with an explicit value from 0 to 7.
 * appAnomalie_Autre at 0 is what an unset field holds.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogArmedForcedCondition
    {
        appAnomalie_Autre = 0,
        appIssueOuverte = 1,
        appAnomalieTensionPrincipale = 2,
        appAnomalieTensionSecondaire = 3,
        appAnomalieAutosurveillance = 4,
        appAnomalieDefautMedia = 5,
        appAnomalieDefautAutoprotection = 6,
        appAnomalieDefautRadio = 7
    }
}
