/*
 * Drives the alarm system device page. On navigation it asks the loading service to load the
 * device at the given AddressInova, and the completion callback builds the page from the
 * configuration service's current alarm system. That build resolves one sub view model per section
 * from the container, initializes each with the device or installation id, and adds most of them
 * to Tabs. Edits in the subscribed children flow through OnValueChanged, which publishes a
 * DeviceUpdatedEvent and marks the page edited. Cleanup detaches and releases the children, and
 * SetAsPrintableViewModel runs the same build in printing mode without asking the loading service
 * for anything.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using Telerik.Windows.Controls.GridView;

using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// Class of the view model of the alarm system device.
    /// </summary>
    public class AlarmSystemViewModel : CommonDeviceGenericViewModel
    {
        /// <summary>
        /// Installation Id.
        /// </summary>
        private Guid m_InstallationId;

        /// <summary>
        /// Loading.
        /// </summary>
        private LoadingDevice m_Loading;

        /// <summary>
        /// Service to get and load the device.
        /// </summary>
        private ILoadingService m_LoadingService;

        /// <summary>
        /// Configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Alarm System Device.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        /// <summary>
        /// Alarm system informations viewmodel
        /// </summary>
        private AlarmSystemInformationsViewModel m_AlarmSystemInformations;

        /// <summary>
        /// Alarm system status viewmodel
        /// </summary>
        private AlarmSystemStatusViewModel m_AlarmSystemStatus;

        /// <summary>
        /// General Alarm System viewmodel
        /// </summary>
        private GeneralAlarmSystemViewModel m_GeneralAlarmSystem;

        /// <summary>
        /// Siren Alarm System viewmodel
        /// </summary>
        private SirenAlarmSystemViewModel m_SirenAlarmSystem;

        /// <summary>
        /// Notification Alarm System viewmodel
        /// </summary>
        private NotificationAlarmSystemViewModel m_NotificationAlarmSystem;

        /// <summary>
        /// Alarm System Codes viewmodel
        /// </summary>
        private AlarmSystemCodesViewModel m_AlarmSystemCodes;

        /// <summary>
        /// Function Keys viewmodel
        /// </summary>
        private FunctionKeysViewModel m_FunctionKeys;

        /// <summary>
        /// Automatic On and Off viewmodel
        /// </summary>
        private AutomaticOnOffViewModel m_AutomaticOnOff;

        /// <summary>
        /// Gets or sets the status loading
        /// </summary>
        public LoadingDevice Loading
        {
            get { return this.m_Loading; }
            set
            {
                // Only a different value is stored and announced, so assigning the current state
                // again raises no PropertyChanged; every sub view model property below follows
                // this same compare, store and notify pattern.
                if (this.m_Loading != value)
                {
                    this.m_Loading = value;
                    RaisePropertyChanged(() => Loading);
                }
            }
        }

        /// <summary>
        /// Gets or sets the alarm system informations viewmodel.
        /// </summary>
        public AlarmSystemInformationsViewModel AlarmSystemInformations
        {
            get { return this.m_AlarmSystemInformations; }
            set
            {
                if (this.m_AlarmSystemInformations != value)
                {
                    this.m_AlarmSystemInformations = value;
                    RaisePropertyChanged(() => AlarmSystemInformations);
                }
            }
        }

        /// <summary>
        /// Gets or sets the alarm system status viewmodel.
        /// </summary>
        public AlarmSystemStatusViewModel AlarmSystemStatus
        {
            get { return this.m_AlarmSystemStatus; }
            set
            {
                if (this.m_AlarmSystemStatus != value)
                {
                    this.m_AlarmSystemStatus = value;
                    RaisePropertyChanged(() => AlarmSystemStatus);
                }
            }
        }

        /// <summary>
        /// Gets or sets the general alarm system viewmodel.
        /// </summary>
        public GeneralAlarmSystemViewModel GeneralAlarmSystem
        {
            get { return this.m_GeneralAlarmSystem; }
            set
            {
                if (this.m_GeneralAlarmSystem != value)
                {
                    this.m_GeneralAlarmSystem = value;
                    RaisePropertyChanged(() => GeneralAlarmSystem);
                }
            }
        }

        /// <summary>
        /// Gets or sets the siren alarm system viewmodel.
        /// </summary>
        public SirenAlarmSystemViewModel SirenAlarmSystem
        {
            get { return this.m_SirenAlarmSystem; }
            set
            {
                if (this.m_SirenAlarmSystem != value)
                {
                    this.m_SirenAlarmSystem = value;
                    RaisePropertyChanged(() => SirenAlarmSystem);
                }
            }
        }

        /// <summary>
        /// Gets or sets the notification alarm system viewmodel.
        /// </summary>
        public NotificationAlarmSystemViewModel NotificationAlarmSystem
        {
            get { return this.m_NotificationAlarmSystem; }
            set
            {
                if (this.m_NotificationAlarmSystem != value)
                {
                    this.m_NotificationAlarmSystem = value;
                    RaisePropertyChanged(() => NotificationAlarmSystem);
                }
            }
        }

        /// <summary>
        /// Gets or sets the alarm system codes viewmodel.
        /// </summary>
        public AlarmSystemCodesViewModel AlarmSystemCodes
        {
            get { return this.m_AlarmSystemCodes; }
            set
            {
                if (this.m_AlarmSystemCodes != value)
                {
                    this.m_AlarmSystemCodes = value;
                    RaisePropertyChanged(() => AlarmSystemCodes);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Function Keys viewmodel.
        /// </summary>
        public FunctionKeysViewModel FunctionKeys
        {
            get { return this.m_FunctionKeys; }
            set
            {
                if (this.m_FunctionKeys != value)
                {
                    this.m_FunctionKeys = value;
                    RaisePropertyChanged(() => FunctionKeys);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Automatic On and Off viewmodel.
        /// </summary>
        public AutomaticOnOffViewModel AutomaticOnOff
        {
            get { return this.m_AutomaticOnOff; }
            set
            {
                if (this.m_AutomaticOnOff != value)
                {
                    this.m_AutomaticOnOff = value;
                    RaisePropertyChanged(() => AutomaticOnOff);
                }
            }
        }

        /// <summary>
        /// Gets the Function Keys visibility.
        /// </summary>
        public Boolean FunctionKeysIsVisible
        {
            get
            {
                // Has no backing field and no setter, so Initialize raises PropertyChanged for it
                // by hand after setting m_CurrentAlarmSystem. It is false until a device is known;
                // afterwards the visibility of the Key1 configuration alone decides for the whole
                // function key section, using the same test Initialize applies before creating the
                // FunctionKeys tab.
                return m_CurrentAlarmSystem != null && m_CurrentAlarmSystem.GetParameterVisibility<AlarmSystemFunctionKeyConfiguration>(x => x.GetFunctionKeyConfiguration(NumberFunctionKey.Key1))
                     != ParameterVisibility.NotVisible;
            }
        }

        /// <summary>
        /// Initialize a new instance of the class "AlarmSystemViewModel".
        /// </summary>
        public AlarmSystemViewModel(ILoadingService loadingService, IConfigurationService configurationService)
        {
            #region - Controls -

            // Each missing dependency is logged as an exception entry and then thrown.
            // loadingService is checked and stored before configurationService is checked, so a
            // null configurationService throws with loadingService already assigned.
            if (loadingService == null)
            {
                String message = String.Format("{0} - Constructor - The parameter 'loadingService' is null.", this.GetType().Name);
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw (new ArgumentNullException("loadingService", "The parameter 'loadingService' is null"));
            }

            m_LoadingService = loadingService;

            if (configurationService == null)
            {
                String message = String.Format("{0} - Constructor - The parameter 'configurationService' is null.", this.GetType().Name);
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw (new ArgumentNullException("configurationService", "The parameter 'configurationService' is null"));
            }

            m_ConfigurationService = configurationService;

            // None marks that no load outcome is known yet; Initialize relies on it to tell a
            // first pass with no device apart from an earlier Error or NotLoaded state.
            Loading = LoadingDevice.None;

            #endregion
        }

        /// <summary>
        /// Processes navigation to the view linked to the view model.
        /// </summary>
        /// <param name="navigationContext">Parameter of navigation.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A null context is ignored: nothing is loaded and no sub view model is created.
            if (navigationContext != null)
            {
                String AddressInova = navigationContext.Parameters["addressinova"];
                // Guid.Parse throws FormatException when the installationid value is not a GUID,
                // and that happens before the loading service is called.
                m_InstallationId = Guid.Parse(navigationContext.Parameters["installationid"]);

                // The sub view models are built only inside the completion callback. Initialize
                // does not receive the loaded device from the callback; it reads it back from the
                // configuration service's CurrentAlarmSystem.
                m_LoadingService.LoadDevice(TypeDevice.AlarmSystem, AddressInova, 0, -1, () =>
                {
                    this.Initialize(false);
                });
            }
        }

        /// <summary>
        /// Initializes the sub view models of the current alarm system.
        /// </summary>
        /// <param name="isPrinting">Printing mode activation state.</param>
        private void Initialize(Boolean isPrinting)
        {
            // Cleanup sets m_ConfigurationService to null, so a load callback that arrives after
            // Cleanup finds no device and only reaches the final NotLoaded branch.
            DeviceBo device = m_ConfigurationService != null ? m_ConfigurationService.CurrentAlarmSystem : null;

            if (device != null)
            {
                // The as cast yields null for a DeviceBo that is not an IAlarmSystemDeviceBo; that
                // case leaves every sub view model unset and ends in Loading = Error.
                m_CurrentAlarmSystem = device as IAlarmSystemDeviceBo;
                RaisePropertyChanged(() => FunctionKeysIsVisible);

                if (m_CurrentAlarmSystem != null)
                {
                    // Loading mirrors the device's own Loaded flag; the sections below are still
                    // built for a device that is not loaded.
                    if (m_CurrentAlarmSystem.Loaded)
                        Loading = LoadingDevice.Loaded;
                    else
                        Loading = LoadingDevice.NotLoaded;

                    DeviceName = m_CurrentAlarmSystem.Name;

                    #region - Alarm System Informations -

                    // AlarmSystemInformations is the only child initialized with the installation
                    // id instead of the device, and it is exposed through its property rather than
                    // added to Tabs.
                    AlarmSystemInformations = Container.Resolve<AlarmSystemInformationsViewModel>();
                    AlarmSystemInformations.Initialize(m_InstallationId, isPrinting);
                    AlarmSystemInformations.ValueChanged += this.OnValueChanged;

                    #endregion

                    #region - Alarm System Status -

                    AlarmSystemStatus = Container.Resolve<AlarmSystemStatusViewModel>();
                    // The status child receives the printing flag like the informations child, but
                    // it is not subscribed to ValueChanged and not added to Tabs.
                    AlarmSystemStatus.Initialize(m_CurrentAlarmSystem, isPrinting);

                    #endregion

                    #region - General Alarm System -

                    GeneralAlarmSystem = Container.Resolve<GeneralAlarmSystemViewModel>();
                    GeneralAlarmSystem.Initialize(m_CurrentAlarmSystem);
                    GeneralAlarmSystem.ValueChanged += this.OnValueChanged;

                    // The order of the Tabs.Add calls sets the tab order: General, Codes,
                    // Notifications, Siren, then Function Keys when visible, then Automatic On and
                    // Off.
                    Tabs.Add(GeneralAlarmSystem);

                    #endregion

                    #region - Alarm System Codes -

                    AlarmSystemCodes = Container.Resolve<AlarmSystemCodesViewModel>();
                    AlarmSystemCodes.Initialize(m_CurrentAlarmSystem);
                    AlarmSystemCodes.ValueChanged += this.OnValueChanged;

                    Tabs.Add(AlarmSystemCodes);

                    #endregion

                    #region - Notifications -

                    NotificationAlarmSystem = Container.Resolve<NotificationAlarmSystemViewModel>();
                    NotificationAlarmSystem.Initialize(m_CurrentAlarmSystem);
                    NotificationAlarmSystem.ValueChanged += this.OnValueChanged;

                    Tabs.Add(NotificationAlarmSystem);

                    #endregion

                    #region - Siren -

                    SirenAlarmSystem = Container.Resolve<SirenAlarmSystemViewModel>();
                    SirenAlarmSystem.Initialize(m_CurrentAlarmSystem);
                    SirenAlarmSystem.ValueChanged += this.OnValueChanged;

                    Tabs.Add(SirenAlarmSystem);

                    #endregion

                    #region - Function Keys -

                    // When the Key1 configuration is NotVisible, FunctionKeys stays null;
                    // Cleanup's null check then skips it, and FunctionKeysIsVisible reports false
                    // for the same condition.
                    if (m_CurrentAlarmSystem.GetParameterVisibility<AlarmSystemFunctionKeyConfiguration>(x => x.GetFunctionKeyConfiguration(NumberFunctionKey.Key1))
                        != ParameterVisibility.NotVisible)
                    {
                        FunctionKeys = Container.Resolve<FunctionKeysViewModel>();
                        FunctionKeys.Initialize(m_CurrentAlarmSystem);
                        FunctionKeys.ValueChanged += this.OnValueChanged;

                        Tabs.Add(FunctionKeys);
                    }

                    #endregion

                    #region - Automatic On and Off -

                    AutomaticOnOff = Container.Resolve<AutomaticOnOffViewModel>();
                    AutomaticOnOff.Initialize(m_CurrentAlarmSystem);
                    AutomaticOnOff.ValueChanged += this.OnValueChanged;

                    Tabs.Add(AutomaticOnOff);

                    #endregion
                }
                else
                {
                    // Reached only for a non-null device that is not an IAlarmSystemDeviceBo.
                    Loading = LoadingDevice.Error;
                }
            }

            // Runs after the block above whenever there is no device or the device is not loaded.
            // With no device on a first pass, Loading goes from None to NotLoaded; an Error set
            // above, or the NotLoaded of an unloaded alarm system, stays as it is. A loaded device
            // skips this, so the "information not updated" message is not refreshed here.
            if (device == null || !device.Loaded)
            {
                if (Loading == LoadingDevice.None)
                    Loading = LoadingDevice.NotLoaded;

                // Called directly so the "information not updated" text is set in the current
                // culture now rather than on the next culture change.
                this.OnCultureInfoChangedEvent(System.Globalization.CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Fires when one of the value has changed (for cells and state bits).
        /// </summary>
        /// <param name="source">Source of the event.</param>
        /// <param name="lastValue">Last value of the updated element.</param>
        /// <param name="newValue">New value of the updated element.</param>
        private void OnValueChanged(Object source, Object lastValue, Object newValue)
        {
            // m_CurrentAlarmSystem is non-null here because handlers are attached only inside the
            // branch where the cast succeeded. The published tuple carries the device type as an
            // Int32 and its AddressInova; IsEdited is set after the publish.
            this.EventAggregator.GetEvent<DeviceUpdatedEvent>().Publish(Tuple.Create((Int32)m_CurrentAlarmSystem.Type, m_CurrentAlarmSystem.AddressInova));
            IsEdited = true;
        }

        /// <summary>
        /// Invoked when the culture info is changed to refresh the "information not updated" message.
        /// </summary>
        /// <param name="cultureInfo">New culture info.</param>
        protected override void OnCultureInfoChangedEvent(System.Globalization.CultureInfo cultureInfo)
        {
            #region - Control -

            // Without a device the AlarmSystemNotLoaded text fills the placeholder; otherwise
            // DateLastLogin is formatted with the "F" full date and long time pattern of the
            // current culture.
            InformationNotUpdated = String.Format(LocalizationStrings.InformationNotUpdated, m_CurrentAlarmSystem != null ? String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F}", m_CurrentAlarmSystem.DateLastLogin) : LocalizationStrings.AlarmSystemNotLoaded);

            #endregion
        }

        /// <summary>
        /// Reload informations of the current device.
        /// </summary>
        protected override void ReloadInformationDevice()
        {
            // Rebuilds the navigation uri with the same addressinova and installationid parameter
            // names that OnNavigatedTo reads, then requests navigation in MainConfigurationRegion;
            // the installation id uses the default Guid format, which Guid.Parse accepts.
            String uri = String.Format(System.Globalization.CultureInfo.CurrentCulture, "AlarmSystemView?addressinova={0}&installationid={1}", m_CurrentAlarmSystem.AddressInova, m_InstallationId);

            this.SendRelativeNavigationRequest("MainConfigurationRegion", uri);
        }

        /// <summary>
        /// Cleans up the ViewModel (removes some references to resources and events).
        /// </summary>
        public override void Cleanup()
        {
            // The base cleanup runs first. For each child the handler is detached before the
            // child's own Cleanup, and the property is then set to null, which also raises
            // PropertyChanged through its setter.
            base.Cleanup();

            if (AlarmSystemInformations != null)
            {
                AlarmSystemInformations.ValueChanged -= this.OnValueChanged;
                AlarmSystemInformations.Cleanup();
                AlarmSystemInformations = null;
            }

            // Clearing the configuration service makes any later Initialize, such as a load
            // callback that completes afterwards, find no device.
            m_ConfigurationService = null;

            if (GeneralAlarmSystem != null)
            {
                GeneralAlarmSystem.ValueChanged -= this.OnValueChanged;
                GeneralAlarmSystem.Cleanup();
                GeneralAlarmSystem = null;
            }

            if (SirenAlarmSystem != null)
            {
                SirenAlarmSystem.ValueChanged -= this.OnValueChanged;
                SirenAlarmSystem.Cleanup();
                SirenAlarmSystem = null;
            }

            if (NotificationAlarmSystem != null)
            {
                NotificationAlarmSystem.ValueChanged -= this.OnValueChanged;
                NotificationAlarmSystem.Cleanup();
                NotificationAlarmSystem = null;
            }

            if (AlarmSystemCodes != null)
            {
                AlarmSystemCodes.ValueChanged -= this.OnValueChanged;
                AlarmSystemCodes.Cleanup();
                AlarmSystemCodes = null;
            }

            if (FunctionKeys != null)
            {
                FunctionKeys.ValueChanged -= this.OnValueChanged;
                FunctionKeys.Cleanup();
                FunctionKeys = null;
            }

            if (AutomaticOnOff != null)
            {
                AutomaticOnOff.ValueChanged -= this.OnValueChanged;
                AutomaticOnOff.Cleanup();
                AutomaticOnOff = null;
            }
        }

        /// <summary>
        /// Initializes the data model with the specified parameters.
        /// </summary>
        /// <param name="parameters">The parameters used to initialize the data model.</param>
        public override void SetAsPrintableViewModel(IDictionary<String, String> parameters)
        {
            Guid InstallationId;

            // The IsPrinting guard makes repeated calls no-ops once printing mode is on. An
            // unparsable installationid leaves the model uninitialized and not in printing mode,
            // and a missing key makes the dictionary indexer throw KeyNotFoundException.
            if (!IsPrinting && Guid.TryParse(parameters["installationid"], out InstallationId))
            {
                m_InstallationId = InstallationId;

                // Initialize runs with isPrinting true before IsPrinting is set, against whatever
                // device the configuration service currently holds, because this path does not ask
                // the loading service to load anything.
                this.Initialize(true);
                IsPrinting = true;
            }
        }
    }
}
