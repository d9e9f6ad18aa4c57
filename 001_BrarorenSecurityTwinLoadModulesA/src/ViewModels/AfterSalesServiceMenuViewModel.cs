/*
 * Builds and drives the after-sales service navigation tree for one installation and its alarm
 * system. On navigation, a changed installation id triggers UpdateData, which queues a clear of
 * FoundDevices on the UI dispatcher, then builds an installation root holding the alarm system
 * node, its optional plug node and device group nodes, then queues the root's addition and a
 * renaming pass. The dispatcher runs these queued actions in order, so the default selection
 * queued afterwards by OnNavigatedTo finds the new tree. A DeviceNavigationRequestEvent
 * subscription lets other views select a node by category and device id. Cleanup ends that
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.TreeView;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels
{
    /// <summary>
    /// View model behind the after-sales service menu; FoundDevices is the bound tree source and
    /// SelectedDevice is the highlighted node.
    /// </summary>
    public class AfterSalesServiceMenuViewModel : BrarorenViewModelBase
    {
        private readonly ICommunicationService m_CommunicationService;
        private readonly IInstallationService m_InstallationService;
        private readonly IConfigurationService m_ConfigurationService;
        /// <summary>
        /// Starts as Guid.Empty, so a first navigation with a missing or unparsable id matches it
        /// and does not build a tree.
        /// </summary>
        private Guid m_InstallationId;
        private HierarchicalNavigationLink m_SelectedDevice;
        /// <summary>
        /// Root of the most recently built tree; the dispatched Add reads this field when it runs,
        /// not when it is queued.
        /// </summary>
        private HierarchicalNavigationLink m_InstallationNode;
        /// <summary>
        /// Source of every personalized name, anomaly flag, plug state and device list used while
        /// building the tree; it keeps its previous value when the configuration service has no
        /// current alarm system.
        /// </summary>
        private AlarmSystemDeviceBo m_AlarmSystemFound;
        /// <summary>
        /// Non-null only while subscribed to DeviceNavigationRequestEvent; OnNavigatedTo and
        /// Cleanup use it to subscribe at most once.
        /// </summary>
        private SubscriptionToken m_DeviceNavigationRequestToken;

        /// <summary>
        /// An ObservableCollection, so the bound tree view refreshes on each change; it is only
        /// changed through the dispatcher.
        /// </summary>
        public IList<HierarchicalNavigationLink> FoundDevices { get; private set; }

        public HierarchicalNavigationLink SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }
            set
            {
                // Assigning the node that is already selected raises no PropertyChanged.
                if (m_SelectedDevice == value)
                {
                    return;
                }

                m_SelectedDevice = value;
                RaisePropertyChanged(() => SelectedDevice);
            }
        }

        public AfterSalesServiceMenuViewModel
            (
            IInstallationService installationService,
            IConfigurationService configurationService,
            ICommunicationService communicationService)
        {
            // Created before the argument checks, so the collection exists even on the path that
            // throws.
            FoundDevices = new ObservableCollection<HierarchicalNavigationLink>();
            // Each missing dependency is logged and then rejected with an ArgumentNullException,
            // checked in the order installation, configuration, communication.
            if (installationService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'installationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }

            if (configurationService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            if (communicationService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'communicationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }

            m_CommunicationService = communicationService;
            m_InstallationService = installationService;
            m_ConfigurationService = configurationService;
        }

        private void NavigateToDefaultView()
        {
            // The tree has a single root, the installation node, so its first AlarmSystem child is
            // the control unit node; if no alarm system was found nothing is selected.
            if (FoundDevices != null && FoundDevices.Count > 0 && FoundDevices.First().Children != null)
            {
                var defautlCommand = FoundDevices.First().Children.FirstOrDefault(d => d.Category == TreeViewNodeCategory.AlarmSystem);
                if (defautlCommand != null)
                {
                    // Both the node flag and SelectedDevice are set so the tree view and the bound
                    // property agree.
                    defautlCommand.IsSelected = true;
                    SelectedDevice = defautlCommand;
                }
            }
        }

        /// <summary>
        /// Assembles the whole tree under a fresh installation node; without an alarm system the
        /// root is added with no children.
        /// </summary>
        private void CreateHierarchicalNavigationLinkFromAlarmSystem(string installationName)
        {
            // The root is stored in the field before children are added, because the dispatched
            // Add below reads the field.
            m_InstallationNode = CreateInstallationNode(installationName);
            if (m_AlarmSystemFound != null)
            {
                CreateAlarmSystemNode(m_InstallationNode, m_AlarmSystemFound);

                // Command devices are kept only when the configuration service's current alarm
                // system reports GetConnectedCommandRemoteConfiguration for their index; if that
                // alarm system is not an IAlarmSystemDeviceBo the list is null and the group ends
                // up empty.
                var commandPresentOverBus = (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem is IAlarmSystemDeviceBo) ?
                    m_AlarmSystemFound.CommandDevices.Where(c => ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).GetConnectedCommandRemoteConfiguration(c.DeviceIndex)).ToList() : null;

                var commandsNode = CreateNode(TreeViewNodeCategory.Commands, TreeViewNodeCategory.Command, commandPresentOverBus, "DeviceSynthesisView?treeviewnodecategory={0}&installationid={1}&ModuleName=AfterSalesServiceModule", "AfterSalesServiceCommandView?addressinova={0}&devicerefcode={1}&deviceindex={2}");
                commandsNode.ModuleName = "AfterSalesServiceModule";
                // Detectors are filtered the same way, with GetConnectedDetectorIsCarirOutdoor per
                // device index.
                var detectorPresentOverBus = (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem is IAlarmSystemDeviceBo) ?
                    m_AlarmSystemFound.DetectorDevices.Where(c => ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).GetConnectedDetectorIsCarirOutdoor(c.DeviceIndex)).ToList() : null;

                var detectorsNode = CreateNode(TreeViewNodeCategory.Detectors, TreeViewNodeCategory.Detector, detectorPresentOverBus, "DeviceSynthesisView?treeviewnodecategory={0}&installationid={1}&ModuleName=AfterSalesServiceModule", "AfterSalesServiceDetectorView?addressinova={0}&devicerefcode={1}&deviceindex={2}");
                detectorsNode.ModuleName = "AfterSalesServiceModule";
                // Sirens and transmittors are not filtered: every learned device of those kinds
                // gets a child node.
                var sirensNode = CreateNode(TreeViewNodeCategory.Sirens, TreeViewNodeCategory.Siren, m_AlarmSystemFound.AlarmDevices, "DeviceSynthesisView?treeviewnodecategory={0}&installationid={1}&ModuleName=AfterSalesServiceModule", "AfterSalesServiceAlarmView?addressinova={0}&devicerefcode={1}&deviceindex={2}");
                sirensNode.ModuleName = "AfterSalesServiceModule";
                var transmitorsBodyNode = CreateNode(TreeViewNodeCategory.Transmittors, TreeViewNodeCategory.Transmittor, m_AlarmSystemFound.TransmittorDevices, "DeviceSynthesisView?treeviewnodecategory={0}&installationid={1}&ModuleName=AfterSalesServiceModule", "AfterSalesServiceTransmittorView?addressinova={0}&devicerefcode={1}&deviceindex={2}");
                transmitorsBodyNode.ModuleName = "AfterSalesServiceModule";

                // Groups are attached in this order, and AddLinkInNode drops any group with no
                // children, so an alarm system with no transmittors shows no transmittors group.
                AddLinkInNode(m_InstallationNode, commandsNode);
                AddLinkInNode(m_InstallationNode, detectorsNode);
                AddLinkInNode(m_InstallationNode, sirensNode);
                AddLinkInNode(m_InstallationNode, transmitorsBodyNode);
            }

            // The add is posted to the dispatcher because FoundDevices is bound to the UI; with no
            // running Application the tree is built but never shown.
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => FoundDevices.Add(m_InstallationNode)));
            }
        }

        /// <summary>
        /// Adds the control unit node to the installation node and, when any plug link is connected
        /// and a plug device exists, nests one plug node under it.
        /// </summary>
        private void CreateAlarmSystemNode(HierarchicalNavigationLink installationNode, AlarmSystemDeviceBo alarmSystem)
        {
            var alarmSystemUrl = string.Format(CultureInfo.CurrentCulture, "AfterSalesServiceAlarmSystemView?addressinova={0}", alarmSystem.AddressInova);
            var alarmSystemNavigationRequest = new NavigationLink("MainConfigurationRegion", alarmSystemUrl);
            // The alarm system node uses device index -1 for its name and 0 for its anomaly
            // lookup; both lookups ignore the index for this category.
            var alarmSystemNode = new HierarchicalNavigationLink(GetPersonnalizedName(TreeViewNodeCategory.AlarmSystem, -1), alarmSystemNavigationRequest, TreeViewNodeCategory.AlarmSystem, -1, GetAnomaly(TreeViewNodeCategory.AlarmSystem, 0)) { DeviceId = m_AlarmSystemFound.AddressInova, ModuleName = "AfterSalesServiceModule" };
            if (m_AlarmSystemFound.IsPlugGSMConnected || m_AlarmSystemFound.IsPlugIPConnected || m_AlarmSystemFound.IsPlugRTCConnected)
            {
                // Only the first plug device is linked, even when several are listed.
                if (m_AlarmSystemFound.PlugDevices.Count > 0)
                {
                    var deviceId = alarmSystem.AddressInova;
                    var deviceRefCode = m_AlarmSystemFound.PlugDevices.First().RefCode;
                    var plugUrl = string.Format(CultureInfo.CurrentCulture, "AfterSalesServicePlugView?addressinova={0}&devicerefcode={1}", deviceId, deviceRefCode);
                    var inputCardNavigationRequest = new NavigationLink("MainConfigurationRegion", plugUrl);
                    // The plug node uses the control unit address as its DeviceId, so GetLink must
                    // also compare categories to tell them apart.
                    var plugNode = new HierarchicalNavigationLink(GetPlugNavigationName(), inputCardNavigationRequest, TreeViewNodeCategory.Plug, false, string.Empty)
                    {
                        DeviceId = deviceId,
                        ModuleName = "AfterSalesServiceModule"
                    };
                    alarmSystemNode.AddChild(plugNode);
                }
            }

            installationNode.AddChild(alarmSystemNode);
        }

        /// <summary>
        /// Builds the plug label from the localized Plug text followed by the connected link types
        /// in the order RTC, GSM, IP; with RTC and IP connected it yields the Plug text, " (", the
        /// RTC text, ", ", the IP text and ")".
        /// </summary>
        private string GetPlugNavigationName()
        {
            bool hasAddedType = false;
            var plugNameBuilder = new StringBuilder();
            plugNameBuilder.Append(LocalizationStrings.Plug);
            if (m_AlarmSystemFound.IsPlugRTCConnected)
            {
                plugNameBuilder.Append(" (");
                plugNameBuilder.Append(LocalizationStrings.RTC);
                hasAddedType = true;
            }

            if (m_AlarmSystemFound.IsPlugGSMConnected)
            {
                // hasAddedType chooses between opening the parenthesis and adding a separator.
                plugNameBuilder.Append(hasAddedType ? ", " : " (");
                plugNameBuilder.Append(LocalizationStrings.GSM);
                hasAddedType = true;
            }

            if (m_AlarmSystemFound.IsPlugIPConnected)
            {
                plugNameBuilder.Append(hasAddedType ? ", " : " (");
                plugNameBuilder.Append(LocalizationStrings.IP);
            }

            plugNameBuilder.Append(")");
            return plugNameBuilder.ToString();
        }

        /// <summary>
        /// Attaches a group node only when it holds at least one child, so empty groups never
        /// appear in the tree.
        /// </summary>
        private void AddLinkInNode(HierarchicalNavigationLink installationNode, HierarchicalNavigationLink navigationLink)
        {
            if (navigationLink != null && navigationLink.Children.Count > 0)
            {
                installationNode.AddChild(navigationLink);
            }
        }

        /// <summary>
        /// Creates a group node for one device kind with one child per device; the group links to a
        /// synthesis view built from the category and installation id, each child to a device view
        /// built from its InovaId, RefCode and DeviceIndex.
        /// </summary>
        private HierarchicalNavigationLink CreateNode(TreeViewNodeCategory treeViewNodeCategory, TreeViewNodeCategory treeviewNodeCategoryChildren, IEnumerable<AlarmSystemLearnedDeviceBo> devices, string pageUrls, string pageUrlsChildren)
        {
            // pageUrls takes the category as {0} and the installation id as {1}.
            var commandsUrl = string.Format(CultureInfo.CurrentCulture, pageUrls, treeViewNodeCategory, m_InstallationId);
            var commandsNavigationRequest = new NavigationLink("MainConfigurationRegion", commandsUrl);
            // The group starts named after its enum value; UpdateName later replaces the display
            // name with localized text.
            var commandsNode = new HierarchicalNavigationLink(treeViewNodeCategory.ToString(), commandsNavigationRequest, treeViewNodeCategory, false, string.Empty);
            // A null device list is treated as empty, which is how the unsupported-filter case
            // above yields an empty group.
            foreach (var alarmSystemLearnedDevice in devices ?? Enumerable.Empty<AlarmSystemLearnedDeviceBo>())
            {
                var commandUrl = string.Format(CultureInfo.CurrentCulture, pageUrlsChildren, alarmSystemLearnedDevice.InovaId, alarmSystemLearnedDevice.RefCode, alarmSystemLearnedDevice.DeviceIndex, m_InstallationId);
                var commandNavigationRequest = new NavigationLink("MainConfigurationRegion", commandUrl);
                // Each child carries its personalized name, its device index and an anomaly flag
                // taken from the alarm system for that category and index.
                var commandNode = new HierarchicalNavigationLink(GetPersonnalizedName(treeviewNodeCategoryChildren, alarmSystemLearnedDevice.DeviceIndex), commandNavigationRequest, treeviewNodeCategoryChildren, alarmSystemLearnedDevice.DeviceIndex, GetAnomaly(treeviewNodeCategoryChildren, alarmSystemLearnedDevice.DeviceIndex))
                {
                    DeviceId = alarmSystemLearnedDevice.InovaId,
                    ModuleName = "AfterSalesServiceModule"
                };
                commandsNode.AddChild(commandNode);
            }

            // A group shows an anomaly whenever at least one of its devices does; with no children
            // it is false.
            commandsNode.IsInAnomaly = commandsNode.Children.Any(x => x.IsInAnomaly);
            return commandsNode;
        }

        /// <summary>
        /// Reads the anomaly state of one device from the found alarm system, but reports it only
        /// in connected mode, so offline every node shows no anomaly.
        /// </summary>
        private bool GetAnomaly(TreeViewNodeCategory category, int deviceIndex)
        {
            var anomaly = false;
            var alarmSystem = m_AlarmSystemFound as IAlarmSystemDeviceBo;
            if (alarmSystem != null)
            {
                // Categories not listed here, and any alarm system that is not an
                // IAlarmSystemDeviceBo, leave the flag false.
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
                }
            }

            return CheckIfIsConnectedMode() && anomaly;
        }

        private bool CheckIfIsConnectedMode()
        {
            // A defined communication type and an open connection are required.
            return m_CommunicationService != null && m_CommunicationService.Type != CommunicationType.None && m_CommunicationService.State == CommunicationState.Connected;
        }

        /// <summary>
        /// The installation root links to the installation synthesis view for the current
        /// installation id and takes the given name as shown.
        /// </summary>
        private HierarchicalNavigationLink CreateInstallationNode(string installationName)
        {
            var installationUrl = string.Format(CultureInfo.CurrentCulture, "InstallationSynthesisView?installationid={0}", m_InstallationId);
            var installationNavigationRequest = new NavigationLink("MainConfigurationRegion", installationUrl);
            var installationNode = new HierarchicalNavigationLink(installationName, installationNavigationRequest, TreeViewNodeCategory.Installation, false, string.Empty) { ModuleName = "AfterSalesServiceModule" };
            return installationNode;
        }

        /// <summary>
        /// Rebuilds the tree; the dispatcher runs the queued Clear, the Add queued inside the build
        /// and UpdateNames in that order, so old nodes are removed before the new root appears and
        /// names are set after it.
        /// </summary>
        private void UpdateData()
        {
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(FoundDevices.Clear));
            }

            // The installation lookup and the tree build run on the calling thread; only changes
            // to FoundDevices go through the dispatcher.
            var installationName = GetInstallationName();
            CreateHierarchicalNavigationLinkFromAlarmSystem(installationName);
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(UpdateNames));
            }
        }

        private void UpdateNames()
        {
            if (FoundDevices != null)
            {
                UpdateNamesCategories(FoundDevices);
            }
        }

        /// <summary>
        /// Walks the tree depth first, renaming each node before its children.
        /// </summary>
        private void UpdateNamesCategories(IEnumerable<HierarchicalNavigationLink> categories)
        {
            foreach (var category in categories)
            {
                UpdateName(category);
                if (category.Children.Count > 0)
                {
                    UpdateNamesCategories(category.Children);
                }
            }
        }

        /// <summary>
        /// Sets the localized default name for a node by category; per-device kinds append the
        /// device number in invariant culture, so a command with DeviceNumber 3 gets the Command
        /// text followed by " 3". Categories not listed, such as Installation, keep their current
        /// value.
        /// </summary>
        private void UpdateName(HierarchicalNavigationLink category)
        {
            switch (category.Category)
            {
                case TreeViewNodeCategory.AlarmSystem:
                    category.DefaultName = LocalizationStrings.AlarmSystem;
                    break;
                case TreeViewNodeCategory.Commands:
                    category.DefaultName = LocalizationStrings.Commands;
                    break;
                case TreeViewNodeCategory.Command:
                    category.DefaultName = LocalizationStrings.Command + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.Detectors:
                    category.DefaultName = LocalizationStrings.Detectors;
                    break;
                case TreeViewNodeCategory.Detector:
                    category.DefaultName = LocalizationStrings.Detector + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.Sirens:
                    category.DefaultName = LocalizationStrings.Sirens;
                    break;
                case TreeViewNodeCategory.Siren:
                    category.DefaultName = LocalizationStrings.Siren + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.Transmittors:
                    category.DefaultName = LocalizationStrings.Transmittors;
                    break;
                case TreeViewNodeCategory.Transmittor:
                    category.DefaultName = LocalizationStrings.Transmittor + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.Cameras:
                    category.DefaultName = LocalizationStrings.Cameras;
                    break;
                case TreeViewNodeCategory.Camera:
                    category.DefaultName = LocalizationStrings.Camera + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.RadioRelay:
                    category.DefaultName = LocalizationStrings.RadioRelay + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.Receptor:
                    category.DefaultName = LocalizationStrings.Receptor + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    break;
                case TreeViewNodeCategory.InputCard:
                    category.DefaultName = LocalizationStrings.InputCard;
                    break;
                case TreeViewNodeCategory.Plug:
                    // The plug label is rebuilt from the current plug state of the found alarm
                    // system.
                    category.DefaultName = GetPlugNavigationName();
                    break;
                case TreeViewNodeCategory.GenericTransceivers:
                    category.DefaultName = LocalizationStrings.RadioRelaysAndReceptors;
                    break;
                case TreeViewNodeCategory.ServiceCodeHandbadge:
                    category.DefaultName = LocalizationStrings.ServiceCodesHandbadge + " " + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    break;
            }
        }

        /// <summary>
        /// Looks up the installation by id and returns its name, or an empty string when the
        /// service returns null or no match.
        /// </summary>
        private string GetInstallationName()
        {
            var installations = m_InstallationService.FindByIds(new List<Guid> { m_InstallationId });
            if (installations != null && installations.Any())
            {
                return installations.First().Name;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the user-given name stored in the alarm system for one device, or an empty
        /// string for group and camera categories, for unlisted categories and when no
        /// IAlarmSystemDeviceBo is found.
        /// </summary>
        private string GetPersonnalizedName(TreeViewNodeCategory category, int deviceIndex)
        {
            var personnalizedName = string.Empty;
            var alarmSystem = m_AlarmSystemFound as IAlarmSystemDeviceBo;
            if (alarmSystem != null)
            {
                switch (category)
                {
                    case TreeViewNodeCategory.Commands:
                    case TreeViewNodeCategory.Detectors:
                    case TreeViewNodeCategory.Sirens:
                    case TreeViewNodeCategory.Transmittors:
                    case TreeViewNodeCategory.Cameras:
                    case TreeViewNodeCategory.Camera:
                        break;
                    case TreeViewNodeCategory.AlarmSystem:
                        personnalizedName = alarmSystem.NameAlarmSystem;
                        break;
                    case TreeViewNodeCategory.Receptor:
                        personnalizedName = alarmSystem.GetNameInorec(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Siren:
                        personnalizedName = alarmSystem.GetNameAlarm(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Command:
                        personnalizedName = alarmSystem.GetNameCommand(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Detector:
                        personnalizedName = alarmSystem.GetNameDetector(deviceIndex);
                        break;
                    case TreeViewNodeCategory.RadioRelay:
                        personnalizedName = alarmSystem.GetNameRelay(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Transmittor:
                        personnalizedName = alarmSystem.GetNameTransmittor(deviceIndex);
                        break;
                    case TreeViewNodeCategory.ServiceCodeHandbadge:
                        // Service code handbadges have no stored name, so the localized label plus
                        // the index is used instead.
                        personnalizedName = LocalizationStrings.ServiceCodesHandbadge + " " + deviceIndex.ToString(CultureInfo.InvariantCulture);
                        break;
                }
            }

            return personnalizedName;
        }

        /// <summary>
        /// Ends the event subscription and clears the token, so a later OnNavigatedTo subscribes
        /// again.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (m_DeviceNavigationRequestToken != null)
            {
                EventAggregator.GetEvent<DeviceNavigationRequestEvent>().Unsubscribe(m_DeviceNavigationRequestToken);
                m_DeviceNavigationRequestToken = null;
            }
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext != null)
            {
                Guid installationId;
                // A missing or unparsable installationid leaves installationId as Guid.Empty.
                Guid.TryParse(navigationContext.Parameters["installationid"], out installationId);
                // The tree is rebuilt only when the installation changes; returning to the same
                // installation keeps the existing nodes.
                if (installationId != m_InstallationId)
                {
                    m_InstallationId = installationId;
                    if (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem != null)
                    {
                        m_AlarmSystemFound = m_ConfigurationService.CurrentAlarmSystem;
                    }

                    UpdateData();
                }

                // Queued after any rebuild actions, so the default selection runs against the new
                // tree; it is requested on every navigation, not only after a rebuild.
                if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(NavigateToDefaultView));
                }
            }

            // Subscribed once; Cleanup unsubscribes the token.
            if (m_DeviceNavigationRequestToken == null)
            {
                m_DeviceNavigationRequestToken = EventAggregator.GetEvent<DeviceNavigationRequestEvent>().Subscribe(OnDeviceNavigationRequestEvent);
            }
        }

        /// <summary>
        /// Handles requests to select a device: Item1 is cast to a TreeViewNodeCategory and Item2
        /// is matched against node DeviceIds. Unknown devices and the node already selected are
        /// ignored.
        /// </summary>
        private void OnDeviceNavigationRequestEvent(Tuple<int, string> obj)
        {
            var node = GetLink((TreeViewNodeCategory)obj.Item1, obj.Item2);
            if (node != null && !node.Equals(SelectedDevice))
            {
                if (SelectedDevice != null)
                {
                    SelectedDevice.IsSelected = false;
                }

                // The parent is expanded so the newly selected node is visible in the tree.
                if (node.Parent != null)
                {
                    node.Parent.IsExpanded = true;
                }

                node.IsSelected = true;
                SelectedDevice = node;
            }
        }

        private HierarchicalNavigationLink GetLink(TreeViewNodeCategory category, string inovaId)
        {
            return GetLink(category, inovaId, FoundDevices);
        }

        /// <summary>
        /// Depth-first search that returns the first node, in tree order, whose DeviceId and
        /// category both match, or null when none does or inovaId is null.
        /// </summary>
        private HierarchicalNavigationLink GetLink(TreeViewNodeCategory category, string inovaId, IEnumerable<HierarchicalNavigationLink> parent)
        {
            foreach (var child in parent)
            {
                // The category must match too, because several nodes can share one DeviceId: the
                // control unit node and its plug node both carry the control unit address.
                if (child.DeviceId != null && inovaId != null && child.DeviceId == inovaId && child.Category == category)
                {
                    return child;
                }

                if (child.Children != null)
                {
                    var link = GetLink(category, inovaId, child.Children);
                    if (link != null)
                    {
                        return link;
                    }
                }
            }

            return null;
        }
    }
}
