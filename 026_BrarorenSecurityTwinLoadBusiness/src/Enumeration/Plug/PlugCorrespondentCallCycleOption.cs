namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
	/// <summary>
	/// Names seven call cycle options 0 to 6. These are not bit values, so Fire | Intrusion gives
	/// 3, which is Household.
	/// </summary>
	public enum PlugCorrespondentCallCycleOption
	{
		ProtectionToPersons,
		Fire,
		Intrusion,
		Household,
		DefaultsAnomaly,
		PreAlarmStrong,
		PreAlarmWeak
	}
}
