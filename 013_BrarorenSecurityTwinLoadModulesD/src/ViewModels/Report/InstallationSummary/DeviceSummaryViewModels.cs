/*
 * View models that fill the installation summary report with device details of the current alarm
 * system. PlugSummaryViewModel reads the alarm system and its first plug from the configuration
 * service. PlugTransmittorSummaryViewModel reads the plug data carried on a transmittor object it
 * is given. Both look up the commercial reference in the device catalog service, and their owner
 * must call Initialize after construction. The three count classes each build one header line with
 * a device count the first time SetAsPrintableViewModel runs. Every class drops its service
 * references in Cleanup.
 */
using System.Linq;
using System.Text;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.InstallationSummary
{
    /// <summary>
    /// Shows one plug entry built from the configuration service's current alarm system. The
    /// constructor only stores the services, so nothing is shown until Initialize runs.
    /// </summary>
    public class PlugSummaryViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Both services are checked for null in the constructor and set to null in Cleanup.
        /// Initialize gets the alarm system and the device from the first service and the product
        /// data from the second.
        /// </summary>
        private IConfigurationService m_ConfigurationService;
        private IDeviceCatalogService m_DeviceCatalogService;

        private string m_Name;
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // Change notification is raised only when the text differs by value, so an
                // Initialize call that finds the same data does not refresh bindings.
                if (value != m_Name)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => Name);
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
                if (value != m_CommercialDesignation)
                {
                    m_CommercialDesignation = value;
                    RaisePropertyChanged(() => CommercialDesignation);
                }
            }
        }

        private string m_CommercialReference;
        public string CommercialReference
        {
            get
            {
                return m_CommercialReference;
            }
            set
            {
                if (value != m_CommercialReference)
                {
                    m_CommercialReference = value;
                    RaisePropertyChanged(() => CommercialReference);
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
                if (value != m_SerialNumber)
                {
                    m_SerialNumber = value;
                    RaisePropertyChanged(() => SerialNumber);
                }
            }
        }

        /// <summary>
        /// True when the alarm system lists a plug but GetDevice returned null for it. It is not
        /// assigned at all when no plug is listed, so a new instance then keeps false.
        /// </summary>
        private bool m_IsDeviceNotLoaded;
        public bool IsDeviceNotLoaded
        {
            get
            {
                return m_IsDeviceNotLoaded;
            }
            set
            {
                if (!value.Equals(m_IsDeviceNotLoaded))
                {
                    m_IsDeviceNotLoaded = value;
                    RaisePropertyChanged(() => IsDeviceNotLoaded);
                }
            }
        }

        private string m_PlugFirmwareSoftwareVersion;

        public string PlugFirmwareSoftwareVersion
        {
            get
            {
                return m_PlugFirmwareSoftwareVersion;
            }

            set
            {
                if (value != m_PlugFirmwareSoftwareVersion)
                {
                    m_PlugFirmwareSoftwareVersion = value;
                    RaisePropertyChanged(() => PlugFirmwareSoftwareVersion);
                }
            }
        }

        /// <summary>
        /// Each null argument is logged and rejected with ArgumentNullException before the next one
        /// is stored. A constructed instance therefore holds both services until Cleanup.
        /// </summary>
        public PlugSummaryViewModel(IConfigurationService configurationService, IDeviceCatalogService deviceCatalogService)
        {
            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                // ReSharper disable once NotResolvedInText
                throw new System.ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;

            if (deviceCatalogService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'deviceCatalogService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                // ReSharper disable once NotResolvedInText
                throw new System.ArgumentNullException("deviceCatalogService", "The parameter 'deviceCatalogService' is null");
            }

            m_DeviceCatalogService = deviceCatalogService;
        }

        /// <summary>
        /// Only the first entry in PlugDevices is read, and its InovaId is resolved to the full
        /// device through the configuration service. A null service, a null alarm system, or a null
        /// or empty plug list leaves every property untouched.
        /// </summary>
        internal void Initialize()
        {
            if (m_ConfigurationService != null)
            {
                var currentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem;
                if (currentAlarmSystem != null)
                {
                    if (currentAlarmSystem.PlugDevices != null && currentAlarmSystem.PlugDevices.Any())
                    {
                        var currentPlug = m_ConfigurationService.GetDevice(currentAlarmSystem.PlugDevices.First().InovaId, Business.Services.ServicesContract.Enumeration.TypeDevice.Plug);
                        var currentCulture = LocalizationService.CurrentCulture;
                        // Starts true so the flag reports a missing device unless the lookup below
                        // returns one.
                        var isDeviceNotLoaded = true;

                        // Name comes from the alarm system's connection flags, not from the
                        // device, so it is set even when GetDevice returns null.
                        Name = GetPlugNavigationName(currentAlarmSystem as IAlarmSystemDeviceBo);

                        if (currentPlug != null)
                        {
                            // With no designation for the current culture name,
                            // CommercialDesignation keeps its previous value; there is no fallback
                            // text here.
                            if (currentPlug.CommercialDesignations.ContainsKey(currentCulture.Name))
                            {
                                CommercialDesignation = currentPlug.CommercialDesignations[currentCulture.Name];
                            }

                            SerialNumber = currentPlug.SerialNumber;

                            // RefCode must hold an integer. Otherwise int.Parse throws
                            // FormatException after Name, CommercialDesignation and SerialNumber
                            // are already set, and IsDeviceNotLoaded is left unchanged.
                            var refCom = int.Parse(currentPlug.RefCode);
                            ProductXmlBo plugRef = m_DeviceCatalogService.GetProduct(refCom);
                            // If the catalog has no product for the code, CommercialReference
                            // keeps its previous value.
                            if (plugRef != null)
                            {
                                CommercialReference = plugRef.RefCom;
                            }

                            isDeviceNotLoaded = false;

                            // The firmware version is read only from devices that implement
                            // IPlugDeviceBo; for any other device the property keeps its old
                            // value.
                            if (currentPlug is IPlugDeviceBo)
                            {
                                PlugFirmwareSoftwareVersion = (currentPlug as IPlugDeviceBo).PlugFirmwareSoftwareVersion.ToString();
                            }
                        }

                        IsDeviceNotLoaded = isDeviceNotLoaded;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the plug label followed by a bracketed, comma-separated list of the active links,
        /// always in the order RTC, GSM, IP. hasAddedOne decides whether the next link opens the
        /// bracket or needs a separator. Example with RTC off and GSM and IP on: Plug, then "
        /// (GSM", then ", IP", then ")", giving "Plug (GSM, IP)" in the localized words.
        /// </summary>
        private string GetPlugNavigationName(IAlarmSystemDeviceBo alarmSystem)
        {
            bool hasAddedOne = false;

            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append(LocalizationStrings.Plug);

            if (alarmSystem.IsPlugRTCConnected)
            {
                stringBuilder.Append(" (");
                stringBuilder.Append(LocalizationStrings.RTC);

                hasAddedOne = true;
            }

            if (alarmSystem.IsPlugGSMConnected)
            {
                if (!hasAddedOne)
                {
                    stringBuilder.Append(" (");
                }
                else
                {
                    stringBuilder.Append(", ");
                }

                stringBuilder.Append(LocalizationStrings.GSM);

                hasAddedOne = true;
            }

            if (alarmSystem.IsPlugIPConnected)
            {
                if (!hasAddedOne)
                {
                    stringBuilder.Append(" (");
                }
                else
                {
                    stringBuilder.Append(", ");
                }

                stringBuilder.Append(LocalizationStrings.IP);
            }

            stringBuilder.Append(")");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Releases the services after the base cleanup. A later Initialize call then finds
        /// m_ConfigurationService null and does nothing.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            m_ConfigurationService = null;
            m_DeviceCatalogService = null;
        }
    }

    /// <summary>
    /// Shows the plug attached to a given transmittor. It reads the plug data stored on that object
    /// instead of asking the configuration service.
    /// </summary>
    public class PlugTransmittorSummaryViewModel : BrarorenViewModelBase
    {
        private IDeviceCatalogService m_DeviceCatalogService;

        private string m_Name;
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                if (value != m_Name)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => Name);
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
                if (value != m_CommercialDesignation)
                {
                    m_CommercialDesignation = value;
                    RaisePropertyChanged(() => CommercialDesignation);
                }
            }
        }

        private string m_CommercialReference;
        public string CommercialReference
        {
            get
            {
                return m_CommercialReference;
            }
            set
            {
                if (value != m_CommercialReference)
                {
                    m_CommercialReference = value;
                    RaisePropertyChanged(() => CommercialReference);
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
                if (value != m_SerialNumber)
                {
                    m_SerialNumber = value;
                    RaisePropertyChanged(() => SerialNumber);
                }
            }
        }

        private bool m_IsDeviceNotLoaded;
        public bool IsDeviceNotLoaded
        {
            get
            {
                return m_IsDeviceNotLoaded;
            }
            set
            {
                if (!value.Equals(m_IsDeviceNotLoaded))
                {
                    m_IsDeviceNotLoaded = value;
                    RaisePropertyChanged(() => IsDeviceNotLoaded);
                }
            }
        }

        private string m_PlugFirmwareSoftwareVersion;

        public string PlugFirmwareSoftwareVersion
        {
            get
            {
                return m_PlugFirmwareSoftwareVersion;
            }

            set
            {
                if (value != m_PlugFirmwareSoftwareVersion)
                {
                    m_PlugFirmwareSoftwareVersion = value;
                    RaisePropertyChanged(() => PlugFirmwareSoftwareVersion);
                }
            }
        }

        public PlugTransmittorSummaryViewModel(IDeviceCatalogService deviceCatalogService)
        {
            if (deviceCatalogService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'deviceCatalogService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                // ReSharper disable once NotResolvedInText
                throw new System.ArgumentNullException("deviceCatalogService", "The parameter 'deviceCatalogService' is null");
            }
            m_DeviceCatalogService = deviceCatalogService;
        }

        /// <summary>
        /// A null transmittor leaves all properties unchanged. Otherwise Name and SerialNumber come
        /// straight from it. The reference and the designation fall back to
        /// LocalizationStrings.ErrorProblemVersion when no value is found.
        /// </summary>
        internal void Initialize(ITransmittorDeviceBo transmittor)
        {
            if (transmittor != null)
            {
                Name = GetPlugNavigationName(transmittor);

                var currentCulture = LocalizationService.CurrentCulture;

                SerialNumber = transmittor.SerialNumberPlug;
                // The catalog lookup runs only when the transmittor has no reference yet.
                // LoadRefComPlug writes the result back onto the transmittor, so later calls with
                // the same object reuse it without another lookup.
                if (string.IsNullOrEmpty(transmittor.CommercialReferencePlug))
                {
                    LoadRefComPlug(transmittor);
                }

                // Checked again after the lookup, because LoadRefComPlug may find no product and
                // leave the reference empty.
                if (!string.IsNullOrEmpty(transmittor.CommercialReferencePlug))
                {
                    CommercialReference = transmittor.CommercialReferencePlug;
                }
                else
                {
                    CommercialReference = LocalizationStrings.ErrorProblemVersion;
                }

                // Unlike PlugSummaryViewModel, a null culture or a missing key sets the error text
                // instead of keeping the old value. CommercialDesignationsPlug itself must not be
                // null.
                if (currentCulture != null
                    && transmittor.CommercialDesignationsPlug.ContainsKey(currentCulture.Name))
                {
                    CommercialDesignation = transmittor.CommercialDesignationsPlug[currentCulture.Name];
                }
                else
                {
                    CommercialDesignation = LocalizationStrings.ErrorProblemVersion;
                }

                // The transmittor must also implement IPluggableDevice003Bo. Otherwise the direct
                // cast throws InvalidCastException after all other properties have been set.
                PlugFirmwareSoftwareVersion = ((IPluggableDevice003Bo)transmittor).PlugFirmwareSoftwareVersion.ToString();
            }
        }
        /// <summary>
        /// Looks the plug up in the catalog by its coded reference. When a product is found, it
        /// stores the commercial reference and the localized names on the device itself. When none
        /// is found, the device is left unchanged and Initialize shows the error text.
        /// </summary>
        private void LoadRefComPlug(ITransmittorDeviceBo device)
        {
            ProductXmlBo plugDeviceRef = m_DeviceCatalogService.GetProduct(device.CodedReferencePlug);
            if (plugDeviceRef != null)
            {
                device.CommercialReferencePlug = plugDeviceRef.RefCom;
                // The keys here are full culture names so that they match the lookup by
                // CurrentCulture.Name in Initialize; the English name is stored under "en-US". They
                // are set by key, because a product with an empty reference brings the device here again.
                device.CommercialDesignationsPlug["de-DE"] = plugDeviceRef.NameDe;
                device.CommercialDesignationsPlug["es-ES"] = plugDeviceRef.NameEs;
                device.CommercialDesignationsPlug["fr-FR"] = plugDeviceRef.NameFr;
                device.CommercialDesignationsPlug["it-IT"] = plugDeviceRef.NameIt;
                device.CommercialDesignationsPlug["nl-NL"] = plugDeviceRef.NameNl;
                device.CommercialDesignationsPlug["en-US"] = plugDeviceRef.NameGb;
            }
        }
        /// <summary>
        /// Same labelling as PlugSummaryViewModel.GetPlugNavigationName, but the plug link flags
        /// are read from the transmittor instead of the alarm system. For example, with only RTC on
        /// the result is "Plug (RTC)".
        /// </summary>
        private string GetPlugNavigationName(ITransmittorDeviceBo transmittor)
        {
            bool hasAddedOne = false;

            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append(LocalizationStrings.Plug);

            if (transmittor.IsPlugRTCConnected)
            {
                stringBuilder.Append(" (");
                stringBuilder.Append(LocalizationStrings.RTC);

                hasAddedOne = true;
            }

            if (transmittor.IsPlugGSMConnected)
            {
                if (!hasAddedOne)
                {
                    stringBuilder.Append(" (");
                }
                else
                {
                    stringBuilder.Append(", ");
                }

                stringBuilder.Append(LocalizationStrings.GSM);

                hasAddedOne = true;
            }

            if (transmittor.IsPlugIPConnected)
            {
                if (!hasAddedOne)
                {
                    stringBuilder.Append(" (");
                }
                else
                {
                    stringBuilder.Append(", ");
                }

                stringBuilder.Append(LocalizationStrings.IP);
            }

            stringBuilder.Append(")");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Only the catalog service is released, because this class does not keep the transmittor
        /// passed to Initialize.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            m_DeviceCatalogService = null;
        }
    }

    /// <summary>
    /// Header line giving the number of transmittors in the current alarm system. It is filled
    /// lazily the first time the view model is made printable.
    /// </summary>
    public class TransmittorsSummaryViewModel : BrarorenViewModelBase
    {
        private IConfigurationService m_ConfigurationService;

        private string m_DisplayName;
        public string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
            set
            {
                if (m_DisplayName != value)
                {
                    m_DisplayName = value;
                    RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        public TransmittorsSummaryViewModel(IConfigurationService configurationService)
        {
            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                // ReSharper disable once NotResolvedInText
                throw new System.ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;
        }

        /// <summary>
        /// Sets DisplayName to the localized label followed by the count in brackets; for example,
        /// three transmittors give the Transmittors text plus " (3)". A missing alarm system, or a
        /// null or empty list, leaves DisplayName at its previous value, which is null on a new
        /// instance.
        /// </summary>
        private void Initialize()
        {
            if (m_ConfigurationService != null)
            {
                // The cast yields null when the current alarm system is not an
                // IAlarmSystemDeviceBo, and that case is handled like a missing alarm system.
                var currentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (currentAlarmSystem != null)
                {
                    if (currentAlarmSystem.TransmittorDevices != null && currentAlarmSystem.TransmittorDevices.Any())
                    {
                        DisplayName = LocalizationStrings.Transmittors + " (" + currentAlarmSystem.TransmittorDevices.Count + ")";
                    }
                }
            }
        }

        /// <summary>
        /// After this, Initialize does nothing. SetAsPrintableViewModel only calls it while
        /// IsPrinting is still false.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            m_ConfigurationService = null;
        }

        /// <summary>
        /// The parameters are not read. IsPrinting ensures the count is computed only on the first
        /// call, so later calls keep the first DisplayName even if the alarm system has changed
        /// since.
        /// </summary>
        public override void SetAsPrintableViewModel(System.Collections.Generic.IDictionary<string, string> parameters)
        {
            if (!IsPrinting)
            {
                Initialize();
                IsPrinting = true;
            }
        }
    }

    /// <summary>
    /// Same pattern as TransmittorsSummaryViewModel, counting the command devices of the current
    /// alarm system.
    /// </summary>
    public class CommandsSummaryViewModel : BrarorenViewModelBase
    {
        private IConfigurationService m_ConfigurationService;

        private string m_DisplayName;
        public string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
            set
            {
                if (m_DisplayName != value)
                {
                    m_DisplayName = value;
                    RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        public CommandsSummaryViewModel(IConfigurationService configurationService)
        {
            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                // ReSharper disable once NotResolvedInText
                throw new System.ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;
        }

        /// <summary>
        /// With five command devices, DisplayName becomes the localized Commands text followed by "
        /// (5)". Nothing is set when the alarm system is missing or the list is null or empty.
        /// </summary>
        private void Initialize()
        {
            if (m_ConfigurationService != null)
            {
                var currentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (currentAlarmSystem != null)
                {
                    if (currentAlarmSystem.CommandDevices != null && currentAlarmSystem.CommandDevices.Any())
                    {
                        DisplayName = LocalizationStrings.Commands + " (" + currentAlarmSystem.CommandDevices.Count + ")";
                    }
                }
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();

            m_ConfigurationService = null;
        }

        /// <summary>
        /// Computes the count on the first call only; IsPrinting blocks any later refresh.
        /// </summary>
        public override void SetAsPrintableViewModel(System.Collections.Generic.IDictionary<string, string> parameters)
        {
            if (!IsPrinting)
            {
                Initialize();
                IsPrinting = true;
            }
        }
    }

    /// <summary>
    /// Same pattern as TransmittorsSummaryViewModel, counting the detector devices of the current
    /// alarm system.
    /// </summary>
    public class DetectorsSummaryViewModel : BrarorenViewModelBase
    {
        private IConfigurationService m_ConfigurationService;

        private string m_DisplayName;
        public string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
            set
            {
                if (m_DisplayName != value)
                {
                    m_DisplayName = value;
                    RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        public DetectorsSummaryViewModel(IConfigurationService configurationService)
        {
            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                // ReSharper disable once NotResolvedInText
                throw new System.ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;
        }

        /// <summary>
        /// With two detector devices, DisplayName becomes the localized Detectors text followed by
        /// " (2)". A null or empty list leaves DisplayName unchanged.
        /// </summary>
        private void Initialize()
        {
            if (m_ConfigurationService != null)
            {
                var currentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (currentAlarmSystem != null)
                {
                    if (currentAlarmSystem.DetectorDevices != null && currentAlarmSystem.DetectorDevices.Any())
                    {
                        DisplayName = LocalizationStrings.Detectors + " (" + currentAlarmSystem.DetectorDevices.Count + ")";
                    }
                }
            }
        }

        /// <summary>
        /// Releases the configuration service. Initialize checks that reference for null, so it
        /// becomes a no-op afterwards.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            m_ConfigurationService = null;
        }

        /// <summary>
        /// Computes the count on the first call only; IsPrinting blocks any later refresh.
        /// </summary>
        public override void SetAsPrintableViewModel(System.Collections.Generic.IDictionary<string, string> parameters)
        {
            if (!IsPrinting)
            {
                Initialize();
                IsPrinting = true;
            }
        }
    }
}
