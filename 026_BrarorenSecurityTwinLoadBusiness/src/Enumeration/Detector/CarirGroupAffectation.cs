/*
 * Group assignment where group N has the value N for N from 1 to 8. AllGroups is 9, and None is 0,
 * the default.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum CarirGroupAffectation
    {
        FirstGroup = 1,
        SecondGroup,
        ThirdGroup,
        FourthGroup,
        FifthGroup,
        SixthGroup,
        SeventhGroup,
        EighthGroup,
        AllGroups,
        None = 0
    }
}
