/*
 * Hand badge range: Short is 1 and Long is 2. The value 0 has no member.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorHandBadgeRange
    {
        Short = 1,
        Long
    }
}
