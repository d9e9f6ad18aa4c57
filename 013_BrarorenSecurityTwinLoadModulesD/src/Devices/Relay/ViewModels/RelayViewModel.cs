/*
 * Backs the relay detail screen. A navigation or print request supplies an address, a reference
 * code and an index, and Initialize then builds the child view models and sets the Loading state.
 * Initialize reads the relay from the configuration service, classifies it by its loaded flag and
 * by whether it is a RelayDevice000Bo, and resolves the information and status children from the
 * container, plus a general tab only for a RelayDevice403Bo. Edits in the children return through
 * OnValueChanged, which marks the view as edited and publishes a device-updated event. An
 * inhibition change that the alarm system reports for this relay rebuilds the children on the UI
 * thread, and Cleanup detaches the child and alarm-system handlers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Relay;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.ViewModels
{
    /// <summary>
    /// Shares m_AddressInovaSelected, m_DeviceRefCodeSelected and m_DeviceIndexSelected with its
    /// base class. Both entry points, OnNavigatedTo and SetAsPrintableViewModel, fill them before
    /// Initialize reads them.
    /// </summary>
    public class RelayViewModel : CommonDeviceGenericViewModel
    {
        #region fields

        private readonly ILoadingService m_LoadingService;
        private readonly IConfigurationService m_ConfigurationService;
        /// <summary>
        /// Relay held after the last Initialize. It is null until then, and also when the
        /// configured device is not a relay object; the culture text switches to the not-loaded
        /// message in that case.
        /// </summary>
        private IRelayDeviceBo m_CurrentRelay;
        /// <summary>
        /// Alarm system whose DeviceInhibitionStateChanged event this view listens to; it is also
        /// handed to the status and general children.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        private LoadingDevice m_Loading;
        public RelayInformationsViewModel m_RelayInformations;
        public RelayStatusViewModel m_RelayStatus;
        private RelayGeneralViewModel m_RelayGeneral;
        /// <summary>
        /// Set only on the print path, as the one-based display number.
        /// </summary>
        private string m_DeviceNumber;

        #endregion fields

        #region properties

        public RelayInformationsViewModel RelayInformations
        {
            get { return m_RelayInformations; }
            set
            {
                // Reference comparison, so assigning the instance already held raises no
                // notification.
                if (m_RelayInformations != value)
                {
                    m_RelayInformations = value;
                    RaisePropertyChanged(() => RelayInformations);
                }
            }
        }

        public RelayStatusViewModel RelayStatus
        {
            get { return m_RelayStatus; }
            set
            {
                if (m_RelayStatus != value)
                {
                    m_RelayStatus = value;
                    RaisePropertyChanged(() => RelayStatus);
                }
            }
        }

        public RelayGeneralViewModel RelayGeneral
        {
            get { return m_RelayGeneral; }
            set
            {
                if (m_RelayGeneral != value)
                {
                    m_RelayGeneral = value;
                    RaisePropertyChanged(() => RelayGeneral);
                }
            }
        }

        public LoadingDevice Loading
        {
            get { return m_Loading; }
            set
            {
                if (m_Loading != value)
                {
                    m_Loading = value;
                    RaisePropertyChanged(() => Loading);
                }
            }
        }

        public string DeviceNumber
        {
            get { return m_DeviceNumber; }
            set
            {
                if (m_DeviceNumber != value)
                {
                    m_DeviceNumber = value;
                    RaisePropertyChanged(() => DeviceNumber);
                }
            }
        }

        #endregion properties

        #region constructor

        /// <summary>
        /// Both services are required; a null one is logged and rejected. Loading starts as None
        /// until Initialize decides the real state.
        /// </summary>
        public RelayViewModel(ILoadingService loadingService, IConfigurationService configurationService)
        {
            if (loadingService == null)
            {
                var errorMessage = GetType().Name + " - Constructor - The parameter 'loadingService' is null.";
                Logger.Log(errorMessage, Category.Exception, Priority.High);
                throw new ArgumentNullException("loadingService", "The parameter 'loadingService' is null");
            }
            m_LoadingService = loadingService;
            if (configurationService == null)
            {
                var errorMessage = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(errorMessage, Category.Exception, Priority.High);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;
            Loading = LoadingDevice.None;
        }

        #endregion constructor

        #region methods

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            if (navigationContext != null)
            {
                // Convert.ToInt32 below throws on non-numeric text and gives 0 for a null
                // parameter.
                m_AddressInovaSelected = navigationContext.Parameters["addressinova"];
                var deviceRefCode = navigationContext.Parameters["devicerefcode"];
                var deviceIndex = navigationContext.Parameters["deviceindex"];
                m_DeviceRefCodeSelected = Convert.ToInt32(deviceRefCode);
                m_DeviceIndexSelected = Convert.ToInt32(deviceIndex);
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (m_CurrentAlarmSystem != null)
                {
                    // Attached here rather than in Initialize, because Initialize also runs from
                    // this very handler.
                    m_CurrentAlarmSystem.DeviceInhibitionStateChanged += OnDeviceInhibitionStateChanged;
                }
                if (m_LoadingService != null)
                {
                    // Initialize(false) is passed as the completion callback, so the children are
                    // built only when the loading service calls back; false marks the non-print
                    // path.
                    m_LoadingService.LoadDevice(TypeDevice.Relay, m_AddressInovaSelected,
                    m_DeviceRefCodeSelected, m_DeviceIndexSelected, () => Initialize(false));
                }
            }
        }

        protected override void OnDeviceRequestInhibitionEvent(SendInhibitionCommandEventArgs args)
        {
            // Acts only on requests aimed at the held relay's index. Requests that arrive before
            // Initialize has set a relay are dropped.
            if (args.DeviceType == TypeDevice.Relay && m_CurrentRelay != null && m_CurrentRelay.DeviceIndex == args.DeviceIndex)
            {
                // With unsaved edits, the republish is handed to ManageModifications as a
                // callback; otherwise it is published at once.
                if (IsEdited)
                {
                    ManageModifications((x) => EventAggregator.GetEvent<SendInhibitionCommandEvent>().Publish(new SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState)));
                }
                else
                {
	                EventAggregator.GetEvent<SendInhibitionCommandEvent>().Publish(new SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState));
                }
            }
        }

        private void OnDeviceInhibitionStateChanged(TypeDevice deviceType, int deviceIndex)
        {
            // The event carries a device type and an index, so both are checked against the held
            // relay.
            if (m_CurrentRelay != null && m_CurrentRelay.DeviceIndex == deviceIndex && deviceType == TypeDevice.Relay)
            {
                // Marshalled to the UI thread because Initialize replaces bound properties and
                // Tabs. The old children are detached first, so they stop feeding OnValueChanged.
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    CleanupViewModelChilds();
                    Initialize(false);
                });
            }
        }

        private void Initialize(bool isPrinting)
        {
            // The lookup uses the address only; the reference code and index play no part in it.
            var device = m_ConfigurationService != null ? m_ConfigurationService.GetDevice(m_AddressInovaSelected, TypeDevice.Relay) : null;
            if (device != null)
            {
                m_CurrentRelay = device as IRelayDeviceBo;
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (m_CurrentRelay != null && m_CurrentAlarmSystem != null)
                {
                    // Any relay that is not a RelayDevice000Bo counts as new. For example, a
                    // loaded RelayDevice000Bo gives DeviceOldLoaded, and any other relay type that
                    // is not loaded gives NotLoaded.
                    var isNewRelay = !(m_CurrentRelay is RelayDevice000Bo);
                    // The four branches cover every combination of the two flags, so exactly one
                    // of them applies.
                    if (m_CurrentRelay.Loaded & isNewRelay)
                    {
                        Loading = LoadingDevice.Loaded;
                    }
                    else if (m_CurrentRelay.Loaded & !isNewRelay)
                    {
                        Loading = LoadingDevice.DeviceOldLoaded;
                    }
                    else if (!m_CurrentRelay.Loaded & isNewRelay)
                    {
                        Loading = LoadingDevice.NotLoaded;
                    }
                    else if (!m_CurrentRelay.Loaded & !isNewRelay)
                    {
                        Loading = LoadingDevice.DeviceOldNotLoaded;
                    }

                    DeviceName = m_CurrentRelay.Name;

                    // ValueChanged is hooked after Initialize, so only changes raised after setup
                    // reach OnValueChanged.
                    RelayInformations = BrarorenViewModelBase.Container.Resolve<RelayInformationsViewModel>();
                    RelayInformations.Initialize(m_CurrentRelay);
                    RelayInformations.ValueChanged += OnValueChanged;

                    RelayStatus = BrarorenViewModelBase.Container.Resolve<RelayStatusViewModel>();
                    RelayStatus.Initialize(m_CurrentAlarmSystem, m_CurrentRelay, isPrinting);

                    // The general tab from an earlier Initialize is removed first, so a rebuild
                    // leaves at most one. If the new relay is not a RelayDevice403Bo, the tab
                    // stays absent.
                    if (RelayGeneral != null)
                    {
                        Tabs.Remove(RelayGeneral);
                    }

                    var relayDevice403Bo = m_CurrentRelay as RelayDevice403Bo;

                    if (relayDevice403Bo != null && m_CurrentAlarmSystem != null)
                    {
                        RelayGeneral = BrarorenViewModelBase.Container.Resolve<RelayGeneralViewModel>();
                        RelayGeneral.Initialize(m_CurrentAlarmSystem, relayDevice403Bo);

                        RelayGeneral.ValueChanged += OnValueChanged;
                        Tabs.Add(RelayGeneral);
                    }
                }
                else
                {
                    // Reached when the device exists but is not a relay object, or when no alarm
                    // system is current.
                    Loading = LoadingDevice.Error;
                }
            }

            // Runs whether or not the relay was found. Loading becomes Error only while it
            // still reads None, so a state already set above, such as DeviceOldNotLoaded or
            // Error, is kept. The culture refresh then fills InformationNotUpdated with the last
            // login date, or with the not-loaded text when no relay is held.
            if (device == null || !device.Loaded)
            {
                if (Loading == LoadingDevice.None)
                {
                    Loading = LoadingDevice.Error;
                }
                OnCultureInfoChangedEvent(CultureInfo.CurrentCulture);
            }
        }

        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // Reports the relay's type as an int together with its address. Setting IsEdited then
            // routes later inhibition requests through ManageModifications.
            EventAggregator.GetEvent<DeviceUpdatedEvent>().Publish(Tuple.Create((int)m_CurrentRelay.Type, m_CurrentRelay.AddressInova));
            IsEdited = true;
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // {0:F} is the current culture's full date and time pattern. With no relay held, the
            // not-loaded text goes into the same template instead.
            InformationNotUpdated = string.Format(LocalizationStrings.InformationNotUpdated,
               (m_CurrentRelay != null ? string.Format(CultureInfo.CurrentCulture, "{0:F}", m_CurrentRelay.DateLastLogin) : LocalizationStrings.RelayNotLoaded));
        }

        protected override void ReloadInformationDevice()
        {
            // Rebuilds the query that OnNavigatedTo parses. For example, address A, code 5 and
            // index 2 give RelayView?addressinova=A&devicerefcode=5&deviceindex=2, so navigating
            // there reloads this relay.
            var navigationString = string.Format(CultureInfo.CurrentCulture, "RelayView?addressinova={0}&devicerefcode={1}&deviceindex={2}",
                    m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected);
            SendRelativeNavigationRequest("MainConfigurationRegion", navigationString);
        }

        public override void Cleanup()
        {
            // Runs in this order: base cleanup, then the children, then the alarm-system handler
            // added in OnNavigatedTo.
            base.Cleanup();
            CleanupViewModelChilds();

            if (m_CurrentAlarmSystem != null)
            {
                m_CurrentAlarmSystem.DeviceInhibitionStateChanged -= OnDeviceInhibitionStateChanged;
            }
        }

        /// <summary>
        /// Detaches OnValueChanged before each child's Cleanup. The status child gets no detach
        /// because no handler is ever attached to it.
        /// </summary>
        private void CleanupViewModelChilds()
        {
            if (RelayInformations != null)
            {
                RelayInformations.ValueChanged -= OnValueChanged;
                RelayInformations.Cleanup();
            }
            if (RelayStatus != null)
            {
                RelayStatus.Cleanup();
            }
            if (RelayGeneral != null)
            {
                RelayGeneral.ValueChanged -= OnValueChanged;
                RelayGeneral.Cleanup();
            }
        }

        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting is set at the end, so this runs once and later calls do nothing.
            if (!IsPrinting)
            {
                m_AddressInovaSelected = parameters["addressinova"];
                var deviceRefCode = parameters["devicerefcode"];
                var deviceIndex = parameters["deviceindex"];
                m_DeviceRefCodeSelected = Convert.ToInt32(deviceRefCode);
                m_DeviceIndexSelected = Convert.ToInt32(deviceIndex);
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                // When the configuration holds no relay at the address, ConsultDevice is asked for
                // it before Initialize runs, with no completion callback in between.
                if ((m_ConfigurationService != null ? m_ConfigurationService.GetDevice(m_AddressInovaSelected, TypeDevice.Relay) : null) == null)
                {
                    if (m_ConfigurationService != null)
                        m_ConfigurationService.ConsultDevice(m_AddressInovaSelected, m_DeviceRefCodeSelected,
                            m_DeviceIndexSelected, TypeDevice.Relay);
                }
                // true is passed on to the status child as its printing flag.
                Initialize(true);
                // The index is zero-based, so index 3 shows as device number 4.
                DeviceNumber = (m_DeviceIndexSelected + 1).ToString(CultureInfo.InvariantCulture);
                if (m_CurrentAlarmSystem != null)
                {
                    // The alarm system's name overrides the one Initialize took from the relay. An
                    // empty name falls back to the localized radio relay label, a space and the
                    // number, for example the label followed by " 4".
                    DeviceName = m_CurrentAlarmSystem.GetNameRelay(m_DeviceIndexSelected);
                    if (String.IsNullOrEmpty(DeviceName))
                    {
                        DeviceName = LocalizationStrings.RadioRelay + " " + DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    }
                }
                IsPrinting = true;
            }
        }

        #endregion methods
    }
}
