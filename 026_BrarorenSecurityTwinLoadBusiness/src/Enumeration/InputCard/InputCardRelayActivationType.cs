/*
 * Names four relay activation types with implicit values 0, Bistable, through 3, Inactive.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard
{
	public enum InputCardRelayActivationType
	{
		Bistable,
		Impulsional,
		Timer,
		Inactive
	}
}
