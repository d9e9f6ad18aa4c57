namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    /// <summary>
    /// Values 0 to 2 keep the same numbers and meaning as AlarmSystemAntiTamperDetectionSystem, so
    /// a value from that enum converts directly into this one.
    /// </summary>
    public enum AlarmSystemAntiTamperDetectionSystemExtended
    {
        /// <summary>
        /// (by default): The anti-tamper function is performed if the system is armed or not, controlled by parameter
        /// "Anti-tamper Detection - Activation - permanent or not", even in case of an event that has not been confirmed.
        /// </summary>
        Inactive = 0,
        /// <summary>
        /// CONFIRMED (cf. restriction in the installation instructions of the anti-tamper function
        /// (refer to the different kits for their activation): An alert is generated after confirmation of a detector event
        /// (refer to the detector installation instructions)
        /// </summary>
        TwentyFourSignalEventLogAndAlarm = 1,
        /// <summary>
        /// SIMPLE ALERT (for detectors "crush, abrasion" type or in the event of a kit complying with standard EN 50131-3 (CEI grade 1) legislation that allows the simple alert detection. Event log only
        /// </summary>
        TwentyFourSignalEventLog = 2,
        /// <summary>
        /// This is the only member not in the base enum. It records and signals the event around
        /// the clock and also triggers the alarm when the system is armed.
        /// </summary>
        TwentyFourSignalEventLogAndAlarmIfArmed = 3 // 24h/24 + signaling and recording + trigger alarm if armed | Install -> Anti tamper -> GTD
    }
}
