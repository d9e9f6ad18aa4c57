namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// Raised when an access code was changed through the change-code popup.
    /// </summary>
    public delegate void CodeChangeDelegate(object source, string lastValue, string newValue);
}
