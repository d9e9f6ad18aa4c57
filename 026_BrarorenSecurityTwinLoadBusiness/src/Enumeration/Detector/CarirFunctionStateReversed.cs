/*
 * Active is 1 and Inactive is 2, so the same integer means the opposite state in
 * CarirFunctionState.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum CarirFunctionStateReversed
    {
        Active = 1,
        Inactive
    }
}
