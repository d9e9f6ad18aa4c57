/*
 * Builds and maintains the navigation tree for the system command settings of one installation,
 * exposed to the view as FoundDevices. When navigation brings a new installation id, it caches the
 * configuration service's current alarm system and rebuilds the tree. The tree has an installation
 * root, a receptor command child and, when an input card is connected, a relay command child.
 * While building, it creates any missing command channel records through the command channel
 * service. Every change to the collection is queued with Dispatcher.BeginInvoke, so clearing,
 * adding, renaming and default selection run in that order on the UI thread. Localized node names
 * are refreshed on culture change until Cleanup, which runs on navigating away, drops that
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.TreeView;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Linking X-Designer ViewModel")]
    public class SystemCommandMenuViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Injected services, null-checked in the constructor; the installation service supplies
        /// the root node name and the command channel service is read and written while building
        /// nodes.
        /// </summary>
        private IInstallationService m_InstallationService;
        private IConfigurationService m_ConfigurationService;
        private ICommandChannelService m_CommandChannelService;
        /// <summary>
        /// Alarm system snapshot taken when the installation id changes; while it is null the tree
        /// gets only the installation root.
        /// </summary>
        private AlarmSystemDeviceBo m_AlarmSystemFound;
        /// <summary>
        /// Token of the culture change subscription, kept so Cleanup can unsubscribe exactly this
        /// handler.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;

        private HierarchicalNavigationLink m_SelectedDevice;
        /// <summary>
        /// Continuation handed in by ConfirmNavigationRequest, invoked later from
        /// LeaveNavigationCallBack.
        /// </summary>
        private Action<bool> m_LeaveNavigationCallBack;

        /// <summary>
        /// Starts as Guid.Empty and is compared in OnNavigatedTo to decide whether to rebuild; a
        /// first navigation whose id does not parse also yields Guid.Empty, so no rebuild happens
        /// and the tree stays empty.
        /// </summary>
        private Guid m_InstallationId;

        /// <summary>
        /// Root level of the tree; after a rebuild it holds the single installation node, and it is
        /// only modified through dispatcher-queued actions.
        /// </summary>
        public IList<HierarchicalNavigationLink> FoundDevices { get; private set; }

        #region Properties

        public HierarchicalNavigationLink SelectedDevice
        {
            get { return m_SelectedDevice; }
            set
            {
                // Setting the same value again raises no PropertyChanged.
                if (m_SelectedDevice == value)
                    return;

                m_SelectedDevice = value;
                RaisePropertyChanged(() => SelectedDevice);
            }
        }

        #endregion

        public SystemCommandMenuViewModel(IInstallationService installationService, IConfigurationService configurationService, ICommandChannelService commandChannelService)
        {
            FoundDevices = new ObservableCollection<HierarchicalNavigationLink>();

            // Each guard logs the problem before throwing, so a failed resolution leaves a trace
            // in the log.
            if (installationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'installationService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }

            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                throw new ArgumentNullException("configurationService", message);
            }

            if (commandChannelService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'commandChannelService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                throw new ArgumentNullException("commandChannelService", message);
            }

            m_InstallationService = installationService;
            m_ConfigurationService = configurationService;
            m_CommandChannelService = commandChannelService;

            // This subscription is made only here, so once Cleanup removes it, navigating back to
            // this view does not restore it.
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
        }

        /// <summary>
        /// Before leaving, the main configuration region is sent to an "UnknownPage" view; the
        /// stored continuation is answered once that navigation replies.
        /// </summary>
        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            m_LeaveNavigationCallBack = continuationCallback;
            SendRelativeNavigationRequest("MainConfigurationRegion", "UnknownPage", LeaveNavigationCallBack);
        }

        /// <summary>
        /// Callback on navigation response
        /// </summary>
        /// <param name="navigationResult">NavigationResult</param>
        private void LeaveNavigationCallBack(NavigationResult navigationResult)
        {
            // The NavigationResult is ignored and true is always passed, so leaving is never
            // vetoed, even if the region navigation failed.
            if (m_LeaveNavigationCallBack != null)
                m_LeaveNavigationCallBack(true);
        }

        /// <summary>
        /// On navigated to
        /// </summary>
        /// <param name="navigationContext">NavigationContext</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A null context leaves the tree, cache and selection untouched.
            if (navigationContext != null)
            {
                Guid installationId;

                // The TryParse result is ignored: a missing or malformed "installationid" leaves
                // installationId at Guid.Empty.
                Guid.TryParse(navigationContext.Parameters["installationid"], out installationId);

                // Returning to the same installation keeps the existing tree and cached alarm
                // system; only a different id triggers the rebuild and channel creation.
                if (installationId != m_InstallationId)
                {
                    m_InstallationId = installationId;

                    // When the service has no current alarm system, the previously cached value
                    // stays in place.
                    if (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem != null)
                    {
                        m_AlarmSystemFound = m_ConfigurationService.CurrentAlarmSystem;
                    }

                    UpdateData();
                }

                // Queued after the work UpdateData queues, so with equal dispatcher priority it
                // runs once the new root has been added; it runs on every navigation, rebuilt or
                // not.
                if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(NavigateToDefaultView));
                }
            }
        }

        /// <summary>
        /// Called when the implementer is being navigated away from.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Cleanup unsubscribes from culture changes.
            base.OnNavigatedFrom(navigationContext);

            Cleanup();
        }

        private void NavigateToDefaultView()
        {
            // Only the first root is selected, which after a rebuild is the installation node;
            // IsSelected drives the tree view while SelectedDevice updates bindings.
            if (FoundDevices != null && FoundDevices.Count > 0)
            {
                HierarchicalNavigationLink first = FoundDevices.FirstOrDefault();
                if (first != null)
                {
                    first.IsSelected = true;

                    SelectedDevice = first;
                }
            }
        }

        private void UpdateData()
        {
            // The clear is queued before CreateHierarchicalNavigationLinks queues its add, so the
            // old root is removed before the new one appears; without an Application nothing is
            // queued, yet channel records are still created.
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(
                                             () =>
                                             {
                                                 FoundDevices.Clear();
                                             }));
            }

            // Runs synchronously on the calling thread, including the service lookups and any
            // channel creation.
            CreateHierarchicalNavigationLinks();

            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                // Renaming is queued last so it sees the newly added nodes.
                Application.Current.Dispatcher.BeginInvoke(new Action(UpdateNames));
            }
        }

        private void CreateHierarchicalNavigationLinks()
        {
            // The root is always built, even without an alarm system, and it is added to
            // FoundDevices only at the end so its children are in place first.
            HierarchicalNavigationLink installationNode = CreateInstallationNode();

            // The receptor node is added before the relay node, which fixes their order under the
            // root.
            if (m_AlarmSystemFound != null)
            {
                CreateReceptorCommandNode(installationNode);

                if (m_AlarmSystemFound.IsInputCardConnected)
                {
                    CreateRelayCommandNode(installationNode);
                }
            }

            // The add goes through the dispatcher because FoundDevices is bound to the view.
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(
                                             () =>
                                             {
                                                 FoundDevices.Add(installationNode);
                                             }));
            }
        }

        private void CreateRelayCommandNode(HierarchicalNavigationLink parentLink)
        {
            // The relay view is addressed by the first input card device's id; with no input card
            // devices the parameter is empty.
            string inovaId = string.Empty;
            if (m_AlarmSystemFound != null && m_AlarmSystemFound.InputCardDevices != null && m_AlarmSystemFound.InputCardDevices.Any())
            {
                inovaId = m_AlarmSystemFound.InputCardDevices.First().InovaId;
            }

            // For example, with no input card devices and the Relay enum value this gives
            // "CommandRelayContentView?addressinova=&typecommanddevice=Relay", since string.Format
            // writes the enum by its name.
            string parameter = string.Format("CommandRelayContentView?addressinova={0}&typecommanddevice={1}", inovaId, TypeCommandDevice.Relay);

            var navigationLink = new NavigationLink("MainConfigurationRegion", parameter);

            var relayLink = new HierarchicalNavigationLink(SystemCommandResources.RelayCommandNode,
                                                           navigationLink,
                                                           TreeViewNodeCategory.RelayCommand, false, string.Empty);

            #region Creation of the absent relay link

            // Guarantees Relay1 and Relay2 channel records exist for the Relay device type of this
            // installation; missing ones are stored with an empty name and the current time, and
            // lstCommands is dereferenced without a null check.
            IList<CommandChannelBo> lstCommands = m_CommandChannelService.FindByInstallationIdAndTypeCommandDevice(m_InstallationId, TypeCommandDevice.Relay);

            CommandChannelBo commandChannelRelay1 = lstCommands.FirstOrDefault(x => x.TypeCommandChannel == TypeCommandChannel.Relay1);
            if (commandChannelRelay1 == null)
            {
                commandChannelRelay1 = new CommandChannelBo(m_InstallationId,
                                                       TypeCommandDevice.Relay,
                                                       TypeCommandChannel.Relay1,
                                                       string.Empty,
                                                       DateTime.Now);
                m_CommandChannelService.Add(commandChannelRelay1);
            }

            CommandChannelBo commandChannelRelay2 = lstCommands.FirstOrDefault(x => x.TypeCommandChannel == TypeCommandChannel.Relay2);
            if (commandChannelRelay2 == null)
            {
                commandChannelRelay2 = new CommandChannelBo(m_InstallationId,
                                                       TypeCommandDevice.Relay,
                                                       TypeCommandChannel.Relay2,
                                                       string.Empty,
                                                       DateTime.Now);
                m_CommandChannelService.Add(commandChannelRelay2);
            }
            #endregion

            // The relay node is attached only after its channel records have been ensured.
            AddLinkInNode(parentLink, relayLink);
        }

        private void CreateReceptorCommandNode(HierarchicalNavigationLink parentLink)
        {
            // Unlike the relay view, the receptor view is addressed by installation id.
            string parameter = string.Format("CommandReceptorContentView?installationid={0}&typecommanddevice={1}", m_InstallationId, TypeCommandDevice.CommandReceptor);

            var navigationLink = new NavigationLink("MainConfigurationRegion", parameter);

            var receptorLink = new HierarchicalNavigationLink(SystemCommandResources.ReceptorCommandNode,
                                                              navigationLink,
                                                              TreeViewNodeCategory.ReceptorCommand, false, string.Empty);

            AddLinkInNode(parentLink, receptorLink);

            #region Creation of the absent links
            // Guarantees five channel records for the CommandReceptor device type: Light and
            // Relay1 to Relay4, each created with an empty name and the current time when absent.
            IList<CommandChannelBo> lstCommands = m_CommandChannelService.FindByInstallationIdAndTypeCommandDevice(m_InstallationId, TypeCommandDevice.CommandReceptor);

            CommandChannelBo commandChannelLight = lstCommands.FirstOrDefault(x => x.TypeCommandChannel == TypeCommandChannel.Light);

            if (commandChannelLight == null)
            {
                commandChannelLight = new CommandChannelBo(m_InstallationId,
                                                       TypeCommandDevice.CommandReceptor,
                                                       TypeCommandChannel.Light,
                                                       string.Empty,
                                                       DateTime.Now);
                m_CommandChannelService.Add(commandChannelLight);
            }

            CommandChannelBo commandChannelRelay1 = lstCommands.FirstOrDefault(x => x.TypeCommandChannel == TypeCommandChannel.Relay1);
            if (commandChannelRelay1 == null)
            {
                commandChannelRelay1 = new CommandChannelBo(m_InstallationId,
                                                       TypeCommandDevice.CommandReceptor,
                                                       TypeCommandChannel.Relay1,
                                                       string.Empty,
                                                       DateTime.Now);
                m_CommandChannelService.Add(commandChannelRelay1);
            }

            CommandChannelBo commandChannelRelay2 = lstCommands.FirstOrDefault(x => x.TypeCommandChannel == TypeCommandChannel.Relay2);
            if (commandChannelRelay2 == null)
            {
                commandChannelRelay2 = new CommandChannelBo(m_InstallationId,
                                                       TypeCommandDevice.CommandReceptor,
                                                       TypeCommandChannel.Relay2,
                                                       string.Empty,
                                                       DateTime.Now);
                m_CommandChannelService.Add(commandChannelRelay2);
            }

            CommandChannelBo commandChannelRelay3 = lstCommands.FirstOrDefault(x => x.TypeCommandChannel == TypeCommandChannel.Relay3);
            if (commandChannelRelay3 == null)
            {
                commandChannelRelay3 = new CommandChannelBo(m_InstallationId,
                                                       TypeCommandDevice.CommandReceptor,
                                                       TypeCommandChannel.Relay3,
                                                       string.Empty,
                                                       DateTime.Now);
                m_CommandChannelService.Add(commandChannelRelay3);
            }

            CommandChannelBo commandChannelRelay4 = lstCommands.FirstOrDefault(x => x.TypeCommandChannel == TypeCommandChannel.Relay4);
            if (commandChannelRelay4 == null)
            {
                commandChannelRelay4 = new CommandChannelBo(m_InstallationId,
                                                       TypeCommandDevice.CommandReceptor,
                                                       TypeCommandChannel.Relay4,
                                                       string.Empty,
                                                       DateTime.Now);
                m_CommandChannelService.Add(commandChannelRelay4);
            }
            #endregion
        }

        private HierarchicalNavigationLink CreateInstallationNode()
        {
            // Selecting the root opens CommandSystemContentView in the main configuration region.
            var navigationLink = new NavigationLink("MainConfigurationRegion", "CommandSystemContentView");

            return new HierarchicalNavigationLink(GetInstallationName(),
                                                  navigationLink,
                                                  TreeViewNodeCategory.Installation, false, string.Empty);
        }

        private string GetInstallationName()
        {
            // Looks up only the current installation id; the first match supplies the name, and no
            // match gives an empty display name.
            IList<InstallationBo> lstInstallations = m_InstallationService.FindByIds(new List<Guid> { m_InstallationId });

            if (lstInstallations != null && lstInstallations.Any())
                return lstInstallations.First().Name;

            return string.Empty;
        }    
        
        /// <summary>
        /// Permet d'ajouter un lien dans un noeud spécifique
        /// </summary>
        private void AddLinkInNode(HierarchicalNavigationLink installationNode, HierarchicalNavigationLink navigationLink)
        {
            // A null child is skipped; installationNode itself is not checked.
            if (navigationLink != null)
                installationNode.AddChild(navigationLink);
        }

        /// <summary>
        /// Mise à jour des noms des catégories qui ont un nom 'en dur'
        /// </summary>
        private void UpdateNames()
        {
            // Walks the whole tree, replacing the display names of known categories with the
            // current resource strings; called after a rebuild and on culture change.
            if (FoundDevices != null)
            {
                UpdateNamesCategories(FoundDevices);
            }
        }

        private void UpdateNamesCategories(IEnumerable<HierarchicalNavigationLink> categories)
        {
            foreach (HierarchicalNavigationLink category in categories)
            {
                UpdateName(category);
                // Depth-first recursion, so nested nodes at any level are renamed too.
                if (category.Children.Count > 0)
                {
                    UpdateNamesCategories(category.Children);
                }
            }
        }

        private void UpdateName(HierarchicalNavigationLink category)
        {
            // The installation category has no case, so the root keeps the installation name from
            // GetInstallationName.
            switch (category.Category)
            {
                case TreeViewNodeCategory.ReceptorCommand:
                    category.DefaultName = SystemCommandResources.ReceptorCommandNode;
                    break;
                case TreeViewNodeCategory.LightReceptorCommand:
                    category.DefaultName = SystemCommandResources.LightReceptorCommandNode;
                    break;
                case TreeViewNodeCategory.Relay1ReceptorCommand:
                    category.DefaultName = SystemCommandResources.Relay1ReceptorCommandNode;
                    break;
                case TreeViewNodeCategory.Relay2ReceptorCommand:
                    category.DefaultName = SystemCommandResources.Relay2ReceptorCommandNode;
                    break;
                case TreeViewNodeCategory.Relay3ReceptorCommand:
                    category.DefaultName = SystemCommandResources.Relay3ReceptorCommandNode;
                    break;
                case TreeViewNodeCategory.Relay4ReceptorCommand:
                    category.DefaultName = SystemCommandResources.Relay4ReceptorCommandNode;
                    break;
                case TreeViewNodeCategory.RelayCommand:
                    category.DefaultName = SystemCommandResources.RelayCommandNode;
                    break;
            }
        }

        #region BrarorenViewModelBase implementation

        /// <summary>
        /// Cleanup
        /// </summary>
        public override void Cleanup()
        {
            // Base cleanup runs first, then the culture subscription is removed when a token
            // exists.
            base.Cleanup();

            if (m_LanguageChangedToken != null)
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
        }

        #endregion

        #region GetLink

        /// <summary>
        /// Gets the link.
        /// </summary>
        /// <param name="typeCommandChannel">Type of the command channel.</param>
        /// <param name="parent">The parent.</param>
        /// <returns></returns>
        private HierarchicalNavigationLink GetLink(TypeCommandChannel typeCommandChannel, IEnumerable<HierarchicalNavigationLink> parent)
        {
            // Channel types map to the receptor sub-node categories before searching the given
            // nodes.
            return GetLink(ConvertTypeCommandChannelToTreeViewNodeCategory(typeCommandChannel), parent);
        }

        /// <summary>
        /// Converts the type of the command channel to tree view node category.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        private TreeViewNodeCategory ConvertTypeCommandChannelToTreeViewNodeCategory(TypeCommandChannel type)
        {
            // Unlisted channel types fall back to the Light category.
            switch (type)
            {
                case TypeCommandChannel.Light:
                    return TreeViewNodeCategory.LightReceptorCommand;
                case TypeCommandChannel.Relay1:
                    return TreeViewNodeCategory.Relay1ReceptorCommand;
                case TypeCommandChannel.Relay2:
                    return TreeViewNodeCategory.Relay2ReceptorCommand;
                case TypeCommandChannel.Relay3:
                    return TreeViewNodeCategory.Relay3ReceptorCommand;
                case TypeCommandChannel.Relay4:
                    return TreeViewNodeCategory.Relay4ReceptorCommand;
                default:
                    return TreeViewNodeCategory.LightReceptorCommand;
            }
        }

        /// <summary>
        /// Gets the link.
        /// </summary>
        /// <param name="typeCommandDevice">Type of the command device.</param>
        /// <returns></returns>
        private HierarchicalNavigationLink GetLink(TypeCommandDevice typeCommandDevice)
        {
            // Device-level lookups search from the roots in FoundDevices.
            return GetLink(ConvertTypeCommandDeviceToTreeViewNodeCategory(typeCommandDevice), FoundDevices);
        }

        /// <summary>
        /// Converts the type of the command device to tree view node category.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        private TreeViewNodeCategory ConvertTypeCommandDeviceToTreeViewNodeCategory(TypeCommandDevice type)
        {
            // Unlisted device types fall back to the receptor command category.
            switch (type)
            {
                case TypeCommandDevice.CommandReceptor:
                    return TreeViewNodeCategory.ReceptorCommand;
                case TypeCommandDevice.Relay:
                    return TreeViewNodeCategory.RelayCommand;
                default:
                    return TreeViewNodeCategory.ReceptorCommand;
            }
        }

        /// <summary>
        /// Pre-order depth-first search that returns the first node whose category matches, or null
        /// when none does.
        /// </summary>
        private HierarchicalNavigationLink GetLink(TreeViewNodeCategory type, IEnumerable<HierarchicalNavigationLink> parent)
        {
            // For example, searching RelayCommand from FoundDevices: the installation root does
            // not match, so its children are searched; the receptor node and its children are
            // checked first, then the relay node matches and is returned.
            foreach (HierarchicalNavigationLink navLink in parent)
            {
                if (navLink.Category == type)
                {
                    return navLink;
                }
                // A child result is returned only when non-null, so a miss in one branch lets the
                // loop try the next sibling.
                if (navLink.Children != null)
                {
                    HierarchicalNavigationLink link = GetLink(type, navLink.Children);
                    if (link != null)
                    {
                        return link;
                    }
                }
            }
            return null;
        }

        #endregion

        #region Events

        /// <summary>
        /// On language changed
        /// </summary>
        /// <param name="cultureInfo">Culture Info</param>
        private void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Runs on the publishing thread, since Subscribe without options delivers there, and
            // only renames existing nodes without rebuilding the tree.
            UpdateNames();
        }

        /// <summary>
        /// Events permettant de mettre à jour les Personalized names dans le menu en fonction de ce qui a été saisi
        /// </summary>
        /// <param name="commandChannel"></param>
        private void OnCommandChannelChangedEvent(Tuple<TypeCommandChannel, TypeCommandDevice> commandChannel)
        {
            
            // Item2 is the device type, used to find the top-level device node; Item1 is the
            // channel type, searched only beneath that node.
            HierarchicalNavigationLink link = GetLink(commandChannel.Item2);

            if (link != null)
            {
                HierarchicalNavigationLink subLink = GetLink(commandChannel.Item1, new List<HierarchicalNavigationLink> { link});
                if (subLink != null)
                {
                    // Re-reads the stored channel record to copy its name onto the menu node; when
                    // no record matches, the node keeps its current personalized name.
                    CommandChannelBo commandChannelBo = m_CommandChannelService.FindByInstallationIdAndTypeCommandDevice(m_InstallationId, commandChannel.Item2).FirstOrDefault(x=> x.TypeCommandChannel == commandChannel.Item1);
                    if(commandChannelBo != null)
                        subLink.PersonnalizedName = commandChannelBo.Name;
                }
            }
        }

        #endregion
    }
}
