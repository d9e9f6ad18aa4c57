/*
 * Detector delay modes with explicit values 0 to 3. Immediate is the default.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorDelay
    {
        Immediate = 0,
        Delayed = 1,
        Combined = 2,
        FastDetector = 3
    }
}
