/*
 * Names camera resolution types numbered contiguously from 0 to 25.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    public enum PlugCameraResolutionType
    {
        Unknown,
        SonyHighAndLowDefResAccessibleNatively,
        SonyHighAndLowDefResAccessibleAfterChangingAspectRatioLowVidCapSize,
        SonyHighAndLowDefResAccessibleAfterChangingAspectRatioHighVidCapSize,
        SonyHighAndLowDefResAccessibleAfterChangingMaxResLowVidCapSize,
        SonyHighAndLowDefResAccessibleAfterChangingMaxResHighVidCapSize,
        SonyHighDefResOnlyAccessibleNatively,
        Bralenia180,
        Bralenia240,
        /// <summary>
        /// Unknown through Bralenia240 take implicit values 0 to 8, so Default = 9 continues the
        /// run. From here the members are listed alphabetically with explicit numbers, so a new
        /// name placed in alphabetical order needs its own number and must not renumber the
        /// existing ones.
        /// </summary>
        Default = 9,
        FourCif = 10,
        FreeHighSpeed = 11,
        FreeHighSpeedStandard = 12,
        FreeMaxReso = 13,
        FreeMaxReso8_19_10 = 14,
        FreeQVGA = 15,
        FreeVGA = 16,
        FreeWide = 17,
        Hd1080P = 18,
        Hd720P = 19,
        HighSpeed = 20,
        Ocif = 21,
        Other = 22,
        Qvga = 23,
        Sif = 24,
        Vga = 25
    }
}
