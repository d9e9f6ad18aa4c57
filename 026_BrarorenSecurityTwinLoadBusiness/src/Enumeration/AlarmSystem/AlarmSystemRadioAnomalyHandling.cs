/*
 * Radio anomaly handling choices numbered 0 to 3. Inactive is 0 and so is the default.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemRadioAnomalyHandling
    {
        Inactive,
        SignalizationAndTransmission,
        Signalization,
        /// <summary>
        /// The explicit 3 continues the implicit run without a gap.
        /// </summary>
        DependsOnStatus = 3
    }
}
