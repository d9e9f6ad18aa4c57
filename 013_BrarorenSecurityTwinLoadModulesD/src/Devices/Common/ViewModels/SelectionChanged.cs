namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// Raised by a combo box selector with the previous and the new selected id.
    /// </summary>
    public delegate void SelectionChanged(int lastId, int newId);
}
