using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    #region PlugViewModel

    /// <summary> 
    /// Plug view model. 
    /// </summary> 
    [SuppressMessage("Microsoft.Maintainability", @"CA1506:AvoidExcessiveClassCoupling", Justification = @"It e ok")]
    [SuppressMessage("Microsoft.Maintainability", @"CA1502:AvoidExcessiveComplexity", Justification = @"It e ok")]
    [SuppressMessage("Microsoft.Maintainability", @"CA1501:AvoidExcessiveInheritance", Justification = @"It e ok")]
    public class PlugViewModel : CommonDeviceGenericViewModel
    {
        #region Attributes

        /// <summary>
        /// Installation ID.
        /// </summary>
        private Guid m_InstallationId;

        /// <summary>
        /// Loading service.
        /// </summary>
        private ILoadingService m_LoadingService;

        /// <summary>
        /// Configuration service. 
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Plug. 
        /// </summary>
        private IPlugDeviceBo m_CurrentPlug;

        /// <summary>
        /// Current alarm system.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        /// <summary>
        /// Loading value.
        /// </summary>
        private LoadingDevice m_Loading;

        /// <summary>
        /// The is RTC value.
        /// </summary>
        private bool m_IsRtc;

        /// <summary>
        /// The is gsm gprs value.
        /// </summary>
        private bool m_IsGsmGprs;

        /// <summary>
        /// The is ADSL value.
        /// </summary>
        private bool m_IsADSL;

        /// <summary>
        /// Plug informations view model.
        /// </summary>
        private PlugInformationsViewModel m_PlugInformations;

        /// <summary>
        /// Plug status view model.
        /// </summary>
        private PlugStatusViewModel m_PlugStatus;

        /// <summary>
        /// Plug general view model.
        /// </summary>
        private PlugGeneralViewModel m_PlugGeneral;

        /// <summary>
        /// Plug correspondents view model.
        /// </summary>
        private PlugCorrespondentsViewModel m_PlugCorrespondents;

        /// <summary>
        /// Plug RTC view model.
        /// </summary>
        private PlugRTCViewModel m_PlugRTC;

        /// <summary>
        /// Plug GSM GPRS view model.
        /// </summary>
        private PlugGSMGPRSViewModel m_PlugGSMGPRS;

        /// <summary>
        /// Plug ADSL view model.
        /// </summary>
        private PlugADSLViewModel m_PlugADSL;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Plug informations View model.
        /// </summary>
        /// <value>The Plug informations.</value>
        public PlugInformationsViewModel PlugInformations
        {
            get
            {
                return m_PlugInformations;
            }

            set
            {
                if (m_PlugInformations != value)
                {
                    m_PlugInformations = value;
                    RaisePropertyChanged(() => PlugInformations);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Plug status View model.
        /// </summary>
        /// <value>The Plug status.</value>
        public PlugStatusViewModel PlugStatus
        {
            get
            {
                return m_PlugStatus;
            }

            set
            {
                if (m_PlugStatus != value)
                {
                    m_PlugStatus = value;
                    RaisePropertyChanged(() => PlugStatus);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Plug general View model.
        /// </summary>
        /// <value>The Plug general.</value>
        public PlugGeneralViewModel PlugGeneral
        {
            get
            {
                return m_PlugGeneral;
            }

            set
            {
                if (m_PlugGeneral != value)
                {
                    m_PlugGeneral = value;
                    RaisePropertyChanged(() => PlugGeneral);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Plug correspondents View model.
        /// </summary>
        /// <value>The Plug correspondents.</value>
        public PlugCorrespondentsViewModel PlugCorrespondents
        {
            get
            {
                return m_PlugCorrespondents;
            }

            set
            {
                if (m_PlugCorrespondents != value)
                {
                    m_PlugCorrespondents = value;
                    RaisePropertyChanged(() => PlugCorrespondents);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Plug RTC View model.
        /// </summary>
        /// <value>The Plug RTC.</value>
        public PlugRTCViewModel PlugRTC
        {
            get
            {
                return m_PlugRTC;
            }

            set
            {
                if (m_PlugRTC != value)
                {
                    m_PlugRTC = value;
                    RaisePropertyChanged(() => PlugRTC);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Plug GSM GPRS View model.
        /// </summary>
        /// <value>The Plug GSM GPRS.</value>
        public PlugGSMGPRSViewModel PlugGSMGPRS
        {
            get
            {
                return m_PlugGSMGPRS;
            }

            set
            {
                if (m_PlugGSMGPRS != value)
                {
                    m_PlugGSMGPRS = value;
                    RaisePropertyChanged(() => PlugGSMGPRS);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Plug ADSL View model.
        /// </summary>
        /// <value>The Plug ADSL.</value>
        public PlugADSLViewModel PlugADSL
        {
            get
            {
                return m_PlugADSL;
            }

            set
            {
                if (m_PlugADSL != value)
                {
                    m_PlugADSL = value;
                    RaisePropertyChanged(() => PlugADSL);
                }
            }
        }

        /// <summary>
        /// Gets or sets the loading value.
        /// </summary>
        /// <value>The loading value.</value>
        public LoadingDevice Loading
        {
            get
            {
                return m_Loading;
            }

            set
            {
                if (m_Loading != value)
                {
                    m_Loading = value;
                    RaisePropertyChanged(() => Loading);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating if the RTC is connected.
        /// </summary>
        /// <value>True if the RTC is connected, otherwise false.</value>
        public bool IsRtc
        {
            get
            {
                return m_IsRtc;
            }

            set
            {
                if (m_IsRtc != value)
                {
                    m_IsRtc = value;
                    RaisePropertyChanged(() => IsRtc);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating if the GSM GPRS is connected.
        /// </summary>
        /// <value>True if the GSM GPRS is connected, otherwise false.</value>
        public bool IsGsmGprs
        {
            get
            {
                return m_IsGsmGprs;
            }

            set
            {
                if (m_IsGsmGprs != value)
                {
                    m_IsGsmGprs = value;
                    RaisePropertyChanged(() => IsGsmGprs);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating if the ADSL is connected.
        /// </summary>
        /// <value>True if the ADSL is connected, otherwise false.</value>
        public bool IsADSL
        {
            get
            {
                return m_IsADSL;
            }

            set
            {
                if (m_IsADSL != value)
                {
                    m_IsADSL = value;
                    RaisePropertyChanged(() => IsADSL);
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PlugViewModel" /> class.
        /// </summary>
        /// <param name="loadingService">The loading service.</param>
        /// <param name="configurationService">The configuration service.</param>
        public PlugViewModel(ILoadingService loadingService, IConfigurationService configurationService)
        {
            // Always test input parameters
            if (loadingService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'loadingService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("loadingService", @"The parameter 'loadingService' is null");
            }

            m_LoadingService = loadingService;

            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", @"The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;
            // Start state; Initialize and OnNavigatedTo move it on, and it stays None if no
            // navigation context arrives.
            Loading = LoadingDevice.None;
        }

        #endregion

        #region Methods

        /// <summary> 
        /// Sur l'acces a cette vue.
        /// </summary> 
        /// <param name="navigationContext">Le navigation context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A null context leaves the view in the None state set by the constructor;
            // nothing is loaded.
            if (navigationContext != null)
            {
                m_AddressInovaSelected = navigationContext.Parameters["addressinova"];
                // Guid.Parse and Convert.ToInt32 throw on a missing or malformed parameter, so a
                // navigation URI without installationid or a non-numeric devicerefcode fails here
                // before any load starts.
                m_InstallationId = Guid.Parse(navigationContext.Parameters["installationid"]);

                var deviceRefCode = navigationContext.Parameters["devicerefcode"];
                m_DeviceRefCodeSelected = Convert.ToInt32(deviceRefCode);

                // Call Web Service LoadPlug
                m_LoadingService.LoadDevice(
                    TypeDevice.Plug, 
                    m_AddressInovaSelected, 
                    m_DeviceRefCodeSelected,
                    -1,
                    () => Initialize(false));
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="isPrinting">if set to <c>true</c> [is printing].</param>
        private void Initialize(bool isPrinting)
        {
            // Recupère les infos des modules sur le ConfigurationService
            var plugDeviceBo = m_ConfigurationService != null ? m_ConfigurationService.GetDevice(m_AddressInovaSelected, TypeDevice.Plug) : null;

            // Runs as the LoadDevice completion callback (Loaded false) and directly from
            // SetAsPrintableViewModel (Loaded true). A null result from GetDevice skips all sub
            // view models and leaves Loading as set before, so the fallback block below is what
            // ends the None state.
            if (plugDeviceBo != null)
            {
                m_CurrentPlug = plugDeviceBo as IPlugDeviceBo;
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                if (m_CurrentPlug != null && m_CurrentAlarmSystem != null)
                {
                    // Loaded tells whether the device data came back from the load; an unloaded
                    // plug is shown as not loaded rather than as failed.
                    if (m_CurrentPlug.Loaded)
                    {
                        Loading = LoadingDevice.Loaded;
                    }
                    else
                    {
                        Loading = LoadingDevice.NotLoaded;
                    }

                    // In connected mode only, the configuration service gets this plug's device
                    // object so it can take the remote serial number from it.
                    if (CheckIfIsConnectedMode())
                    {
                        // En mode connecté, on informe le ConfigurationService du numéro de série distant
                        m_ConfigurationService.SetRemoteSerialNumber(plugDeviceBo);
                    }

                    DeviceName = m_CurrentPlug.Name;

                    // The tab flags come from the alarm system, not from the plug, and are read
                    // once here; a later change on the alarm system adds or removes no tab until
                    // the view is reloaded.
                    IsRtc = m_CurrentAlarmSystem.IsPlugRTCConnected;
                    IsGsmGprs = m_CurrentAlarmSystem.IsPlugGSMConnected;
                    IsADSL = m_CurrentAlarmSystem.IsPlugIPConnected;

                    // Create ViewModel device informations
                    PlugInformations = Container.Resolve<PlugInformationsViewModel>();
                    PlugInformations.Initialize(m_CurrentPlug, m_InstallationId, isPrinting);
                    PlugInformations.ValueChanged += OnValueChanged;

                    // Create ViewModel Plug status
                    PlugStatus = Container.Resolve<PlugStatusViewModel>();
                    PlugStatus.Initialize(m_CurrentAlarmSystem, m_CurrentPlug, isPrinting);

                    // Create ViewModel device general
                    PlugGeneral = Container.Resolve<PlugGeneralViewModel>();
                    PlugGeneral.Initialize(m_CurrentAlarmSystem, m_CurrentPlug);
                    PlugGeneral.ValueChanged += OnValueChanged;
                    // Tabs are appended in a fixed order: general, correspondents, then RTC, GSM
                    // GPRS and ADSL when connected. Initialize adds again on every call and never
                    // clears Tabs, so a second call on the same instance would duplicate them.
                    Tabs.Add(PlugGeneral);

                    // Create ViewModel device correspondents
                    PlugCorrespondents = Container.Resolve<PlugCorrespondentsViewModel>();
                    PlugCorrespondents.Initialize(m_CurrentAlarmSystem, m_CurrentPlug);
                    PlugCorrespondents.ValueChanged += OnValueChanged;
                    Tabs.Add(PlugCorrespondents);

                    // If RTC module is connected
                    if (IsRtc)
                    {
                        PlugRTC = Container.Resolve<PlugRTCViewModel>();
                        PlugRTC.Initialize(m_CurrentAlarmSystem, m_CurrentPlug);
                        PlugRTC.ValueChanged += OnValueChanged;
                        Tabs.Add(PlugRTC);
                    }

                    // If GSM GPRS module is connected
                    if (IsGsmGprs)
                    {
                        PlugGSMGPRS = Container.Resolve<PlugGSMGPRSViewModel>();
                        PlugGSMGPRS.Initialize(m_CurrentAlarmSystem, m_CurrentPlug);
                        PlugGSMGPRS.ValueChanged += OnValueChanged;
                        Tabs.Add(PlugGSMGPRS);
                    }

                    // If ADSL module is connected
                    if (IsADSL)
                    {
                        PlugADSL = Container.Resolve<PlugADSLViewModel>();
                        PlugADSL.Initialize(m_CurrentAlarmSystem, m_CurrentPlug);
                        PlugADSL.ValueChanged += OnValueChanged;
                        Tabs.Add(PlugADSL);
                    }
                }
                else
                {
                    // Either the device is not an IPlugDeviceBo or there is no current alarm
                    // system; no sub view model is created and the view stays empty with Error.
                    Loading = LoadingDevice.Error;
                }
            }

            // Si pas de données sur le device ou qu'il n'a pas encore été chargé
            if ((plugDeviceBo == null) || (plugDeviceBo.Loaded == false))
            {
                if (Loading == LoadingDevice.None)
                {
                    Loading = LoadingDevice.NotLoaded;
                }

                // Called by hand because no culture change happened; this fills
                // InformationNotUpdated for the first time with the current culture.
                OnCultureInfoChangedEvent(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Lors du changement de langue.
        /// </summary>
        /// <param name="cultureInfo">Le culture info.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // With no plug it shows the PlugNotLoaded text; otherwise the last login date is
            // formatted with "F" (full date and long time) in the current culture, not in the
            // culture passed in.
            InformationNotUpdated = string.Format(
                LocalizationStrings.InformationNotUpdated,
                m_CurrentPlug != null ? string.Format(CultureInfo.CurrentCulture, "{0:F}",m_CurrentPlug.DateLastLogin) : LocalizationStrings.PlugNotLoaded);
        }

        /// <summary>
        /// Reloads the informations device.
        /// </summary>
        protected override void ReloadInformationDevice()
        {
            // Rebuilds the same query string that OnNavigatedTo parses, so the parameter names
            // must stay in step with it; navigating again creates a fresh load instead of
            // refreshing this instance in place.
            var command = string.Format(CultureInfo.CurrentCulture, "PlugView?addressinova={0}&devicerefcode={1}&installationid={2}", m_AddressInovaSelected, m_DeviceRefCodeSelected, m_InstallationId);
            SendRelativeNavigationRequest("MainConfigurationRegion", command);
        }

        /// <summary>
        /// Clean up caller when view model already not used.
        /// </summary>
        public override void Cleanup()
        {
            // Each sub view model is unsubscribed before its own Cleanup so it can no longer raise
            // OnValueChanged, which reads m_CurrentPlug and publishes an event.
            base.Cleanup();

            if (PlugInformations != null)
            {
                PlugInformations.ValueChanged -= OnValueChanged;
                PlugInformations.Cleanup();
            }

            if (PlugGeneral != null)
            {
                PlugGeneral.ValueChanged -= OnValueChanged;
                PlugGeneral.Cleanup();
            }

            if (PlugCorrespondents != null)
            {
                PlugCorrespondents.ValueChanged -= OnValueChanged;
                PlugCorrespondents.Cleanup();
            }

            if (PlugRTC != null)
            {
                PlugRTC.ValueChanged -= OnValueChanged;
                PlugRTC.Cleanup();
            }

            if (PlugGSMGPRS != null)
            {
                PlugGSMGPRS.ValueChanged -= OnValueChanged;
                PlugGSMGPRS.Cleanup();
            }

            if (PlugADSL != null)
            {
                PlugADSL.ValueChanged -= OnValueChanged;
                PlugADSL.Cleanup();
            }

            PlugInformations = null;
            PlugGeneral = null;
            PlugCorrespondents = null;
            PlugRTC = null;
            PlugGSMGPRS = null;
            PlugADSL = null;
            // The configuration service is dropped here, so Initialize returns no device
            // afterwards.
            m_ConfigurationService = null;
        }

        /// <summary>
        /// Set view model usage to printing data.
        /// </summary>
        /// <param name="parameters">View model parameters.</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // Guards against building the printable view twice, which would add every tab again.
            if (IsPrinting == false)
            {
                // Each key is optional; a missing one keeps the value already held, such as one
                // set by an earlier navigation.
                if (parameters.ContainsKey("addressinova"))
                {
                    m_AddressInovaSelected = parameters["addressinova"];
                }

                if (parameters.ContainsKey("installationid"))
                {
                    m_InstallationId = Guid.Parse(parameters["installationid"]);
                }

                if (parameters.ContainsKey("devicerefcode"))
                {
                    var deviceRefCode = parameters["devicerefcode"];
                    m_DeviceRefCodeSelected = Convert.ToInt32(deviceRefCode);
                }

                // m_ConfigurationService is used here before the null checks below, so those
                // checks do not protect this line.
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                // If the plug is not in the configuration yet, ConsultDevice is asked for it
                // before Initialize, which reads the device straight from GetDevice without
                // waiting for a callback.
                if (m_ConfigurationService != null && m_ConfigurationService.GetDevice(m_AddressInovaSelected, TypeDevice.Plug) == null)
                {
                    if (m_ConfigurationService != null)
                    {
                        m_ConfigurationService.ConsultDevice(m_AddressInovaSelected, m_DeviceRefCodeSelected, -1, TypeDevice.Plug);
                    }
                }

                Initialize(true);
                // Set after Initialize, so Initialize runs with isPrinting passed explicitly
                // rather than read from this flag.
                IsPrinting = true;
            }
        }

        /// <summary>
        /// Called when [value changed].
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // Any edit in a sub view model publishes the plug type and address so other views can
            // refresh; m_CurrentPlug is always set when this runs because handlers are only
            // attached after it was found.
            EventAggregator.GetEvent<DeviceUpdatedEvent>().Publish(Tuple.Create((int)m_CurrentPlug.Type, m_CurrentPlug.AddressInova));
            IsEdited = true;
        }

        #endregion
    }

    #endregion
}
