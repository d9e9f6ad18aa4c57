namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    /// <summary>
    /// Same numbers 1 to 4 as DetectorEnvelopeNumber, but without Inactive = 0.
    /// </summary>
    public enum CarirEnvelopeNumber
    {
        Intrusion = 1, // wording intrusif in TWIN
        Prealarm = 2,
        Dissuasion = 3, // wording dissuasif in TWIN
        Warning = 4, // wording avertissement in TWIN
        None = 5
    }
}
