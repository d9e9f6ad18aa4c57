/*
 * Lists the overall system modes as integer codes. Installation through ArmedZone take 0 to 15 in
 * the same order as the members of AlarmSystemEventLogSystemState. From RunSilent on, every value
 * is written explicitly.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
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
        ArmedZone,
        /// <summary>
        /// The explicit values from here to AvisoneAndTotalActivated follow on from ArmedZone at 15
        /// without a gap.
        /// </summary>
        RunSilent = 16,
        PartialRun1Silent = 17,
        PartialRun2Silent = 18,
        Unknown = 19,
        Partial = 20,
        AlarmPause = 21,
        GroupOnPause = 22,
        WorkingAlarmPause = 23,
        WorkingGroupOnPause = 24,
        DefectPause = 25,
        PartialPresenceOn = 26,
        PartialPresenceOff = 27,
        DestructionArmed = 28,
        DestructionArming = 29,
        AvisoneActivated = 30,
        AvisoneAndTotalActivated = 31,
        /// <summary>
        /// No member has the value 32 or 33, so casting either of those integers to this type gives
        /// an unnamed mode.
        /// </summary>
        Connected = 34,
        ConnectedWebService = 35,
        DirectDongle = 36,
        Dongle = 37,
        Simulation = 38,
        Special = 39,
        TotalAccess = 40,
        Device = 41,
        StockingMode = 42,
        FactoryResetMode = 43
    }
}
