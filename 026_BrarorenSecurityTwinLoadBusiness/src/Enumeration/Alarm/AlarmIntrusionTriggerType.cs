namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm
{
    /// <summary>
    /// ConfirmedIntrusion needs events from two detectors in the same zone. With only one, there is
    /// a 2 minute indication followed by a 5 minute confirmation window. If no confirmation comes,
    /// the alarm is only logged and no output fires. Inactive (0) never triggers.
    /// </summary>
    public enum AlarmIntrusionTriggerType
    {
        /// <summary>
        /// Inactive: In case of detection, no alarm triggering
        /// </summary>
        Inactive = 0,
        /// <summary>
        /// Simple or confirmed intrusion: 
        /// In case of an event coming from a confirmable detector (refer to the installation instructions of the detector): alarm function performed whatever the triggering is.
        /// In case of an event coming from a simple detector (e.g.: DAO type detector, anti-distant tamper detector) or of a confirmed event: alarm function performed at once
        /// </summary>
        SimpleOrConfirmedIntrusion = 1,
        /// <summary>
        /// Confirmed intrusion: 
        /// In case of events from 2 detectors of the same zone, then alarm function performed at once
        /// If an event occurs from the first detector but not from the second one: Alarm triggering indication for 2 minutes followed by an alarm confirmation period: 5 minutes. 
        /// If no confirming event occurs, the alarm is recorded in the event log but no output is activated
        /// </summary>
        ConfirmedIntrusion = 2
    }
}
