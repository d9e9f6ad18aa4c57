/*
 * Holds the status panel state for a camera: whether the panel is enabled and whether camera
 * configuration plugs have been discovered. Initialize stores the installation device and derives
 * IsEnabled from connected mode and the device's Loaded flag. Only when the panel is enabled and
 * the device is present does it read the discovery flag from the configuration service. Otherwise
 * the flag keeps its previous value, which is false on a new instance.
 */
#region Namespaces

using System;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;

using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Microsoft.Practices.Prism.Logging;

#endregion Namespaces

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels
{
    public class CameraStatusViewModel : CommonDeviceViewModel
    {
        private readonly IConfigurationService m_ConfigurationService;
        private bool m_IsEnabled;
        IPluggableDevice003Bo m_InstallationDeviceWithUserParametersVideo;
        private Boolean m_CamerasConfigurationPlugsDiscovered;

        public bool IsEnabled
        {
            get { return m_IsEnabled; }

            set
            {
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }

        public Boolean CamerasConfigurationPlugsDiscovered
        {
            get { return m_CamerasConfigurationPlugsDiscovered; }

            set
            {
                if (!value.Equals(m_CamerasConfigurationPlugsDiscovered))
                {
                    m_CamerasConfigurationPlugsDiscovered = value;
                    RaisePropertyChanged(() => CamerasConfigurationPlugsDiscovered);
                }
            }
        }


        public CameraStatusViewModel(IConfigurationService configurationService)
        {
            if (configurationService == null)
            {
                // A null service is logged and rejected here because Initialize later reads the
                // discovery flag from it.
                string ex = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(ex, Category.Info, Priority.Low);
                throw new ArgumentNullException("configurationService", ex);
            }

            m_ConfigurationService = configurationService;
        }

        public void Initialize(IPluggableDevice003Bo installationDeviceWithUserParametersVideo)
        {
            // A null device is accepted; it leaves IsEnabled false and skips the discovery lookup.
            m_InstallationDeviceWithUserParametersVideo = installationDeviceWithUserParametersVideo;

            SetConnectionMode();

            // SetConnectionMode must run first because this check reads the IsEnabled value it
            // sets.
            if (m_InstallationDeviceWithUserParametersVideo != null && IsEnabled)
            {
                CamerasConfigurationPlugsDiscovered = m_ConfigurationService.IsCamerasConfigurationPlugsDiscovered;
            }
        }

        private void SetConnectionMode()
        {
            var isConnected = CheckIfIsConnectedMode();
            var isDeviceLoaded = m_InstallationDeviceWithUserParametersVideo != null &&
                       m_InstallationDeviceWithUserParametersVideo.Loaded;

            // The panel is enabled only when the base class reports connected mode and the device
            // exists and is loaded.
            this.IsEnabled = isConnected && isDeviceLoaded;
        }
    }
}
