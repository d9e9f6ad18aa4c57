/*
 * Builds the device summary rows shown for one tree-view category of the current alarm system or
 * installation, and reports whether a live connection exists. Navigation drives everything:
 * OnNavigatedTo reads the category, installation id and module name from the navigation
 * parameters. CreateSynthesisData then dispatches on the category to one builder, which appends
 * DeviceSynthesisItem rows to Devices. Alarm-system rows take their name and anomaly from
 * per-index lookups on the current alarm system, while camera rows come from the installation's
 * plug cameras and the camera information service. Selecting a row through SelectedItem or
 * NavigateToLinkCommand calls Navigate on that row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Common
{
    /// <summary>
    /// DeviceSynthesisViewModel
    /// </summary>
    public class DeviceSynthesisViewModel : BrarorenViewModelBase
    {
        #region Variables

        /// <summary>
        /// Set from the navigation parameters before the synthesis data is built; the camera
        /// builder passes it to the configuration service to fetch the installation's plug.
        /// </summary>
        private Guid m_InstallationId;
        /// <summary>
        /// Module name from navigation; when it equals "AfterSalesServiceModule", the command and
        /// detector lists are filtered instead of listed in full.
        /// </summary>
        private string m_ModuleName;

        private IConfigurationService m_ConfigurationService;
        private ICameraInformationsService m_CameraInformationsService;
        /// <summary>
        /// Cached by CreateSynthesisData from the configuration service; the per-category builders
        /// read it without a null check, so they must only run after that method has set it.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        /// <summary>
        /// Category chosen in OnNavigatedTo; it selects the builder and is passed to most rows,
        /// though generic transceiver and camera rows are given their own categories.
        /// </summary>
        private TreeViewNodeCategory m_Category;
        private DelegateCommand<IList<object>> m_NavigateToLinkCommand;
        private bool m_IsConnected;
        private ICommunicationService m_CommunicationService;

        private DeviceSynthesisItem m_SelectedItem;
        #endregion

        #region Properties
        /// <summary>
        /// Synthesis of group of devices.
        /// </summary>
        public IList<DeviceSynthesisItem> Devices { get; set; }

        /// <summary>
        /// SelectedItem
        /// </summary>
        public DeviceSynthesisItem SelectedItem
        {
            get
            {
                return m_SelectedItem;
            }
            set
            {
                // Assigning the item already selected does nothing, so it is not navigated to
                // again and no change is raised.
                if (!Equals(value, m_SelectedItem))
                {
                    m_SelectedItem = value;
                    // Navigates to the selected item.
                    if (m_SelectedItem != null)
                    {
                        m_SelectedItem.Navigate();
                    }
                    RaisePropertyChanged(() => SelectedItem);
                }
            }
        }

        /// <summary>
        /// NavigateToLinkCommand
        /// </summary>
        public DelegateCommand<IList<object>> NavigateToLinkCommand
        {
            get
            {
                if (m_NavigateToLinkCommand == null)
                {
                    m_NavigateToLinkCommand = new DelegateCommand<IList<object>>(OnNavigateToLinkCommand);
                }
                return m_NavigateToLinkCommand;
            }
        }

        public bool IsConnected
        {
            get
            {
                return m_IsConnected;
            }
            set
            {
                if (m_IsConnected != value)
                {
                    m_IsConnected = value;
                    RaisePropertyChanged(() => IsConnected);
                }
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceSynthesisViewModel(IConfigurationService configurationService,
            ICommunicationService communicationService,
            ICameraInformationsService cameraInformationsService)
        {
            // The collection is created before the argument checks, and rows are only ever
            // appended to it by the builders below.
            Devices = new ObservableCollection<DeviceSynthesisItem>();

            // Each service is checked in turn, and the first null one is logged and rejected with
            // ArgumentNullException, so no instance is built without all three services.
            if (configurationService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            if (communicationService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'communicationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }

            if (cameraInformationsService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'cameraInformationsService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("cameraInformationsService", "The parameter 'cameraInformationsService' is null");
            }

            m_ConfigurationService = configurationService;
            m_CommunicationService = communicationService;
            m_CameraInformationsService = cameraInformationsService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// CheckIfIsConnectedMode
        /// </summary>
        private bool CheckIfIsConnectedMode()
        {
            // True only when a communication type is set and the state is neither Disconnected nor
            // Connecting; a service of some type in state Connecting yields false, while any other
            // state yields true.
            return m_CommunicationService != null &&
                   m_CommunicationService.Type != CommunicationType.None &&
                   m_CommunicationService.State != CommunicationState.Disconnected &&
                   m_CommunicationService.State != CommunicationState.Connecting;
        }

        /// <summary>
        /// CreateSynthesisData
        /// </summary>
        private void CreateSynthesisData()
        {
            // Each level of the chain is null-checked, and a current alarm system that is not an
            // IAlarmSystemDeviceBo leaves Devices untouched for every category, cameras included.
            if (m_ConfigurationService != null)
            {
                if (m_ConfigurationService.CurrentAlarmSystem != null)
                {
                    m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                    if (m_CurrentAlarmSystem != null)
                    {
                        switch (m_Category)
                        {
                            // The group categories share an empty case, so they add no rows; a
                            // category not listed in the switch adds none either.
                            case TreeViewNodeCategory.NODE_CATEGORIE_DEVICE_DETECTOR_GROUP:
                            case TreeViewNodeCategory.NODE_CATEGORIE_DEVICE_REMOTE_GROUP:
                            case TreeViewNodeCategory.NODE_CATEGORIE_TRANSMITTOR_GROUP:
                            case TreeViewNodeCategory.NODE_CATEGORIE_GENERICTRANSCEIVER_GROUP:
                                break;
                            case TreeViewNodeCategory.Sirens:
                                {
                                    CreateSynthesisAlarmsData();
                                }
                                break;
                            case TreeViewNodeCategory.Commands:
                                {
                                    CreateSynthesisCommandsData();
                                }
                                break;
                            case TreeViewNodeCategory.Detectors:
                                {
                                    CreateSynthesisDetectorsData();
                                }
                                break;
                            case TreeViewNodeCategory.GenericTransceivers:
                                {
                                    CreateSynthesisGenericTransceiversData();
                                }
                                break;
                            case TreeViewNodeCategory.Transmittors:
                                {
                                    CreateSynthesisTransmittorsData();
                                }
                                break;
                            // Camera rows don't use the alarm system's device lists, yet this
                            // branch is still only reached when the current alarm system is an
                            // IAlarmSystemDeviceBo.
                            case TreeViewNodeCategory.Cameras:
                                {
                                    LoadInstallationDeviceWithUserParametersVideo();
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CreateSynthesisAlarmsData
        /// </summary>
        private void CreateSynthesisAlarmsData()
        {
            // One row per alarm device, with its name and anomaly looked up by that device's
            // DeviceIndex.
            m_CurrentAlarmSystem.AlarmDevices.ToList()
                .ForEach(x =>
                {
                    Devices.Add(new DeviceSynthesisItem(m_Category,
                        x,
                        m_CurrentAlarmSystem.GetNameAlarm(x.DeviceIndex),
                        m_CurrentAlarmSystem.GetAnomalyAlarm(x.DeviceIndex)));
                });
        }

        /// <summary>
        /// CreateSynthesisCommandsData
        /// </summary>
        private void CreateSynthesisCommandsData()
        {
            IList<AlarmSystemLearnedDeviceBo> currentCommands;

            // Exact, case-sensitive comparison; in this module only commands for which
            // GetConnectedCommandRemoteConfiguration returns true for their index are kept, while
            // any other module lists every command device.
            if (m_ModuleName == "AfterSalesServiceModule")
            {
                currentCommands = m_CurrentAlarmSystem.CommandDevices
                    .Where(c => ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).GetConnectedCommandRemoteConfiguration(c.DeviceIndex)).ToList();
            }
            else
            {
                currentCommands = m_CurrentAlarmSystem.CommandDevices.ToList();
            }

            currentCommands.ForEach(x =>
            {
                Devices.Add(new DeviceSynthesisItem(m_Category,
                    x,
                    m_CurrentAlarmSystem.GetNameCommand(x.DeviceIndex),
                    m_CurrentAlarmSystem.GetAnomalyCommand(x.DeviceIndex)));
            });
        }

        /// <summary>
        /// CreateSynthesisDetectorsData
        /// </summary>
        private void CreateSynthesisDetectorsData()
        {
            IList<AlarmSystemLearnedDeviceBo> currentDetectors;

            // Same module test as for commands, here keeping only detectors for which
            // GetConnectedDetectorIsCarirOutdoor returns true for their index.
            if (m_ModuleName == "AfterSalesServiceModule")
            {
                currentDetectors = m_CurrentAlarmSystem.DetectorDevices
                    .Where(c => ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).GetConnectedDetectorIsCarirOutdoor(c.DeviceIndex)).ToList();
            }
            else
            {
                currentDetectors = m_CurrentAlarmSystem.DetectorDevices.ToList();
            }

            currentDetectors.ForEach(x =>
            {
                Devices.Add(new DeviceSynthesisItem(m_Category,
                    x,
                    m_CurrentAlarmSystem.GetNameDetector(x.DeviceIndex),
                    m_CurrentAlarmSystem.GetAnomalyDetector(x.DeviceIndex)));
            });
        }

        /// <summary>
        /// CreateSynthesisGenericTransceiversData
        /// </summary>
        private void CreateSynthesisGenericTransceiversData()
        {
            m_CurrentAlarmSystem.GenericTransceiverDevices.ToList()
                .ForEach(x =>
                {
                    // These rows get Receptor or RadioRelay as their category instead of
                    // m_Category, and a transceiver of any other type adds no row at all.
                    if (x.GenericTransceiverType == TypeGenericTransceiverDevice.Inorec)
                    {
                        Devices.Add(new DeviceSynthesisItem(TreeViewNodeCategory.Receptor,
                            x,
                            m_CurrentAlarmSystem.GetNameInorec(x.DeviceIndex),
                            m_CurrentAlarmSystem.GetAnomalyInorec(x.DeviceIndex)));
                    }

                    if (x.GenericTransceiverType == TypeGenericTransceiverDevice.Relay)
                    {
                        Devices.Add(new DeviceSynthesisItem(TreeViewNodeCategory.RadioRelay,
                            x,
                            m_CurrentAlarmSystem.GetNameRelay(x.DeviceIndex),
                            m_CurrentAlarmSystem.GetAnomalyRelay(x.DeviceIndex)));
                    }
                });
        }

        /// <summary>
        /// CreateSynthesisTransmittorsData
        /// </summary>
        private void CreateSynthesisTransmittorsData()
        {
            // One row per transmittor device, named and checked for anomaly by DeviceIndex in the
            // same way as the alarm rows.
            m_CurrentAlarmSystem.TransmittorDevices.ToList()
                .ForEach(x =>
                {
                    Devices.Add(new DeviceSynthesisItem(m_Category,
                        x,
                        m_CurrentAlarmSystem.GetNameTransmittor(x.DeviceIndex),
                        m_CurrentAlarmSystem.GetAnomalyTransmittor(x.DeviceIndex)));
                });
        }

        /// <summary>
        /// LoadInstallationDeviceWithUserParametersVideo
        /// </summary>
        private void LoadInstallationDeviceWithUserParametersVideo()
        {
            // Depends on m_InstallationId, which OnNavigatedTo sets before calling
            // CreateSynthesisData; a null plug, or a null or empty camera list, adds no rows.
            var currentPlug = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(m_InstallationId);

            if (currentPlug != null)
            {
                var listPlugCamera = currentPlug.GetPlugCameras();
                if (listPlugCamera != null && listPlugCamera.Count > 0)
                {
                    // ID (1-1)
                    int largeNumber = 0;

                    foreach (var item in listPlugCamera)
                    {
                        // The counter is incremented before use, so rows are numbered from 1 in
                        // list order: three cameras get 1, 2 and 3.
                        largeNumber++;
                        // Camera in anomaly?
                        bool isInAnomaly = m_CameraInformationsService != null && m_CameraInformationsService.IsInAnomaly((item).Uuid);
                        // Create the DeviceSynthesisItem
                        DeviceSynthesisItem tmp = new DeviceSynthesisItem(TreeViewNodeCategory.Cameras, largeNumber, (item).Uuid, (item).Name, isInAnomaly);
                        // Add in the list
                        Devices.Add(tmp);
                    }
                }
            }
        }

        #endregion

        #region Methods : Commands
        /// <summary>
        /// OnNavigateToLinkCommand
        /// </summary>
        private void OnNavigateToLinkCommand(IList<object> selectedItems)
        {
            // Only the first selected item is used; a null or empty list, or a first item that
            // isn't a DeviceSynthesisItem, does nothing.
            if (selectedItems != null)
            {
                if (selectedItems.Any())
                {
                    // Get first item
                    var current = selectedItems.First() as DeviceSynthesisItem;
                    if (current != null)
                    {
                        // Navigates to the selected item.
                        current.Navigate();
                    }
                }
            }
        }
        #endregion

        #region Methods : Override
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A null context leaves every field unchanged, including IsConnected.
            if (navigationContext != null)
            {
                // Gets the parameter.
                var nodeCategory = navigationContext.Parameters["treeviewnodecategory"];
                // Guid.Parse throws if the installationid parameter is not a valid GUID, so
                // navigation to this view must always supply one.
                m_InstallationId = Guid.Parse(navigationContext.Parameters["installationid"]);
                m_ModuleName = navigationContext.Parameters["ModuleName"];
                TreeViewNodeCategory category;
                // Enum.TryParse accepts a member name or a numeric string; if it fails, m_Category
                // keeps its previous value and no rows are built, but IsConnected is still
                // refreshed.
                if (Enum.TryParse(nodeCategory, out category))
                {
                    m_Category = category;
                    // Creates the data.
                    CreateSynthesisData();
                }

                // Evaluated on every non-null navigation, whether or not the category parsed, so
                // the connected flag reflects the service state at navigation time.
                IsConnected = CheckIfIsConnectedMode();
            }
        }
        #endregion
    }
}
