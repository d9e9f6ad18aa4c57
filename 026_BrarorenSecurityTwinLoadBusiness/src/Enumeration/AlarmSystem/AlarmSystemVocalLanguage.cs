/*
 * Vocal languages with Unknown at -1, so French is 0 here but 1 in DetectorVocalLanguage. A plain
 * integer cast between the two types shifts the language by one.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemVocalLanguage
    {
        Unknown = -1,
        French,
        Italian,
        German,
        Spanish,
        Dutch,
        English
    }
}
