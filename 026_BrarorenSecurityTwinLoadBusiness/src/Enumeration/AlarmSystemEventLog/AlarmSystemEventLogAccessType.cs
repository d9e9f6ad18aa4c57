namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    /// <summary>
    /// Local = 0, Distant = 1.
    /// </summary>
    public enum AlarmSystemEventLogAccessType
    {
        Local = 0,
        Distant
    }
}
