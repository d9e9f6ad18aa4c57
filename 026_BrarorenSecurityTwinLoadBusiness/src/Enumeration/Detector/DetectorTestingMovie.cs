/*
 * Two choices numbered 1 and 2. The value 0 has no member.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorTestingMovie
    {
        Always = 1,
        OnlyInstallationAndTestMode
    }
}
