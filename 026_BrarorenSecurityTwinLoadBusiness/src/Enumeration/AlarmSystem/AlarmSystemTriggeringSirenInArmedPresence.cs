/*
 * Siren triggering choices in armed presence: Inactive is 0, ActiveAndDiscreteSiren is 1 and
 * ActiveGradual15s is 2.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemTriggeringSirenInArmedPresence
    {
        Inactive,
        ActiveAndDiscreteSiren,
        ActiveGradual15s
    }
}
