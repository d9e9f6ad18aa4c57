/*
 * Names relay numbers. Relay1 to Relay8 hold implicit values 0 to 7, while Nine to Sixteen equal
 * their names, so no member has value 8.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec
{
	public enum InorecRelayNumber
	{
		Relay1,
		Relay2,
		Relay3,
		Relay4,
		Relay5,
		Relay6,
		Relay7,
		Relay8,
		Nine = 9,
		Ten = 10,
		Eleven = 11,
		Twelve = 12,
		Thirteen = 13,
		Fourteen = 14,
		Fifteen = 15,
		Sixteen = 16
	}
}
