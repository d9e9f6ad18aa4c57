/*
 * Names relay off events, Manual 0 through All 14. These match the on-event list value for value,
 * so casting between the two by number keeps the name.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard
{
	public enum InputCardRelayConfigurationOffEvent
	{
		Manual,
		IntrusionSimple,
		IntrusionConfirmed,
		IntrusionConfirmedAPAlert,
		PreAlarmWeak,
		PreAlarmStrong,
		Fire,
		Household,
		Off,
		On,
		LineSwitchingTel,
		LineSwitchingGSM,
		LineSwitchingIP,
		MainTTLoss,
		All,
		/// <summary>
		/// NoEvent sits at 255, where the on-event list puts None at 15.
		/// </summary>
		NoEvent = 255
	}
}
