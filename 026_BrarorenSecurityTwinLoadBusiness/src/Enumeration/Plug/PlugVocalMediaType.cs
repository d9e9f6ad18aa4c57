namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    /// <summary>
    /// Names vocal media types: RTC is 0, GSM is 1 and None is 2.
    /// </summary>
    public enum PlugVocalMediaType
    {
        RTC,
        GSM,
        None = 2
    }
}
