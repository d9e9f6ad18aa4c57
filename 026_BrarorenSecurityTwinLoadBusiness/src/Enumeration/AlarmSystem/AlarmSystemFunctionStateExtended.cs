/*
 * Three states with implicit values: Inactive is 0, ActiveAlways is 1 and ActiveArmed is 2.
 * Inactive is also the default of an unset field.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemFunctionStateExtended
    {
        Inactive,
        ActiveAlways,
        ActiveArmed
    }
}
