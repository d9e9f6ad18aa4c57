/*
 * Page view model for one receiver, identified by its address, reference code and index as passed
 * in by navigation or by print setup. OnNavigatedTo subscribes to the alarm system's
 * inhibition-change event and asks the loading service to load the device; Initialize(false) is
 * passed in as the completion callback. Initialize fetches the device from the configuration
 * service, classifies its loading state and resolves child view models from the container. Those
 * children are an information child, a status child and, for InorecDevice502Bo, a general-settings
 * tab. Child edits go through OnValueChanged, which publishes DeviceUpdatedEvent and marks the
 * page as edited. An inhibition change for this receiver rebuilds the children. Cleanup detaches
 * the child handlers and the alarm-system handler.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Threading;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Helpers.Threading;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
    using Microsoft.Practices.Unity;

    public class InorecViewModel : CommonDeviceGenericViewModel
    {
        #region Fields

        /// <summary>
        /// Injected through the constructor, which rejects null, so the later null checks on it
        /// never fail after construction.
        /// </summary>
        private ILoadingService m_LoadingService;
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Null until Initialize finds an IInorecDeviceBo, so the event handlers check it before
        /// comparing indexes.
        /// </summary>
        private IInorecDeviceBo m_CurrentInorec;
        /// <summary>
        /// Read again from the configuration service in OnNavigatedTo, Initialize and the print
        /// path; Cleanup unsubscribes from whichever instance it holds at that time.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        private LoadingDevice m_Loading;

        /// <summary>
        /// Replaced with a new container-resolved instance on every Initialize;
        /// CleanupViewModelChilds detaches the old one first.
        /// </summary>
        private InorecInformationsViewModel m_InorecInformations;
        private InorecStatusViewModel m_InorecStatus;
        private InorecMainGeneralViewModel m_InorecMainGeneral;

        /// <summary>
        /// Set only in the print path, as the one-based form of the selected index.
        /// </summary>
        private string m_DeviceNumber;

        #endregion

        #region Properties

        public InorecInformationsViewModel InorecInformations
        {
            get
            {
                return this.m_InorecInformations;
            }

            set
            {
                if (this.m_InorecInformations != value)
                {
                    this.m_InorecInformations = value;
                    this.RaisePropertyChanged(() => this.InorecInformations);
                }
            }
        }

        public InorecStatusViewModel InorecStatus
        {
            get
            {
                return this.m_InorecStatus;
            }

            set
            {
                if (this.m_InorecStatus != value)
                {
                    this.m_InorecStatus = value;
                    this.RaisePropertyChanged(() => this.InorecStatus);
                }
            }
        }

        public InorecMainGeneralViewModel InorecMainGeneral
        {
            get
            {
                return this.m_InorecMainGeneral;
            }

            set
            {
                if (this.m_InorecMainGeneral != value)
                {
                    this.m_InorecMainGeneral = value;
                    this.RaisePropertyChanged(() => this.InorecMainGeneral);
                }
            }
        }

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
        /// Each service is checked in turn, loadingService first; a null one is logged as an
        /// exception and then raised as ArgumentNullException.
        /// </summary>
        public InorecViewModel(ILoadingService loadingService, IConfigurationService configurationService)
            : base()
        {
            if (loadingService == null)
            {
                string log = this.GetType().Name + " - Constructor - The parameter 'loadingService' is null.";
                Logger.Log(log, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("loadingService", "The parameter 'loadingService' is null");
            }

            this.m_LoadingService = loadingService;

            if (configurationService == null)
            {
                string log = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(log, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            this.m_ConfigurationService = configurationService;

            // Starts as None so Initialize can tell whether any branch set a more specific
            // state.
            this.Loading = LoadingDevice.None;
        }

        #endregion

        #region Methods
        #region OnNavigatedTo
        public override void OnNavigatedTo(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            if (navigationContext != null)
            {
                this.m_AddressInovaSelected = navigationContext.Parameters["addressinova"];
                string deviceRefCode = navigationContext.Parameters["devicerefcode"];
                string deviceIndex = navigationContext.Parameters["deviceindex"];
                // Convert.ToInt32 throws FormatException when a parameter is not numeric.
                this.m_DeviceRefCodeSelected = System.Convert.ToInt32(deviceRefCode);
                this.m_DeviceIndexSelected = System.Convert.ToInt32(deviceIndex);

                // The subscription is made before loading starts; events that arrive before
                // Initialize sets m_CurrentInorec are dropped by the handler's null check.
                this.m_CurrentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                if (this.m_CurrentAlarmSystem != null)
                {
                    this.m_CurrentAlarmSystem.DeviceInhibitionStateChanged +=
                        this.OnDeviceInhibitionStateChanged;
                }

                if (this.m_LoadingService != null)
                {
                    // The page is built in the completion callback, not here, so the children
                    // exist only once the loading service invokes it.
                    this.m_LoadingService.LoadDevice(
                        TypeDevice.Inorec,
                        this.m_AddressInovaSelected,
                        this.m_DeviceRefCodeSelected,
                        this.m_DeviceIndexSelected,
                        () => this.Initialize(false));
                }
            }
        }

        #endregion

        protected override void OnDeviceRequestInhibitionEvent(Braroren.Security.TwinLoad.Infrastructure.EventArgs.SendInhibitionCommandEventArgs args)
        {
            // Only requests for this receiver type and index are handled; a request arriving
            // before Initialize has set m_CurrentInorec is ignored.
            if (args.DeviceType == TypeDevice.Inorec &&
                this.m_CurrentInorec != null &&
                this.m_CurrentInorec.DeviceIndex == args.DeviceIndex)
            {
                // When there are unsaved edits, the request is republished only if
                // ManageModifications invokes the delegate; the delegate ignores its bool
                // argument.
                if (this.IsEdited)
                {
                    this.ManageModifications(delegate(bool x)
                        {
                            this.EventAggregator.GetEvent<Braroren.Security.TwinLoad.Infrastructure.Events.SendInhibitionCommandEvent>()
                                .Publish(new Braroren.Security.TwinLoad.Infrastructure.EventArgs.SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState));
                        });
                }
                else
                {
                    // Republishes a new argument object that carries the same type, number, index
                    // and inhibition state.
                    this.EventAggregator.GetEvent<Braroren.Security.TwinLoad.Infrastructure.Events.SendInhibitionCommandEvent>()
                        .Publish(new Braroren.Security.TwinLoad.Infrastructure.EventArgs.SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState));
                }
            }
        }

        /// <summary>
        /// Reacts only to an Inorec change at this receiver's index.
        /// </summary>
        private void OnDeviceInhibitionStateChanged(TypeDevice deviceType, int deviceIndex)
        {
            if (this.m_CurrentInorec != null &&
                this.m_CurrentInorec.DeviceIndex == deviceIndex &&
                deviceType == TypeDevice.Inorec)
            {
                // The rebuild replaces bound properties and edits Tabs, so it is dispatched to the
                // UI thread. Cleanup runs first, so the old children's ValueChanged handlers are
                // removed before new children are attached.
                ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.CleanupViewModelChilds();
                        this.Initialize(false);
                    });
            }
        }

        /// <summary>
        /// Builds or rebuilds the page from the configuration service's current data. isPrinting is
        /// passed on only to the status child.
        /// </summary>
        private void Initialize(bool isPrinting)
        {
            // Looks the device up by the selected address and the Inorec type; a null result skips
            // straight to the fallback at the end.
            DeviceBo deviceBo = this.m_ConfigurationService != null ? this.m_ConfigurationService.GetDevice(this.m_AddressInovaSelected, TypeDevice.Inorec) : null;

            if (deviceBo != null)
            {
                this.m_CurrentInorec = deviceBo as IInorecDeviceBo;

                this.m_CurrentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                if (this.m_CurrentInorec != null && this.m_CurrentAlarmSystem != null)
                {
                    // False only for InorecDevice000Bo instances; together with Loaded this
                    // selects one of four states. Example: a loaded InorecDevice000Bo gives
                    // isNewInorec false and therefore DeviceOldLoaded.
                    bool isNewInorec = !(this.m_CurrentInorec is Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec.InorecDevice000Bo);

                    if (this.m_CurrentInorec.Loaded && isNewInorec)
                    {
                        this.Loading = LoadingDevice.Loaded;
                    }
                    else if (this.m_CurrentInorec.Loaded && !isNewInorec)
                    {
                        this.Loading = LoadingDevice.DeviceOldLoaded;
                    }
                    else if (!this.m_CurrentInorec.Loaded && isNewInorec)
                    {
                        this.Loading = LoadingDevice.NotLoaded;
                    }
                    else if (!this.m_CurrentInorec.Loaded && !isNewInorec)
                    {
                        this.Loading = LoadingDevice.DeviceOldNotLoaded;
                    }

                    // In the print path this name is later replaced by the alarm system's stored
                    // name.
                    this.DeviceName = this.m_CurrentInorec.Name;
                    this.InorecInformations = Container.Resolve<InorecInformationsViewModel>();
                    this.InorecInformations.Initialize(this.m_CurrentInorec);
                    this.InorecInformations.ValueChanged +=
                        this.OnValueChanged;

                    // The status child reads the alarm system's flags for this receiver only when
                    // it is in connected mode and the receiver is loaded.
                    this.InorecStatus = Container.Resolve<InorecStatusViewModel>();
                    this.InorecStatus.Initialize(this.m_CurrentAlarmSystem, this.m_CurrentInorec, isPrinting);

                    // Only an InorecDevice502Bo gets the general-settings tab; for other receiver
                    // types, any tab already present is left in Tabs.
                    var inorecSpain = this.m_CurrentInorec as InorecDevice502Bo;

                    if (inorecSpain != null && this.m_CurrentAlarmSystem!=null)
                    {
                        if (this.InorecMainGeneral != null)
                        {
                            this.Tabs.Remove(this.InorecMainGeneral);
                        }

                        this.InorecMainGeneral = Container.Resolve<InorecMainGeneralViewModel>();
                        this.InorecMainGeneral.Initialize(this.m_CurrentAlarmSystem, inorecSpain);
                        this.InorecMainGeneral.ValueChanged +=
                            this.OnValueChanged;
                        // The previous general settings tab is removed above, so each rebuild
                        // after an inhibition change keeps a single tab.
                        this.Tabs.Add(this.InorecMainGeneral);
                    }
                }
                else
                {
                    // Reached when the device is not an IInorecDeviceBo or no alarm system is
                    // available.
                    this.Loading = LoadingDevice.Error;
                }
            }

            // Covers both a missing device and one not loaded: a state still at None falls back
            // to Error (no such device), and the not-updated message is refreshed.
            if (deviceBo == null || !deviceBo.Loaded)
            {
                if (this.Loading == LoadingDevice.None)
                {
                    this.Loading = LoadingDevice.Error;
                }

                // Called directly so that InformationNotUpdated is refreshed without waiting for a
                // culture change.
                this.OnCultureInfoChangedEvent(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// The arguments are ignored. Any child edit publishes the receiver's type, cast to int,
        /// together with its address, and sets IsEdited, which sends later inhibition requests
        /// through ManageModifications.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            this.EventAggregator.GetEvent<Braroren.Security.TwinLoad.Infrastructure.Events.DeviceUpdatedEvent>()
                .Publish(Tuple.Create((int)this.m_CurrentInorec.Type, this.m_CurrentInorec.AddressInova));

            this.IsEdited = true;
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // The "F" specifier gives the current culture's full date and time pattern; without a
            // receiver, the not-loaded text is used instead.
            this.InformationNotUpdated = string.Format(
                LocalizationStrings.InformationNotUpdated,
                this.m_CurrentInorec != null ? string.Format(CultureInfo.CurrentCulture, "{0:F}", this.m_CurrentInorec.DateLastLogin) : LocalizationStrings.InorecNotLoaded);
        }

        protected override void ReloadInformationDevice()
        {
            // Rebuilds the same three query parameters that OnNavigatedTo parses, so navigating in
            // MainConfigurationRegion reloads this same receiver.
            string navigationUri = string.Format(CultureInfo.CurrentCulture, "InorecView?addressinova={0}&devicerefcode={1}&deviceindex={2}", this.m_AddressInovaSelected, this.m_DeviceRefCodeSelected, this.m_DeviceIndexSelected);
            this.SendRelativeNavigationRequest(
                "MainConfigurationRegion",
                navigationUri);
        }

        #region Cleanup
        /// <summary>
        /// The base cleanup runs first, then the children are released, and finally the inhibition
        /// handler is removed from the alarm system.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            CleanupViewModelChilds();

            if (this.m_CurrentAlarmSystem != null)
            {
                this.m_CurrentAlarmSystem.DeviceInhibitionStateChanged -=
                    this.OnDeviceInhibitionStateChanged;
            }
        }

        /// <summary>
        /// InorecStatus has no ValueChanged subscription, so it is only cleaned up; Tabs is not
        /// modified here.
        /// </summary>
        private void CleanupViewModelChilds()
        {
            if (this.InorecInformations != null)
            {
                this.InorecInformations.ValueChanged -= this.OnValueChanged;
                this.InorecInformations.Cleanup();
            }

            if (this.InorecStatus != null)
            {
                this.InorecStatus.Cleanup();
            }

            if (this.InorecMainGeneral != null)
            {
                this.InorecMainGeneral.ValueChanged -= this.OnValueChanged;
                this.InorecMainGeneral.Cleanup();
            }
        }

        /// <summary>
        /// Runs only once: IsPrinting is set to true at the end, so later calls do nothing.
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            if (!this.IsPrinting)
            {
                this.m_AddressInovaSelected = parameters["addressinova"];
                string deviceRefCode = parameters["devicerefcode"];
                string deviceIndex = parameters["deviceindex"];
                this.m_DeviceRefCodeSelected = System.Convert.ToInt32(deviceRefCode);
                this.m_DeviceIndexSelected = System.Convert.ToInt32(deviceIndex);

                this.m_CurrentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                // When the configuration service has no device for the address, ConsultDevice is
                // called before Initialize(true) looks the device up again.
                if ((this.m_ConfigurationService != null ? this.m_ConfigurationService.GetDevice(this.m_AddressInovaSelected, TypeDevice.Inorec) : null) == null)
                {
                    if (this.m_ConfigurationService != null)
                    {
                        this.m_ConfigurationService.ConsultDevice(this.m_AddressInovaSelected, this.m_DeviceRefCodeSelected, this.m_DeviceIndexSelected, TypeDevice.Inorec);
                    }
                }

                this.Initialize(true);

                // Index to one-based number, e.g. index 0 gives "1".
                this.DeviceNumber = (this.m_DeviceIndexSelected + 1).ToString(CultureInfo.InvariantCulture);

                if (this.m_CurrentAlarmSystem != null)
                {
                    // Overrides the name set by Initialize. An empty stored name falls back to the
                    // localized receptor label plus the number, e.g. index 2 gives the label
                    // followed by " 3".
                    this.DeviceName = this.m_CurrentAlarmSystem.GetNameInorec(this.m_DeviceIndexSelected);

                    if (string.IsNullOrEmpty(this.DeviceName))
                    {
                        this.DeviceName = LocalizationStrings.Receptor + " " + this.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    }
                }

                this.IsPrinting = true;
            }
        }
        #endregion

        #endregion
    }
}
