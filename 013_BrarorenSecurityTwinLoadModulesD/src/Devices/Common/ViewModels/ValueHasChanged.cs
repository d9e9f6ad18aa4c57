namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// Raised with the old and new value (invariant-culture text) of a numeric up-down.
    /// </summary>
    public delegate void ValueHasChanged(string lastValue, string newValue);
}
