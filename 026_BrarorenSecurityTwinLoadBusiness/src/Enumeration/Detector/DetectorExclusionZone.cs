/*
 * Exclusion zones where zone N has the value N minus 1, so ExclusionZone4 is 3.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorExclusionZone
    {
        ExclusionZone1 = 0,
        ExclusionZone2,
        ExclusionZone3,
        ExclusionZone4
    }
}
