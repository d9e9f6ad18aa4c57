/*
 * Movie lengths where value n names 2n seconds, from TwoSeconds at 1 to TenSeconds at 5.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorMovieLength
    {
        TwoSeconds = 1,
        FourSeconds,
        SixSeconds,
        EightSeconds,
        TenSeconds
    }
}
