namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
	/// <summary>
	/// Names IP media types 0 to 3. ADSLOverGSM and None restate the numbers they would take
	/// implicitly.
	/// </summary>
	public enum PlugIPMediaType
	{
		Ethernet,
		GPRS,
		ADSLOverGSM = 2,
		None = 3
	}
}
