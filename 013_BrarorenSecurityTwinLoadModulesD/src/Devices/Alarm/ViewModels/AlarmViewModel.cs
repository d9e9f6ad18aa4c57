/*
 * Drives the configuration page of one alarm siren. On navigation it reads the device address,
 * reference code and index, subscribes to inhibition changes on the current alarm system, and asks
 * the loading service to load the device. When loading completes, Initialize sets the loading
 * state and builds an information panel, a status panel and two tab view models from the
 * container. Edits reported by three of those children publish a device-updated event and mark the
 * page edited, which routes later inhibition requests through ManageModifications. An inhibition
 * change tears down and rebuilds the children, Cleanup detaches everything, and a separate print
 * path initializes once without the loading service.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.Globalization;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Helpers.Threading;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
    using Braroren.Security.TwinLoad.Infrastructure.Events;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// The alarm view model.
    /// </summary>
    public class AlarmViewModel : CommonDeviceGenericViewModel
    {
        #region Private Fields

        /// <summary>
        /// The loading service.
        /// </summary>
        private ILoadingService m_LoadingService;

        /// <summary>
        /// The configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The current alarm.
        /// </summary>
        private IAlarmDeviceBo m_CurrentAlarm;

        /// <summary>
        /// The current alarm system.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        /// <summary>
        /// The loading device.
        /// </summary>
        private LoadingDevice m_Loading;

        /// <summary>
        /// The alarm Informations.
        /// </summary>
        private AlarmInformationsViewModel m_AlarmInformations;

        /// <summary>
        /// The alarm status.
        /// </summary>
        private AlarmStatusViewModel m_AlarmStatus;

        /// <summary>
        /// The alarm general data context.
        /// </summary>
        private AlarmGeneralViewModel m_AlarmGeneralDataContext;

        /// <summary>
        /// The alarm notification data context.
        /// </summary>
        private AlarmNotificationViewModel m_AlarmNotificationDataContext;

        /// <summary>
        /// The device number.
        /// </summary>
        private string m_DeviceNumber;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the alarm informations.
        /// </summary>
        /// <value>
        /// The alarm informations.
        /// </value>
        public AlarmInformationsViewModel AlarmInformations
        {
            get
            {
                return this.m_AlarmInformations;
            }

            set
            {
                if (this.m_AlarmInformations != value)
                {
                    this.m_AlarmInformations = value;
                    this.RaisePropertyChanged(() => this.AlarmInformations);
                }
            }
        }

        /// <summary>
        /// Gets or sets the alarm status.
        /// </summary>
        /// <value>
        /// The alarm status.
        /// </value>
        public AlarmStatusViewModel AlarmStatus
        {
            get
            {
                return this.m_AlarmStatus;
            }

            set
            {
                if (this.m_AlarmStatus != value)
                {
                    this.m_AlarmStatus = value;
                    this.RaisePropertyChanged(() => this.AlarmStatus);
                }
            }
        }

        /// <summary>
        /// Gets or sets the general data context.
        /// </summary>
        /// <value>
        /// The general data context.
        /// </value>
        public AlarmGeneralViewModel AlarmGeneralDataContext
        {
            get
            {
                return this.m_AlarmGeneralDataContext;
            }

            set
            {
                if (this.m_AlarmGeneralDataContext != value)
                {
                    this.m_AlarmGeneralDataContext = value;
                    this.RaisePropertyChanged(() => this.AlarmGeneralDataContext);
                }
            }
        }

        /// <summary>
        /// Gets or sets the notification data context.
        /// </summary>
        /// <value>
        /// The notification data context.
        /// </value>
        public AlarmNotificationViewModel AlarmNotificationDataContext
        {
            get
            {
                return this.m_AlarmNotificationDataContext;
            }

            set
            {
                if (this.m_AlarmNotificationDataContext != value)
                {
                    this.m_AlarmNotificationDataContext = value;
                    this.RaisePropertyChanged(() => this.AlarmNotificationDataContext);
                }
            }
        }

        /// <summary>
        /// Gets or sets the loading state of the device.
        /// </summary>
        /// <value>
        /// The loading state of the device.
        /// </value>
        public LoadingDevice Loading
        {
            get
            {
                return this.m_Loading;
            }

            set
            {
                if (this.m_Loading != value)
                {
                    this.m_Loading = value;
                    this.RaisePropertyChanged(() => this.Loading);
                }
            }
        }

        /// <summary>
        /// Gets or sets the device number.
        /// </summary>
        /// <value>
        /// The device number.
        /// </value>
        public string DeviceNumber
        {
            get
            {
                return this.m_DeviceNumber;
            }

            set
            {
                if (this.m_DeviceNumber != value)
                {
                    this.m_DeviceNumber = value;
                    this.RaisePropertyChanged(() => this.DeviceNumber);
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmViewModel" /> class.
        /// </summary>
        /// <param name="loadingService">The loading service.</param>
        /// <param name="configurationService">The configuration service.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Mandatory in viewmodel structure.")]
        public AlarmViewModel([Dependency("DeviceWizardLoadingService")]ILoadingService loadingService, IConfigurationService configurationService)
        {
            // Both services are required: a null one is logged as a high-priority exception and
            // then thrown as ArgumentNullException.
            if (loadingService == null)
            {
                string msg = this.GetType().Name + " - Constructor - The parameter 'loadingService' is null.";
                this.Logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentNullException("loadingService", "The parameter 'loadingService' is null");
            }
            else
            {
                this.m_LoadingService = loadingService;
            }

            if (configurationService == null)
            {
                string msg = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                this.Logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            else
            {
                this.m_ConfigurationService = configurationService;
            }

            // None means no load result yet; Initialize relies on this value to choose NotLoaded
            // when the device is missing or not loaded.
            this.Loading = LoadingDevice.None;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                // The same three keys are written by ReloadInformationDevice, so a reload comes
                // back through this method.
                this.m_AddressInovaSelected = navigationContext.Parameters["addressinova"];
                string refCode = navigationContext.Parameters["devicerefcode"];
                string deviceIndex = navigationContext.Parameters["deviceindex"];

                // Parsing uses the current culture; text that is not an integer throws
                // FormatException.
                this.m_DeviceRefCodeSelected = Convert.ToInt32(refCode, System.Globalization.CultureInfo.CurrentCulture);
                this.m_DeviceIndexSelected = Convert.ToInt32(deviceIndex, System.Globalization.CultureInfo.CurrentCulture);

                this.m_CurrentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                if (this.m_CurrentAlarmSystem != null)
                {
                    // This handler lets the page rebuild when this device's inhibition changes;
                    // Cleanup removes it again.
                    this.m_CurrentAlarmSystem.DeviceInhibitionStateChanged += this.OnDeviceInhibitionStateChanged;
                }

                if (this.m_LoadingService != null)
                {
                    // Initialize(false) runs only as the completion callback of LoadDevice, so the
                    // children are built after the loading service has finished with the device.
                    this.m_LoadingService.LoadDevice((TypeDevice.Alarm), this.m_AddressInovaSelected, this.m_DeviceRefCodeSelected, this.m_DeviceIndexSelected, () => this.Initialize(false));
                }
            }
        }

        /// <summary>
        /// Called when [device request inhibition event].
        /// </summary>
        /// <param name="args">
        /// The args.
        /// </param>
        protected override void OnDeviceRequestInhibitionEvent(SendInhibitionCommandEventArgs args)
        {
            // Only requests for this siren are handled; requests arriving before Initialize has
            // set the current alarm are ignored.
            if (args.DeviceType == TypeDevice.Alarm && this.m_CurrentAlarm != null && this.m_CurrentAlarm.DeviceIndex == args.DeviceIndex)
            {
                // With pending edits, the publish is wrapped in a callback handed to
                // ManageModifications, so it happens only when that callback is invoked; without
                // edits it is published at once.
                if (this.IsEdited)
                {
                    this.ManageModifications((x) =>
                    {
                        this.EventAggregator.GetEvent<SendInhibitionCommandEvent>().Publish(new SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState));
                    });
                }
                else
                {
                    this.EventAggregator.GetEvent<SendInhibitionCommandEvent>().Publish(new SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState));
                }
            }
        }

        /// <summary>
        /// Called when [device inhibition state changed].
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="deviceIndex">Index of the device.</param>
        private void OnDeviceInhibitionStateChanged(TypeDevice deviceType, int deviceIndex)
        {
            // Reacts only to the alarm device type and this page's device index, and only once
            // Initialize has set the current alarm.
            if (this.m_CurrentAlarm != null && this.m_CurrentAlarm.DeviceIndex == deviceIndex && deviceType == TypeDevice.Alarm)
            {
                // The rebuild changes Tabs and bound properties, so it is run through
                // ThreadingHelper on the UI thread.
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    this.CleanupViewModelChilds();
                    // The old tab models are removed before Initialize adds new instances,
                    // otherwise old and new tabs would sit side by side. The information and
                    // status panels are not tabs and are simply replaced.
                    this.Tabs.Remove(this.AlarmGeneralDataContext);
                    this.Tabs.Remove(this.AlarmNotificationDataContext);
                    this.Initialize(false);
                });
            }
        }

        /// <summary>
        /// Initializes the specified is printing.
        /// </summary>
        /// <param name="isPrinting">
        /// if set to <c>true</c> [is printing].
        /// </param>
        private void Initialize(bool isPrinting)
        {
            // The device is looked up by address only; the reference code and index are used for
            // loading and navigation, not for this lookup.
            DeviceBo alarmBo = this.m_ConfigurationService != null ? this.m_ConfigurationService.GetDevice(this.m_AddressInovaSelected, TypeDevice.Alarm) : null;

            if (alarmBo != null)
            {
                this.m_CurrentAlarm = alarmBo as IAlarmDeviceBo;
                this.m_CurrentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                if (this.m_CurrentAlarm != null && this.m_CurrentAlarmSystem != null)
                {                  
                    // AlarmDevice000Bo gets the DeviceOld loading states and any other alarm gets
                    // the plain ones. For example, a loaded AlarmDevice000Bo yields
                    // DeviceOldLoaded, and an unloaded alarm of another type yields NotLoaded.
                    bool isIndoor = !(this.m_CurrentAlarm is AlarmDevice000Bo);

                    if (this.m_CurrentAlarm.Loaded && isIndoor)
                    {
                        this.Loading = LoadingDevice.Loaded;
                    }
                    else if (this.m_CurrentAlarm.Loaded && !isIndoor)
                    {
                        this.Loading = LoadingDevice.DeviceOldLoaded;
                    }
                    else if (!this.m_CurrentAlarm.Loaded && isIndoor)
                    {
                        this.Loading = LoadingDevice.NotLoaded;
                    }
                    else if (!this.m_CurrentAlarm.Loaded && !isIndoor)
                    {
                        this.Loading = LoadingDevice.DeviceOldNotLoaded;
                    }

                    this.DeviceName = this.m_CurrentAlarm.Name;

                    // Each child is resolved fresh from the container; the previous instances are
                    // released by CleanupViewModelChilds, not reused.
                    this.AlarmInformations = Container.Resolve<AlarmInformationsViewModel>();
                    this.AlarmInformations.Initialize(this.m_CurrentAlarm);
                    this.AlarmInformations.ValueChanged += this.OnValueChanged;

                    // The status panel receives the printing flag and is not hooked to
                    // OnValueChanged, so its changes do not mark the page edited.
                    this.AlarmStatus = Container.Resolve<AlarmStatusViewModel>();
                    this.AlarmStatus.Initialize(this.m_CurrentAlarmSystem, this.m_CurrentAlarm, isPrinting);
                   
                    this.AlarmGeneralDataContext = Container.Resolve<AlarmGeneralViewModel>();
                    this.AlarmGeneralDataContext.Initialize(this.m_CurrentAlarmSystem, this.m_CurrentAlarm);
                    this.AlarmGeneralDataContext.ValueChanged += this.OnValueChanged;
                    // Only the general and notification models become tabs, and they are added in
                    // this order.
                    this.Tabs.Add(this.AlarmGeneralDataContext);

                    this.AlarmNotificationDataContext = Container.Resolve<AlarmNotificationViewModel>();
                    this.AlarmNotificationDataContext.Initialize(this.m_CurrentAlarmSystem, this.m_CurrentAlarm);
                    this.AlarmNotificationDataContext.ValueChanged += this.OnValueChanged;
                    this.Tabs.Add(this.AlarmNotificationDataContext);                         
                }
                else
                {
                    // A device entry that is not an IAlarmDeviceBo, or a missing alarm system, is
                    // reported as Error.
                    this.Loading = LoadingDevice.Error;    
                }
            }
            
            // Handles a missing or unloaded device. None becomes NotLoaded, but a state already
            // set above, such as Error or DeviceOldNotLoaded, is kept. For example, a null alarmBo
            // on a first call gives NotLoaded and the not-loaded text.
            if (alarmBo == null || !alarmBo.Loaded)
            {
                if (this.Loading == LoadingDevice.None)
                {
                    this.Loading = LoadingDevice.NotLoaded;
                }

                // Refreshes the information-not-updated text, so it is set even when no children
                // were built.
                this.OnCultureInfoChangedEvent(System.Globalization.CultureInfo.CurrentCulture);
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
            // Every child edit publishes the alarm type as an int together with its address.
            // m_CurrentAlarm is set at this point because the handlers are attached only after
            // Initialize assigns it.
            this.EventAggregator.GetEvent<DeviceUpdatedEvent>().Publish(Tuple.Create<int, string>((int)this.m_CurrentAlarm.Type, this.m_CurrentAlarm.AddressInova));
            
            // Once set, IsEdited sends later inhibition requests through ManageModifications.
            this.IsEdited = true;
        }

        /// <summary>
        /// Called when [culture information changed event].
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // With a current alarm, DateLastLogin is formatted with the F specifier in the current
            // culture; without one, the localized not-loaded text fills the placeholder.
            this.InformationNotUpdated = string.Format(LocalizationStrings.InformationNotUpdated, (this.m_CurrentAlarm != null ? string.Format(CultureInfo.CurrentCulture, "{0:F}", this.m_CurrentAlarm.DateLastLogin) : LocalizationStrings.AlarmNotLoaded));
        }

        /// <summary>
        /// Reloads the information device.
        /// </summary>
        protected override void ReloadInformationDevice()
        {
            // Builds the query that OnNavigatedTo parses, so a reload navigates back to this view
            // with the same address, reference code and index.
            string navigateTo = string.Format(CultureInfo.CurrentCulture, "AlarmView?addressinova={0}&devicerefcode={1}&deviceindex={2}", this.m_AddressInovaSelected, this.m_DeviceRefCodeSelected, this.m_DeviceIndexSelected);
            this.SendRelativeNavigationRequest("MainConfigurationRegion", navigateTo);
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // Releases the child models and their ValueChanged handlers before the alarm system
            // handler is removed.
            this.CleanupViewModelChilds();

            if (this.m_CurrentAlarmSystem != null)
            {
                this.m_CurrentAlarmSystem.DeviceInhibitionStateChanged -= this.OnDeviceInhibitionStateChanged;
            }
        }

        /// <summary>
        /// Cleanups the view model childs.
        /// </summary>
        private void CleanupViewModelChilds()
        {
            // Each child is checked for null because cleanup can run before Initialize has built
            // any of them.
            if (this.AlarmInformations != null)
            {
                this.AlarmInformations.ValueChanged -= this.OnValueChanged;
                this.AlarmInformations.Cleanup();
            }

            // The status panel has no ValueChanged handler to remove, so only its own cleanup is
            // called.
            if (this.AlarmStatus != null)
            {
                this.AlarmStatus.Cleanup();
            }

            if (this.AlarmGeneralDataContext != null)
            {
                this.AlarmGeneralDataContext.ValueChanged -= this.OnValueChanged;
                this.AlarmGeneralDataContext.Cleanup();  
            }

            if (this.AlarmNotificationDataContext != null)
            {
                this.AlarmNotificationDataContext.ValueChanged -= this.OnValueChanged;
                this.AlarmNotificationDataContext.Cleanup();
            }
        }

        /// <summary>
        /// Sets as printable view model.
        /// </summary>
        /// <param name='parameters'>
        /// The parameters.
        /// </param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting is set only at the end, so a completed print setup is not repeated by
            // later calls.
            if (!this.IsPrinting)
            {
                // All three keys must be present; the dictionary indexer throws
                // KeyNotFoundException when one is missing.
                this.m_AddressInovaSelected = parameters["addressinova"];
                string refCode = parameters["devicerefcode"];
                string deviceIndex = parameters["deviceindex"];

                this.m_DeviceRefCodeSelected = Convert.ToInt32(refCode, System.Globalization.CultureInfo.CurrentCulture);
                this.m_DeviceIndexSelected = Convert.ToInt32(deviceIndex, System.Globalization.CultureInfo.CurrentCulture);

                this.m_CurrentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                // A device not yet in the configuration is requested with ConsultDevice before
                // Initialize looks it up by address.
                if (this.m_ConfigurationService != null && this.m_ConfigurationService.GetDevice(this.m_AddressInovaSelected, TypeDevice.Alarm) == null)
                {
                    if (this.m_ConfigurationService != null)
                    {
                        this.m_ConfigurationService.ConsultDevice(this.m_AddressInovaSelected, this.m_DeviceRefCodeSelected, this.m_DeviceIndexSelected, TypeDevice.Alarm);
                    }
                }

                // Initialize is called directly with isPrinting true, without the loading service
                // and without an inhibition subscription.
                this.Initialize(true);

                // DeviceNumber is one-based: device index 0 is shown as 1.
                this.DeviceNumber = (this.m_DeviceIndexSelected + 1).ToString(CultureInfo.InvariantCulture);
                
                if (this.m_CurrentAlarmSystem != null)
                {
                    // The alarm system's name for this index replaces the one Initialize took from
                    // the device. If that name is empty, the localized siren label plus the number
                    // is used; for example, index 2 gives the label followed by 3.
                    this.DeviceName = this.m_CurrentAlarmSystem.GetNameAlarm(this.m_DeviceIndexSelected);

                    if (string .IsNullOrEmpty(this.DeviceName))
                    {
                        this.DeviceName = LocalizationStrings.Siren + " " + this.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    }
                }

                this.IsPrinting = true;
            }
        }

        #endregion // Public Methods
    }
}
