// ReSharper disable once CheckNamespace
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    /// <summary>
    /// Unknow, Relay and Inorec take the implicit values 0, 1 and 2, and the last two members are
    /// explicit.
    /// </summary>
    public enum TypeGenericTransceiverDevice
    {
        Unknow,
        Relay,
        Inorec,
        TransceiverGeneric = 3,
        OneAndTwoWay = 4
    }
}
