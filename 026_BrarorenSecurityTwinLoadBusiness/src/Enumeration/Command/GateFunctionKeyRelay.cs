/*
 * Relay durations for a gate function key, one value per half second. Value n names n times 500
 * ms, so ThreeSeconds is 6 and FiveSeconds is 10. Any follows at 11.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Command
{
    public enum GateFunctionKeyRelay
    {
        GateFunctionKeyRelayOff = 0,
        GateFunctionKeyRelayFiveHundredMilliseconds,
        GateFunctionKeyRelayOneSecond,
        GateFunctionKeyRelayOneSecondFive,
        GateFunctionKeyRelayTwoSeconds,
        GateFunctionKeyRelayTwoSecondsFive,
        GateFunctionKeyRelayThreeSeconds,
        GateFunctionKeyRelayThreeSecondsFive,
        GateFunctionKeyRelayFourSeconds,
        GateFunctionKeyRelayFourSecondsFive,
        GateFunctionKeyRelayFiveSeconds,
        Any = 11
    }
}
