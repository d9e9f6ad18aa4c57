/*
 * Drives the detail screen for one transmittor device of the current alarm system. Navigation or
 * print parameters identify the device. On navigation the loading service fetches it and calls
 * back Initialize, which reads the device from the configuration service, derives a loading state
 * and builds child view models, most of them added as tabs. Each editable child reports edits
 * through OnValueChanged, which marks the screen edited and publishes a device-updated event. An
 * inhibition change on the alarm system rebuilds the children on the UI thread, and Cleanup
 * detaches the handlers and releases the children.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Delegates;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Infrastructure.Events;
    using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;
    using System;
    
    /// <summary>
    /// Tabs, IsEdited, DeviceName, ManageModifications and the selected address, ref code and index
    /// fields come from the common device base class; this class fills them for the TT device type.
    /// </summary>
    public class TransmittorViewModel : CommonDeviceGenericViewModel
    {
        #region Attributes

        /// <summary>
        /// Installation identifier parsed from the navigation or print parameters; it is passed to
        /// the informations child and written back into the reload URI.
        /// </summary>
        protected Guid m_InstallationId;

        /// <summary>
        /// Used only in OnNavigatedTo to start loading the device.
        /// </summary>
        private ILoadingService m_LoadingService;
        /// <summary>
        /// Source of the device and alarm-system objects; Cleanup sets it to null, which is why
        /// Initialize tests it before use.
        /// </summary>
        protected IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Set by Initialize from the configured TT device; the children and OnValueChanged read
        /// it, and both inhibition handlers compare its DeviceIndex to filter events.
        /// </summary>
        protected ITransmittorDeviceBo m_CurrentTransmittor;

        /// <summary>
        /// Alarm system taken from the configuration service; its DeviceInhibitionStateChanged
        /// event is subscribed on navigation and unsubscribed in Cleanup.
        /// </summary>
        protected IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        /// <summary>
        /// Loading state shown to the user; it starts as None and Initialize maps it to one of the
        /// loaded, old-device or error states.
        /// </summary>
        private LoadingDevice m_Loading;

        private TransmittorInformationsViewModel m_TransmittorInformations;

        private TransmittorStatusViewModel m_TransmittorStatus;

        private TransmittorGeneralViewModel m_TransmittorGeneralDataContext;

        private TransmittorCodesViewModel m_TransmittorCodes;

        private TransmittorFunctionKeysViewModel m_TransmittorFunctionKeysDataContext;

        private TransmittorPlugViewModel m_TransmittorPlugDataContext;

        private TransmittorCorrespondentsViewModel m_TransmittorCorrespondentsDataContext;

        private TransmittorRTCViewModel m_TransmittorRTCDataContext;

        private TransmittorGSMGPRSViewModel m_TransmittorGSMGPRSDataContext;

        private TransmittorADSLViewModel m_TransmittorADSLDataContext;

        /// <summary>
        /// Starts true and is only turned off when the transmittor reports its function-key
        /// configuration as not visible.
        /// </summary>
        private Boolean m_FunctionKeysIsVisible = true;

        private Boolean m_IsRtc;

        private Boolean m_IsGsmGprs;

        private Boolean m_IsADSL;

        /// <summary>
        /// One-based number for the printed view; only SetAsPrintableViewModel sets it.
        /// </summary>
        private String m_DeviceNumber;

        #endregion

        #region Properties

        /// <summary>
        /// Like the other properties here, the setter raises PropertyChanged only when the new
        /// value differs, so assigning the same instance again notifies nobody. This child and
        /// TransmittorStatus are exposed directly and are not added to Tabs.
        /// </summary>
        public TransmittorInformationsViewModel TransmittorInformations
        {
            get
            {
                return m_TransmittorInformations;
            }

            set
            {
                if (m_TransmittorInformations != value)
                {
                    m_TransmittorInformations = value;
                    RaisePropertyChanged(() => TransmittorInformations);
                }
            }
        }

        public TransmittorStatusViewModel TransmittorStatus
        {
            get
            {
                return m_TransmittorStatus;
            }
            set
            {
                if (m_TransmittorStatus != value)
                {
                    m_TransmittorStatus = value;
                    RaisePropertyChanged(() => TransmittorStatus);
                }
            }
        }

        public TransmittorCodesViewModel TransmittorCodes
        {
            get
            {
                return m_TransmittorCodes;
            }

            set
            {
                if (m_TransmittorCodes != value)
                {
                    m_TransmittorCodes = value;
                    RaisePropertyChanged(() => TransmittorCodes);
                }
            }
        }

        public TransmittorGeneralViewModel TransmittorGeneralDataContext
        {
            get
            {
                return m_TransmittorGeneralDataContext;
            }

            set
            {
                if (m_TransmittorGeneralDataContext != value)
                {
                    m_TransmittorGeneralDataContext = value;
                    RaisePropertyChanged(() => TransmittorGeneralDataContext);
                }
            }
        }

        public TransmittorFunctionKeysViewModel TransmittorFunctionKeysDataContext
        {
            get
            {
                return m_TransmittorFunctionKeysDataContext;
            }

            set
            {
                if (m_TransmittorFunctionKeysDataContext != value)
                {
                    m_TransmittorFunctionKeysDataContext = value;
                    RaisePropertyChanged(() => TransmittorFunctionKeysDataContext);
                }
            }
        }

        public TransmittorPlugViewModel TransmittorPlugDataContext
        {
            get
            {
                return m_TransmittorPlugDataContext;
            }

            set
            {
                if (m_TransmittorPlugDataContext != value)
                {
                    m_TransmittorPlugDataContext = value;
                    RaisePropertyChanged(() => TransmittorPlugDataContext);
                }
            }
        }

        public TransmittorCorrespondentsViewModel TransmittorCorrespondentsDataContext
        {
            get
            {
                return m_TransmittorCorrespondentsDataContext;
            }

            set
            {
                if (m_TransmittorCorrespondentsDataContext != value)
                {
                    m_TransmittorCorrespondentsDataContext = value;
                    RaisePropertyChanged(() => TransmittorCorrespondentsDataContext);
                }
            }
        }

        public TransmittorRTCViewModel TransmittorRTCDataContext
        {
            get
            {
                return m_TransmittorRTCDataContext;
            }

            set
            {
                if (m_TransmittorRTCDataContext != value)
                {
                    m_TransmittorRTCDataContext = value;
                    RaisePropertyChanged(() => TransmittorRTCDataContext);
                }
            }
        }

        public TransmittorGSMGPRSViewModel TransmittorGSMGPRSDataContext
        {
            get
            {
                return m_TransmittorGSMGPRSDataContext;
            }

            set
            {
                if (m_TransmittorGSMGPRSDataContext != value)
                {
                    m_TransmittorGSMGPRSDataContext = value;
                    RaisePropertyChanged(() => TransmittorGSMGPRSDataContext);
                }
            }
        }

        public TransmittorADSLViewModel TransmittorADSLDataContext
        {
            get
            {
                return m_TransmittorADSLDataContext;
            }

            set
            {
                if (m_TransmittorADSLDataContext != value)
                {
                    m_TransmittorADSLDataContext = value;
                    RaisePropertyChanged(() => TransmittorADSLDataContext);
                }
            }
        }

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

        public Boolean FunctionKeysIsVisible
        {
            get
            {
                return m_FunctionKeysIsVisible;
            }
            set
            {
                if (m_FunctionKeysIsVisible != value)
                {
                    m_FunctionKeysIsVisible = value;
                    RaisePropertyChanged(() => FunctionKeysIsVisible);
                }
            }
        }

        /// <summary>
        /// These three flags mirror the transmittor's RTC, GSM and IP plug connection states;
        /// Initialize sets them before building tabs and uses them to decide which plug-specific
        /// tabs exist.
        /// </summary>
        public Boolean IsRtc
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

        public Boolean IsGsmGprs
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

        public Boolean IsADSL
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

        public String DeviceNumber
        {
            get
            {
                return m_DeviceNumber;
            }
            set
            {
                if (m_DeviceNumber != value)
                {
                    m_DeviceNumber = value;
                    RaisePropertyChanged(() => DeviceNumber);
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Both services are mandatory: a null one is logged as an exception and rejected with
        /// ArgumentNullException, so the later checks on m_ConfigurationService only matter after
        /// Cleanup has nulled it.
        /// </summary>
        public TransmittorViewModel(ILoadingService loadingService, IConfigurationService configurationService)
        {
            if (loadingService == null)
            {
                String strMessage = this.GetType().Name + " - Constructor - The parameter 'loadingService' is null.";
                Logger.Log(strMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("loadingService", "The parameter 'loadingService' is null");
            }

            m_LoadingService = loadingService;

            if (configurationService == null)
            {
                String strMessage = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(strMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;

            // None is the marker Initialize tests at its end to tell that no loading state was
            // derived.
            Loading = LoadingDevice.None;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Reads the four parameters that ReloadInformationDevice writes back, so the keys must
        /// stay in step. Guid.Parse throws if installationid is not a valid GUID, and
        /// Convert.ToInt32 returns 0 for a null string, so a null deviceindex selects index 0.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                m_AddressInovaSelected = navigationContext.Parameters["addressinova"] as String;
                m_InstallationId = Guid.Parse(navigationContext.Parameters["installationid"]);

                String strDeviceRefCode = (String)navigationContext.Parameters["devicerefcode"];
                String strDeviceIndex = (String)navigationContext.Parameters["deviceindex"];

                m_DeviceRefCodeSelected = Convert.ToInt32(strDeviceRefCode);
                m_DeviceIndexSelected = Convert.ToInt32(strDeviceIndex);
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                if (m_CurrentAlarmSystem != null)
                {
                    // Lets a change of inhibition state on this transmittor rebuild the screen;
                    // Cleanup removes the handler.
                    m_CurrentAlarmSystem.DeviceInhibitionStateChanged += OnDeviceInhibitionStateChanged;
                }

                if (m_LoadingService != null)
                {
                    // Initialize is handed over as the callback, so the screen is built when the
                    // loading service invokes it, not here.
                    m_LoadingService.LoadDevice(TypeDevice.TT, m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected, Initialize);
                }
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Reacts only to requests for a TT device whose index matches the displayed transmittor.
        /// With unsaved edits the republish sits inside the callback given to ManageModifications,
        /// so it runs only if that base method invokes it. Without edits the command is published
        /// straight away as a new SendInhibitionCommandEventArgs copied field by field.
        /// </summary>
        protected override void OnDeviceRequestInhibitionEvent(SendInhibitionCommandEventArgs args)
        {
            if (args.DeviceType == TypeDevice.TT && m_CurrentTransmittor != null && m_CurrentTransmittor.DeviceIndex == args.DeviceIndex)
            {
                if (IsEdited)
                {
                    ManageModifications(x =>
                        {
                            EventAggregator.GetEvent<SendInhibitionCommandEvent>().Publish(new SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState));
                        });   
                }
                else
                {
                    EventAggregator.GetEvent<SendInhibitionCommandEvent>().Publish(new SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState));
                }
            }
        }

        /// <summary>
        /// Rebuilds the screen when the alarm system reports an inhibition change for this
        /// transmittor. Order matters: children are cleaned first so their ValueChanged handlers
        /// are detached, then Tabs is cleared because Initialize only appends, and only then does
        /// Initialize recreate them. The work runs on the UI thread because it changes Tabs and
        /// bound properties.
        /// </summary>
        private void OnDeviceInhibitionStateChanged(TypeDevice deviceType, Int32 deviceIndex)
        {
            if (m_CurrentTransmittor != null && m_CurrentTransmittor.DeviceIndex == deviceIndex && deviceType == TypeDevice.TT)
            {
                Helpers.Threading.ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    CleanupViewModelChilds();
                    Tabs.Clear();

                    Initialize();
                });
            }
        }

        /// <summary>
        /// Parameterless form used as the loading callback and on rebuild; it always builds the
        /// interactive, non-printing layout.
        /// </summary>
        protected void Initialize()
        {
            Initialize(false);
        }

        /// <summary>
        /// Builds the screen from the configuration service. When rebuilding, the caller must clear
        /// Tabs and clean the children beforehand, since each run adds new tab entries and new
        /// handlers.
        /// </summary>
        protected virtual void Initialize(Boolean isPrinting)
        {
            DeviceBo currentDevice = m_ConfigurationService != null ? m_ConfigurationService.GetDevice(m_AddressInovaSelected, TypeDevice.TT) : null;

            if (currentDevice != null)
            {
                m_CurrentTransmittor = currentDevice as ITransmittorDeviceBo;
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                if (m_CurrentTransmittor != null && m_CurrentAlarmSystem != null)
                {
                    // A TransmittorDevice000Bo has a memory map this screen does not support: it
                    // gets only the informations and status children and no tabs.
                    Boolean isSupportedMemoryMap = (!(m_CurrentTransmittor is TransmittorDevice000Bo));

                    // The two flags give four states, and each pair is covered. Loaded and
                    // supported gives Loaded; loaded and a TransmittorDevice000Bo gives
                    // DeviceOldLoaded; not loaded and supported gives NotLoaded; not loaded and a
                    // TransmittorDevice000Bo gives DeviceOldNotLoaded.
                    if (m_CurrentTransmittor.Loaded && isSupportedMemoryMap)
                    {
                        Loading = LoadingDevice.Loaded;
                    }
                    else if ((m_CurrentTransmittor.Loaded) && (!isSupportedMemoryMap))
                    {
                        Loading = LoadingDevice.DeviceOldLoaded;
                    }
                    else
                        if ((!m_CurrentTransmittor.Loaded) && (isSupportedMemoryMap))
                    {
                        Loading = LoadingDevice.NotLoaded;
                    }
                    else if ((!m_CurrentTransmittor.Loaded) && (!isSupportedMemoryMap))
                    {
                        Loading = LoadingDevice.DeviceOldNotLoaded;
                    }

                    DeviceName = m_CurrentTransmittor.Name;

                    // Each child is resolved from the container, initialised with the transmittor,
                    // then hooked to OnValueChanged; isPrinting reaches only the informations,
                    // status and general children.
                    TransmittorInformations = Container.Resolve<TransmittorInformationsViewModel>();

                    TransmittorInformations.Initialize(m_CurrentTransmittor, m_InstallationId, isPrinting);
                    TransmittorInformations.ValueChanged += OnValueChanged;

                    TransmittorStatus = Container.Resolve<TransmittorStatusViewModel>();

                    // Status is not subscribed to ValueChanged, so it never marks the screen
                    // edited.
                    TransmittorStatus.Initialize(m_CurrentAlarmSystem, m_CurrentTransmittor, isPrinting);

                    if (!(m_CurrentTransmittor is TransmittorDevice000Bo))
                    {
                        // SetRemoteSerialNumber is called on the device only in connected mode.
                        if (CheckIfIsConnectedMode())
                        {
                            m_ConfigurationService.SetRemoteSerialNumber(currentDevice);
                        }

                        IsRtc = m_CurrentTransmittor.IsPlugRTCConnected;
                        IsGsmGprs = m_CurrentTransmittor.IsPlugGSMConnected;
                        IsADSL = m_CurrentTransmittor.IsPlugIPConnected;

                        TransmittorGeneralDataContext = Container.Resolve<TransmittorGeneralViewModel>();
                        TransmittorGeneralDataContext.Initialize(m_CurrentTransmittor, isPrinting);
                        TransmittorGeneralDataContext.ValueChanged += OnValueChanged;

                        // Tabs are appended in a fixed order: general, codes, function keys if
                        // visible, plug, correspondents, then RTC, GSM/GPRS and ADSL when their
                        // plug is connected.
                        Tabs.Add(TransmittorGeneralDataContext);

                        TransmittorCodes = Container.Resolve<TransmittorCodesViewModel>();
                        TransmittorCodes.Initialize(m_CurrentTransmittor);
                        TransmittorCodes.ValueChanged += OnValueChanged;

                        Tabs.Add(TransmittorCodes);

                        // Visibility of the function-key tab is probed by asking for the
                        // configuration of NumberFunctionKey.Unknown; anything other than
                        // NotVisible shows the tab.
                        if (m_CurrentTransmittor.GetParameterVisibility(x => x.GetFunctionKeyConfiguration(NumberFunctionKey.Unknown)) != ParameterVisibility.NotVisible)
                        {
                            TransmittorFunctionKeysDataContext = Container.Resolve<TransmittorFunctionKeysViewModel>();
                            TransmittorFunctionKeysDataContext.Initialize(m_CurrentAlarmSystem, m_CurrentTransmittor);
                            TransmittorFunctionKeysDataContext.ValueChanged += OnValueChanged;

                            Tabs.Add(TransmittorFunctionKeysDataContext);
                        }
                        else
                        {
                            FunctionKeysIsVisible = false;
                        }

                        TransmittorPlugDataContext = Container.Resolve<TransmittorPlugViewModel>();
                        TransmittorPlugDataContext.Initialize(m_CurrentAlarmSystem, m_CurrentTransmittor);
                        TransmittorPlugDataContext.ValueChanged += OnValueChanged;

                        Tabs.Add(TransmittorPlugDataContext);

                        TransmittorCorrespondentsDataContext = Container.Resolve<TransmittorCorrespondentsViewModel>();
                        TransmittorCorrespondentsDataContext.Initialize(m_CurrentTransmittor);
                        TransmittorCorrespondentsDataContext.ValueChanged += OnValueChanged;

                        Tabs.Add(TransmittorCorrespondentsDataContext);

                        // For example, a transmittor with only its GSM plug connected gets the
                        // GSM/GPRS tab but neither the RTC nor the ADSL tab.
                        if (IsRtc)
                        {
                            TransmittorRTCDataContext = Container.Resolve<TransmittorRTCViewModel>();
                            TransmittorRTCDataContext.Initialize(m_CurrentTransmittor);
                            TransmittorRTCDataContext.ValueChanged += OnValueChanged;

                            Tabs.Add(TransmittorRTCDataContext);
                        }

                        if (IsGsmGprs)
                        {
                            TransmittorGSMGPRSDataContext = Container.Resolve<TransmittorGSMGPRSViewModel>();
                            TransmittorGSMGPRSDataContext.Initialize(m_CurrentTransmittor);
                            TransmittorGSMGPRSDataContext.ValueChanged += OnValueChanged;

                            Tabs.Add(TransmittorGSMGPRSDataContext);
                        }

                        if (IsADSL)
                        {
                            TransmittorADSLDataContext = Container.Resolve<TransmittorADSLViewModel>();
                            TransmittorADSLDataContext.Initialize(m_CurrentTransmittor);
                            TransmittorADSLDataContext.ValueChanged += OnValueChanged;

                            Tabs.Add(TransmittorADSLDataContext);
                        }
                    }
                }
                else
                {
                    // A device that exists but is not an ITransmittorDeviceBo, or a missing
                    // current alarm system, is reported as Error.
                    Loading = LoadingDevice.Error;
                }
            }

            // Loading still holds None only if no branch above set a state. Any
            // state set above, including Error, is kept, and only the untouched default becomes
            // Error (no such transmittor).
            if (currentDevice == null || !currentDevice.Loaded)
            {
                if (Loading == LoadingDevice.None)
                {
                    Loading = LoadingDevice.Error;
                }

                // The information banner is refreshed whenever the device is missing or not
                // loaded, so it shows either the last login date or the not-loaded text.
                OnCultureInfoChangedEvent(System.Globalization.CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Shared handler for the editable children. It publishes the transmittor's type as an
        /// integer together with its address, and sets IsEdited, which later routes inhibition
        /// requests through ManageModifications. Handlers are attached only after
        /// m_CurrentTransmittor is assigned, so it is set here.
        /// </summary>
        private void OnValueChanged(Object source, Object lastValue, Object newValue)
        {
            EventAggregator.GetEvent<DeviceUpdatedEvent>().Publish(Tuple.Create((Int32)m_CurrentTransmittor.Type, m_CurrentTransmittor.AddressInova));

            IsEdited = true;
        }

        protected override void OnCultureInfoChangedEvent(System.Globalization.CultureInfo cultureInfo)
        {
            // F is the full date and time pattern of the current culture; with no transmittor, the
            // TransmittorNotLoaded text takes the place of the date.
            InformationNotUpdated = String.Format(LocalizationStrings.InformationNotUpdated, m_CurrentTransmittor != null ? String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F}", m_CurrentTransmittor.DateLastLogin) : LocalizationStrings.TransmittorNotLoaded);
        }

        protected override void ReloadInformationDevice()
        {
            // Rebuilds the same four-parameter URI that OnNavigatedTo parses, for example
            // TransmittorView?addressinova=A&devicerefcode=3&deviceindex=0&installationid=<guid>,
            // and navigates the main configuration region to it so the device is loaded again.
            String strUri = String.Format(System.Globalization.CultureInfo.CurrentCulture, "TransmittorView?addressinova={0}&devicerefcode={1}&deviceindex={2}&installationid={3}", m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected, m_InstallationId);
            SendRelativeNavigationRequest("MainConfigurationRegion", strUri);
        }

        /// <summary>
        /// Children are cleaned and detached first, while the properties still reference them. Then
        /// the alarm-system handler is removed and the child properties are set to null, which also
        /// raises PropertyChanged for bound views.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            CleanupViewModelChilds();

            if (m_CurrentAlarmSystem != null)
            {
                m_CurrentAlarmSystem.DeviceInhibitionStateChanged -= OnDeviceInhibitionStateChanged;
            }
            m_ConfigurationService = null;
            TransmittorInformations = null;
            TransmittorStatus = null;
            TransmittorGeneralDataContext = null;
            TransmittorCodes = null;
            TransmittorFunctionKeysDataContext = null;
            TransmittorPlugDataContext = null;
            TransmittorCorrespondentsDataContext = null;
            TransmittorRTCDataContext = null;
            TransmittorGSMGPRSDataContext = null;
            TransmittorADSLDataContext = null;
        }

        /// <summary>
        /// Detaches OnValueChanged from each existing child and calls its Cleanup. The properties
        /// themselves stay set: Cleanup nulls them afterwards, and a rebuild reassigns them.
        /// </summary>
        private void CleanupViewModelChilds()
        {
            if (TransmittorInformations != null)
            {
                TransmittorInformations.ValueChanged -= OnValueChanged;
                TransmittorInformations.Cleanup();
            }

            if (TransmittorStatus != null)
            {
                // Status has no ValueChanged subscription to remove.
                TransmittorStatus.Cleanup();
            }

            if (TransmittorGeneralDataContext != null)
            {
                TransmittorGeneralDataContext.ValueChanged -= OnValueChanged;
                TransmittorGeneralDataContext.Cleanup();
            }

            if (TransmittorCodes != null)
            {
                TransmittorCodes.ValueChanged -= OnValueChanged;
                TransmittorCodes.Cleanup();
            }

            if (TransmittorFunctionKeysDataContext != null)
            {
                TransmittorFunctionKeysDataContext.ValueChanged -= OnValueChanged;
                TransmittorFunctionKeysDataContext.Cleanup();
            }

            if (TransmittorPlugDataContext != null)
            {
                TransmittorPlugDataContext.ValueChanged -= OnValueChanged;
                TransmittorPlugDataContext.Cleanup();
            }

            if (TransmittorCorrespondentsDataContext != null)
            {
                TransmittorCorrespondentsDataContext.ValueChanged -= OnValueChanged;
                TransmittorCorrespondentsDataContext.Cleanup();
            }

            if (TransmittorRTCDataContext != null)
            {
                TransmittorRTCDataContext.ValueChanged -= OnValueChanged;
                TransmittorRTCDataContext.Cleanup();
            }

            if (TransmittorGSMGPRSDataContext != null)
            {
                TransmittorGSMGPRSDataContext.ValueChanged -= OnValueChanged;
                TransmittorGSMGPRSDataContext.Cleanup();
            }

            if (TransmittorADSLDataContext != null)
            {
                TransmittorADSLDataContext.ValueChanged -= OnValueChanged;
                TransmittorADSLDataContext.Cleanup();
            }
        }

        /// <summary>
        /// Prepares the view model for printing from a dictionary with the same keys as navigation.
        /// IsPrinting is set only at the end, so a second call does nothing.
        /// </summary>
        public override void SetAsPrintableViewModel(System.Collections.Generic.IDictionary<string, string> parameters)
        {
            if (!IsPrinting)
            {
                m_AddressInovaSelected = parameters["addressinova"];

                String strDeviceRefCode = parameters["devicerefcode"];
                String strDeviceIndex = parameters["deviceindex"];
                m_InstallationId = Guid.Parse(parameters["installationid"]);
                m_DeviceRefCodeSelected = Convert.ToInt32(strDeviceRefCode);
                m_DeviceIndexSelected = Convert.ToInt32(strDeviceIndex);
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                // Unlike navigation, no loading callback is used. If the device is not yet in the
                // configuration, ConsultDevice is asked for it, and Initialize(true) runs right
                // afterwards.
                DeviceBo currentDevice = m_ConfigurationService != null ? m_ConfigurationService.GetDevice(m_AddressInovaSelected, TypeDevice.TT) : null;

                if (currentDevice == null)
                {
                    if (m_ConfigurationService != null)
                    {
                        m_ConfigurationService.ConsultDevice(m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected, TypeDevice.TT);
                    }
                }

                Initialize(true);

                // The device number is one-based: index 0 prints as 1.
                DeviceNumber = (m_DeviceIndexSelected + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);

                if (m_CurrentAlarmSystem != null)
                {
                    // The alarm system's name for this index replaces the name Initialize took
                    // from the device. An empty name falls back to the localized transmittor label
                    // plus the number, for example the label followed by 2 for index 1.
                    DeviceName = m_CurrentAlarmSystem.GetNameTransmittor(m_DeviceIndexSelected);

                    if (String.IsNullOrEmpty(DeviceName))
                    {
                        DeviceName = LocalizationStrings.Transmittor + " " + DeviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                }

                IsPrinting = true;
            }
        }

        #endregion
    }
}
