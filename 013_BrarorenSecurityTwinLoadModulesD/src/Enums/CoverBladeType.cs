namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Enums
{
    /// <summary>
    /// Cover blade of a Carir lens, by lens bundle Id (the catalog numbers bundles from 1).
    /// </summary>
    public enum CoverBladeType
    {
        Type1 = 1,
        Type2 = 2,
        Type3 = 3,
        Type4 = 4,
        Type5 = 5,
        Type6 = 6,
        Type7 = 7,
        Type8 = 8
    }
}
