namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm
{
    /// <summary>
    /// TriggeringIfArmed reports every disconnection but only triggers the alarm when the system is
    /// armed. TriggeringAlways triggers whether the system is armed or not. Inactive ignores
    /// disconnections.
    /// </summary>
    public enum AlarmSelfMonitoringDisconnectionHandling
    {
        /// <summary>
        /// Inactive (not taken in account)
        /// </summary>
        Inactive = 0,
        /// <summary>
        /// Triggering if armed: Report of the disconnection but function performed if armed (or during the active zones signalization phase if armed). This function is recommended because it enables an alarm triggering
        /// in case of a disconnection during the contact checking of an exterior traffic light.
        /// </summary>
        TriggeringIfArmed = 1,
        /// <summary>
        /// Triggering always: Report of the disconnection and the function is performed always (armed or not).
        /// </summary>
        TriggeringAlways = 2
    }
}
