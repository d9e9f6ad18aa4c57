namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    /// <summary>
    /// Inactive is 0 and is the default. Value 1 logs the event and raises an alarm after a
    /// detector confirmation. Value 2 only logs the event, which is allowed for crush or abrasion
    /// detectors under EN 50131-3 grade 1.
    /// </summary>
    public enum AlarmSystemAntiTamperDetectionSystem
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
        TwentyFourSignalEventLog = 2
    }
}
