namespace Braroren.Security.TwinLoad.Modules.EventLog.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Core.ViewModels.TreeView;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Infrastructure.Events;
    using Braroren.Security.TwinLoad.Localization;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// Builds the event log navigation tree. It holds the current alarm panel node and one node for
    /// each learned transmitter whose catalog product has memory areas. It also keeps the node
    /// names in step with the UI culture.
    /// </summary>
    public class EventLogMenuViewModel : BrarorenViewModelBase
    {
        #region Variables

        /// <summary> The configuration service. /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary> The device catalog service. /// </summary>
        private IDeviceCatalogService m_DeviceCatalogService;

        /// <summary> The alarm system found. </summary>
        private AlarmSystemDeviceBo m_AlarmSystemFound;

        /// <summary> The language changed token. /// </summary>
        private SubscriptionToken m_LanguageChangedToken;

        /// <summary> The selected device. </summary>
        private HierarchicalNavigationLink m_SelectedDevice;

        /// <summary> The leave navigation call back. </summary>
        private Action<bool> m_LeaveNavigationCallBack;

        #endregion

        /// <summary> Type of the device has no memory area. </summary>
        private int DEVICE_TYPE_HAS_NO_MEMORY_AREAS;

        #region Properties

        /// <summary> Gets the found devices. /// </summary>
        public IList<HierarchicalNavigationLink> FoundDevices { get; private set; }

        /// <summary> Gets or sets the selected device. </summary>
        public HierarchicalNavigationLink SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }

            set
            {
                // Setting the same node again raises no change notification.
                if (m_SelectedDevice == value)
                {
                    return;
                }

                m_SelectedDevice = value;
                this.RaisePropertyChanged(() => this.SelectedDevice);
            }
        }

        #endregion

        #region Constructor

        /// <summary> Initializes a new instance of the EventLogMenuViewModel class. </summary>
        /// <param name="configurationService"> The configuration service. </param>
        /// <param name="deviceCatalogService"> The device catalog service. </param>
        public EventLogMenuViewModel(IConfigurationService configurationService, IDeviceCatalogService deviceCatalogService)
        {
            // The collection is created before the argument checks, so it exists even while the
            // constructor is throwing.
            this.FoundDevices = new ObservableCollection<HierarchicalNavigationLink>();

            if (configurationService == null)
            {
                var errorMessage = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                this.Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("configurationService", errorMessage);
            }

            m_ConfigurationService = configurationService;

            if (deviceCatalogService == null)
            {
                var errorMessage = this.GetType().Name + " - Constructor - The parameter 'deviceCatalogService' is null.";
                this.Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("deviceCatalogService", errorMessage);
            }

            m_DeviceCatalogService = deviceCatalogService;

            // The token is kept so Cleanup can unsubscribe. Without that, the aggregator would
            // keep calling OnCultureInfoChangedEvent.
            m_LanguageChangedToken = this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(this.OnCultureInfoChangedEvent);
        }

        #endregion

        #region ConfirmNavigationRequest

        /// <summary> Confirms if navigation request could be approved. </summary>
        /// <param name="navigationContext"> The navigation context. /// </param>
        /// <param name="continuationCallback"> The continuation callback. /// </param>
        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Leaving always clears the content region first, by navigating it to "UnknownPage".
            // The stored callback then approves the original request.
            m_LeaveNavigationCallBack = continuationCallback;
            this.SendRelativeNavigationRequest("MainConfigurationRegion", "UnknownPage", this.LeaveNavigationCallBack);
        }

        /// <summary> Leaves the navigation call back. </summary>
        /// <param name="navigationResult"> The navigation result. /// </param>
        private void LeaveNavigationCallBack(NavigationResult navigationResult)
        {
            // The navigation result is ignored. The original request is approved with true
            // whatever the region navigation returned.
            if (m_LeaveNavigationCallBack != null)
            {
                m_LeaveNavigationCallBack(true);
            }
        }

        #endregion

        #region OnNavigatedTo

        /// <summary> Called when [navigated to]. </summary>
        /// <param name="navigationContext"> The navigation context. </param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext != null)
            {
                // If no current alarm system is available, the node from the previous visit is
                // kept. That node may be null.
                if (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem != null)
                {
                    m_AlarmSystemFound = m_ConfigurationService.CurrentAlarmSystem;
                }

                this.UpdateData();

                if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    // This is queued after the clear, add and rename work that UpdateData queues.
                    // It therefore runs once the nodes are in FoundDevices.
                    Application.Current.Dispatcher.BeginInvoke(new Action(this.NavigateToDefaultView), null);
                }
            }
        }
        #endregion

        #region OnNavigatedFrom

        /// <summary> Called when [navigated from]. </summary>
        /// <param name="navigationContext"> The navigation context.</param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);

            Cleanup();
        }
        #endregion

        #region Private methods

        /// <summary> Navigates to the default view. </summary>
        private void NavigateToDefaultView()
        {
            // Selects the first AlarmSystem node, which is the alarm panel node when one exists.
            // Transmitter nodes are Transmittor and are never picked here.
            if (this.FoundDevices != null && this.FoundDevices.Count > 0)
            {
                var deviceSelected = this.FoundDevices
                    .FirstOrDefault(
                        d => d.Category == TreeViewNodeCategory.AlarmSystem);

                if (deviceSelected != null)
                {
                    deviceSelected.IsSelected = true;
                    this.SelectedDevice = deviceSelected;
                }
            }
        }

        /// <summary> Updates the data. </summary>
        private void UpdateData()
        {
            // The clear, the adds queued by CreateHierarchicalNavigationLinks and UpdateNames are
            // all posted to the same dispatcher with the same priority. They run in that order, so
            // old nodes are gone before new ones arrive and names apply to the new set.
            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => this.FoundDevices.Clear()), null);
            }

            this.CreateHierarchicalNavigationLinks();

            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(this.UpdateNames), null);
            }
        }

        /// <summary> Creates the hierarchical navigation links. </summary>
        private void CreateHierarchicalNavigationLinks()
        {
            // Nodes are built into a local list and added to the bound collection only on the UI
            // thread. The observable collection is therefore never changed from here directly.
            var links = new List<HierarchicalNavigationLink>();

            // With no alarm system, nothing is added after the queued clear, and the tree ends up
            // empty.
            if (m_AlarmSystemFound != null)
            {
                var alarmSystemNode = this.CreateAlarmSystemNode(m_AlarmSystemFound);
                if (alarmSystemNode != null)
                {
                    links.Add(alarmSystemNode);
                }

                IList<AlarmSystemLearnedDeviceBo> areaTransmitters = new List<AlarmSystemLearnedDeviceBo>();
                foreach (var transmittorValue in m_AlarmSystemFound.TransmittorDevices)
                {
                    // Slots with ref code 0 are skipped without a catalog lookup. A ref code
                    // unknown to the catalog also leaves the transmitter out.
                    if (transmittorValue.RefCode != 0)
                    {
                        ProductXmlBo productFound = m_DeviceCatalogService.GetProduct(transmittorValue.RefCode);
                        if (productFound != null && productFound.ProductType != DEVICE_TYPE_HAS_NO_MEMORY_AREAS)
                        {
                            areaTransmitters.Add(transmittorValue);
                        }
                    }
                }

                // Example: InovaId "12", type TT and ref code 5 give
                // "EventLogContentView?addressinova=12&devicetype=TT&devicerefcode=5".
                var devicesNodes = CreateDevicesNodes(areaTransmitters, TreeViewNodeCategory.Transmittor, TypeDevice.TT, "EventLogContentView?addressinova={0}&devicetype={1}&devicerefcode={2}");
                if (devicesNodes != null && devicesNodes.Count > 0)
                {
                    devicesNodes.ToList().ForEach(links.Add);
                }
            }

            if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => links.ToList().ForEach(x => this.FoundDevices.Add(x))), null);
            }
        }

        /// <summary> Creates the alarm system node. </summary>
        /// <param name="alarmSystem"> The alarm system.</param>
        /// <returns> A HierarchicalNavigationLink. </returns>
        private HierarchicalNavigationLink CreateAlarmSystemNode(AlarmSystemDeviceBo alarmSystem)
        {
            // Uses the same query layout as the transmitter nodes. The only differences are that
            // devicetype is AlarmSystem and the values come from the panel itself.
            var link = string.Format(CultureInfo.CurrentCulture, "EventLogContentView?addressinova={0}&devicetype={1}&devicerefcode={2}", alarmSystem.AddressInova, TypeDevice.AlarmSystem, alarmSystem.RefCode);

            var alarmSystemLink = new NavigationLink("MainConfigurationRegion", link);

            // Index -1 marks the panel node. Its DeviceId comes from the field m_AlarmSystemFound,
            // not from the parameter, and the two are the same object when called from
            // CreateHierarchicalNavigationLinks.
            return new HierarchicalNavigationLink(this.GetPersonnalizedName(TreeViewNodeCategory.AlarmSystem, -1), alarmSystemLink, TreeViewNodeCategory.AlarmSystem, -1, false) { DeviceId = m_AlarmSystemFound.AddressInova };
        }

        /// <summary> Creates the devices nodes. </summary>
        /// <param name="devices"> The devices. </param>
        /// <param name="treeViewNodeCategory"> The tree view node category. </param>
        /// <param name="type"> The type.</param>
        /// <param name="pageUrls"> The pages Urls.</param>
        /// <returns> The hierarchical navigation link. </returns>
        private IList<HierarchicalNavigationLink> CreateDevicesNodes(IEnumerable<AlarmSystemLearnedDeviceBo> devices, TreeViewNodeCategory treeViewNodeCategory, TypeDevice type, string pageUrls)
        {
            var deviceNodes = new List<HierarchicalNavigationLink>();

            foreach (var device in devices)
            {
                var link = string.Format(
                    CultureInfo.CurrentCulture,
                    pageUrls,
                    device.InovaId,
                    type,
                    device.RefCode);

                var navigationLink = new NavigationLink("MainConfigurationRegion", link);

                // The device index is used both for the custom name lookup and as the node's
                // device number. That number is what UpdateName shows, for example "Transmittor 3"
                // when the index is 3.
                var deviceNode = new HierarchicalNavigationLink(this.GetPersonnalizedName(treeViewNodeCategory, device.DeviceIndex), navigationLink, treeViewNodeCategory, device.DeviceIndex, false) { DeviceId = device.InovaId };
                deviceNodes.Add(deviceNode);
            }

            return deviceNodes;
        }

        /// <summary> Gets the personnalized name. </summary>
        /// <param name="category"> The category. </param>
        /// <param name="deviceIndex"> Index of the device. </param>
        /// <returns> The personnalized name. </returns>
        private string GetPersonnalizedName(TreeViewNodeCategory category, int deviceIndex)
        {
            // Returns an empty string when the current alarm system is not an
            // IAlarmSystemDeviceBo. Categories other than AlarmSystem and Transmittor also get an empty
            // string.
            string name = string.Empty;
            var alarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
            if (alarmSystem != null)
            {
                switch (category)
                {
                    case TreeViewNodeCategory.AlarmSystem:
                        name = alarmSystem.NameAlarmSystem;
                        break;
                    case TreeViewNodeCategory.Transmittor:
                        name = alarmSystem.GetNameTransmittor(deviceIndex);
                        break;
                }
            }

            return name;
        }

        /// <summary> Updates the names. </summary>
        private void UpdateNames()
        {
            // Runs on the UI thread. It is queued from UpdateData, and the culture-change handler
            // calls it as well.
            if (this.FoundDevices != null)
            {
                this.UpdateNamesCategories(this.FoundDevices);
            }
        }

        /// <summary> Updates the names categories. </summary>
        /// <param name="categories"> The categories. /// </param>
        private void UpdateNamesCategories(IEnumerable<HierarchicalNavigationLink> categories)
        {
            foreach (var category in categories)
            {
                this.UpdateName(category);

                // Recurses through child nodes. The nodes built in this class have no children of
                // their own, so each call handles a single level.
                if (category.Children.Count > 0)
                {
                    this.UpdateNamesCategories(category.Children);
                }
            }
        }

        /// <summary> Updates the name. </summary>
        /// <param name="category"> The category. </param>
        private void UpdateName(HierarchicalNavigationLink category)
        {
            // Only DefaultName is rewritten in the current culture. The custom names given to the
            // constructor are left unchanged.
            switch (category.Category)
            {
                case TreeViewNodeCategory.AlarmSystem:
                    category.DefaultName = LocalizationStrings.AlarmSystem;
                    break;

                case TreeViewNodeCategory.Transmittors:
                    category.DefaultName = LocalizationStrings.Transmittors;
                    break;

                case TreeViewNodeCategory.Transmittor:
                    // The number is formatted with the invariant culture, so the digits stay the
                    // same whatever language is selected.
                    category.DefaultName = LocalizationStrings.Transmittor + ' ' + category.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    break;
            }
        }

        #endregion

        #region IRegionMemberLifetime

        /// <summary> Perform cleanup before navigating away. </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // nullify references and clean up.
            if (m_LanguageChangedToken != null)
            {
                // Unsubscribing here stops culture changes from reaching this view model after it
                // has navigated away.
                this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
        }
        #endregion

        #region Handlers

        /// <summary> Executes the on culture information changed event action. </summary>
        /// <param name="cultureInfo"> Information describing the culture. /// </param>
        private void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            this.UpdateNames();
        }
        #endregion
    }
}
