namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// Called by an automatic on/off trigger when it is removed (AutomaticOnOffTriggerViewModel.OnRemoved);
    /// the source is the removed trigger.
    /// </summary>
    public delegate void Remove(object source);
}
