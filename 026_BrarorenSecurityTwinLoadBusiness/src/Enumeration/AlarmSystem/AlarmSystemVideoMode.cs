/*
 * Video modes numbered 0 to 6 with no gaps. Unconfigured is 0 and is therefore the default.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemVideoMode
    {
        Unconfigured,
        Expert,
        PlugAndPlayCamera,
        PlugAndPlayTotal,
        /// <summary>
        /// From here the values are written explicitly, but each equals its implicit value.
        /// </summary>
        RecordingLowDefinitionVideo = 4,
        Sequential = 5,
        SignalingOnIPWithHttpUpload = 6
    }
}
