namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm
{
    /// <summary>
    /// Inactive is 0 and the five vocal messages take the values 4 to 8 in order. For example,
    /// VocalMessage3 is 6, which is 1 more than the message number plus 3.
    /// </summary>
    public enum AlarmVariableIndicationType
    {
        Inactive = 0,
        /// <summary>
        /// By default for TYXAL [integrated alarm signalization device (OS): siren]
        /// Audible signalization: 1 sound each 10 s
        /// </summary>
        Audible = 1,
        /// <summary>
        /// By default for Radio Indoor [Optical alarm signalization device (AO): flashing light bulb]
        /// Audible signalization: 1 sound each 10 s
        /// Optical signalization: Flashing of the light bulb: 1 flash each 4 s
        /// </summary>
        AudibleAndFlash = 2,
        Flash = 3,
        VocalMessage1 = 4,
        VocalMessage2 = 5,
        VocalMessage3 = 6,
        VocalMessage4 = 7,
        VocalMessage5 = 8,
        ContinuousBuzzActivated = 9,
        ContinuousBuzzActivatedOnDoubleGesture = 10,
        ContinuousFlashingLightActivated = 11,
        ContinuousLedActivated = 12,
        FlashOff = 13,
        FlashWithFlashBuzzer = 14,
        FlashWithStarFlashBuzzer = 15,
        ImpulseBuzzer = 16,
        IndicationVocal = 17,
        IntermittentBuzzActivated = 18,
        IntermittentBuzzActivatedOnDoubleGesture = 19,
        IntermittentLedActivated = 20,
        Intrusion = 21,
        SirenActivatedOnDoubleGesture = 22,
        Temperature = 23,
        VocalOff = 24,
        VocalWithComplementaryFlashBuzzer = 25,
        VocalWithFlashBuzzer = 26,
        VocalWithFlashImpulseBuzzer = 27,
        VocalWithImpulseBuzzer = 28,
        VocalWithStarVocalBuzzer = 29
    }
}
