using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;

using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Events.HandBadge;
using Braroren.Security.TwinLoad.Infrastructure.Events.Camera;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs.HandBadge;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs.Camera;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.TreeView;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Helpers.Threading;

namespace Braroren.Security.TwinLoad.Modules.ConfigurationInstallation.ViewModels
{
    public class InstallationConfigurationMenuViewModel : BrarorenViewModelBase
    {
        #region Field(s)

        /// <summary>
        /// Used only by GetInstallationName, to look up the installation's display name by its id.
        /// </summary>
        private IInstallationService m_InstallationService;
        /// <summary>
        /// Id of the installation the tree shows. It starts as Guid.Empty, and OnNavigatedTo
        /// rebuilds the tree only when the incoming id differs, so returning to the same
        /// installation keeps the existing nodes with their expansion and selection.
        /// </summary>
        private Guid m_InstallationId;
        private IConfigurationService m_ConfigurationService;
        /// <summary>
        /// Alarm system stored from the configuration service on an installation change. It
        /// supplies the device lists, personalized names and anomaly states. While it is null the
        /// tree holds only the installation node, with no device groups and no cameras.
        /// </summary>
        private AlarmSystemDeviceBo m_AlarmSystemFound;

        /// <summary>
        /// Aggregator subscription tokens, kept so that Cleanup can unsubscribe and OnNavigatedTo
        /// can replace the subscriptions instead of stacking new ones on top.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;
        private SubscriptionToken m_InstallationActionToken;
        private SubscriptionToken m_DeviceUpdatedToken;

        /// <summary>
        /// The setter only raises the change notification and does not touch IsSelected on any
        /// node, so callers set the node's IsSelected flag themselves as well.
        /// </summary>
        private HierarchicalNavigationLink m_SelectedDevice;

        /// <summary>
        /// Prism continuation captured in ConfirmNavigationRequest; it is answered with true once
        /// the inner region has navigated away.
        /// </summary>
        private Action<bool> m_LeaveNavigationCallBack;
        private SubscriptionToken m_DeviceNavigationRequestToken;

        private ICommunicationService m_CommunicationService;

        private ICameraInformationsService m_CameraInformationsService;

        private SubscriptionToken m_InstallationRenamedToken;
        /// <summary>
        /// Root of the tree. Every device group and the cameras group hang under it, and rename
        /// events update its DefaultName.
        /// </summary>
        private HierarchicalNavigationLink m_InstallationNode;
        private SubscriptionToken m_HandBadgeDeletedToken;
        private SubscriptionToken m_HandBadgeDeviceLoadedToken;
        private SubscriptionToken m_CameraChangedToken;
        private SubscriptionToken m_CameraListResetToken;
        /// <summary>
        /// Cameras group node, or null while no cameras group is shown. It is reset to null on an
        /// installation change, when its last camera is removed, and when the camera list comes
        /// back empty.
        /// </summary>
        private HierarchicalNavigationLink m_CamerasNode;

        /// <summary>
        /// Video parameters device of the installation, the source of the plug camera list and of
        /// camera names. It may be null, in which case
        /// LoadInstallationDeviceWithUserParametersVideoCallback fetches it again.
        /// </summary>
        private IPluggableDevice003Bo m_InstallationDeviceWithUserParametersVideo;

        #endregion Field(s)

        #region Properties

        /// <summary>
        /// Bound root collection that holds the single installation node after UpdateData. It is
        /// cleared and filled through the dispatcher, so its changes land on the UI thread.
        /// </summary>
        public IList<HierarchicalNavigationLink> FoundDevices { get; private set; }

        public HierarchicalNavigationLink SelectedDevice
        {
            get { return m_SelectedDevice; }
            set
            {
                // Assigning the same reference returns early, so no property change is raised.
                if (m_SelectedDevice == value)
                {
                    return;
                }
                m_SelectedDevice = value;
                RaisePropertyChanged(() => SelectedDevice);
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Public constructor
        /// </summary>
        public InstallationConfigurationMenuViewModel(IInstallationService installationService, IConfigurationService configurationService, ICommunicationService communicationService, ICameraInformationsService cameraInformationsService)
        {
            FoundDevices = new ObservableCollection<HierarchicalNavigationLink>();
            // Each null service is logged and then rejected with ArgumentNullException, before any
            // handler has been attached.
            if (installationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'installationService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }

            if (configurationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            if (communicationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'communicationService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }

            if (cameraInformationsService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'cameraInformationsService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                throw new ArgumentNullException("cameraInformationsService", "The parameter 'cameraInformationsService' is null");
            }

            m_InstallationService = installationService;
            m_ConfigurationService = configurationService;
            m_CommunicationService = communicationService;
            m_CameraInformationsService = cameraInformationsService;

            // These attachments cover the first visit only. Cleanup removes them on every
            // navigation away, and OnNavigatedTo attaches the same handlers again.
            m_CameraInformationsService.CameraChanged += OnCameraChanged;

            m_ConfigurationService.ConfigurationReloaded += OnConfigurationReloaded;

            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            m_InstallationActionToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);
            m_DeviceUpdatedToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(OnDeviceUpdatedEvent);
            m_InstallationRenamedToken = EventAggregator.GetEvent<InstallationRenamedEvent>().Subscribe(OnInstallationRenamed);
        }

        /// <summary>
        /// OnInstallationRenamed
        /// </summary>
        /// <param name="installationId">installationId</param>
        private void OnInstallationRenamed(Guid installationId)
        {
            // Rename events for other installations are ignored. The new name is read again from
            // the installation service, because the event carries only the id.
            if (m_InstallationId == installationId)
            {
                string installationName = GetInstallationName();
                m_InstallationNode.DefaultName = installationName;
                // Keeps the name of the loaded configuration in step with the tree node, when a
                // configuration is loaded.
                if (m_ConfigurationService.InstallationConfiguration != null)
                {
                    m_ConfigurationService.InstallationConfiguration.Name = installationName;
                }
            }
        }

        /// <summary>
        /// Confirm Navigation Request
        /// </summary>
        /// <param name="navigationContext">Context of the navigation</param>
        /// <param name="continuationCallback">Callback to process after confirmation</param>
        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // The callback is stored rather than answered here. Prism waits until
            // LeaveNavigationCallBack calls it, which happens only after the inner region has
            // finished navigating.
            m_LeaveNavigationCallBack = continuationCallback;

            // We navigate to a non existing sub region to be sure to quit the current module.
            SendRelativeNavigationRequest("MainConfigurationRegion", "UnknownPage", LeaveNavigationCallBack);
        }

        /// <summary>
        /// Completion handler of the inner-region navigation. It confirms leaving with true
        /// whatever the NavigationResult is, so this view model does not refuse to be left.
        /// </summary>
        private void LeaveNavigationCallBack(NavigationResult navigationResult)
        {
            if (m_LeaveNavigationCallBack != null)
            {
                m_LeaveNavigationCallBack(true);
            }
        }

        /// <summary>
        /// Runs each time the module is shown. Missing or malformed parameters leave installationId
        /// as Guid.Empty and isCamera as false, because TryParse writes the default value on
        /// failure; for example, iscamera=yes parses to false and the default view is chosen.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext != null)
            {
                Guid installationId;
                Guid.TryParse(navigationContext.Parameters["installationid"], out installationId);

                bool isCamera;
                bool.TryParse(navigationContext.Parameters["iscamera"], out isCamera);
                // A rebuild happens only for a different installation. The old cameras group
                // reference is dropped because the root is replaced, the video parameters device
                // is fetched for the new id, and the current alarm system, when the service has
                // one, is stored before UpdateData reads it to build every node.
                if (installationId != m_InstallationId)
                {
                    m_InstallationId = installationId;
                    m_CamerasNode = null;
                    m_InstallationDeviceWithUserParametersVideo = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(m_InstallationId);
                    if (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem != null)
                    {
                        m_AlarmSystemFound = m_ConfigurationService.CurrentAlarmSystem;
                        // Inhibition changes are watched only for alarm systems that implement
                        // IAlarmSystemDeviceBo. Cleanup uses the same type test to detach the
                        // handler.
                        if (m_AlarmSystemFound is IAlarmSystemDeviceBo)
                        {
                            ((IAlarmSystemDeviceBo)m_AlarmSystemFound).DeviceInhibitionStateChanged += OnDeviceInhibitionStateChanged;
                        }
                    }
                    UpdateData();
                }
                // The view switch is queued with BeginInvoke instead of running directly. It then
                // executes after the Clear and Add that UpdateData queued, when the installation
                // node is already in FoundDevices; run directly, NavigateToDefaultView would find
                // no node to select.
                if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    if (isCamera)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(NavigateToCamerasView));
                    }
                    else
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(NavigateToDefaultView));
                    }
                }
            }

            // Removing before adding keeps each service handler registered once, whether or not
            // Cleanup ran before, since removing a delegate that is not attached does nothing.
            m_CameraInformationsService.CameraChanged -= OnCameraChanged;
            m_CameraInformationsService.CameraChanged += OnCameraChanged;
            m_ConfigurationService.ConfigurationReloaded -= OnConfigurationReloaded;
            m_ConfigurationService.ConfigurationReloaded += OnConfigurationReloaded;
            // The four aggregator subscriptions made in the constructor are replaced rather than
            // added, so a visit does not leave a second live subscription for the same event.
            EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(m_InstallationActionToken);
            m_InstallationActionToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);
            EventAggregator.GetEvent<DeviceUpdatedEvent>().Unsubscribe(m_DeviceUpdatedToken);
            m_DeviceUpdatedToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(OnDeviceUpdatedEvent);
            EventAggregator.GetEvent<InstallationRenamedEvent>().Unsubscribe(m_InstallationRenamedToken);
            m_InstallationRenamedToken = EventAggregator.GetEvent<InstallationRenamedEvent>().Subscribe(OnInstallationRenamed);
            // These five subscriptions are made only here, not in the constructor, and Cleanup
            // removes them.
            m_DeviceNavigationRequestToken = EventAggregator.GetEvent<DeviceNavigationRequestEvent>().Subscribe(OnDeviceNavigationRequestEvent);
            m_HandBadgeDeletedToken = EventAggregator.GetEvent<HandBadgeDeletedEvent>().Subscribe(OnHandBadgeDeleted);
            m_HandBadgeDeviceLoadedToken = EventAggregator.GetEvent<HandBadgeDeviceLoadedEvent>().Subscribe(OnHandBadgeDeviceLoaded);
            m_CameraChangedToken = EventAggregator.GetEvent<CameraChangedEvent>().Subscribe(OnCameraChanged);
            m_CameraListResetToken = EventAggregator.GetEvent<CameraListResetEvent>().Subscribe(OnCameraListReset);
        }

        /// <summary>
        /// Removes one hand badge node. The mother device node is found by its converted category
        /// and address, and then its ServiceCodeHandbadge child whose DeviceId equals the deleted
        /// code. This match works because UpdateDeviceWithServiceCodes stores the service code as
        /// DeviceId. Events with no mother address, or whose nodes are not in the tree, change
        /// nothing.
        /// </summary>
        private void OnHandBadgeDeleted(HandBadgeDeletedEventArgs handBadgeDeleted)
        {
            if (handBadgeDeleted != null && !string.IsNullOrEmpty(handBadgeDeleted.AddressInovaMother))
            {
                HierarchicalNavigationLink existingNode = GetLink(this.ConvertTypeDeviceToTreeViewNodeCategory(handBadgeDeleted.DeviceTypeMother), handBadgeDeleted.AddressInovaMother);
                if (existingNode != null)
                {
                    HierarchicalNavigationLink existingChildNode = existingNode.Children.Where(y => y.Category == TreeViewNodeCategory.ServiceCodeHandbadge && y.DeviceId.Equals(handBadgeDeleted.HandBadgeCode)).ToList().FirstOrDefault();
                    if (existingChildNode != null)
                    {
                        existingNode.Children.Remove(existingChildNode);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the hand badge children of one device after its service codes were loaded. The
        /// device node is located the same way as in OnHandBadgeDeleted.
        /// </summary>
        private void OnHandBadgeDeviceLoaded(HandBadgeDeviceLoadedEventArgs handBadgeDeviceLoaded)
        {
            if (handBadgeDeviceLoaded != null && !string.IsNullOrEmpty(handBadgeDeviceLoaded.AddressInovaMother))
            {
                TreeViewNodeCategory treeViewNodeCategory = this.ConvertTypeDeviceToTreeViewNodeCategory(handBadgeDeviceLoaded.DeviceTypeMother);
                HierarchicalNavigationLink existingNode = GetLink(treeViewNodeCategory, handBadgeDeviceLoaded.AddressInovaMother);
                if (existingNode != null)
                {
                    // Clear existing.
                    for (int i = existingNode.Children.Count - 1; i >= 0; i--)
                    {
                        // Removing from the end keeps the remaining indexes valid. Every child is
                        // removed, not only hand badge nodes, and then
                        // UpdateDeviceWithServiceCodes appends one node per hand badge service
                        // code.
                        existingNode.Children.RemoveAt(i);
                    }
                    // Create new.
                    UpdateDeviceWithServiceCodes(existingNode, treeViewNodeCategory, handBadgeDeviceLoaded.AddressInovaMother);
                }
            }
        }

        /// <summary>
        /// OnCameraChanged
        /// </summary>
        /// <param name="cameraModified">cameraModified</param>
        private void OnCameraChanged(CameraChangedEventArgs cameraModified)
        {
            // Events that arrive before any cameras group exists are dropped, and so are events
            // for cameras not in the group; cameras are matched by uuid against DeviceId.
            if (cameraModified != null && m_CamerasNode != null)
            {
                HierarchicalNavigationLink existingChildNode = m_CamerasNode.Children.Where(y => y.DeviceId.Equals(cameraModified.Uuid)).ToList().FirstOrDefault();
                if (existingChildNode != null)
                {
                    // Camera removed ? If so, and if there is no more sibling, remove camerasNode.
                    if (cameraModified.IsRemoved)
                    {
                        // A removal that empties the group also detaches the group from the
                        // installation node and clears m_CamerasNode, so the next camera load
                        // creates a fresh group.
                        m_CamerasNode.Children.Remove(existingChildNode);
                        if (m_CamerasNode.Children.Count == 0)
                        {
                            m_InstallationNode.RemoveChild(m_CamerasNode);
                            m_CamerasNode = null;
                        }
                    }
                    // If not, update nodes properties.
                    else
                    {
                        // A name that differs from the node's personalized name only refreshes the
                        // cached video parameters device, so later GetPersonnalizedName calls for
                        // cameras read the new names. The node itself is not renamed here.
                        if (existingChildNode.PersonnalizedName != cameraModified.Name)
                        {
                            m_InstallationDeviceWithUserParametersVideo = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(m_InstallationId);
                        }
                        // An anomaly change updates the camera node and recomputes the group flag
                        // from all siblings. For example, with camera A in anomaly and camera B
                        // not, clearing A's anomaly sets the group flag to false.
                        if (cameraModified.IsAnomalyStateChanged)
                        {
                            existingChildNode.IsInAnomaly = cameraModified.IsInAnomaly;
                            m_CamerasNode.IsInAnomaly = m_CamerasNode.Children.Any(x => x.IsInAnomaly);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OnCameraListReset
        /// </summary>
        /// <param name="cameraListResetEventArgs">cameraListResetEventArgs</param>
        private void OnCameraListReset(CameraListResetEventArgs cameraListResetEventArgs)
        {
            // The previous expansion is kept only when the group had children; an empty group
            // counts as collapsed.
            bool isCamerasNodeExpanded = false;
            if (m_CamerasNode != null)
            {
                if (m_CamerasNode.Children.Count > 0)
                {
                    isCamerasNodeExpanded = m_CamerasNode.IsExpanded;
                }
                // All camera nodes are removed but the group stays attached, so the reload below
                // reuses it instead of adding a second cameras group to the installation node.
                for (int i = m_CamerasNode.Children.Count - 1; i >= 0; i--)
                {
                    HierarchicalNavigationLink children = m_CamerasNode.Children[i];
                    m_CamerasNode.Children.Remove(children);
                }
            }
            // The group is expanded if it was expanded before or if the event forces it. A null
            // event argument means no forcing and no forbidden uuids.
            bool camerasNodeExpansion = isCamerasNodeExpanded || (cameraListResetEventArgs != null && cameraListResetEventArgs.ForceCamerasNodeExpansion);
            IList<string> forbiddenCameraUuids = (cameraListResetEventArgs == null ? new List<string>() : cameraListResetEventArgs.ForbiddenCameraUuids);
            // Cameras whose uuid is in the forbidden list are skipped during the reload.
            LoadInstallationDeviceWithUserParametersVideoCallback(camerasNodeExpansion, forbiddenCameraUuids);
        }

        /// <summary>
        /// On Device Inhibition State Changed event.
        /// </summary>
        /// <param name="deviceType">deviceType</param>
        /// <param name="deviceIndex">deviceIndex</param>
        private void OnDeviceInhibitionStateChanged(TypeDevice deviceType, int deviceIndex)
        {
            // The alarm system reports a device by its type and index, while tree nodes are keyed
            // by InovaId, so the id is resolved first. An empty id means the device is not known
            // and the event is ignored.
            string deviceInovaId = GetInovaIdOfSpecifiedDevice(deviceType, deviceIndex);
            if (!string.IsNullOrEmpty(deviceInovaId))
            {
                HierarchicalNavigationLink linkEdited = GetLink(ConvertTypeDeviceToTreeViewNodeCategory(deviceType), deviceInovaId);
                if (linkEdited != null)
                {
                    HierarchicalNavigationLink parentLink = linkEdited.Parent;
                    // The node's anomaly is read again from the alarm system, and then the
                    // parent's flag is recomputed from all its children, so a group shows an
                    // anomaly while any one of its devices does.
                    linkEdited.IsInAnomaly = GetAnomaly(ConvertTypeDeviceToTreeViewNodeCategory(deviceType), deviceIndex);
                    parentLink.IsInAnomaly = parentLink.Children.Any(x => x.IsInAnomaly);
                }
            }
        }

        /// <summary>
        /// GetInovaIdOfSpecifiedDevice
        /// </summary>
        /// <param name="deviceType">deviceType</param>
        /// <param name="deviceIndex">deviceIndex</param>
        /// <returns>InovaId of the device</returns>
        private string GetInovaIdOfSpecifiedDevice(TypeDevice deviceType, int deviceIndex)
        {
            // Each device type is searched in its own list by DeviceIndex and the first match is
            // returned; Inorec and Relay are both looked up in the generic transceiver list. An
            // empty string is returned when no alarm system is stored, when no device has the
            // index, and for any other type.
            if (m_AlarmSystemFound != null)
            {
                switch (deviceType)
                {
                    case TypeDevice.Alarm:
                        AlarmSystemLearnedDeviceBo alarm = m_AlarmSystemFound.AlarmDevices.FirstOrDefault(x => x.DeviceIndex == deviceIndex);
                        if (alarm != null)
                        {
                            return alarm.InovaId;
                        }
                        break;
                    case TypeDevice.Command:
                        AlarmSystemLearnedDeviceBo command = m_AlarmSystemFound.CommandDevices.FirstOrDefault(x => x.DeviceIndex == deviceIndex);
                        if (command != null)
                        {
                            return command.InovaId;
                        }
                        break;
                    case TypeDevice.Detector:
                        AlarmSystemLearnedDeviceBo detector = m_AlarmSystemFound.DetectorDevices.FirstOrDefault(x => x.DeviceIndex == deviceIndex);
                        if (detector != null)
                        {
                            return detector.InovaId;
                        }
                        break;
                    case TypeDevice.Inorec:
                        AlarmSystemLearnedGenericTransceiverBo genericTransceiver = m_AlarmSystemFound.GenericTransceiverDevices.FirstOrDefault(x => x.DeviceIndex == deviceIndex);
                        if (genericTransceiver != null)
                        {
                            return genericTransceiver.InovaId;
                        }
                        break;
                    case TypeDevice.Relay:
                        AlarmSystemLearnedGenericTransceiverBo relay = m_AlarmSystemFound.GenericTransceiverDevices.FirstOrDefault(x => x.DeviceIndex == deviceIndex);
                        if (relay != null)
                        {
                            return relay.InovaId;
                        }
                        break;
                    case TypeDevice.TT:
                        // TT devices are looked up in the transmittor list, matching the TT to
                        // Transmittor category mapping.
                        AlarmSystemLearnedDeviceBo siren = m_AlarmSystemFound.TransmittorDevices.FirstOrDefault(x => x.DeviceIndex == deviceIndex);
                        if (siren != null)
                        {
                            return siren.InovaId;
                        }
                        break;
                    default:
                        return string.Empty;
                }
            }
            return string.Empty;
        }

        #endregion Constructors

        #region Methods

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Cleanup detaches the handlers each time the view is left, and OnNavigatedTo attaches
            // them again on the next visit.
            base.OnNavigatedFrom(navigationContext);
            Cleanup();
        }

        /// <summary>
        /// Selects the alarm system node under the first root by setting both its IsSelected flag
        /// and SelectedDevice. Nothing is selected when the tree is empty or has no alarm system
        /// node, which is the case when no alarm system was stored.
        /// </summary>
        private void NavigateToDefaultView()
        {
            if (FoundDevices != null && FoundDevices.Count > 0 && FoundDevices.First().Children != null)
            {
                HierarchicalNavigationLink firstSubModelLink = FoundDevices.First().Children.FirstOrDefault(d => d.Category == TreeViewNodeCategory.AlarmSystem);

                // Update selection link.
                if (firstSubModelLink != null)
                {
                    firstSubModelLink.IsSelected = true;
                    SelectedDevice = firstSubModelLink;
                }
            }
        }

        /// <summary>
        /// Opens the cameras configuration page for the current installation in the main
        /// configuration region; OnNavigatedTo uses it when iscamera parses to true.
        /// </summary>
        private void NavigateToCamerasView()
        {
            string url = string.Format("CamerasConfigurationView?installationid={0}", m_InstallationId);
            SendRelativeNavigationRequest("MainConfigurationRegion", url);
        }

        /// <summary>
        /// Shows a device on request from elsewhere: Item1 is cast to TreeViewNodeCategory and
        /// Item2 is the device id. The old node is deselected, the target's parent is expanded so
        /// the target is visible, and the target is selected. Unknown targets and the node that is
        /// already selected are ignored.
        /// </summary>
        private void OnDeviceNavigationRequestEvent(Tuple<int, string> obj)
        {
            HierarchicalNavigationLink linkToNavigateTo = GetLink((TreeViewNodeCategory)obj.Item1, obj.Item2);
            if (linkToNavigateTo != null && !linkToNavigateTo.Equals(SelectedDevice))
            {
                if (SelectedDevice != null)
                {
                    SelectedDevice.IsSelected = false;
                }

                if (linkToNavigateTo.Parent != null)
                {
                    linkToNavigateTo.Parent.IsExpanded = true;
                }

                linkToNavigateTo.IsSelected = true;
                SelectedDevice = linkToNavigateTo;
            }
        }

        /// <summary>
        /// Rebuilds the tree for the current installation. The node objects are built on the
        /// calling thread, while clearing FoundDevices, adding the new root and applying localized
        /// names are queued on the dispatcher in that order. The view therefore sees the old tree
        /// cleared before the new root appears, and names are set after the root is added. Without
        /// an application dispatcher nothing reaches FoundDevices.
        /// </summary>
        private void UpdateData()
        {
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => FoundDevices.Clear()));
            }
            string installationName = GetInstallationName();

            CreateHierarchicalNavigationLinkFromAlarmSystem(installationName);

            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(UpdateNames));
            }
        }

        /// <summary>
        /// Builds the installation root and, when an alarm system is stored, its children. Each
        /// device group is created even when empty, but AddLinkInNode attaches only groups that
        /// have a child, so an installation without detectors gets no detectors group. The groups
        /// follow the alarm system node in the order of the AddLinkInNode calls.
        /// </summary>
        private void CreateHierarchicalNavigationLinkFromAlarmSystem(string installationName)
        {
            // Create installation node.
            m_InstallationNode = CreateInstallationNode(installationName);
            m_InstallationNode.ModuleName = "ConfigurationInstallationModule";

            if (m_AlarmSystemFound != null)
            {
                CreateAlarmSystemNode(m_InstallationNode, m_AlarmSystemFound);

                // Create nodes of devices with alarm system.
                HierarchicalNavigationLink commands = CreateNode(TreeViewNodeCategory.Commands, TreeViewNodeCategory.Command, m_AlarmSystemFound.CommandDevices, "DeviceSynthesisView?treeviewnodecategory={0}&installationid={1}&ModuleName=ConfigurationInstallationModule", "CommandView?addressinova={0}&devicerefcode={1}&deviceindex={2}");
                commands.ModuleName = "ConfigurationInstallationModule";
                HierarchicalNavigationLink detectors = CreateNode(TreeViewNodeCategory.Detectors, TreeViewNodeCategory.Detector, m_AlarmSystemFound.DetectorDevices, "DeviceSynthesisView?treeviewnodecategory={0}&installationid={1}&ModuleName=ConfigurationInstallationModule", "DetectorView?addressinova={0}&devicerefcode={1}&deviceindex={2}");
                detectors.ModuleName = "ConfigurationInstallationModule";
                HierarchicalNavigationLink alarms = CreateNode(TreeViewNodeCategory.Sirens, TreeViewNodeCategory.Siren, m_AlarmSystemFound.AlarmDevices, "DeviceSynthesisView?treeviewnodecategory={0}&installationid={1}&ModuleName=ConfigurationInstallationModule", "AlarmView?addressinova={0}&devicerefcode={1}&deviceindex={2}");
                alarms.ModuleName = "ConfigurationInstallationModule";
                HierarchicalNavigationLink transmittors = CreateNode(TreeViewNodeCategory.Transmittors, TreeViewNodeCategory.Transmittor, m_AlarmSystemFound.TransmittorDevices, "DeviceSynthesisView?treeviewnodecategory={0}&installationid={1}&ModuleName=ConfigurationInstallationModule", "TransmittorView?addressinova={0}&devicerefcode={1}&deviceindex={2}&installationid={3}");
                transmittors.ModuleName = "ConfigurationInstallationModule";
                HierarchicalNavigationLink genericTransceivers = CreateGenericTransceiverNode(m_AlarmSystemFound.GenericTransceiverDevices);
                genericTransceivers.ModuleName = "ConfigurationInstallationModule";

                // Add nodes containing devices of alarm system into installation node.
                AddLinkInNode(m_InstallationNode, commands);
                AddLinkInNode(m_InstallationNode, detectors);
                AddLinkInNode(m_InstallationNode, alarms);
                AddLinkInNode(m_InstallationNode, transmittors);
                AddLinkInNode(m_InstallationNode, genericTransceivers);

                // Create nodes of cameras since Plug is loaded.
                if (m_ConfigurationService.IsInstallationDeviceWithUserParametersVideoLoaded)
                {
                    LoadInstallationDeviceWithUserParametersVideo();
                }
            }
            // Add installation node into view.
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                // Queued after the Clear posted by UpdateData, so the new root is added to the
                // emptied collection.
                Application.Current.Dispatcher.BeginInvoke(new Action(() => FoundDevices.Add(m_InstallationNode)));
            }
        }

        /// <summary>
        /// Builds the radio relays and receptors group. Relay devices become RadioRelay children
        /// with RelayView links, and Inorec devices become Receptor children with InorecView links.
        /// A device of any other transceiver type keeps the Undefined category and an empty URL, so
        /// its node gets an empty link and an empty personalized name.
        /// </summary>
        private HierarchicalNavigationLink CreateGenericTransceiverNode(IEnumerable<AlarmSystemLearnedGenericTransceiverBo> genericTransceiverDevices)
        {
            // Create generic transceiver node.
            string genericTransceiverUrl = string.Format(CultureInfo.CurrentCulture, "DeviceSynthesisView?treeviewnodecategory={0}&installationid={1}&ModuleName=ConfigurationInstallationModule", TreeViewNodeCategory.GenericTransceivers, m_InstallationId);
            NavigationLink genericTransceiverNavigationLink = new NavigationLink("MainConfigurationRegion", genericTransceiverUrl);
            // The node is created with the RadioRelay name and the GenericTransceivers category.
            // UpdateNames later replaces the name with the localized one for GenericTransceivers.
            HierarchicalNavigationLink genericTransceiverNode = new HierarchicalNavigationLink(TreeViewNodeCategory.RadioRelay.ToString(), genericTransceiverNavigationLink, TreeViewNodeCategory.GenericTransceivers, false, "MainConfigurationRegion");

            // Create child node of generic transceiver node.
            foreach (AlarmSystemLearnedGenericTransceiverBo item in genericTransceiverDevices)
            {
                string pageUrlsChildren = string.Empty;
                TreeViewNodeCategory treeviewNodeCategoryChildren = TreeViewNodeCategory.Undefined;
                if (item.GenericTransceiverType == TypeGenericTransceiverDevice.Relay)
                {
                    pageUrlsChildren = "RelayView?addressinova={0}&devicerefcode={1}&deviceindex={2}";
                    treeviewNodeCategoryChildren = TreeViewNodeCategory.RadioRelay;
                }
                else if (item.GenericTransceiverType == TypeGenericTransceiverDevice.Inorec)
                {
                    pageUrlsChildren = "InorecView?addressinova={0}&devicerefcode={1}&deviceindex={2}";
                    treeviewNodeCategoryChildren = TreeViewNodeCategory.Receptor;
                }

                string childrenUrl = string.Format(CultureInfo.CurrentCulture, pageUrlsChildren, item.InovaId, item.RefCode, item.DeviceIndex);

                NavigationLink navigationLink = new NavigationLink("MainConfigurationRegion", childrenUrl);
                HierarchicalNavigationLink childHierarchicalNavigation = new HierarchicalNavigationLink(GetPersonnalizedName(treeviewNodeCategoryChildren, item.DeviceIndex), navigationLink, treeviewNodeCategoryChildren, item.DeviceIndex, GetAnomaly(treeviewNodeCategoryChildren, item.DeviceIndex))
                {
                    DeviceId = item.InovaId,
                    ModuleName = "ConfigurationInstallationModule"
                };

                genericTransceiverNode.AddChild(childHierarchicalNavigation);
            }

            // The group is flagged when any child is in anomaly, and is not flagged when it has no
            // children.
            genericTransceiverNode.IsInAnomaly = genericTransceiverNode.Children.Any(x => x.IsInAnomaly);
            return genericTransceiverNode;
        }

        /// <summary>
        /// Builds the alarm system node, adds its optional plug and input card children followed by
        /// its hand badge children, and attaches it to the installation node. The index arguments
        /// -1 and 0 are not read by the AlarmSystem cases of GetPersonnalizedName and GetAnomaly.
        /// </summary>
        private void CreateAlarmSystemNode(HierarchicalNavigationLink installationNode, AlarmSystemDeviceBo alarmSystem)
        {
            string url = string.Format(CultureInfo.CurrentCulture, "AlarmSystemView?addressinova={0}&installationid={1}", alarmSystem.AddressInova, m_InstallationId);
            NavigationLink navigationLink = new NavigationLink("MainConfigurationRegion", url);
            HierarchicalNavigationLink alarmSystemNode = new HierarchicalNavigationLink(GetPersonnalizedName(TreeViewNodeCategory.AlarmSystem, -1), navigationLink, TreeViewNodeCategory.AlarmSystem, -1, GetAnomaly(TreeViewNodeCategory.AlarmSystem, 0))
            {
                DeviceId = m_AlarmSystemFound.AddressInova,
                ModuleName = "ConfigurationInstallationModule"
            };

            // A plug node is added only when at least one plug link (GSM, IP or RTC) is flagged as
            // connected and a plug device exists. Only the first plug device is used.
            if (m_AlarmSystemFound.IsPlugGSMConnected || m_AlarmSystemFound.IsPlugIPConnected || m_AlarmSystemFound.IsPlugRTCConnected)
            {
                if (m_AlarmSystemFound.PlugDevices.Count > 0)
                {
                    string plugInovaId = m_AlarmSystemFound.PlugDevices.First().InovaId;
                    int plugRefCode = m_AlarmSystemFound.PlugDevices.First().RefCode;

                    string plugUrl = string.Format(CultureInfo.CurrentCulture, "PlugView?addressinova={0}&devicerefcode={1}&installationid={2}", plugInovaId, plugRefCode, m_InstallationId);
                    NavigationLink plugNavigationLink = new NavigationLink("MainConfigurationRegion", plugUrl);
                    HierarchicalNavigationLink plugNode = new HierarchicalNavigationLink(GetPlugNavigationName(), plugNavigationLink, TreeViewNodeCategory.Plug, false, "MainConfigurationRegion") { DeviceId = plugInovaId, ModuleName = "ConfigurationInstallationModule" };
                    alarmSystemNode.AddChild(plugNode);
                }
            }
            // The input card node is created without a name; UpdateNames later gives it the
            // localized input card name.
            if (m_AlarmSystemFound.IsInputCardConnected)
            {
                if (m_AlarmSystemFound.InputCardDevices.Any())
                {
                    string inputCardInovaId = m_AlarmSystemFound.InputCardDevices.First().InovaId;
                    string inputCardUrl = string.Format(CultureInfo.CurrentCulture, "InputCardView?addressinova={0}&installationid={1}", inputCardInovaId, m_InstallationId);
                    HierarchicalNavigationLink inputCardNode = new HierarchicalNavigationLink(new NavigationLink("MainConfigurationRegion", inputCardUrl), TreeViewNodeCategory.InputCard, false) { ModuleName = "ConfigurationInstallationModule" };
                    alarmSystemNode.AddChild(inputCardNode);
                }
            }

            // Service codes are appended after the plug and input card, so those two stay first
            // among the children.
            this.UpdateDeviceWithServiceCodes(alarmSystemNode, TreeViewNodeCategory.AlarmSystem, alarmSystem.AddressInova);

            installationNode.AddChild(alarmSystemNode);
        }

        /// <summary>
        /// Composes the plug label from the localized plug word followed, in brackets, by each
        /// connected link in the order RTC, GSM, IP. The first connected link opens the bracket and
        /// each later one is preceded by a comma. For example, with RTC and IP connected the result
        /// reads Plug (RTC, IP) in the current language.
        /// </summary>
        private string GetPlugNavigationName()
        {
            bool isPlugTypeFound = false;
            StringBuilder sb = new StringBuilder();
            sb.Append(LocalizationStrings.Plug);
            if (m_AlarmSystemFound.IsPlugRTCConnected)
            {
                sb.Append(" (");
                sb.Append(LocalizationStrings.RTC);
                isPlugTypeFound = true;
            }
            if (m_AlarmSystemFound.IsPlugGSMConnected)
            {
                if (!isPlugTypeFound)
                {
                    sb.Append(" (");
                }
                else
                {
                    sb.Append(", ");
                }
                sb.Append(LocalizationStrings.GSM);
                isPlugTypeFound = true;
            }

            if (m_AlarmSystemFound.IsPlugIPConnected)
            {
                if (!isPlugTypeFound)
                {
                    sb.Append(" (");
                }
                else
                {
                    sb.Append(", ");
                }
                sb.Append(LocalizationStrings.IP);
            }
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Attaches a group under the installation node only when the group has children, so empty
        /// groups do not appear. A null group is skipped.
        /// </summary>
        private void AddLinkInNode(HierarchicalNavigationLink installationNode, HierarchicalNavigationLink navigationLink)
        {
            if (navigationLink != null && navigationLink.Children.Count > 0)
            {
                installationNode.AddChild(navigationLink);
            }
        }

        /// <summary>
        /// Builds one device group from a list of learned devices. The group links to the synthesis
        /// view for its category. Each device becomes a child that is named from the alarm system,
        /// flagged from its anomaly state, keyed by InovaId and given its hand badge children. The
        /// group's name starts as the enum name and is replaced by UpdateNames.
        /// </summary>
        private HierarchicalNavigationLink CreateNode(TreeViewNodeCategory treeViewNodeCategory, TreeViewNodeCategory treeviewNodeCategoryChildren, IEnumerable<AlarmSystemLearnedDeviceBo> devices, string pageUrls, string pageUrlsChildren)
        {
            string url = string.Format(CultureInfo.CurrentCulture, pageUrls, treeViewNodeCategory, m_InstallationId);
            NavigationLink navigationLink = new NavigationLink("MainConfigurationRegion", url);

            HierarchicalNavigationLink parentNode = new HierarchicalNavigationLink(treeViewNodeCategory.ToString(), navigationLink, treeViewNodeCategory, false, "MainConfigurationRegion");
            foreach (AlarmSystemLearnedDeviceBo device in devices)
            {
                string childrenUrl = string.Format(CultureInfo.CurrentCulture, pageUrlsChildren, device.InovaId, device.RefCode, device.DeviceIndex, m_InstallationId);

                NavigationLink navigationLink1 = new NavigationLink("MainConfigurationRegion", childrenUrl);
                HierarchicalNavigationLink childHierarchicalNavigation = new HierarchicalNavigationLink(GetPersonnalizedName(treeviewNodeCategoryChildren, device.DeviceIndex), navigationLink1, treeviewNodeCategoryChildren, device.DeviceIndex, GetAnomaly(treeviewNodeCategoryChildren, device.DeviceIndex)) { DeviceId = device.InovaId, ModuleName = "ConfigurationInstallationModule" };

                this.UpdateDeviceWithServiceCodes(childHierarchicalNavigation, treeviewNodeCategoryChildren, device.InovaId);

                parentNode.AddChild(childHierarchicalNavigation);
            }
            parentNode.IsInAnomaly = parentNode.Children.Any(x => x.IsInAnomaly);
            return parentNode;
        }

        /// <summary>
        /// Creates an empty cameras group that links to the synthesis view for cameras; the caller
        /// attaches it to the installation node and fills it.
        /// </summary>
        private HierarchicalNavigationLink CreateCameraNode()
        {
            string url = string.Format(CultureInfo.CurrentCulture, "DeviceSynthesisView?treeviewnodecategory={0}&installationid={1}&ModuleName=ConfigurationInstallationModule", TreeViewNodeCategory.Cameras, m_InstallationId);
            NavigationLink navigationLink = new NavigationLink("MainConfigurationRegion", url);
            HierarchicalNavigationLink camerasNode = new HierarchicalNavigationLink(LocalizationStrings.Cameras, navigationLink, TreeViewNodeCategory.Cameras, false, "MainConfigurationRegion");
            camerasNode.ModuleName = "ConfigurationInstallationModule";
            return camerasNode;
        }

        /// <summary>
        /// Appends one child per hand badge service code of the device. The device is fetched from
        /// the configuration service by InovaId and by the type converted from the node category.
        /// Devices that do not expose service codes add nothing, and neither do codes that are not
        /// flagged HandBadge or that have an empty code.
        /// </summary>
        private void UpdateDeviceWithServiceCodes(HierarchicalNavigationLink link, TreeViewNodeCategory treeviewNodeCategoryChildren, string deviceInovaId)
        {
            if (link != null && !string.IsNullOrEmpty(deviceInovaId) && m_ConfigurationService != null)
            {
                IDeviceWithServiceCodes device = m_ConfigurationService.GetDevice(deviceInovaId, this.ConvertTreeViewNodeCategoryToTypeDevice(treeviewNodeCategoryChildren)) as IDeviceWithServiceCodes;
                if (device != null)
                {
                    IEnumerable<AlarmSystemServiceCode> serviceCodes = device.GetServiceCodes().Where(x => x.HandBadge && !string.IsNullOrEmpty(x.Code)).ToList();

                    foreach (AlarmSystemServiceCode serviceCode in serviceCodes)
                    {
                        string handBadgeUrl = string.Format(CultureInfo.CurrentCulture, "HandBadgeView?addressinova={0}&devicerefcode={1}&deviceindex={2}&devicetype={3}&installationid={4}&servicecodeindex={5}", device.AddressInova, device.RefCode, device.DeviceIndex, device.Type, m_InstallationId, serviceCode.ServiceCodeIndex);
                        NavigationLink handBadgeNavigationLink = new NavigationLink("MainConfigurationRegion", handBadgeUrl);
                        // The node index is zero-based while its label uses the identification
                        // number. For example, service code 3 gets index 2 and is named with the
                        // localized hand badge text followed by 3.
                        int handBadgeIndex = serviceCode.IdentificationNumber - 1;
                        // DeviceId holds the service code itself, which OnHandBadgeDeleted
                        // compares with the deleted badge code.
                        HierarchicalNavigationLink handBadgeNode = new HierarchicalNavigationLink(GetPersonnalizedName(TreeViewNodeCategory.ServiceCodeHandbadge, serviceCode.IdentificationNumber), handBadgeNavigationLink, TreeViewNodeCategory.ServiceCodeHandbadge, handBadgeIndex, false) { DeviceId = serviceCode.Code, ModuleName = "ConfigurationInstallationModule" };
                        link.AddChild(handBadgeNode);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the user-given name of a node, read from the alarm system by category and index.
        /// Cameras read it from the video parameters device, and hand badge nodes get a localized
        /// label with their number. The result is empty when no IAlarmSystemDeviceBo alarm system
        /// is stored, for unlisted categories, and for cameras while the video parameters are not
        /// loaded.
        /// </summary>
        private string GetPersonnalizedName(TreeViewNodeCategory category, int deviceIndex)
        {
            string str = string.Empty;

            IAlarmSystemDeviceBo alarmSystem = m_AlarmSystemFound as IAlarmSystemDeviceBo;
            if (alarmSystem != null)
            {
                switch (category)
                {
                    case TreeViewNodeCategory.AlarmSystem:
                        str = alarmSystem.NameAlarmSystem;
                        break;
                    case TreeViewNodeCategory.Receptor:
                        str = alarmSystem.GetNameInorec(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Siren:
                        str = alarmSystem.GetNameAlarm(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Command:
                        str = alarmSystem.GetNameCommand(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Detector:
                        str = alarmSystem.GetNameDetector(deviceIndex);
                        break;
                    case TreeViewNodeCategory.RadioRelay:
                        str = alarmSystem.GetNameRelay(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Transmittor:
                        str = alarmSystem.GetNameTransmittor(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Camera:
                        if (m_InstallationDeviceWithUserParametersVideo == null)
                        {
                            break;
                        }
                        str = m_InstallationDeviceWithUserParametersVideo.GetNameCamera(deviceIndex);
                        break;
                    case TreeViewNodeCategory.ServiceCodeHandbadge:
                        str = LocalizationStrings.ServiceCodesHandbadge + " " + deviceIndex.ToString(CultureInfo.InvariantCulture);
                        break;
                }
            }
            return str;
        }

        /// <summary>
        /// Reads a node's anomaly state from the alarm system by category and index, then masks it
        /// with the connection check, so with no active connection every node reports no anomaly.
        /// Unlisted categories, including cameras and hand badges, always report none here.
        /// </summary>
        private bool GetAnomaly(TreeViewNodeCategory category, int deviceIndex)
        {
            bool anomaly = false;

            IAlarmSystemDeviceBo alarmSystem = m_AlarmSystemFound as IAlarmSystemDeviceBo;
            if (alarmSystem != null)
            {
                switch (category)
                {
                    case TreeViewNodeCategory.AlarmSystem:
                        anomaly = alarmSystem.GetAnomalyAlarmSystem();
                        break;
                    case TreeViewNodeCategory.Receptor:
                        anomaly = alarmSystem.GetAnomalyInorec(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Siren:
                        anomaly = alarmSystem.GetAnomalyAlarm(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Command:
                        anomaly = alarmSystem.GetAnomalyCommand(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Detector:
                        anomaly = alarmSystem.GetAnomalyDetector(deviceIndex);
                        break;
                    case TreeViewNodeCategory.RadioRelay:
                        anomaly = alarmSystem.GetAnomalyRelay(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Transmittor:
                        anomaly = alarmSystem.GetAnomalyTransmittor(deviceIndex);
                        break;
                    default:
                        anomaly = false;
                        break;
                }
            }
            return CheckIfIsConnectedMode() && anomaly;
        }

        /// <summary>
        /// Connected means a communication type other than None and a state that is neither
        /// Disconnecting nor Disconnected; any other state counts as connected.
        /// </summary>
        private bool CheckIfIsConnectedMode()
        {
            return m_CommunicationService != null && m_CommunicationService.Type != CommunicationType.None && !(m_CommunicationService.State == CommunicationState.Disconnecting || m_CommunicationService.State == CommunicationState.Disconnected);
        }

        /// <summary>
        /// Creates the root node that links to the installation synthesis view. UpdateName has no
        /// case for the Installation category, so the root keeps the installation name when the
        /// language changes.
        /// </summary>
        private HierarchicalNavigationLink CreateInstallationNode(string installationName)
        {
            string url = string.Format(CultureInfo.CurrentCulture, "InstallationSynthesisView?installationid={0}", m_InstallationId);
            NavigationLink navigationLink = new NavigationLink("MainConfigurationRegion", url);
            HierarchicalNavigationLink installationNode = new HierarchicalNavigationLink(installationName, navigationLink, TreeViewNodeCategory.Installation, false, "MainConfigurationRegion");
            return installationNode;
        }

        /// <summary>
        /// Looks up the installation by id and returns its name. The result is an empty string when
        /// the service returns null or no match, and the first match is used when there are
        /// several.
        /// </summary>
        private string GetInstallationName()
        {
            IList<InstallationBo> foundInstallations = m_InstallationService.FindByIds(new List<Guid>() { m_InstallationId });
            if (foundInstallations != null && foundInstallations.Any())
            {
                return foundInstallations.First().Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Update name of device with language chamged event
        /// </summary>
        private void UpdateNames()
        {
            // Applies localized default names across the whole tree; it runs after each build and
            // on every culture change.
            if (FoundDevices != null)
            {
                UpdateNamesCategories(FoundDevices);
            }
        }

        /// <summary>
        /// Walks the tree depth-first, renaming each node before its children.
        /// </summary>
        private void UpdateNamesCategories(IEnumerable<HierarchicalNavigationLink> categories)
        {
            foreach (HierarchicalNavigationLink category in categories)
            {
                UpdateName(category);
                if (category.Children.Count > 0)
                {
                    UpdateNamesCategories(category.Children);
                }
            }
        }

        /// <summary>
        /// Sets a node's DefaultName from its category. Groups get the localized plural, devices
        /// get the localized singular plus DeviceNumber in invariant digits, the plug gets its
        /// composed label, and the generic transceiver group gets the relays and receptors text.
        /// Installation and Undefined nodes are left untouched, and PersonnalizedName is not
        /// changed here.
        /// </summary>
        private void UpdateName(HierarchicalNavigationLink category)
        {
            switch (category.Category)
            {
                case TreeViewNodeCategory.AlarmSystem:
                    {
                        category.DefaultName = LocalizationStrings.AlarmSystem;
                        break;
                    }
                case TreeViewNodeCategory.Commands:
                    {
                        category.DefaultName = LocalizationStrings.Commands;
                        break;
                    }
                case TreeViewNodeCategory.Command:
                    {
                        category.DefaultName = LocalizationStrings.Command + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case TreeViewNodeCategory.Detectors:
                    {
                        category.DefaultName = LocalizationStrings.Detectors;
                        break;
                    }
                case TreeViewNodeCategory.Detector:
                    {
                        category.DefaultName = LocalizationStrings.Detector + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case TreeViewNodeCategory.Sirens:
                    {
                        category.DefaultName = LocalizationStrings.Sirens;
                        break;
                    }
                case TreeViewNodeCategory.Siren:
                    {
                        category.DefaultName = LocalizationStrings.Siren + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case TreeViewNodeCategory.Transmittors:
                    {
                        category.DefaultName = LocalizationStrings.Transmittors;
                        break;
                    }
                case TreeViewNodeCategory.Transmittor:
                    {
                        category.DefaultName = LocalizationStrings.Transmittor + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case TreeViewNodeCategory.Cameras:
                    {
                        category.DefaultName = LocalizationStrings.Cameras;
                        break;
                    }
                case TreeViewNodeCategory.Camera:
                    {
                        category.DefaultName = LocalizationStrings.Camera + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case TreeViewNodeCategory.RadioRelay:
                    {
                        category.DefaultName = LocalizationStrings.RadioRelay + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case TreeViewNodeCategory.Receptor:
                    {
                        category.DefaultName = LocalizationStrings.Receptor + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case TreeViewNodeCategory.InputCard:
                    {
                        category.DefaultName = LocalizationStrings.InputCard;
                        break;
                    }
                case TreeViewNodeCategory.Plug:
                    {
                        category.DefaultName = GetPlugNavigationName();
                        break;
                    }
                case TreeViewNodeCategory.ServiceCodeHandbadge:
                    {
                        category.DefaultName = LocalizationStrings.ServiceCodesHandbadge + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case TreeViewNodeCategory.GenericTransceivers:
                    {
                        category.DefaultName = LocalizationStrings.RadioRelaysAndReceptors;
                        break;
                    }
            }
        }

        /// <summary>
        /// Marks a device node as edited or not. Clearing the flag also reloads the node's
        /// personalized name, so after a save or cancel the node shows the name the alarm system
        /// currently holds. Devices without a node in the tree are ignored.
        /// </summary>
        private void UpdateDeviceStatus(TypeDevice type, string inovaId, bool newStatus)
        {
            HierarchicalNavigationLink link = GetLink(ConvertTypeDeviceToTreeViewNodeCategory(type), inovaId);
            if (link != null)
            {
                link.IsUpdated = newStatus;
                if (!newStatus)
                {
                    link.PersonnalizedName = GetPersonnalizedName(link.Category, link.DeviceIndex);
                }
            }
        }
        /// <summary>
        /// Camera counterpart of UpdateDeviceStatus that finds the node by uuid. The refreshed name
        /// comes from the cached video parameters device, using the node's DeviceIndex.
        /// </summary>
        private void UpdateCameraStatus(string uuid, bool newStatus)
        {
            HierarchicalNavigationLink link = GetLink(TreeViewNodeCategory.Camera, uuid);
            if (link != null)
            {
                link.IsUpdated = newStatus;
                if (!newStatus)
                {
                    link.PersonnalizedName = GetPersonnalizedName(link.Category, link.DeviceIndex);
                }
            }
        }

        /// <summary>
        /// Maps a device type reported by services and events to the category used in the tree, so
        /// that GetLink can find the device's node. Types not listed map to Undefined.
        /// </summary>
        private TreeViewNodeCategory ConvertTypeDeviceToTreeViewNodeCategory(TypeDevice type)
        {
            switch (type)
            {
                case TypeDevice.Alarm:
                    return TreeViewNodeCategory.Siren;
                case TypeDevice.AlarmSystem:
                    return TreeViewNodeCategory.AlarmSystem;
                case TypeDevice.Command:
                    return TreeViewNodeCategory.Command;
                // Alarm maps to Siren and TT maps to Transmittor, while Inorec maps to Receptor
                // here and Receptor maps back to Inorec. Check both directions together before
                // changing either one.
                case TypeDevice.Detector:
                    return TreeViewNodeCategory.Detector;
                case TypeDevice.Inorec:
                    return TreeViewNodeCategory.Receptor;
                case TypeDevice.InputCard:
                    return TreeViewNodeCategory.InputCard;
                case TypeDevice.Plug:
                    return TreeViewNodeCategory.Plug;
                case TypeDevice.Relay:
                    return TreeViewNodeCategory.RadioRelay;
                case TypeDevice.TT:
                    return TreeViewNodeCategory.Transmittor;
                default:
                    return TreeViewNodeCategory.Undefined;
            }
        }

        /// <summary>
        /// This is used to fetch a device for its service codes. For an unmapped category the
        /// device is requested with TypeDevice.Unknown.
        /// </summary>
        private TypeDevice ConvertTreeViewNodeCategoryToTypeDevice(TreeViewNodeCategory type)
        {
            // Used only by UpdateDeviceWithServiceCodes. Groups, plug, input card, cameras and
            // hand badges all fall through to Unknown.
            switch (type)
            {
                case TreeViewNodeCategory.AlarmSystem:
                    return TypeDevice.AlarmSystem;
                case TreeViewNodeCategory.Receptor:
                    return TypeDevice.Inorec;
                case TreeViewNodeCategory.Siren:
                    return TypeDevice.Alarm;
                case TreeViewNodeCategory.Command:
                    return TypeDevice.Command;
                case TreeViewNodeCategory.Detector:
                    return TypeDevice.Detector;
                case TreeViewNodeCategory.RadioRelay:
                    return TypeDevice.Relay;
                case TreeViewNodeCategory.Transmittor:
                    return TypeDevice.TT;
                default:
                    return TypeDevice.Unknown;
            }
        }

        /// <summary>
        /// Sets IsUpdated on every node below the installation root, leaving the root itself as it
        /// is. Nothing happens while the tree is empty.
        /// </summary>
        private void UpdateAllStatus(bool newStatus)
        {
            if (FoundDevices != null && FoundDevices.Any())
            {
                IList<HierarchicalNavigationLink> categories = FoundDevices.First().Children;
                UpdateStatus(categories, newStatus);
            }
        }

        /// <summary>
        /// Recursive walk that updates a node's descendants before the node itself.
        /// </summary>
        private void UpdateStatus(IEnumerable<HierarchicalNavigationLink> nodes, bool newStatus)
        {
            foreach (var node in nodes)
            {
                UpdateStatus(node.Children, newStatus);
                node.IsUpdated = newStatus;
            }
        }

        /// <summary>
        /// Publishes Save to the aggregator and opens the save dialog for this installation. Save
        /// has no case in OnInstallationActionEvent, so this publish does not re-enter the Apply
        /// handling.
        /// </summary>
        private void ApplyCurrentInstallationChanges()
        {
            EventAggregator.GetEvent<InstallationActionEvent>().Publish(InstallationAction.Save);
            string saveViewUrl = string.Format(CultureInfo.CurrentCulture, "ConfigurationSaveView?installationid={0}", m_InstallationId);
            DialogService.ShowModuleDialog(LocalizationStrings.SaveInstallation, saveViewUrl, null);
        }

        /// <summary>
        /// Publishes CancelEdit and then clears every edited mark in the tree. Like Save,
        /// CancelEdit has no case in this view model's handler.
        /// </summary>
        private void CancelCurrentInstallationChanges()
        {
            EventAggregator.GetEvent<InstallationActionEvent>().Publish(InstallationAction.CancelEdit);
            UpdateAllStatus(false);
        }

        /// <summary>
        /// Detaches both service event handlers, every aggregator subscription whose token is set,
        /// and the alarm system's inhibition handler.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (m_ConfigurationService != null)
            {
                m_ConfigurationService.ConfigurationReloaded -= OnConfigurationReloaded;
            }
            if (m_CameraInformationsService != null)
            {
                m_CameraInformationsService.CameraChanged -= OnCameraChanged;
            }
            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
            if (m_InstallationActionToken != null)
            {
                EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(m_InstallationActionToken);
            }
            if (m_DeviceUpdatedToken != null)
            {
                EventAggregator.GetEvent<DeviceUpdatedEvent>().Unsubscribe(m_DeviceUpdatedToken);
            }
            if (m_DeviceNavigationRequestToken != null)
            {
                EventAggregator.GetEvent<DeviceNavigationRequestEvent>().Unsubscribe(m_DeviceNavigationRequestToken);
            }
            if (m_InstallationRenamedToken != null)
            {
                EventAggregator.GetEvent<InstallationRenamedEvent>().Unsubscribe(m_InstallationRenamedToken);
            }
            if (m_HandBadgeDeletedToken != null)
            {
                EventAggregator.GetEvent<HandBadgeDeletedEvent>().Unsubscribe(m_HandBadgeDeletedToken);
            }
            if (m_HandBadgeDeviceLoadedToken != null)
            {
                EventAggregator.GetEvent<HandBadgeDeviceLoadedEvent>().Unsubscribe(m_HandBadgeDeviceLoadedToken);
            }
            if (m_CameraChangedToken != null)
            {
                EventAggregator.GetEvent<CameraChangedEvent>().Unsubscribe(m_CameraChangedToken);
            }
            if (m_CameraListResetToken != null)
            {
                EventAggregator.GetEvent<CameraListResetEvent>().Unsubscribe(m_CameraListResetToken);
            }
            if (m_AlarmSystemFound is IAlarmSystemDeviceBo)
            {
                ((IAlarmSystemDeviceBo)m_AlarmSystemFound).DeviceInhibitionStateChanged -= OnDeviceInhibitionStateChanged;
            }
        }

        /// <summary>
        /// Finds the selected node depth-first from the roots, or returns null when no node is
        /// selected.
        /// </summary>
        private HierarchicalNavigationLink GetLinkSelected()
        {
            return GetLinkSelected(FoundDevices);
        }

        /// <summary>
        /// Returns the first node with IsSelected set, in pre-order, checking each node before its
        /// children.
        /// </summary>
        private HierarchicalNavigationLink GetLinkSelected(IEnumerable<HierarchicalNavigationLink> parent)
        {
            foreach (HierarchicalNavigationLink unit in parent)
            {
                if (unit.IsSelected)
                {
                    return unit;
                }
                if (unit.Children != null)
                {
                    var link = GetLinkSelected(unit.Children);
                    if (link != null)
                    {
                        return link;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a node by category and device id across the whole tree.
        /// </summary>
        private HierarchicalNavigationLink GetLink(TreeViewNodeCategory category, string inovaId)
        {
            return GetLink(category, inovaId, FoundDevices);
        }

        /// <summary>
        /// Pre-order search that returns the first node whose DeviceId and Category both match. A
        /// null id on either side matches nothing.
        /// </summary>
        private HierarchicalNavigationLink GetLink(TreeViewNodeCategory category, string inovaId, IEnumerable<HierarchicalNavigationLink> parent)
        {
            foreach (HierarchicalNavigationLink unit in parent)
            {
                // Two ids match when they are equal as a whole.
                if (unit.DeviceId != null && inovaId != null && unit.DeviceId == inovaId && unit.Category == category)
                {
                    return unit;
                }
                if (unit.Children != null)
                {
                    var link = GetLink(category, inovaId, unit.Children);
                    if (link != null)
                    {
                        return link;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Loads the cameras while the tree is built, with no forced expansion and no forbidden
        /// uuids.
        /// </summary>
        private void LoadInstallationDeviceWithUserParametersVideo()
        {
            LoadInstallationDeviceWithUserParametersVideoCallback(false, new List<string>());
        }

        /// <summary>
        /// Fills the cameras group from the plug camera list. Each camera that is not forbidden is
        /// loaded in the configuration service and becomes a node. The group is created on the
        /// first accepted camera and attached only when it was created in this call, so a reused
        /// group is not added twice. An empty list removes the group, and a null list changes
        /// nothing.
        /// </summary>
        private void LoadInstallationDeviceWithUserParametersVideoCallback(bool camerasNodeExpansion, IList<string> forbiddenCameraUuids)
        {
            if (m_InstallationDeviceWithUserParametersVideo == null)
            {
                m_InstallationDeviceWithUserParametersVideo = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(m_InstallationId);
            }
            if (m_InstallationDeviceWithUserParametersVideo != null)
            {
                IList<PlugCamera> cameras = m_InstallationDeviceWithUserParametersVideo.GetPlugCameras();
                if (cameras != null)
                {
                    bool isCameraNodeCreated = false;
                    if (cameras.Count > 0)
                    {
                        foreach (var camera in cameras)
                        {
                            if (!forbiddenCameraUuids.Contains(camera.Uuid))
                            {
                                if (m_CamerasNode == null)
                                {
                                    // Create camera node
                                    m_CamerasNode = CreateCameraNode();
                                    isCameraNodeCreated = true;
                                }

                                m_ConfigurationService.LoadCamera(camera.Uuid);

                                bool cameraAnomaly = m_CameraInformationsService != null && m_CameraInformationsService.IsInAnomaly(camera.Uuid);

                                // Numbering follows the current child count. The third camera
                                // added gets DeviceIndex 2 and the label Camera 3, so labels show
                                // position after filtering rather than the camera's place in the
                                // plug list.
                                int nbrOfCams = m_CamerasNode.Children.Count;
                                string name = string.Format("{0} {1}", LocalizationStrings.Camera, (nbrOfCams + 1).ToString(CultureInfo.InvariantCulture));
                                string url = string.Format("CameraView?installationid={0}&camerauuid={1}", m_InstallationId, camera.Uuid);
                                HierarchicalNavigationLink onvifH = new HierarchicalNavigationLink(name, camera.Name, nbrOfCams, new NavigationLink("MainConfigurationRegion", url), TreeViewNodeCategory.Camera, false, "ConfigurationInstallationModule");
                                onvifH.DeviceId = camera.Uuid;
                                onvifH.IsInAnomaly = cameraAnomaly;

                                m_CamerasNode.AddChild(onvifH);

                                // The flag is recomputed after each add, so the group ends up
                                // flagged when any accepted camera is in anomaly.
                                m_CamerasNode.IsInAnomaly = m_CamerasNode.Children.Any(x => x.IsInAnomaly);
                            }
                        }

                        if (isCameraNodeCreated)
                        {
                            m_InstallationNode.AddChild(m_CamerasNode);
                        }

                        // Expansion is applied only when a cameras group exists.
                        if (cameras.Count > 0 && m_CamerasNode != null)
                        {
                            m_CamerasNode.IsExpanded = camerasNodeExpansion;
                        }
                    }
                    else
                    {
                        // An empty camera list drops the group from the installation node and
                        // clears the reference.
                        if (m_CamerasNode != null)
                        {
                            m_InstallationNode.RemoveChild(m_CamerasNode);
                            m_CamerasNode = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the camera service event to the aggregator. It wraps the uuid, the name and the
        /// service's current anomaly state in a CameraChangedEventArgs and publishes it on the UI
        /// thread, where OnCameraChanged(CameraChangedEventArgs) updates the matching node. Nothing
        /// is published when there is no camera service.
        /// </summary>
        private void OnCameraChanged(string cameraUuid, string cameraName)
        {
            if (m_CameraInformationsService != null)
            {
                ThreadingHelper.ExecuteOnUiThread(() => EventAggregator.GetEvent<CameraChangedEvent>().Publish(new CameraChangedEventArgs(cameraUuid, cameraName, false, true, m_CameraInformationsService.IsInAnomaly(cameraUuid))));
            }
        }

        /// <summary>
        /// Runs after the configuration is reloaded, and only while this view is active. The
        /// selected node's link is executed again so its page reloads with the new data, or the
        /// default view is selected when no node is selected; all edited marks are then cleared.
        /// The work runs through ExecuteOnUiThread.
        /// </summary>
        private void OnConfigurationReloaded()
        {
            ExecuteOnUiThread(() =>
            {
                if (IsActive)
                {
                    HierarchicalNavigationLink selectedLink = GetLinkSelected();
                    if (selectedLink != null)
                    {
                        selectedLink.Link.NavigateToLinkCommand.Execute();
                    }
                    else
                    {
                        NavigateToDefaultView();
                    }
                    this.UpdateAllStatus(false);
                }
            }, true);
        }

        /// <summary>
        /// Relabels the tree in the new language; the culture argument itself is not used.
        /// </summary>
        private void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateNames();
        }

        /// <summary>
        /// Handles Apply, Cancel and StatusSaved. Any other action is ignored, including the Save
        /// and CancelEdit that this class publishes itself.
        /// </summary>
        private void OnInstallationActionEvent(InstallationAction installationAction)
        {
            switch (installationAction)
            {                
                case InstallationAction.Apply:
                    ApplyCurrentInstallationChanges();
                    break;
                case InstallationAction.Cancel:
                    CancelCurrentInstallationChanges();
                    break;
                case InstallationAction.StatusSaved:
                    UpdateStatusCurrentInstallationSaved();
                    break;
            }
        }
        /// <summary>
        /// Item1 is the device type as an int and Item2 is its InovaId; the node is flagged as
        /// edited. The navigation request uses Item1 as a tree category instead.
        /// </summary>
        private void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            UpdateDeviceStatus((TypeDevice)deviceChanged.Item1, deviceChanged.Item2, true);
        }

        /// <summary>
        /// After a save, each device's edited mark is set from the configuration service's IsEdited
        /// flag, so devices that are still edited stay marked. Every camera of the cached video
        /// parameters is marked as not edited.
        /// </summary>
        private void UpdateStatusCurrentInstallationSaved()
        {
            IList<DeviceBo> deviceBos = m_ConfigurationService != null ? m_ConfigurationService.GetDevices() : null;
            IList<PlugCamera> cameras = m_InstallationDeviceWithUserParametersVideo != null ? m_InstallationDeviceWithUserParametersVideo.GetPlugCameras() : null;

            if (deviceBos != null)
            {
                foreach (DeviceBo device in deviceBos)
                {
                    this.UpdateDeviceStatus(device.Type, device.AddressInova, device.IsEdited);
                }
            }
            if (cameras != null)
            {
                foreach (PlugCamera camera in cameras)
                {
                    this.UpdateCameraStatus(camera.Uuid, false);
                }
            }
        }

        #endregion Methods

    }
}
