/*
 * Event appearance values 0 to 4. Disappearance is 0, so it is also the default value.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogAppearance
    {
        Disappearance = 0,
        Appearance,
        Edited = 2,
        Trivial = 3,
        LOG_EVENT_APPEARANCE_INCORRECT_ACCESS_CODE = 4
    }
}
