/*
 * Weekdays run Monday = 1 to Sunday = 7; Deleted takes 0 and Default takes 255.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemAutomaticOnOffDay
    {
        Deleted = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6,
        Sunday = 7,
        Default = 255
    }
}
