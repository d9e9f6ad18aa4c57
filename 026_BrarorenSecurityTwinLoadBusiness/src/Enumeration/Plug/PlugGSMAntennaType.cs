namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    /// <summary>
    /// Names GSM antenna placement: Internal is 0 and External is 1.
    /// </summary>
    public enum PlugGSMAntennaType
    {
        Internal,
        External,
    }
}
