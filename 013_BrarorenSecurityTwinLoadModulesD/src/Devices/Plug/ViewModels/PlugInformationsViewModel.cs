/*
 * View model for a plug device's information panel, built on the alarm system information view
 * model for its shared services and state. Callers pass the plug to Initialize, which stores it,
 * runs the base initialization, then sets the serial number and the import and export switches
 * from the current connection. The protected overrides react to device-updated and installation
 * events by adjusting the edited flag, and hand the plug's address, type and RefCom to the
 * typical-configuration service. The two event handlers read m_PlugDevice directly, so Initialize
 * must have been given a plug before those events arrive.
 */
using System;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services.System;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Events;
using System.Windows;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    public class PlugInformationsViewModel : AlarmSystemInformationsViewModel, IImportExportConfigurationViewModel
    {
        #region Private members

        /// <summary>
        /// Set only by Initialize. While it is null, the serial number and the import and export
        /// flags are left untouched, and IsEnabled stays false.
        /// </summary>
        private IPlugDeviceBo m_PlugDevice;

        #endregion

        #region Properties

        public bool IsSaveVocalMessagesEnabled
        {
            // Always false for plugs, whatever the connection or user type.
            get => false;
        }

        #endregion

        #region Constructor

        public PlugInformationsViewModel(ILoadingService loadingService
                                            , IConfigurationService configurationService
                                            , ILaunchingImportExportConfigurationService launchingImportExportConfigurationService
                                            , ISystemService systemService
                                            , IConnectionService connectionService
                                            , IImportExportTypicalConfigurationService importExportTypicalConfigurationService
                                            , ICameraInformationsService cameraInformationsService
                                            , ICurrentTimeService currentTimeService)
               : base(loadingService
                       , configurationService
                       , launchingImportExportConfigurationService
                       , systemService
                       , connectionService
                       , importExportTypicalConfigurationService
                       , cameraInformationsService
                       , currentTimeService)
        {
        }

        #endregion

        #region Public methods

        public void Initialize(IPlugDeviceBo plugDevice, Guid installationId, bool isPrinting)
        {
            // Assigned before the base Initialize call, so the overrides in this class read the
            // new plug during and after that call.
            m_PlugDevice = plugDevice;

            Initialize(installationId, isPrinting);

            if (m_PlugDevice != null)
            {
                SerialNumberPlug = m_PlugDevice.SerialNumber;

                // && binds tighter than ||, so export is on when offline (Type None) or when
                // connected as Client or Installer over any link. For example, a Dongle link with
                // another user type gives false, while None gives true for any user.
                IsExportConfigurationEnabled = m_ConnectionService.Type != CommunicationType.None &&
                                                (m_ConnectionService.UserTypeConnected == CommunicationUserType.Client || 
                                                m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer) ||
                                                m_ConnectionService.Type == CommunicationType.None;
                // Import needs a Client or Installer user, a WebService or Dongle link and a
                // loaded plug. Offline it is always false.
                IsImportConfigurationEnabled = (m_ConnectionService.UserTypeConnected == CommunicationUserType.Client || m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer)
                                                    && (m_ConnectionService.Type == CommunicationType.WebService || m_ConnectionService.Type == CommunicationType.Dongle)
                                                    && m_PlugDevice.Loaded;
            }
        }

        #endregion

        #region Protected methods

        protected override void SetConnectionMode()
        {
            // Editing is allowed only when the connected-mode check passes and the plug exists and
            // is loaded.
            IsEnabled = CheckIfIsConnectedMode() && m_PlugDevice != null && m_PlugDevice.Loaded;
        }

        protected override void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // Item1 is compared with the plug type cast to int, and Item2 with AddressInova. Only
            // a match sets the flag; events for other devices leave it as it was.
            if ((int)m_PlugDevice.Type == deviceChanged.Item1 && m_PlugDevice.AddressInova == deviceChanged.Item2)
            {
                m_IsEdited = true;
            }
        }

        protected override void OnInstallationActionEvent(InstallationAction installationAction)
        {
            if (installationAction == InstallationAction.Save || installationAction == InstallationAction.SAVE_AS)
            {
                // After Save or Save As, the flag is copied from the plug's own IsEdited rather
                // than simply cleared. Other actions leave it unchanged.
                m_IsEdited = m_PlugDevice.IsEdited;
            }
        }

        protected override void OnCreateTypicalConfigurationCommand()
        {
            // Nothing happens if either the service or the plug is missing. Otherwise the current
            // edited flag is passed along with the plug's identifiers.
            if (m_ImportExportTypicalConfigurationService != null && m_PlugDevice != null)
            {
                m_ImportExportTypicalConfigurationService.CreateTypicalConfiguration(m_PlugDevice.AddressInova, m_PlugDevice.Type, m_PlugDevice.RefCom, m_IsEdited);
            }
        }

        protected override void OnImportTypicalConfigurationCommand()
        {
            // Same guard and arguments as creation, but calls the import operation.
            if (m_ImportExportTypicalConfigurationService != null && m_PlugDevice != null)
            {
                m_ImportExportTypicalConfigurationService.ImportTypicalConfiguration(m_PlugDevice.AddressInova, m_PlugDevice.Type, m_PlugDevice.RefCom, m_IsEdited);
            }
        }

        #endregion

    }
}
