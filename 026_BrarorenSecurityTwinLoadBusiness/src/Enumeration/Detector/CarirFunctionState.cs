/*
 * Inactive is 1 and Active is 2, the reverse of CarirFunctionStateReversed. The value 0, which an
 * unset field holds, has no member.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum CarirFunctionState
    {
        Inactive = 1,
        Active
    }
}
