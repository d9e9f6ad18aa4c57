/*
 * Inactive is 1 and Active is 2. The value 0 has no member, so an unset field holds neither.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorMovieTakingIndication
    {
        Inactive = 1,
        Active
    }
}
