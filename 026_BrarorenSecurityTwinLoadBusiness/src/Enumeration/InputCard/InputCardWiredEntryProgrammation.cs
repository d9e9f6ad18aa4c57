/*
 * Names wired entry programming kinds numbered contiguously from 0 to 24.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard
{
	public enum InputCardWiredEntryProgrammation
	{
		Inactive,
		Issue,
		Intrusion,
		PreAlarmWeak,
		PreAlarmStrong,
		Fire,
		Technical,
		Warning,
		WarningSilent,
		Doorbell,
		/// <summary>
		/// Inactive through Doorbell take implicit values 0 to 9, and the explicit values from here
		/// continue that run without a gap. A member inserted above this line would shift only the
		/// implicit numbers.
		/// </summary>
		Intrusion_Closed = 10,
		TechnicalAndFire = 11,
		KeypadPanicAlarm = 12,
		AlarmTamper = 13,
		PecOpen = 14,
		PecClosed = 15,
		CC2A = 16,
		CC2B = 17,
		CC3 = 18,
		CC2A_OFI_POWERSUPPLYDELAY = 19,
		CC2B_OFI_POWERSUPPLYDELAY = 20,
		CC3_OFI_POWERSUPPLYDELAY = 21,
		OF28 = 22,
		OF55 = 23,
		OF82 = 24
	}
}
