namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm
{
    /// <summary>
    /// Vocal and VocalAndFlash play "On" when arming and "Off" when disarming. The flash variants
    /// add a flash to the matching sound. Flash on its own is 5.
    /// </summary>
    public enum AlarmVariableOnOffSignalizationType
    {
        Inactive = 0,
        /// <summary>
        /// Audible (by default): quick 1-second sound
        /// </summary>
        Audible = 1,
        /// <summary>
        /// Vocal: OFF message saying "Off" - ON message saying "On"
        /// </summary>
        Vocal = 2,
        /// <summary>
        /// Audible and Flash: quick 1-second sound + flash
        /// </summary>
        AudibleAndFlash = 3,
        /// <summary>
        /// Vocal and Flash: OFF message saying "Off" + flash - ON message saying "On" + flash
        /// </summary>
        VocalAndFlash = 4,
        /// <summary>
        /// Flash
        /// </summary>
        Flash = 5,
        ActivatedState = 6,
        ActivatedContinuousFlashingLight = 7,
        ActivatedIntermittentBuzz = 8,
        ActivatedIntermittentBuzzAndFlashingLight = 9,
        ActivatedIntermittentFlashingLight = 10,
        CompensatoryFlash = 11,
        EvolvingFlash = 12,
        EvolvingSentence = 13,
        ImpulseBuzzer = 14,
        ImpulseBuzzerWithCompensatoryFlash = 15,
        OnOff1 = 16,
        Siren = 17
    }
}
