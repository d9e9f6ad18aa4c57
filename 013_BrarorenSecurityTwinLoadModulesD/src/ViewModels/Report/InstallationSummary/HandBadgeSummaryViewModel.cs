using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.InstallationSummary
{
    /// <summary>
    /// The view model of the hand badge summary.
    /// </summary>
    public class HandBadgeSummaryViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// The configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The device Catalog service.
        /// </summary>
        private IDeviceCatalogService m_DeviceCatalogService;

        /// <summary>
        /// The name.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// The commercial designation.
        /// </summary>
        private string m_CommercialDesignation;

        /// <summary>
        /// The commercial reference.
        /// </summary>
        private string m_CommercialReference;

        /// <summary>
        /// The serial number.
        /// </summary>
        private string m_SerialNumber;

        /// <summary>
        /// The code identifier of the hand badge.
        /// </summary>
        private string m_AccessNumber;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return m_Name; }
            set
            {
                if (value != m_Name)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// Gets or sets the commercial designation.
        /// </summary>
        /// <value>The commercial designation.</value>
        public string CommercialDesignation
        {
            get { return m_CommercialDesignation; }
            set
            {
                if (value != m_CommercialDesignation)
                {
                    m_CommercialDesignation = value;
                    RaisePropertyChanged(() => CommercialDesignation);
                }
            }
        }

        /// <summary>
        /// Gets or sets the commercial reference.
        /// </summary>
        /// <value>The commercial reference.</value>
        public string CommercialReference
        {
            get { return m_CommercialReference; }
            set
            {
                if (value != m_CommercialReference)
                {
                    m_CommercialReference = value;
                    RaisePropertyChanged(() => CommercialReference);
                }
            }
        }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNumber
        {
            get { return m_SerialNumber; }
            set
            {
                if (value != m_SerialNumber)
                {
                    m_SerialNumber = value;
                    RaisePropertyChanged(() => SerialNumber);
                }
            }
        }

        /// <summary>
        /// Gets or sets the code identifier of the hand badge.
        /// </summary>
        /// <value>The code identifier of the hand badge.</value>
        public string AccessNumber
        {
            get { return m_AccessNumber; }
            set
            {
                if (m_AccessNumber != value)
                {
                    m_AccessNumber = value;
                    RaisePropertyChanged(() => AccessNumber);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HandBadgeSummaryViewModel"/> class.
        /// </summary>
        /// <param name="configurationService">The configuration service.</param>
        /// <param name="deviceCatalogService">The device catalog service.</param>
        public HandBadgeSummaryViewModel(IConfigurationService configurationService, IDeviceCatalogService deviceCatalogService)
        {
            if (configurationService == null)
            {
                string message = GetType().Name + @" - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", @"The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;

            if (deviceCatalogService == null)
            {
                string message = GetType().Name + @" - Constructor - The parameter 'deviceCatalogService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("deviceCatalogService", @"The parameter 'deviceCatalogService' is null");
            }

            m_DeviceCatalogService = deviceCatalogService;
        }

        /// <summary>
        /// Initialize the model.
        /// </summary>
        /// <param name="motherDevice">The mother device.</param>
        /// <param name="handBadge">The hand badge.</param>
        internal void Initialize(IDeviceWithServiceCodes motherDevice, AlarmSystemServiceCode handBadge)
        {
            if (handBadge != null && motherDevice != null)
            {
                // The localized hand badge label is followed by the identification number in
                // invariant culture, for example the label then " 2".
                Name = LocalizationStrings.ServiceCodesHandbadge + @" " + handBadge.IdentificationNumber.ToString(CultureInfo.InvariantCulture);
                SerialNumber = m_ConfigurationService.GetSerialNumberDisplayed(motherDevice.GetServiceCodeSerialNumber(handBadge));
                // The commercial reference is looked up by service code index, and the catalog
                // product is then found from it.
                var serviceCodeRefCom = motherDevice.GetConnectedServiceCodeRefCode(handBadge.ServiceCodeIndex);

                ProductXmlBo product = m_DeviceCatalogService.GetProduct(serviceCodeRefCom);
                CultureInfo currentCulture = LocalizationService.CurrentCulture;

                if (product != null && currentCulture != null)
                {
                    // Only these six cultures are mapped; en-US takes the English name. A current
                    // culture outside this list takes the English name as well.
                    IDictionary<string, string> designationByCurrentCulture = new Dictionary<string, string>();
                    designationByCurrentCulture.Add("de-DE", product.NameDe);
                    designationByCurrentCulture.Add("es-ES", product.NameEs);
                    designationByCurrentCulture.Add("fr-FR", product.NameFr);
                    designationByCurrentCulture.Add("it-IT", product.NameIt);
                    designationByCurrentCulture.Add("nl-NL", product.NameNl);
                    designationByCurrentCulture.Add("en-US", product.NameGb);

                    CommercialReference = product.RefCom;
                    string designation;
                    CommercialDesignation = designationByCurrentCulture.TryGetValue(currentCulture.Name, out designation) ? designation : product.NameGb;
                }
                else
                {
                    // When no catalog product is found, both fields show the localized
                    // version-problem text instead of staying empty.
                    CommercialReference = LocalizationStrings.ErrorProblemVersion;
                    CommercialDesignation = LocalizationStrings.ErrorProblemVersion;
                }

                // The access number is formatted in invariant culture, so the printout does not
                // depend on the user's regional settings.
                AccessNumber = handBadge.ServiceCodeNumber.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Only the catalog service is released; the configuration service reference is kept.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            this.m_DeviceCatalogService = null;
        }
    }

    /// <summary>
    /// The view model to display the count of transceivers, relays and receptors.
    /// </summary>
    public class GenericTransceiversSummaryViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// The configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The display of the count.
        /// </summary>
        private string m_DisplayName;
        /// <summary>
        /// Gets or sets the display of the count.
        /// </summary>
        /// <value>The display of the count.</value>
        public string DisplayName
        {
            get { return m_DisplayName; }
            set
            {
                if (m_DisplayName != value)
                {
                    m_DisplayName = value;
                    RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericTransceiversSummaryViewModel"/> class.
        /// </summary>
        /// <param name="configurationService">The configuration service.</param>
        public GenericTransceiversSummaryViewModel(IConfigurationService configurationService)
        {
            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("configurationService", @"The parameter 'configurationService' is null");
            }

            this.m_ConfigurationService = configurationService;
        }

        #endregion //Constructor

        #region Methods

        /// <summary>
        /// Initializes the display of the count of transceivers, relays and receptors.
        /// </summary>
        private void Initialize()
        {
            if (m_ConfigurationService != null)
            {
                var currentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                // A null or empty transceiver list leaves DisplayName null, so no "(0)" line is
                // shown; five devices give the label followed by " (5)".
                if (currentAlarmSystem != null && currentAlarmSystem.GenericTransceiverDevices != null && currentAlarmSystem.GenericTransceiverDevices.Any())
                {
                    this.DisplayName = LocalizationStrings.RadioRelaysAndReceptors + " (" + currentAlarmSystem.GenericTransceiverDevices.Count + ")";
                }
            }
        }
        public override void Cleanup()
        {
            base.Cleanup();
            this.m_ConfigurationService = null;
        }
        /// <summary>
        /// The count is read only on the first print request and then kept.
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            if (!this.IsPrinting)
            {
                this.Initialize();

                this.IsPrinting = true;
            }
        }

        #endregion //Methods
    }
}
