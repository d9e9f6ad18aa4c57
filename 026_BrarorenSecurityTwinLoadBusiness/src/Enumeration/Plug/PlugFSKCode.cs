namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    /// <summary>
    /// Names FSK event codes with explicit, contiguous values 0 to 43. Members can be reordered in
    /// the source without changing the numbers they carry.
    /// </summary>
    public enum PlugFSKCode
    {
        Off = 0,
        Armed = 1,
        ArmedPartial1 = 2,
        ArmedPartial2 = 3,
        ArmedZone = 4,
        ArmedForced = 5,
        Intrusion = 6,
        IntrusionConfirmed = 7,
        FireAlarm = 8,
        TechnicalAlarm = 9,
        /// <summary>
        /// Self-protection has three codes: this general one at 10, and the radio and phone ones at
        /// 21 and 22.
        /// </summary>
        FSKCodeSelfProtection = 10,
        BurglaryAlarm = 11, // alarme cambriolage
        Prealarm = 12,
        PrealarmConfirmed = 13,
        Dissuasion = 14,
        DissuasionConfirmed = 15,
        Warning = 16,
        WarningConfirmed = 17,
        AnomalyMainTension = 18,
        AnomalySecondaryTension = 19,
        AnomalyRadioLink = 20,
        FSKCodeSelfProtectionRadio = 21,
        FSKCodeSelfProtectionPhone = 22,
        PowerCut = 23,
        GSMScrambling = 24,
        IPLinkLoss = 25,
        OffConstraint = 26,
        PanicAlarm = 27,
        PanicAlarmSilent = 28,
        MedicalEmergency = 29,
        MedicalEmergencySilent = 30,
        MedicalTest = 31,
        MedicalTestSilent = 32,
        /// <summary>
        /// The four inhibition codes run consecutively from 33 to 36.
        /// </summary>
        InhibitionDetector = 33,
		InhibitionCommand = 34,
		InhibitionAlarmDevice = 35,
		InhibitionTransmittor = 36,
        DetectorAutomaticEjection = 37,
        OpenIssue = 38,
        InhibitedDevice = 39,
        /// <summary>
        /// CallTest, CallCycle and CallConfigurationEdition are consecutive codes 40 to 42.
        /// AlarmInMemory, at 43, is the highest value.
        /// </summary>
        CallTest = 40,
        CallCycle = 41,
        CallConfigurationEdition = 42,
        AlarmInMemory = 43
    }
}
