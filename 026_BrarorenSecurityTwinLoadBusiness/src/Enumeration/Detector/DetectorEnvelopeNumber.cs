namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    /// <summary>
    /// Inactive = 0. The envelopes take 1 to 4, the same as CarirEnvelopeNumber.
    /// </summary>
    public enum DetectorEnvelopeNumber
    {
        Inactive = 0,
        Intrusion = 1, // wording intrusif in TWIN
        Prealarm = 2,
        Dissuasion = 3, // wording dissuasif in TWIN
        Warning = 4, // wording avertissement in TWIN
        ContextNotSet = 5,
        Unconnected = 6,
        WithShockPec = 7,
        WithoutShockPec = 8
    }
}
