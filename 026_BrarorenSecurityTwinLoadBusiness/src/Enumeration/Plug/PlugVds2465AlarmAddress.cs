namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    /// <summary>
    /// Names eight alarm addresses with implicit values 0, Fire, through 7, SelfProtection.
    /// </summary>
    public enum PlugVds2465AlarmAddress
    {
        Fire,
        Intrusion,
        Technical,
        DefaultsAnomaly,
        Prealarm,
        PanicAlarm,
        OnOff,
        SelfProtection,
    }
}
