namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
	/// <summary>
	/// Names four download access types with implicit values 0, Forbidden, through 3, Always.
	/// </summary>
	public enum PlugDownloadAccessType
	{
		Forbidden,
		TestMode,
		Stop,
		Always
	}
}
