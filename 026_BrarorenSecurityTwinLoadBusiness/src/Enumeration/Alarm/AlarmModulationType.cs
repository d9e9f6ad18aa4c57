/*
 * Five alarm modulation modes, numbered explicitly from Interior = 0 to FullMode = 4.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm
{
    public enum AlarmModulationType
    {
        Interior = 0,
        Exterior = 1,
        BasedOnChallenge = 2,
        Fixed = 3,
        FullMode = 4
    }
}
