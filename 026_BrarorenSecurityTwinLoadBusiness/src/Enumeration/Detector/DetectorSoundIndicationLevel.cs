/*
 * Sound levels: Weak is 1, Strong is 2 and NormalIndication is 3. The value 0 has no member.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorSoundIndicationLevel
    {
        Weak = 1,
        Strong,
        NormalIndication = 3
    }
}
