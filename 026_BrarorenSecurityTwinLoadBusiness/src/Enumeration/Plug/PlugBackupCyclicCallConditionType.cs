/*
 * Names backup cyclic call conditions with explicit values 0 to 3, with Disabled last.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
	public enum PlugBackupCyclicCallConditionType
	{
		WhenMainMediaIsBroken = 0,
		Always = 1,
		ByIP = 2,
		Disabled = 3
	}
}
