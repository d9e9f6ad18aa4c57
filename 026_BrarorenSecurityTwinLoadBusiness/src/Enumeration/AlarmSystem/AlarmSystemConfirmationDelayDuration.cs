/*
 * Values follow position, not minutes: FifteenMinutes is 0, ThirtyMinutes 1, Ten 2.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemConfirmationDelayDuration
    {
        FifteenMinutes = 0,
        ThirtyMinutes = 1,
        Ten = 2
    }
}
