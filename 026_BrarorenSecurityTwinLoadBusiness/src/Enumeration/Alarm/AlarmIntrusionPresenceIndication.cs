namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm
{
    /// <summary>
    /// These values are read when the system is armed. Active runs the indication for 2 hours,
    /// while ActiveAlways keeps it running for as long as the system stays armed.
    /// </summary>
    public enum AlarmIntrusionPresenceIndication
    {
        /// <summary>
        /// Inactive: On system arming, the function is not performed. LED does not flash alternately
        /// </summary>
        Inactive = 0,
        /// <summary>
        /// Active: On system arming, the function is performed during 2 hours. LED flashes alternately every minute for 2 hours
        /// </summary>
        Active = 1,
        /// <summary>
        /// Always: On system arming, the function is performed. LED flashes alternately when the system is armed
        /// </summary>
        ActiveAlways = 2
    }
}
