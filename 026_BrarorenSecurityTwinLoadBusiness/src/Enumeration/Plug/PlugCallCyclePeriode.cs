/*
 * Names call cycle period units with explicit values 0 to 3, with None last.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
	public enum PlugCallCyclePeriode
	{
		Day = 0,
		Hour = 1,
		Minute = 2,
		None = 3
	}
}
