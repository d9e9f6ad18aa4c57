namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
	/// <summary>
	/// Names time zones by position, not by offset: UtcPlus1 is 0, UtcMinus10 is 13, Utc is 23 and
	/// None is 24.
	/// </summary>
	public enum PlugTimezoneInformation
    {
		UtcPlus1,
		UtcPlus2,
		UtcPlus3,
		UtcPlus4,
		UtcPlus5,
		UtcPlus6,
		UtcPlus7,
		UtcPlus8,
		UtcPlus9,
		UtcPlus10,
		UtcPlus11,
		UtcPlus12,
		UtcPlus13,
		UtcMinus10,
		UtcMinus9,
		UtcMinus8,
		UtcMinus7,
		UtcMinus6,
		UtcMinus5,
		UtcMinus4,
		UtcMinus3,
		UtcMinus2,
		UtcMinus1,
        Utc,
        None = 24
    }
}
