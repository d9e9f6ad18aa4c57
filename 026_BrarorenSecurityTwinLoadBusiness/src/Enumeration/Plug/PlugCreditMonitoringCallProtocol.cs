namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
	/// <summary>
	/// Names credit monitoring call protocols with sparse values: Vocal 0, SMS 2, USSD_old 8, then
	/// 10 to 15.
	/// </summary>
	public enum PlugCreditMonitoringCallProtocol
	{
		Vocal,
		SMS = 2,
		USSD_old = 8,
		USSD = 10,
		ContactID = 11,
		IETF = 12,
		Mms = 13,
		NoCall = 14,
		Viewcom = 15
	}
}
