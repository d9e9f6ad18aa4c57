namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard
{
	/// <summary>
	/// Programming of a wired input; implicit values from Inactive = 0.
	/// </summary>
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
		Doorbell
	}
}
