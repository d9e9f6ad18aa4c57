namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    /// <summary>
    /// Values 0 to 15 follow declaration order. They line up by position with
    /// AlarmSystemEventLogSystemState, so the two enums must keep the same order.
    /// </summary>
    public enum AlarmSystemSystemMode
    {
        Installation,
        Test,
        Normal,
        Signalization,
        Stopped,
        ArmedPresence,
        StoppedPartialZone,
        AnomalyDetected,
        ArmedDelayedExit,
        Armed,
        ArmedPartial1DelayedExit,
        ArmedPartial1,
        ArmedPartial2DelayedExit,
        ArmedPartial2,
        ArmedZoneDelayedExit,
        ArmedZone
    }
}
