// ReSharper disable once CheckNamespace
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    /// <summary>
    /// Has only 5 and 9, so its default value 0 matches no member.
    /// </summary>
    public enum TypeGenericTransmittorDevice
    {
        Transmittor = 5,
        Plug = 9
    }
}
