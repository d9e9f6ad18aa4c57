/*
 * Names camera on associations with sparse explicit values 0, 5, 9, 11, 13, 15 and 255.
 * Enum.IsDefined returns false for any other number.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    public enum PlugCameraOnAssociationType
    {
        Inactive = 0,
        ArmedPresence = 5,
        Armed = 9,
        ArmedPartial1 = 11,
        ArmedPartial2 = 13,
        ArmedZone = 15,
        AllTypes = 255,
    }
}
