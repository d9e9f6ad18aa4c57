namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
	/// <summary>
	/// Call protocol. Values 7 and 10 are skipped, and implicit members follow the last explicit
	/// one: Vds2465GPRS is 9 and VdsSecurIpGprs is 12.
	/// </summary>
	public enum PlugVariableCorrespondentCallProtocol
	{
		Vocal,
		VocalWithoutStar,
		SMS,
		FSK200,
		ContactID,
		ViewComIP,
		Vds2465,
		Vds2465IP = 8,
		Vds2465GPRS,
		VdsSecurIpAdsl = 11,
		VdsSecurIpGprs,
		Inactive = 255
	}
}
