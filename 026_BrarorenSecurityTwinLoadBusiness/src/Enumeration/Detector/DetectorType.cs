/*
 * Detector kinds numbered 0 to 13 without gaps. MovementDetector at 0 is the default, and
 * InputCard and Tilt carry the explicit values 12 and 13.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorType
    {
        MovementDetector = 0,
        OpeningDetector,
        SectorProbe,
        ThawProbe,
        FreezeProbe,
        FloodProbe,
        OtherProbe,
        SmokeDetector,
        HeatDetector,
        CALIR,
        CARIR,
        OtherDetector,
        InputCard = 12,
        Tilt = 13
    }
}
