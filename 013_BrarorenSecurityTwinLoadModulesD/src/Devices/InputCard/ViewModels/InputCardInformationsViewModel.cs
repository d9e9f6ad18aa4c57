/*
 * Information view model for an input card device, built on the alarm system information view
 * model and handing all its services to that base unchanged. Initialize stores the device before
 * running the base initialization. SetConnectionMode enables the view only when the base reports a
 * connected mode and the stored device exists and is loaded. Import, export and vocal-message
 * saving are always reported as disabled.
 */
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Core.Services.System;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using System;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.ViewModels
{
    public class InputCardInformationsViewModel : AlarmSystemInformationsViewModel
    {
        /// <summary>
        /// Null until Initialize(InputCardDevice000Bo, ...) runs; SetConnectionMode treats null as
        /// not enabled.
        /// </summary>
        Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.InputCardDevice000Bo m_InputCardDevice;

        #region Properties


        #region IsImportConfigurationEnabled
        /// <summary>
        /// Constant false, independent of the device or the connection state.
        /// </summary>
        public bool IsImportConfigurationEnabled
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region IsExportConfigurationEnabled
        public bool IsExportConfigurationEnabled
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region IsSaveVocalMessagesEnabled
        public bool IsSaveVocalMessagesEnabled
        {
            get
            {
                return false;
            }
        }
        #endregion

        #endregion


        public InputCardInformationsViewModel(ILoadingService loadingService, IConfigurationService configurationService, ILaunchingImportExportConfigurationService launchingImportExportConfigurationService, ISystemService systemService, IConnectionService connectionService, IImportExportTypicalConfigurationService importExportTypicalConfigurationService, ICameraInformationsService cameraInformationsService, ICurrentTimeService currentTimeService)
            : base(loadingService, configurationService, launchingImportExportConfigurationService, systemService, connectionService, importExportTypicalConfigurationService, cameraInformationsService, currentTimeService)
        {

        }

        public void Initialize(InputCardDevice000Bo inputCardDevice, Guid installationId, bool isPrinting)
        {
            m_InputCardDevice = inputCardDevice;
            // The device is stored first, so it is already set when the base initialization runs.
            Initialize(installationId, isPrinting);
        }

        protected override void SetConnectionMode()
        {
            // Because of short-circuit evaluation, the device is checked only in connected mode. A
            // null or not-loaded device leaves IsEnabled false even when connected.
            IsEnabled = CheckIfIsConnectedMode() && m_InputCardDevice != null && m_InputCardDevice.Loaded;
        }
    }
}
