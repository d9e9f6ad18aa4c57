using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Logging;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels
{
    /// <summary>
    /// View model for the status bar. It tracks dongle presence, discovery of nearby alarm systems,
    /// the connection type and whether configuration mode is on, and it drives the dongle firmware
    /// check and upgrade dialogs.
    /// </summary>
    public class StatusBarViewModel : BrarorenViewModelBase
    {
        #region Constants
        /// <summary>
        /// Delayed timer between alarm systems discovered.
        /// </summary>
        private const int DELAYED_TIMER_SECONDS = 10;
        #endregion

        #region Fields

        /// <summary>
        /// The configuration mode is running.
        /// </summary>
        private bool m_IsConfigurationMode;

        /// <summary>
        /// The token for the configuration mode changed event.
        /// </summary>
        private Microsoft.Practices.Prism.Events.SubscriptionToken m_ConfigurationModeChangedEventToken;

        /// <summary>
        /// Language changed token.
        /// </summary>
        private readonly SubscriptionToken m_LanguageChangedToken;

        /// <summary>
        /// Alarm system discovered service.
        /// </summary>
        private IAlarmSystemDiscoveredService m_AlarmSystemDiscoveredService;

        /// <summary>
        /// The dongle firmware service.
        /// </summary>
        private IDongleFirmwareService m_DongleFirmwareService;

        /// <summary>
        /// Has dongle detected.
        /// </summary>
        private bool? m_HasDongleDetected;

        /// <summary>
        /// Has alarm systems discovered.
        /// Null = stop. False = no devices. True = devices.
        /// </summary>
        private bool? m_HasAlarmSystemsDiscovered;

        /// <summary>
        /// Has alarm systems discovering.
        /// </summary>
        private bool m_HasAlarmSystemsDiscovering;

        /// <summary>
        /// Alarm systems discovered text value.
        /// </summary>
        private string m_AlarmSystemsDiscoveredText = string.Empty;

        /// <summary>
        /// The delayed timer.
        /// </summary>
        private DispatcherTimer m_DelayedTimer;

        /// <summary>
        /// Connection service contract.
        /// </summary>
        private IConnectionService m_ConnectionService;


        /// <summary>
        /// Value to know if the dongle is connected
        /// </summary>
        private bool m_IsConnectedToInstallation;

        /// <summary>
        /// Value of the connection type
        /// </summary>
        private bool m_IsDongleConnection;

        /// <summary>
        /// Value of the connection type
        /// </summary>
        private bool m_IsWebServiceConnection;
        #endregion

        #region AttributeMirrors
        /// <summary>
        /// Gets or sets has dongle detected. Null = stop. False = not detected. True = detected.
        /// </summary>
        public bool? HasDongleDetected
        {
            get { return m_HasDongleDetected; }
            set
            {
                if (m_HasDongleDetected == value)
                {
                    return;
                }
                m_HasDongleDetected = value;
                RaisePropertyChanged(() => HasDongleDetected);
            }
        }

        /// <summary>
        /// Has alarm systems discovering.
        /// </summary>
        public bool HasAlarmSystemsDiscovering
        {
            get { return m_HasAlarmSystemsDiscovering; }
            set
            {
                if (m_HasAlarmSystemsDiscovering == value)
                {
                    return;
                }
                m_HasAlarmSystemsDiscovering = value;
                RaisePropertyChanged(() => HasAlarmSystemsDiscovering);
            }
        }

        /// <summary>
        /// Gets a value indicating whether needs to show the alarm systems discovered.
        /// </summary>
        public bool ShowAlarmSystemsDiscovered
        {
            get
            {
                if (HasAlarmSystemsDiscovered.HasValue && HasAlarmSystemsDiscovered.Value)
                {
                    // While configuration mode is on, the discovered indicator stays hidden even
                    // when systems were found.
                    return !IsConfigurationMode;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the configuration mode is running.
        /// </summary>
        public bool IsConfigurationMode
        {
            get { return m_IsConfigurationMode; }
            set
            {
                if (m_IsConfigurationMode == value)
                {
                    return;
                }

                m_IsConfigurationMode = value;

                RaisePropertyChanged(() => IsConfigurationMode);
                // ShowAlarmSystemsDiscovered is computed from this value, so its binding must be
                // refreshed as well.
                RaisePropertyChanged(() => ShowAlarmSystemsDiscovered);
            }
        }

        /// <summary>
        /// Gets or sets value surrounding the alarm systems discovered.
        /// Null = stop. False = not detected. True = detected.
        /// </summary>
        public bool? HasAlarmSystemsDiscovered
        {
            get { return m_HasAlarmSystemsDiscovered; }
            set
            {
                if (m_HasAlarmSystemsDiscovered == value)
                {
                    return;
                }

                m_HasAlarmSystemsDiscovered = value;

                RaisePropertyChanged(() => HasAlarmSystemsDiscovered);
                // This setter also feeds ShowAlarmSystemsDiscovered, so both notifications are
                // raised.
                RaisePropertyChanged(() => ShowAlarmSystemsDiscovered);
            }
        }

        /// <summary>
        /// Gets or sets alarm systems discovered text value.
        /// </summary>
        public string AlarmSystemsDiscoveredText
        {
            get
            {
                return m_AlarmSystemsDiscoveredText;
            }
            set
            {
                if (m_AlarmSystemsDiscoveredText == value)
                {
                    return;
                }

                m_AlarmSystemsDiscoveredText = value;
                RaisePropertyChanged(() => AlarmSystemsDiscoveredText);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is connected to installation
        /// </summary>
        public bool IsConnectedToInstallation
        {
            get { return m_IsConnectedToInstallation; }
            set
            {
                if (value.Equals(m_IsConnectedToInstallation))
                {
                    return;
                }

                m_IsConnectedToInstallation = value;
                RaisePropertyChanged(() => IsConnectedToInstallation);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the Web Server connection
        /// </summary>
        public bool IsWebServiceConnection
        {
            get { return m_IsWebServiceConnection; }
            set
            {
                if (value.Equals(m_IsWebServiceConnection))
                {
                    return;
                }

                m_IsWebServiceConnection = value;
                RaisePropertyChanged(() => IsWebServiceConnection);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the dongle is connected
        /// </summary>
        public bool IsDongleConnection
        {
            get { return m_IsDongleConnection; }
            set
            {
                if (value.Equals(m_IsDongleConnection))
                {
                    return;
                }

                m_IsDongleConnection = value;
                RaisePropertyChanged(() => IsDongleConnection);
            }
        }
        #endregion

        #region Construtors

        /// <summary>
        /// Status Bar ViewModel constructor.
        /// </summary>
        /// <param name="alarmSystemDiscoveredService">Alarm system discovered service.</param>
        /// <param name="connectionService">Connection service.</param>
        /// <param name="dongleFirmwareService">The dongle firmware service.</param>
        /// <exception cref="ArgumentNullException">alarmSystemDiscoveredService</exception>
        /// <exception cref="ArgumentNullException">connectionService</exception>
        /// <exception cref="ArgumentNullException">dongleFirmwareService</exception>
        public StatusBarViewModel(IAlarmSystemDiscoveredService alarmSystemDiscoveredService, IConnectionService connectionService, IDongleFirmwareService dongleFirmwareService)
        {
            #region Sanity checks

            if (alarmSystemDiscoveredService == null)
            {
                var message = GetType().Name + " - Constructor StatusBarViewModel - The parameter 'alarmSystemDiscoveredService' is null.";
                Logger.Log(message, Category.Exception, Priority.High);
                throw new ArgumentNullException("alarmSystemDiscoveredService", "The parameter 'alarmSystemDiscoveredService' is null");
            }

            if (connectionService == null)
            {
                var message = GetType().Name + " - Constructor StatusBarViewModel - The parameter 'connectionService' is null.";
                Logger.Log(message, Category.Exception, Priority.High);
                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
            }

            if (dongleFirmwareService == null)
            {
                var message = GetType().Name + " - Constructor StatusBarViewModel - The parameter 'dongleFirmwareService' is null.";
                Logger.Log(message, Category.Exception, Priority.High);
                throw new ArgumentNullException("dongleFirmwareService", "The parameter 'dongleFirmwareService' is null");
            }

            #endregion

            // Both subscriptions are released in Cleanup using these tokens.
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);

            m_ConfigurationModeChangedEventToken = EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Subscribe(OnConfigurationModeChanged);

            m_AlarmSystemDiscoveredService = alarmSystemDiscoveredService;
            m_ConnectionService = connectionService;
            m_DongleFirmwareService = dongleFirmwareService;
            // Initialize uses all three service fields, so they must be assigned before this call.
            Initialize();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            m_AlarmSystemDiscoveredService.DongleConnected += OnDongleConnected;
            m_AlarmSystemDiscoveredService.DongleDisconnected += OnDongleDisconnected;
            m_AlarmSystemDiscoveredService.DiscoveringAlarmSystems += OnDiscoveringAlarmSystems;
            m_AlarmSystemDiscoveredService.AlarmSystemsDiscovered += OnAlarmSystemsDiscovered;

            m_ConnectionService.Connected += OnConnectionToInstallationChanged;
            // The handler runs at the start of disconnecting. At that point State may still read
            // Connecting or Connected, so the flags depend on the state the service reports at
            // that moment.
            m_ConnectionService.Disconnecting += OnConnectionToInstallationChanged;
            
            // The timer has to exist before any discovery event can call StartDelayedTimer.
            InitializeDelayedTimer();

            // The initial state is read once here. After that it follows the connect and
            // disconnect events.
            HasDongleDetected = m_AlarmSystemDiscoveredService.HasDongleConnected();
        }

        /// <summary>
        /// On connection to installation changed.
        /// </summary>
        private void OnConnectionToInstallationChanged()
        {
            IsConnectedToInstallation = CheckIsConnectedToInstallation();
            IsDongleConnection = CheckIsDongleConnection();
            IsWebServiceConnection = CheckIsWebServiceConnection();
        }

        /// <summary>
        /// Check if the connection is a dongle connection
        /// </summary>
        /// <returns>True the current connection is a dongle connection</returns>
        private bool CheckIsDongleConnection()
        {
            if (m_ConnectionService == null)
                return false;

            // A connection that is still being set up already counts toward the connection type.
            // IsConnectedToInstallation only counts a Connected state.
            if (m_ConnectionService.State == CommunicationState.Connected
                || m_ConnectionService.State == CommunicationState.Connecting)
            {
                return m_ConnectionService.Type == CommunicationType.Dongle;
            }

            return false;
        }

        /// <summary>
        /// Check if the connection is a web service connection
        /// </summary>
        /// <returns>True the current connection is a web service connection</returns>
        private bool CheckIsWebServiceConnection()
        {
            if (m_ConnectionService == null)
                return false;

            if (m_ConnectionService.State == CommunicationState.Connected
                || m_ConnectionService.State == CommunicationState.Connecting)
            {
                return m_ConnectionService.Type == CommunicationType.WebService;
            }

            return false;
        }

        /// <summary>
        /// Check if connected to the installation.
        /// </summary>
        /// <returns>True when the connection is established</returns>
        private Boolean CheckIsConnectedToInstallation()
        {
            // Unlike the two checks above, this one has no null guard, because the constructor
            // guarantees the service is set.
            return m_ConnectionService.State == CommunicationState.Connected;
        }

        /// <summary>
        /// Initializes the delayed timer.
        /// </summary>
        private void InitializeDelayedTimer()
        {
            if (m_DelayedTimer == null)
            {
                m_DelayedTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(DELAYED_TIMER_SECONDS) };
                m_DelayedTimer.Tick += OnDelayedConnexionTimerTick;
            }
        }

        /// <summary>
        /// Start delayed timer.
        /// </summary>
        public void StartDelayedTimer()
        {
            if (m_DelayedTimer != null)
            {
                m_DelayedTimer.Start();
            }
            // Any "discovering" indicator is cleared whenever the timer starts or stops.
            HasAlarmSystemsDiscovering = false;
        }

        /// <summary>
        /// Stop delayed timer.
        /// </summary>
        public void StopDelayedTimer()
        {
            if (m_DelayedTimer != null)
            {
                m_DelayedTimer.Stop();
            }
            HasAlarmSystemsDiscovering = false;
        }

        /// <summary>
        /// Check current dongle firmware version and 
        /// call the related version handling action.
        /// </summary>
        private void CheckDongleFirmware()
        {
            // Without a detected dongle there is nothing to check, so neither the search nor the
            // upgrade prompt runs.
            if (HasDongleDetected == null || !HasDongleDetected.Value)
            {
                return;
            }

            var isAtMinimalVersion = false;

            try
            {
                isAtMinimalVersion = m_DongleFirmwareService.IsDongleAtTheMinimalVersion();
            }
            catch (DongleFirmwareServiceException)
            {
                Logger.Log(GetType().Name + " - Method CheckDongleFirmware - The method 'IsDongleAtTheMinimalVersion' fired an exception.", Category.Exception, Priority.High);
            }

            // If the version query throws, isAtMinimalVersion stays false, so a failed check is
            // handled like an outdated dongle and the upgrade warning is shown.
            if (isAtMinimalVersion)
            {
                SearchAlarmSystems();
            }
            else
            {
                // The search is not started on this path. The dialog callback opens the upgrade
                // view instead, and nothing here searches again after the upgrade.
                ThreadingHelper.ExecuteOnUiThread((Action)(() => DialogService.ShowInformation(LocalizationStrings.DongleFirmwareVersionDeprecatedTitle, LocalizationStrings.DongleFirmwareVersionDeprecatedText, DongleFirmwareSoftwareVersionDeprecatedWarningCallback)));
            }
        }

        /// <summary>
        /// Search alarm systems.
        /// </summary>
        private void SearchAlarmSystems()
        {
            if (HasDongleDetected == null || !HasDongleDetected.Value)
            {
                return;
            }
            // The search runs in the background, and its results come back through the
            // AlarmSystemsDiscovered event.
            ThreadingHelper.ExecuteAsyncAction(() => m_AlarmSystemDiscoveredService.SearchAlarmSystemsDiscovered());
        }

        /// <summary>
        /// Show the detected installation.
        /// </summary>
        public void ShowDetectedInstallation()
        {
            DialogService.ShowModuleDialog(LocalizationStrings.InstallationsDetected, "AlarmSystemsDiscoveredView", null);
        }

        /// <summary>
        /// Cleanup.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }

            if (m_ConfigurationModeChangedEventToken != null)
            {
                EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Unsubscribe(m_ConfigurationModeChangedEventToken);
            }

            if (m_AlarmSystemDiscoveredService != null)
            {
                m_AlarmSystemDiscoveredService.DongleConnected -= OnDongleConnected;
                m_AlarmSystemDiscoveredService.DongleDisconnected -= OnDongleDisconnected;
                m_AlarmSystemDiscoveredService.DiscoveringAlarmSystems -= OnDiscoveringAlarmSystems;
                m_AlarmSystemDiscoveredService.AlarmSystemsDiscovered -= OnAlarmSystemsDiscovered;
                // This view model disposes the discovery and firmware services itself and clears
                // the fields, so it must not be used after Cleanup.
                m_AlarmSystemDiscoveredService.Dispose();
                m_AlarmSystemDiscoveredService = null;
            }

            if (m_ConnectionService != null)
            {
                // The connection service is only unsubscribed, not disposed or cleared.
                m_ConnectionService.Connected -= OnConnectionToInstallationChanged;
                m_ConnectionService.Disconnecting -= OnConnectionToInstallationChanged;
            }

            if (m_DongleFirmwareService != null)
            {
                m_DongleFirmwareService.Dispose();
                m_DongleFirmwareService = null;
            }
            
            if (m_DelayedTimer != null)
            {
                // The Tick handler is detached before stopping, so a tick that is already queued
                // does not run the handler after cleanup.
                m_DelayedTimer.Tick -= OnDelayedConnexionTimerTick;
                m_DelayedTimer.Stop();
                m_DelayedTimer = null;
            }
        }

        /// <summary>
        /// Update alarm systems discovered text value.
        /// </summary>
        private void UpdateAlarmSystemsDiscoveredTextValue()
        {
            // A null list is counted as zero systems, which shows the "not discovered" text.
            var alarmSystems = m_AlarmSystemDiscoveredService.GetDiscoveredAlarmSystems();

            var alarmSystemCount = 0;

            if (alarmSystems != null)
            {
                alarmSystemCount = alarmSystems.Count;
            }

            UpdateAlarmSystemsDiscoveredTextValue(alarmSystemCount);
        }

        /// <summary>
        /// Update alarm systems discovered text value.
        /// </summary>
        /// <param name="detectedAlarmSystemsCount">Detected alarm systems count.</param>
        private void UpdateAlarmSystemsDiscoveredTextValue(int detectedAlarmSystemsCount)
        {
            switch (detectedAlarmSystemsCount)
            {
                case 0:
                    AlarmSystemsDiscoveredText = LocalizationStrings.AlarmSystemNotDiscovered;
                    break;
                case 1:
                    AlarmSystemsDiscoveredText = LocalizationStrings.AlarmSystemDiscovered;
                    break;

                default:
                    // The count uses the invariant culture so the number looks the same in every
                    // UI language. Only the surrounding text is localized.
                    AlarmSystemsDiscoveredText = string.Format(LocalizationStrings.AlarmSystemsDiscovered, detectedAlarmSystemsCount.ToString(CultureInfo.InvariantCulture));
                    break;
            }
        }

        #region Event Handling

        /// <summary>
        /// On the dongle firmware version upgrade finished.
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnDongleFirmwareVersionUpgradeFinished(CustomDialogResult result)
        {
            // Every result other than Ok, including a cancel, is logged and reported as an upgrade
            // error.
            if (result != CustomDialogResult.Ok)
            {
                Logger.Log(GetType().Name + " - Method OnDongleFirmwareVersionUpgradeFinished - An upgrading error or exception happened.", Category.Exception, Priority.High);
                ThreadingHelper.ExecuteOnUiThread((Action)(() => DialogService.ShowError(LocalizationStrings.DongleFirmwareVersionUpgradeError, LocalizationStrings.DongleFirmwareVersionUpgradeErrorMessage, null)));
            }
        }

        /// <summary>
        /// Called when [dongle firmware software version deprecated warning callback].
        /// </summary>
        /// <param name="result">The result.</param>
        private void DongleFirmwareSoftwareVersionDeprecatedWarningCallback(CustomDialogResult result)
        {
            DialogService.ShowModuleDialog(LocalizationStrings.DongleFirmwareVersionUpgrading, "DongleFirmwareUpgradingView", OnDongleFirmwareVersionUpgradeFinished);
        }

        /// <summary>
        /// On language changed event.
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        private void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // The texts are rebuilt in the new language only while a dongle is detected. Otherwise
            // the old text stays until the next discovery.
            if (HasDongleDetected != null && HasDongleDetected.Value)
            {
                UpdateAlarmSystemsDiscoveredTextValue();
            }
        }

        /// <summary>
        /// On dongle disconnected.
        /// </summary>
        private void OnDongleDisconnected()
        {
            // A null state is kept as null, so a stopped state is not turned into "not detected".
            // Only a known state drops to false.
            if (HasDongleDetected != null)
            {
                HasDongleDetected = false;
            }
            // This follows the same null rule as the dongle flag above.
            if (HasAlarmSystemsDiscovered != null)
            {
                HasAlarmSystemsDiscovered = false;
            }
            StopDelayedTimer();
        }

        /// <summary>
        /// On dongle connected.
        /// </summary>
        private void OnDongleConnected()
        {
            HasDongleDetected = true;
            CheckDongleFirmware();
        }

        /// <summary>
        /// On discovering alarm systems.
        /// </summary>
        private void OnDiscoveringAlarmSystems()
        {
            HasAlarmSystemsDiscovering = true;
        }

        /// <summary>
        /// On alarm systems discovered.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void OnAlarmSystemsDiscovered(IList<AlarmSystemDiscoveredBo> obj)
        {
            if ((Application.Current != null) && (Application.Current.Dispatcher != null))
            {
                // The count text is set through the dispatcher because this event may be raised
                // off the UI thread. With no application or dispatcher, the text is left unchanged
                // but the flags below are still updated.
                Application.Current.Dispatcher.BeginInvoke((Action)(() => UpdateAlarmSystemsDiscoveredTextValue(obj.Count)));
            }
            // Copying the dongle state means a discovery result that arrives after the dongle is
            // gone shows as false or null, never as true.
            HasAlarmSystemsDiscovered = HasDongleDetected;
            HasAlarmSystemsDiscovering = false;
            // The timer hides the discovered indicator after DELAYED_TIMER_SECONDS (10 s) unless
            // another result restarts the countdown.
            StartDelayedTimer();
        }

        /// <summary>
        /// Ons the delayed timer tick.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnDelayedConnexionTimerTick(object sender, EventArgs e)
        {
            // When the 10 second window runs out with no new result, the indicator is cleared.
            // Setting false rather than null keeps the "not stopped" state that
            // OnDongleDisconnected checks for.
            HasAlarmSystemsDiscovered = false;
            StopDelayedTimer();
        }

        /// <summary>
        /// When the system is on configuration.
        /// </summary>
        /// <param name="id">The system identifier.</param>
        private void OnConfigurationModeChanged(Guid id)
        {
            // A non-empty system id means configuration mode is running, and Guid.Empty means it
            // has ended.
            if (id != Guid.Empty)
            {
                IsConfigurationMode = true;
            }
            else
            {
                IsConfigurationMode = false;
            }
        }

        #endregion
        #endregion

    }
}
