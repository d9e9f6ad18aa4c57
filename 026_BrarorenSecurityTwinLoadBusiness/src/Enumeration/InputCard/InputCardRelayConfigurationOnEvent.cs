/*
 * Names relay on events, with the same 0 to 14 members as the off-event list.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard
{
	public enum InputCardRelayConfigurationOnEvent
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
		/// None takes 15, the next value after All. The off-event list uses 255 for its no-event
		/// member.
		/// </summary>
		None = 15
	}
}
