/*
 * Two states with implicit values, Off = 0 and On = 1.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
	public enum AlarmSystemAutomaticOnOffTriggerState
    {
        Off,
        On
    }
}
