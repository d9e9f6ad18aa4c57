namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug
{
    /// <summary>
    /// How the camera resolutions are reached; Unknown is 0. The Sony entries separate native
    /// access from access after a change of aspect ratio or maximum resolution, each with a low or
    /// high capture size.
    /// </summary>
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
    }
}
