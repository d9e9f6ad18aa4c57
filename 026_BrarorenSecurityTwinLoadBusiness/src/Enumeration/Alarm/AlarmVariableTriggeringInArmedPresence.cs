namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm
{
    /// <summary>
    /// The values alternate in blocks: 1 to 3 are the audible and vocal modes, 4 to 6 are the same
    /// modes with a flash added, and 7 is flash only. For example, Vocal (3) plus 3 gives
    /// VocalAndFlash (6).
    /// </summary>
    public enum AlarmVariableTriggeringInArmedPresence
    {
        /// <summary>
        /// Inactive: no alarm signalization activated (beyond the optical signalization activated by the corresponding option)
        /// </summary>
        Inactive = 0,
        AudibleAttenuated = 1,
        /// <summary>
        /// Audible: Loud siren sound activated until triggering end
        /// </summary>
        Audible15s = 2,
        /// <summary>
        /// Vocal: VA sirens with selection possibility depending on the thematic scenario
        /// </summary>
        Vocal = 3,
        AudibleAttenuatedAndFlash = 4,
        /// <summary>
        /// Audible and Flash: Loud sound - VA sirens with selection possibility depending on the thematic scenario
        /// </summary>
        Audible15sAndFlash = 5,
        /// <summary>
        /// Vocal and Flash
        /// </summary>
        VocalAndFlash = 6,
        /// <summary>
        /// Flash
        /// </summary>
        Flash = 7,
        Acoustic = 8,
        AcousticLight = 9,
        ContinuouslyActivatedFlashingLightInAlarm = 10,
        ContinuouslyActivatedInAlarm = 11,
        Dissuasion = 12,
        EvolutiveFlash = 13,
        EvolutiveSentence = 14,
        FlashOff = 15,
        FlashVocalOff = 16,
        Immediate = 17,
        ImpulseBuzzer = 18,
        ImpulseBuzzerAndEvolutiveFlash = 19,
        InstantRadioTrigger = 20,
        IntermittentContinuouslyActivatedBuzzAndFlashingLightInAlarm = 21,
        IntermittentContinuouslyActivatedBuzzInAlarm = 22,
        IntermittentContinuouslyActivatedFlashingLightInAlarm = 23,
        IntermittentContinuouslyActivatedInAlarm = 24,
        IntermittentContinuouslyActivatedSirenInAlarm = 25,
        Stored = 26,
        TriggeringInArmedPresenceOnlyVisualAudio = 27,
        TriggeringInArmedPresenceVisualAudioVocal = 28,
        UnauthorisedShunt = 29,
        UnauthorisedShuntWithActivateFlash = 30,
        UnauthorisedShuntWithEvolutiveFlash = 31,
        VocalOff = 32
    }
}
