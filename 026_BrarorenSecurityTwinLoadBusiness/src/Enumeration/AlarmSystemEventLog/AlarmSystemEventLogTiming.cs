namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogTiming
    {
        /// <summary>
        /// Beginning = 0, End = 1.
        /// </summary>
        Beginning = 0,
        End
    }
}
