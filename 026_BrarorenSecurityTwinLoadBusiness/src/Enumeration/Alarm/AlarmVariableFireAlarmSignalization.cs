namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm
{
    /// <summary>
    /// The member names do not match their summaries: Inactive (2) is described as sounds plus
    /// vocal triggering. The stored value is what counts, not the name.
    /// </summary>
    public enum AlarmVariableFireAlarmSignalization
    {
        /// <summary>
        /// (by default): Fire alarm signalization (DAF): 3 sounds triggering .. .. .. for each 4 min 30
        /// </summary>
        Audible = 0,
        /// <summary>
        /// Fire alarm signalization (DAF): 3 sounds triggering and vocal triggering repeated for each 2 min 30
        /// </summary>
        AudibleAndVocale = 1,
        /// <summary>
        /// Fire alarm signalization (DAF): 3 sounds triggering and vocal triggering
        /// </summary>
        Inactive = 2,
        FireAlarmSignalizationOnlyVisual = 3,
        Always = 4,
        FlashingBuzzer = 5,
        IntermittentMode = 6,
        PowerfulWarnerSiren = 7
    }
}
