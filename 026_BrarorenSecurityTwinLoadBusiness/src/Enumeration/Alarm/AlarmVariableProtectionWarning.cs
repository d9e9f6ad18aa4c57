namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm
{
    /// <summary>
    /// Audible repeats every 10 s and Vocal every 60 s, and both repeat only while the system is
    /// armed. Inactive (0) is the default.
    /// </summary>
    public enum AlarmVariableProtectionWarning
    {
        /// <summary>
        /// (by default): There is no protection warning that is performed indicating the system protection status when armed
        /// </summary>
        Inactive = 0,
        /// <summary>
        /// Audible: 2 quick sounds indicating the protection status every 10 s when the system is armed
        /// </summary>
        Audible = 1,
        /// <summary>
        /// Vocal: Message saying "the system is armed" every 60 s when the system is armed
        /// </summary>
        Vocal = 2,
        ProtectionWarningVisualAudio = 3,
        ImpulseBuzzer = 4,
        Fault = 5,
        FlashOff = 6,
        Lighting = 7,
        SensitiveWarningWithContinuousLedActivated = 8,
        SoundIndicatorBuzzWithContinuousLedActivated = 9,
        Triggering = 10,
        VocalOff = 11,
        WhenDetectionAndAlarm = 12
    }
}
