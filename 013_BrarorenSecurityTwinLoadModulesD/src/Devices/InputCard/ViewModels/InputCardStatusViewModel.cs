using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.ViewModels
{
    /// <summary>
    /// Status panel for an input card. It reuses the alarm system status and adds the condition
    /// that the card itself is loaded.
    /// </summary>
    public class InputCardStatusViewModel : AlarmSystemStatusViewModel
    {
        #region Fields

        private InputCardDevice000Bo m_InputCardDevice;
        #endregion

        #region Methodes
        /// <summary>
        /// Initialize le view model.
        /// </summary>
        /// <param name="alarmSystem">Le système d'alarme associé à la carte d'entrées.</param>
        /// <param name="inputCardDevice">La carte d'entrées.</param>
        /// <param name="isPrinting">Indicates that printing is running.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, InputCardDevice000Bo inputCardDevice, bool isPrinting)
        {
            // Must be assigned before the base Initialize, which can call SetConnectionMode and
            // would otherwise see a null card.
            m_InputCardDevice = inputCardDevice;
            Initialize(alarmSystem, isPrinting);
        }

        protected override void SetConnectionMode()
        {
            // Enabled only in connected mode with a card that is present and loaded; a null card
            // leaves the panel disabled.
            IsEnabled = (CheckIfIsConnectedMode() && m_InputCardDevice != null && m_InputCardDevice.Loaded);
        }
        #endregion
    }
}
