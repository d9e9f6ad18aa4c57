/*
 * Shows a hand badge's identity, catalog data and access number, and offers a command to delete
 * the badge from its mother device. The constructor rejects null services and subscribes to the
 * culture, device-update and installation-action events. Initialize then receives the mother
 * device and badge, fills the display properties and sets IsEnabled. m_IsEdited records whether
 * the mother device has pending changes: a matching DeviceUpdatedEvent sets it, and a Cancel or
 * Apply action copies it back from the device. The deletion command passes this flag to the delete
 * service. Culture changes rebuild the language-dependent texts, and Cleanup releases all three
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Telerik.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.HandBadge.ViewModels
{
    public class HandBadgeInformationsViewModel : CommonDeviceViewModel
    {

        /// <summary>
        /// Passed to the delete service. It is set by OnDeviceUpdatedEvent and reset from the
        /// device by OnInstallationActionEvent.
        /// </summary>
        protected bool m_IsEdited;

        private ILaunchingDeleteHandBadgeService m_LaunchingDeleteHandBadgeService;

        private IDeviceCatalogService m_DeviceCatalogService;
        
        /// <summary>
        /// The command is created on first read and then reused. Execution does not depend on
        /// IsEnabled.
        /// </summary>
        public ICommand DeletionCommand
        {
            get
            {
                if (this.m_DeletionCommand == null)
                {
                    this.m_DeletionCommand = new DelegateCommand<object>(new Action<object>(this.OnDeletionCommand));
                }
                return this.m_DeletionCommand;
            }
        }

        /// <summary>
        /// Indicates that the items of view must be enabled.
        /// </summary>
        private bool m_IsEnabled;
        /// <summary>
        /// Computed by SetConnectionMode, not by the view.
        /// </summary>
        public bool IsEnabled 
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled); 
                }
            }
        }

        private string m_AccessNumber;

        /// <summary>
        /// Contains the access number of the hand beadge.
        /// </summary>        
        public string AccessNumber
        {
            get
            {
                return m_AccessNumber;
            }
            // The private setter leaves SetHandBadgeProperties as the only writer.
            private set
            {
                if (m_AccessNumber != value)
                {
                    m_AccessNumber = value;
                    RaisePropertyChanged(() => AccessNumber);
                }
                
            }
        }


        private DelegateCommand<object> m_DeletionCommand;

        /// <summary>
        /// Contains the name of the hand beadge.
        /// </summary>
        private string m_HandBadgeName;
        public string HandBadgeName
        {
            get
            {
                return m_HandBadgeName;
            }
            set
            {
                if (m_HandBadgeName != value)
                {
                    m_HandBadgeName = value;
                    RaisePropertyChanged(() => HandBadgeName);
                }
            }
        }

        private SubscriptionToken m_LanguageChangedToken;
        private SubscriptionToken m_DeviceUpdatedToken;
        private SubscriptionToken m_InstallationActionToken;

        private AlarmSystemServiceCode m_HandBadge;

        private IDeviceWithServiceCodes m_MotherDevice;

        private string m_CommercialReference;
        public string CommercialReference
        {
            get
            {
                return m_CommercialReference;
            }
            set
            {
                if (m_CommercialReference != value)
                {
                    m_CommercialReference = value;
                    RaisePropertyChanged(() => CommercialReference);
                }
            }
        }

        private string m_CommercialDesignation;
        public string CommercialDesignation
        {
            get                
            {
                return m_CommercialDesignation;
            }
            set
            {
                if (m_CommercialDesignation != value)
                {
                    m_CommercialDesignation = value;
                    RaisePropertyChanged(() => CommercialDesignation);
                }
            }
        }

        private string m_SerialNumber;
        public string SerialNumber          
        {
            get
            {
                return m_SerialNumber;
            }
            set
            {
                if (m_SerialNumber != value)
                {
                    m_SerialNumber = value;
                    RaisePropertyChanged(() => SerialNumber);
                }
            }
        }

        /// <summary>
        /// Each null service is logged and then raised as ArgumentNullException. The event
        /// subscriptions come after both checks, so a failed construction subscribes nothing.
        /// </summary>
        public HandBadgeInformationsViewModel(ILaunchingDeleteHandBadgeService launchingDeleteHandBadgeService, IDeviceCatalogService deviceCatalogService)
        {
            if (launchingDeleteHandBadgeService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'launchingDeleteHandBadgeService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);

                throw new System.ArgumentNullException("launchingDeleteHandBadgeService", "The parameter 'launchingDeleteHandBadgeService' is null");
            }
            m_LaunchingDeleteHandBadgeService = launchingDeleteHandBadgeService;

            if (deviceCatalogService == null)
            {
                string message = GetType().Name + " - Constructor 'HandBadgeInformationsViewModel' - The parameter 'deviceCatalogService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);

                throw new System.ArgumentNullException("deviceCatalogService", "The parameter 'deviceCatalogService' is null");
            }
            m_DeviceCatalogService = deviceCatalogService;

            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            m_DeviceUpdatedToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(OnDeviceUpdatedEvent);
            m_InstallationActionToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);
        }

        public void Initialize(IDeviceWithServiceCodes motherDevice, AlarmSystemServiceCode handBadge, bool isPrinting)
        {
            // The caller may pass null for either argument. The properties are filled only when
            // both are set, but SetConnectionMode still runs, so without a mother device IsEnabled
            // becomes false.
            this.m_MotherDevice = motherDevice;
            this.m_HandBadge = handBadge;
            this.IsPrinting = isPrinting;

            if ((this.m_HandBadge != null) && (this.m_MotherDevice != null))
            {
                this.SetHandBadgeProperties();
            }

            this.SetConnectionMode();
        }

        /// <summary>
        /// Raised when the Deletion command is executed
        /// </summary>
        private void OnDeletionCommand(object obj)
        {

            // Passes the current edited flag so the service knows whether the mother device
            // already has pending changes.
            this.m_LaunchingDeleteHandBadgeService.DeleteHandBadge(this.m_MotherDevice, this.m_HandBadge, this.m_IsEdited);
        }

        private void SetConnectionMode()
        {
            // Requires connected mode, a mother device and a mother device whose Loaded is true.
            // Missing any one of these disables the view.
            this.IsEnabled = this.CheckIfIsConnectedMode() && this.m_MotherDevice != null && this.m_MotherDevice.Loaded;

        }

        /// <summary>
        /// Sets hand badge VM properties
        /// </summary>
        private void SetHandBadgeProperties()
        {
            // Culture changes call this before Initialize may have run, so without both objects
            // nothing is touched.
            if (this.m_HandBadge != null && this.m_MotherDevice != null)
            {
                // Identification number 3 gives the localized ServiceCodesHandbadge text followed
                // by " 3". Invariant formatting keeps the digits independent of the current
                // culture.
                this.HandBadgeName = LocalizationStrings.ServiceCodesHandbadge
                                      + " "
                                      + this.m_HandBadge.IdentificationNumber.ToString(CultureInfo.InvariantCulture); // Hand badge identification number

                // The mother device supplies this badge's serial number, and the communication
                // service turns it into display form.
                this.SerialNumber = this.m_CommunicationService.GetSerialNumberDisplayed(this.m_MotherDevice.GetServiceCodeSerialNumber(this.m_HandBadge)); // Serial number
                
                // The reference code is read through the badge's ServiceCodeIndex and then used as
                // the catalog key.
                int refCode = this.m_MotherDevice.GetConnectedServiceCodeRefCode(this.m_HandBadge.ServiceCodeIndex); // Retrieve ref code of the hand badge
                ProductXmlBo productXmlBo = this.m_DeviceCatalogService.GetProduct(refCode); // Search information 
                CultureInfo cultureInfo = this.LocalizationService.CurrentCulture;
                if (productXmlBo != null && cultureInfo != null)
                {
                    // Only these six culture names are mapped; en-US and any other culture take
                    // the NameGb text.
                    IDictionary<string, string> cultureNames = new Dictionary<string, string>()
                    {
                        {"de-DE", productXmlBo.NameDe},
                        {"es-ES", productXmlBo.NameEs},
                        {"fr-FR", productXmlBo.NameFr},
                        {"it-IT", productXmlBo.NameIt},
                        {"nl-NL", productXmlBo.NameNl},
                        {"en-US", productXmlBo.NameGb},
                    };

                    // Commercial reference
                    this.CommercialReference = productXmlBo.RefCom;

                    // Commercial designation (language depending)
                    string designation;
                    // The whole culture name must match, so fr-BE is not a key and falls back to
                    // NameGb just as fr-FR would not.
                    this.CommercialDesignation = cultureNames.TryGetValue(cultureInfo.Name, out designation) ? designation : productXmlBo.NameGb;
                }
                else
                {
                    // If the product is not found in the catalog or no culture is current, both
                    // fields show the same localized error text.
                    this.CommercialReference = LocalizationStrings.ErrorProblemVersion;
                    this.CommercialDesignation = LocalizationStrings.ErrorProblemVersion;
                }

                // The access number comes from ServiceCodeNumber, which differs from the
                // IdentificationNumber used in the name.
                this.AccessNumber = this.m_HandBadge.ServiceCodeNumber.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// A token is unsubscribed only if its subscription was made.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (this.m_LanguageChangedToken != null)
            {
                this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(this.m_LanguageChangedToken);
            }

            if (this.m_DeviceUpdatedToken != null)
            {
                this.EventAggregator.GetEvent<DeviceUpdatedEvent>().Unsubscribe(this.m_DeviceUpdatedToken);
            }

            if (this.m_InstallationActionToken != null)
            {
                this.EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(this.m_InstallationActionToken);
            }
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);
            // Rebuilds the badge name and designation in the new language after the base class has
            // handled the change.
            this.SetHandBadgeProperties();
        }

        private void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // Ignored while no mother device is set. The match needs both the device type, as an
            // int, and the address to be equal.
            if (this.m_MotherDevice != null && (int)this.m_MotherDevice.Type == deviceChanged.Item1 && this.m_MotherDevice.AddressInova == deviceChanged.Item2) 
            {
                // The flag stays set until an installation Cancel or Apply copies the device's own
                // flag back.
                this.m_IsEdited = true;
            }
        }

        private void OnInstallationActionEvent(InstallationAction installationAction)
        {
            if (this.m_MotherDevice != null && (installationAction == InstallationAction.Cancel
                || installationAction == InstallationAction.Apply))
            {
                // Copies the device's own flag instead of clearing it, so after Cancel or Apply
                // this follows whatever the mother device reports.
                this.m_IsEdited = this.m_MotherDevice.IsEdited;
            }
        }

    }
}
