/*
 * Service code kinds numbered 0 to 4. None sits at 3, between ProxyBadge and TransmittorBadge,
 * rather than at 0.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemServiceCodeType
    {
        ServiceCode,
        HandBadge,
        ProxyBadge,
        None = 3,
        TransmittorBadge = 4
    }
}
