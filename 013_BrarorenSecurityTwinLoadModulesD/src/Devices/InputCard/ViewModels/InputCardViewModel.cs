/*
 * Shows one input card device of an alarm system by combining four child view models:
 * informations, status, input data and output data. On navigation it reads the card address and
 * installation id from the query parameters and asks the loading service to load the card. The
 * loading service's callback then runs Initialize, which reads the card and alarm system from the
 * configuration service, sets the loading state and builds the children. The print path takes the
 * same parameters from a dictionary and calls Initialize directly in printing mode. Edits in three
 * of the children publish a device update and mark the view as edited, and Cleanup undoes those
 * subscriptions.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.ViewModels
{
    #region [Using]

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Delegates;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Infrastructure.Events;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;

    using DeviceBo = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.DeviceBo;

    #endregion

    /// <summary>
    /// ViewModel for the Input Card view.
    /// </summary>
    public class InputCardViewModel : CommonDeviceGenericViewModel
    {
        #region [Fields and Properties]

        /// <summary>
        /// The installation Id.
        /// </summary>
        private Guid m_InstallationId;

        /// <summary>
        /// The loading service.
        /// </summary>
        private ILoadingService m_LoadingService;

        /// <summary>
        /// The configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Current device get from the Navigation Context.
        /// </summary>
        private InputCardDevice000Bo m_CurrentInputCard;

        /// <summary>
        /// Current Alarm System.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        /// <summary>
        /// The loading state of the device.
        /// </summary>
        private LoadingDevice m_Loading;

        /// <summary>
        /// Input Card Informations ViewModel.
        /// </summary>
        private InputCardInformationsViewModel m_InputCardInformations;

        /// <summary>
        /// Input Card Status ViewModel.
        /// </summary>
        private InputCardStatusViewModel m_InputCardStatus;

        /// <summary>
        /// Input Card Input Data ViewModel.
        /// </summary>
        private InputDataViewModel m_InputDataDataContext;

        /// <summary>
        /// Input Card Output Data ViewModel.
        /// </summary>
        private OutputDataViewModel m_OutputDataDataContext;

        /// <summary>
        /// Get or set Input Card Informations ViewModel.
        /// </summary>
        public InputCardInformationsViewModel InputCardInformations
        {
            get
            {
                return this.m_InputCardInformations;
            }

            set
            {
                // The reference comparison means PropertyChanged is raised only when a different
                // child instance is assigned, so setting the same instance again does not make the
                // view rebind. The other properties below follow the same pattern.
                if (this.m_InputCardInformations != value)
                {
                    this.m_InputCardInformations = value;
                    this.RaisePropertyChanged(() => this.InputCardInformations);
                }
            }
        }

        /// <summary>
        /// Get or set Input Card Status ViewModel.
        /// </summary>
        public InputCardStatusViewModel InputCardStatus
        {
            get
            {
                return this.m_InputCardStatus;
            }

            set
            {
                if (this.m_InputCardStatus != value)
                {
                    this.m_InputCardStatus = value;
                    this.RaisePropertyChanged(() => this.InputCardStatus);
                }
            }
        }

        /// <summary>
        /// Get or set Input Card Input Data ViewModel.
        /// </summary>
        public InputDataViewModel InputDataDataContext
        {
            get
            {
                return this.m_InputDataDataContext;
            }

            set
            {
                if (this.m_InputDataDataContext != value)
                {
                    this.m_InputDataDataContext = value;
                    this.RaisePropertyChanged(() => this.InputDataDataContext);
                }
            }
        }

        /// <summary>
        /// Get or set Input Card Output Data ViewModel.
        /// </summary>
        public OutputDataViewModel OutputDataDataContext
        {
            get
            {
                return this.m_OutputDataDataContext;
            }

            set
            {
                if (this.m_OutputDataDataContext != value)
                {
                    this.m_OutputDataDataContext = value;
                    this.RaisePropertyChanged(() => this.OutputDataDataContext);
                }
            }
        }

        /// <summary>
        /// Get or set the loading.
        /// </summary>
        public LoadingDevice Loading
        {
            get
            {
                return this.m_Loading;
            }

            set
            {
                // Bindings on Loading are refreshed only when the state really changes, for
                // example None to Loaded, not when Initialize writes the same state again.
                if (this.m_Loading != value)
                {
                    this.m_Loading = value;
                    this.RaisePropertyChanged(() => this.Loading);
                }
            }
        }

        #endregion

        #region [Constructor]

        /// <summary>
        /// Initializes a new instance of the <see cref="InputCardViewModel"/> class.
        /// </summary>
        /// <param name="loadingService">The loading service.</param>
        /// <param name="configurationService">The configuration service.</param>
        public InputCardViewModel(ILoadingService loadingService, IConfigurationService configurationService)
        {
            // Each service is checked before it is stored. A missing one is logged through the
            // base Logger and then raised as ArgumentNullException, so construction fails and no
            // half-built instance exists.
            if (loadingService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'loadingService' is null.";

                this.Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("loadingService", "The parameter 'loadingService' is null");
            }

            this.m_LoadingService = loadingService;

            if (configurationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";

                this.Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            this.m_ConfigurationService = configurationService;
            // None is the "not decided yet" state. Initialize relies on it at its end to tell
            // whether it has already chosen Loaded, NotLoaded or Error.
            this.Loading = LoadingDevice.None;
        }

        #endregion

        #region [Implementation of BrarorenNavigationRequestViewModel]

        /// <summary>
        /// Called after the implementing object has been navigated to.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <remarks>
        /// This method allows the object to retrieve view specific state from
        /// the navigation context.
        /// </remarks>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A null context is ignored: nothing is loaded and Loading stays None.
            if (navigationContext != null)
            {
                // Both keys must be present. The installation id must be text that Guid.Parse
                // accepts, or parsing throws before any loading starts.
                this.m_AddressInovaSelected =
                    navigationContext.Parameters["addressinova"];
                this.m_InstallationId =
                    Guid.Parse(navigationContext.Parameters["installationid"]);

                // Both fields are set before this call because the callback reads them later
                // through Initialize. The same 0 and -1 values are passed to ConsultDevice on the
                // print path.
                this.m_LoadingService.LoadDevice(
                    TypeDevice.InputCard,
                    this.m_AddressInovaSelected,
                    0,
                    -1,
                    () =>
                    {
                        this.Initialize(false);
                    });
            }
        }

        /// <summary>
        /// Initialize visuals elements and other informations.
        /// </summary>
        /// <param name="isPrinting">Informs if the current view is printing mode.</param>
        private void Initialize(bool isPrinting)
        {
            // After Cleanup the configuration service is null. Initialize then sees no device and
            // falls through to the not-loaded branch below.
            DeviceBo currentDevice = this.m_ConfigurationService != null
                ? this.m_ConfigurationService.GetDevice(this.m_AddressInovaSelected, TypeDevice.InputCard)
                : null;

            if (currentDevice != null)
            {
                // The as casts give null when the device or the alarm system is not of the
                // expected type. The else branch then marks the view as Error and builds no
                // children.
                this.m_CurrentInputCard = currentDevice as InputCardDevice000Bo;
                this.m_CurrentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                if (this.m_CurrentInputCard != null && this.m_CurrentAlarmSystem != null)
                {
                    // The card's own Loaded flag picks the state, so a card that is known but not
                    // read shows NotLoaded, not Error.
                    if (this.m_CurrentInputCard.Loaded)
                    {
                        this.Loading = LoadingDevice.Loaded;
                    }
                    else
                    {
                        this.Loading = LoadingDevice.NotLoaded;
                    }

                    this.DeviceName = this.m_CurrentInputCard.Name;

                    // Each child is resolved as a fresh instance from the shared container and
                    // initialized before it is used. The informations child also gets the
                    // installation id and the printing flag.
                    this.InputCardInformations =
                        BrarorenViewModelBase.Container.Resolve<InputCardInformationsViewModel>();
                    this.InputCardInformations.Initialize(this.m_CurrentInputCard, this.m_InstallationId, isPrinting);
                    // ValueChanged is hooked after Initialize, so changes made while the child
                    // sets itself up do not report an edit.
                    this.InputCardInformations.ValueChanged += this.OnValueChanged;

                    this.InputCardStatus = BrarorenViewModelBase.Container.Resolve<InputCardStatusViewModel>();
                    // The status child gets no ValueChanged handler, and Cleanup matches this by
                    // only calling its Cleanup.
                    this.InputCardStatus.Initialize(this.m_CurrentAlarmSystem, this.m_CurrentInputCard, isPrinting);

                    this.InputDataDataContext = BrarorenViewModelBase.Container.Resolve<InputDataViewModel>();
                    this.InputDataDataContext.Initialize(this.m_CurrentAlarmSystem, this.m_CurrentInputCard);
                    this.InputDataDataContext.ValueChanged += this.OnValueChanged;
                    // Only the input and output data children go into Tabs. Informations and
                    // status are exposed through their own properties.
                    this.Tabs.Add(this.InputDataDataContext);

                    this.OutputDataDataContext = BrarorenViewModelBase.Container.Resolve<OutputDataViewModel>();
                    this.OutputDataDataContext.Initialize(this.m_CurrentAlarmSystem, this.m_CurrentInputCard);
                    this.OutputDataDataContext.ValueChanged += this.OnValueChanged;
                    this.Tabs.Add(this.OutputDataDataContext);
                }
                else
                {
                    this.Loading = LoadingDevice.Error;
                }
            }

            // This runs when no device was found or the device is not loaded. A state already
            // chosen above is kept, for example Error for a device of the wrong type. Only None
            // becomes NotLoaded: a null device leaves None, so it ends as NotLoaded. For a loaded
            // card this branch is skipped and the not-updated message is not refreshed here.
            if (currentDevice == null || !currentDevice.Loaded)
            {
                if (this.Loading == LoadingDevice.None)
                {
                    this.Loading = LoadingDevice.NotLoaded;
                }

                // The message is built for the current culture even though no culture change
                // happened.
                this.OnCultureInfoChangedEvent(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Function called when 'CultureInfo' is changed.
        /// </summary>
        /// <param name="cultureInfo">Informations of culture.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // The message uses the current culture rather than the cultureInfo argument. With a
            // known card it shows its last login date in the full date and long time pattern "F";
            // with no card it shows the not-loaded text.
            this.InformationNotUpdated = string.Format(
                LocalizationStrings.InformationNotUpdated,
                this.m_CurrentInputCard != null
                    ? string.Format(CultureInfo.CurrentCulture, "{0:F}", this.m_CurrentInputCard.DateLastLogin)
                    : LocalizationStrings.InputCardNotLoaded);
        }

        /// <summary>
        /// Reload informations of the device.
        /// </summary>
        protected override void ReloadInformationDevice()
        {
            // The URI holds the same two keys that OnNavigatedTo reads. The Guid is formatted in
            // its default form, which Guid.Parse accepts, so navigating to it rebuilds the view
            // from the same card.
            string uri = string.Format(
                CultureInfo.CurrentCulture,
                "InputCardView?addressinova={0}&installationid={1}",
                this.m_AddressInovaSelected,
                this.m_InstallationId);

            this.SendRelativeNavigationRequest("MainConfigurationRegion", uri);
        }

        /// <summary>
        /// Function called when the CurrentViewModel is changed or the app is close.
        /// </summary>
        public override void Cleanup()
        {
            // The base cleanup runs first. The handlers are then removed before each child's
            // Cleanup, so later events from a child no longer reach OnValueChanged.
            base.Cleanup();

            if (this.InputCardInformations != null)
            {
                this.InputCardInformations.ValueChanged -= this.OnValueChanged;
                this.InputCardInformations.Cleanup();
            }

            if (this.InputCardStatus != null)
            {
                this.InputCardStatus.Cleanup();
            }

            if (this.InputDataDataContext != null)
            {
                this.InputDataDataContext.ValueChanged -= this.OnValueChanged;
                this.InputDataDataContext.Cleanup();
            }

            if (this.OutputDataDataContext != null)
            {
                this.OutputDataDataContext.ValueChanged -= this.OnValueChanged;
                this.OutputDataDataContext.Cleanup();
            }

            // Setting the children to null through the properties raises PropertyChanged, so bound
            // views let go of them.
            this.InputCardInformations = null;
            this.InputCardStatus = null;
            this.InputDataDataContext = null;
            this.OutputDataDataContext = null;

            // After this line Initialize cannot find a device, because its null check gives a null
            // device.
            this.m_ConfigurationService = null;
        }

        #endregion

        #region [Implementation of IPrintableViewModel]

        /// <summary>
        /// Set the current ViewModel as a printable.
        /// </summary>
        /// <param name="parameters">Parameters received for ViewModel.</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting makes this run once: later calls do nothing. The flag is set only after
            // Initialize has finished.
            if (!this.IsPrinting)
            {
                // A missing key leaves the address or installation id from an earlier navigation
                // in place.
                if (parameters.ContainsKey("addressinova"))
                {
                    this.m_AddressInovaSelected = parameters["addressinova"];
                }

                if (parameters.ContainsKey("installationid"))
                {
                    this.m_InstallationId = Guid.Parse(parameters["installationid"]);
                }

                this.m_CurrentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                // A consult is requested only when the service exists and does not yet know the
                // card. A known card is used as it is, even if it is not loaded.
                if ((this.m_ConfigurationService != null
                        ? this.m_ConfigurationService.GetDevice(
                            this.m_AddressInovaSelected,
                            TypeDevice.InputCard)
                        : null) == null
                    && this.m_ConfigurationService != null)
                {
                    this.m_ConfigurationService.ConsultDevice(
                        this.m_AddressInovaSelected,
                        0,
                        -1,
                        TypeDevice.InputCard);
                }

                // Unlike navigation, this calls Initialize directly instead of through a loading
                // callback, and passes true so the children are built for printing.
                this.Initialize(true);

                this.IsPrinting = true;
            }
        }

        #endregion

        #region [Methods]

        /// <summary>
        /// Fonction déclenchée lors de la modification d'une valeur sur le modèle de la carte d'entrées.
        /// </summary>
        /// <param name="source">Source de l'événement.</param>
        /// <param name="lastValue">Dernière valeur modifiée.</param>
        /// <param name="newValue">Nouvelle valeur.</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // The published tuple holds the card type as an int and its address, which identifies
            // the changed device. This handler is attached only after m_CurrentInputCard has been
            // set in Initialize.
            this.EventAggregator.GetEvent<DeviceUpdatedEvent>().Publish(
                Tuple.Create((int)this.m_CurrentInputCard.Type, this.m_CurrentInputCard.AddressInova));

            // IsEdited is set after the event is published, on every change reported by any child.
            this.IsEdited = true;
        }

        #endregion
    }
}
