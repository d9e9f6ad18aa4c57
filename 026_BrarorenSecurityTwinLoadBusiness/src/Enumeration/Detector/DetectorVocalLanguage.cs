/*
 * Languages numbered 1 to 6, starting from French. AlarmSystemVocalLanguage numbers the same list
 * from 0.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorVocalLanguage
    {
        French = 1,
        Italian,
        German,
        Spanish,
        Dutch,
        English
    }
}
