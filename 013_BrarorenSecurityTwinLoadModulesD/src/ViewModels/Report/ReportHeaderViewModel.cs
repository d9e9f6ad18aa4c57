/*
 * Builds the title, print date and page number shown in the header of a printed configuration
 * report. SetAsPrintableViewModel reads string parameters, parses the header type and dispatches
 * to a single title builder. The detailed configuration branch parses a tree node category and
 * then either looks up a camera in the installation or resolves an alarm system device, asking the
 * configuration service to consult the device when it is not yet known. Device titles join a
 * default name, built from localized labels and a one-based number, with the personalized name
 * held by the current alarm system. The whole preparation runs once per instance, guarded by
 * IsPrinting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Enums;
using Microsoft.Practices.Prism.Logging;
using Device = Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.TypeDevice;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report
{
    /// <summary>
    /// Model pour la génération de l'entête du rapport de configuration
    /// </summary>
    public class ReportHeaderViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Checked for null in the constructor; being protected, derived classes can use the same
        /// service.
        /// </summary>
        protected IConfigurationService m_ConfigurationService;

        private string m_Title;

        /// <summary>
        /// Set only on the detailed configuration path. It stays null on other paths or when the
        /// current system is not an alarm system device, and then personalized names and plug link
        /// details are left out.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        private string m_ReportPrintDate;
        private string m_ReportPageNumber;
        /// <summary>
        /// Parsed header type, used by the dispatch switch in SetAsPrintableViewModel.
        /// </summary>
        private TypeReportHeader m_TypeReportHeader;

        #endregion

        #region Properties

        /// <summary>
        /// Obtient ou définit le titre de l'entête
        /// </summary>
        public string Title
        {
            get { return m_Title; }
            set
            {
                // Notification is raised only on a real change, so assigning the same title twice
                // does not refresh bindings.
                if (m_Title != value)
                {
                    m_Title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        /// <summary>
        /// Filled verbatim from the reportprintdate parameter; the text is not parsed as a date.
        /// </summary>
        public string ReportPrintDate
        {
            get { return m_ReportPrintDate; }
            set
            {
                if (m_ReportPrintDate != value)
                {
                    m_ReportPrintDate = value;
                    RaisePropertyChanged(() => ReportPrintDate);
                }
            }
        }

        /// <summary>
        /// Filled verbatim from the reportpagenumber parameter; the text is not parsed as a number.
        /// </summary>
        public string ReportPageNumber
        {
            get { return m_ReportPageNumber; }
            set
            {
                if (m_ReportPageNumber != value)
                {
                    m_ReportPageNumber = value;
                    RaisePropertyChanged(() => ReportPageNumber);
                }
            }
        }

        #endregion
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ReportHeaderViewModel"/>.
        /// </summary>     
        /// <param name="configurationService">Le service de configuration.</param>
        public ReportHeaderViewModel(IConfigurationService configurationService)
        {
            // A missing service is logged as an exception at medium priority before
            // ArgumentNullException is thrown.
            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;
        }

        #region Overrides

        /// <summary>
        /// Définit le type de rapport demandé et définit les informations ncéssaire à son affichage
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // The guard makes preparation run once. Missing keys leave the matching property
            // unchanged. When no header type is given, Title keeps its previous value, which is
            // null for a new instance.
            if (!IsPrinting)
            {
                if (parameters.ContainsKey("reportprintdate"))
                {
                    // The value is already a string, and string.ToString with a format provider
                    // returns that same text.
                    ReportPrintDate = parameters["reportprintdate"]
                        .ToString(CultureInfo.InvariantCulture);
                }

                if (parameters.ContainsKey("reportpagenumber"))
                {
                    ReportPageNumber = parameters["reportpagenumber"]
                        .ToString(CultureInfo.InvariantCulture);
                }

                if (parameters.ContainsKey("reportheadertype"))
                {
                    // Enum.Parse is case-sensitive and throws on a name that is not a
                    // TypeReportHeader member, so IsPrinting is not set. A numeric string outside
                    // the defined values is accepted and reaches the default branch.
                    m_TypeReportHeader = (TypeReportHeader)Enum.Parse(typeof(TypeReportHeader), parameters["reportheadertype"]);
                    switch (m_TypeReportHeader)
                    {
                        case TypeReportHeader.DetailedConfigurationHeader:
                            SetAsPrintableDetailedConfigurationViewModel(parameters);
                            break;
                        case TypeReportHeader.HandbadgesSummaryHeader:
                            SetAsPrintableHandbadgesSummaryViewModel(parameters);
                            break;
                        case TypeReportHeader.FrontPageHeader:
                            SetAsPrintableFrontPageViewModel();
                            break;
                        case TypeReportHeader.InstallationSummaryHeader:
                            SetAsPrintableInstallationSummaryViewModel();
                            break;
                        case TypeReportHeader.EmptyHeader:
                        // EmptyHeader and any unmatched value both produce an empty title.
                        default:
                            SetAsPrintableEmptyViewModel();
                            break;
                    }
                }

                // Set after the title is built, so a parse failure above lets a later call try
                // again.
                IsPrinting = true;
            }
        }
        #endregion
        #region Méthodes privées

        /// <summary>
        /// Définit le rapport comme étant un report de configuration détaillé
        /// </summary>
        private void SetAsPrintableDetailedConfigurationViewModel(IDictionary<string, string> parameters)
        {
            // The cast yields null when the current system is not an IAlarmSystemDeviceBo. Later
            // steps check for that and skip personalised names.
            m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
            // Undefined is kept when the key is absent. It then goes through the device path with
            // Device.Unknown and ends with an empty title.
            var category = TreeViewNodeCategory.Undefined;
            if (parameters.ContainsKey("treeviewnodecategory"))
            {
                category = (TreeViewNodeCategory)Enum.Parse(typeof(TreeViewNodeCategory),
                                                            parameters["treeviewnodecategory"]);
            }

            // Both the camera list node and a single camera node are titled from the
            // installation's plug cameras rather than from alarm system devices.
            if (category == TreeViewNodeCategory.Cameras
                || category == TreeViewNodeCategory.Camera)
            {
                SetAsPrintableCameraViewModel(parameters);
            }
            else
            {
                // Every other category, Undefined included, goes through the alarm system device
                // path.
                SetAsPrintableDeviceViewModel(parameters, category);

            }
        }

        /// <summary>
        /// Définir le rapport comme étant un résume des télécommnades
        /// </summary>
        private void SetAsPrintableHandbadgesSummaryViewModel(IDictionary<string, string> parameters)
        {
            // The title is first built as for a detailed configuration, and that title is then
            // passed as the argument of the localized handbadges format.
            SetAsPrintableDetailedConfigurationViewModel(parameters);
            Title = string.Format(LocalizationStrings.ReportHandbadgesSummaryHeader, Title);
        }

        /// <summary>
        /// Définit le rapport comme étant une installation quelconque
        /// </summary>
        private void SetAsPrintableFrontPageViewModel()
        {
            // A fixed localized title; no parameters or devices are read.
            Title = LocalizationStrings.FrontPageHeader;
        }

        /// <summary>
        /// Définit le rapport comme étant le résumé d'installation
        /// </summary>
        private void SetAsPrintableInstallationSummaryViewModel()
        {
            // A fixed localized title; no parameters or devices are read.
            Title = LocalizationStrings.InstallationSummaryHeader;
        }

        private void SetAsPrintableEmptyViewModel()
        {
            Title = string.Empty;
        }

        /// <summary>
        /// Définit le rapport comme étant un rapport de configuration détaillé
        /// </summary>
        private void SetAsPrintableDeviceViewModel(IDictionary<string, string> parameters,
                                                   TreeViewNodeCategory treeViewNodeCategorySelected)
        {
            // Absent parameters keep these defaults: a null address and -1 for both the reference
            // code and the index.
            string adressInova = null;
            int deviceRefCode = -1;
            int deviceIndex = -1;

            if (parameters.ContainsKey("addressinova"))
            {
                adressInova = parameters["addressinova"];
            }

            if (parameters.ContainsKey("devicerefcode"))
            {
                // Convert.ToInt32 throws FormatException for text that is not an integer, which
                // stops the preparation before IsPrinting is set.
                deviceRefCode = Convert.ToInt32(parameters["devicerefcode"]);
            }

            if (parameters.ContainsKey("deviceindex"))
            {
                deviceIndex = Convert.ToInt32(parameters["deviceindex"]);
            }

            // Création du typeDevice depuis le TreeViewNodeCategory
            Device typeDevice = GetTypeDevice(treeViewNodeCategorySelected);

            // Vérifier si le device ne contient pas déjà l'index
            if (m_ConfigurationService != null && m_ConfigurationService.GetDevice(adressInova, typeDevice) == null)
            {
                // ConsultDevice is called only when GetDevice finds nothing for this address and
                // device type, so a device that is already loaded is not consulted again.
                m_ConfigurationService.ConsultDevice(adressInova,
                                           deviceRefCode,
                                           deviceIndex,
                                           typeDevice);
            }

            // Comme l'index est 0 based, mais on l'affiche 1 based, on incrémente 
            // d'abord l'index et on le convertit en string pour l'affichage.
            string deviceIndexString = (deviceIndex + 1).ToString(CultureInfo.InvariantCulture);
            // The displayed number above is the zero-based index plus one. For example, index 2
            // gives "3" and the default -1 gives "0". The personalized name stays null when there
            // is no current alarm system.
            string devicePersonnalizedName = null;

            if (m_CurrentAlarmSystem != null)
            {
                // The lookup uses the zero-based index. An empty result falls back to the default
                // name, and so does a category with no name lookup, such as Plug or InputCard.
                devicePersonnalizedName = GetDevicePersonnalizedName(treeViewNodeCategorySelected, deviceIndex);

                if (string.IsNullOrEmpty(devicePersonnalizedName))
                {
                    devicePersonnalizedName = GetDefaultName(treeViewNodeCategorySelected, deviceIndexString);
                }
            }

            switch (treeViewNodeCategorySelected)
            {
                case TreeViewNodeCategory.AlarmSystem:
                case TreeViewNodeCategory.Command:
                case TreeViewNodeCategory.Detector:
                case TreeViewNodeCategory.Siren:
                case TreeViewNodeCategory.Transmittor:
                case TreeViewNodeCategory.Camera:
                case TreeViewNodeCategory.Receptor:
                case TreeViewNodeCategory.RadioRelay:
                case TreeViewNodeCategory.Plug:
                case TreeViewNodeCategory.InputCard:
                    {
                        string defaultName = GetDefaultName(treeViewNodeCategorySelected, deviceIndexString);

                        // When the personalized name equals the default one, including after the
                        // fallback above, the title is the default name alone. Otherwise both are
                        // joined: a default "Detector 3" and a name "Kitchen" give "Detector 3 :
                        // Kitchen".
                        if (defaultName.Equals(devicePersonnalizedName))
                        {
                            Title = defaultName;
                        }
                        else
                        {
                            Title = defaultName + " : " + devicePersonnalizedName;
                        }
                    }
                    break;
                default:
                    // List nodes such as Detectors or Sirens, and any other category, get the
                    // default name only. A category that GetDefaultName does not handle gives an
                    // empty title.
                    Title = GetDefaultName(treeViewNodeCategorySelected, deviceIndexString);
                    break;
            }
        }

        /// <summary>
        /// Définit le rapport comme étant un rapport de Caméras
        /// </summary>
        private void SetAsPrintableCameraViewModel(IDictionary<string, string> parameters)
        {
            // get camera name from the installation.
            Guid guid = Guid.Parse(parameters["installationid"]);
            var camera = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(guid);
            PlugCamera plugCamera = null;
            // Unlike the optional keys elsewhere, installationid and camerauuid are required. The
            // indexer throws when either key is absent, and Guid.Parse throws on a malformed
            // installation id.
            string cameraUuid = parameters["camerauuid"];

            if (camera != null)
            {
                // The first plug camera whose Uuid equals the requested one by ordinal string
                // comparison is used; no match leaves plugCamera null.
                plugCamera = camera.GetPlugCameras()
                    .FirstOrDefault(x =>
                                    {
                                        return x.Uuid == cameraUuid;
                                    });
            }

            string deviceNumberString = null;
            string devicePersonnalizedName = null;

            if (plugCamera != null)
            {
                // DeviceNumber is shown as stored, with no one-based adjustment unlike the device
                // indexes.
                deviceNumberString = plugCamera.DeviceNumber.ToString(CultureInfo.InvariantCulture);
            }

            if (plugCamera != null)
            {
                devicePersonnalizedName = plugCamera.Name;
            }

            // An unnamed camera falls back to the camera label and its number.
            if (string.IsNullOrEmpty(devicePersonnalizedName))
            {
                devicePersonnalizedName = LocalizationStrings.Camera + " " + deviceNumberString;
            }

            // Example: camera number 4 named "Entrance" gives the camera label, " 4 : Entrance";
            // an unnamed camera 4 gives the label and 4 on both sides of the colon.
            Title = LocalizationStrings.Camera + " " + deviceNumberString + " : " + devicePersonnalizedName;
        }

        /// <summary>
        /// Retourner un TypeDevice à partir d'un TreeViewNodeCategory.
        /// </summary>
        private Device GetTypeDevice(TreeViewNodeCategory categorySelected)
        {
            Device typeDevice;
            // Each single device category gets its own device type, with Siren mapping to Alarm,
            // Transmittor to TT and Receptor to Inorec. List nodes, Camera and any other category
            // map to Unknown.
            switch (categorySelected)
            {
                case TreeViewNodeCategory.AlarmSystem:
                    typeDevice = Device.AlarmSystem;
                    break;
                case TreeViewNodeCategory.Command:
                    typeDevice = Device.Command;
                    break;
                case TreeViewNodeCategory.Detector:
                    typeDevice = Device.Detector;
                    break;
                case TreeViewNodeCategory.Siren:
                    typeDevice = Device.Alarm;
                    break;
                case TreeViewNodeCategory.Transmittor:
                    typeDevice = Device.TT;
                    break;
                case TreeViewNodeCategory.RadioRelay:
                    typeDevice = Device.Relay;
                    break;
                case TreeViewNodeCategory.Receptor:
                    typeDevice = Device.Inorec;
                    break;
                case TreeViewNodeCategory.InputCard:
                    typeDevice = Device.InputCard;
                    break;
                case TreeViewNodeCategory.Plug:
                    typeDevice = Device.Plug;
                    break;
                default:
                    typeDevice = Device.Unknown;
                    break;
            }

            return typeDevice;
        }

        /// <summary>
        /// Retourner le nom personnalisé d'un dispositif
        /// </summary>
        /// <returns>Le nom que l'utilisateur a dnné au périène sélectionné.</returns>
        private string GetDevicePersonnalizedName(TreeViewNodeCategory category, int deviceIndex)
        {
            string devicePersonnalizedName = string.Empty;

            if (m_CurrentAlarmSystem != null)
            {
                // Only the categories below have a lookup. Plug, InputCard, Camera and all others
                // return the empty string, which the caller treats as having no personalized name.
                switch (category)
                {
                    case TreeViewNodeCategory.AlarmSystem:
                        // The alarm system node uses the system's own name and ignores the index.
                        devicePersonnalizedName = m_CurrentAlarmSystem.NameAlarmSystem;
                        break;
                    case TreeViewNodeCategory.Receptor:
                        devicePersonnalizedName = m_CurrentAlarmSystem.GetNameInorec(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Siren:
                        devicePersonnalizedName = m_CurrentAlarmSystem.GetNameAlarm(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Command:
                        devicePersonnalizedName = m_CurrentAlarmSystem.GetNameCommand(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Detector:
                        devicePersonnalizedName = m_CurrentAlarmSystem.GetNameDetector(deviceIndex);
                        break;
                    case TreeViewNodeCategory.RadioRelay:
                        devicePersonnalizedName = m_CurrentAlarmSystem.GetNameRelay(deviceIndex);
                        break;
                    case TreeViewNodeCategory.Transmittor:
                        devicePersonnalizedName = m_CurrentAlarmSystem.GetNameTransmittor(deviceIndex);
                        break;
                }
            }

            return devicePersonnalizedName;
        }

        /// <summary>
        /// Retourner le nom par défaut d'un dispositif
        /// </summary>
        /// <returns>Le nom du dispositif chooisi par défaut: Détecteur, Sirène, Transmetteur, ...</returns>
        private string GetDefaultName(TreeViewNodeCategory categorySelected, string deviceNumber)
        {
            string deviceDefaultName;
            // Single device categories append the display number; for example, Siren with "2"
            // gives the localized siren label followed by " 2". List nodes and InputCard return
            // the label alone, and categories not listed return the empty string.
            switch(categorySelected)
            {
                case TreeViewNodeCategory.AlarmSystem:
                    deviceDefaultName = LocalizationStrings.AlarmSystem;
                    break;
                case TreeViewNodeCategory.Commands:
                    deviceDefaultName = LocalizationStrings.Commands;
                    break;
                case TreeViewNodeCategory.Command:
                    deviceDefaultName = LocalizationStrings.Command + " " + deviceNumber;
                    break;
                case TreeViewNodeCategory.Detectors:
                    deviceDefaultName = LocalizationStrings.Detectors;
                    break;
                case TreeViewNodeCategory.Detector:
                    deviceDefaultName = LocalizationStrings.Detector + " " + deviceNumber;
                    break;
                case TreeViewNodeCategory.Sirens:
                    deviceDefaultName = LocalizationStrings.Sirens;
                    break;
                case TreeViewNodeCategory.Siren:
                    deviceDefaultName = LocalizationStrings.Siren + " " + deviceNumber;
                    break;
                case TreeViewNodeCategory.Transmittors:
                    deviceDefaultName = LocalizationStrings.Transmittors;
                    break;
                case TreeViewNodeCategory.Transmittor:
                    deviceDefaultName = LocalizationStrings.Transmittor + " " + deviceNumber;
                    break;
                case TreeViewNodeCategory.Cameras:
                    deviceDefaultName = LocalizationStrings.Cameras;
                    break;
                case TreeViewNodeCategory.Camera:
                    deviceDefaultName = LocalizationStrings.Camera + " " + deviceNumber;
                    break;
                case TreeViewNodeCategory.RadioRelay:
                    deviceDefaultName = LocalizationStrings.RadioRelay + " " + deviceNumber;
                    break;
                case TreeViewNodeCategory.Receptor:
                    deviceDefaultName = LocalizationStrings.Receptor + " " + deviceNumber;
                    break;
                case TreeViewNodeCategory.InputCard:
                    deviceDefaultName = LocalizationStrings.InputCard;
                    break;
                case TreeViewNodeCategory.Plug:
                    // The plug label is extended with the links that the current alarm system
                    // reports as connected.
                    deviceDefaultName = GetPlugNavigationName();
                    break;
                case TreeViewNodeCategory.GenericTransceivers:
                    deviceDefaultName = LocalizationStrings.RadioRelaysAndReceptors;
                    break;
                default:
                    deviceDefaultName = string.Empty;
                    break;
            }

            return deviceDefaultName;
        }

        /// <summary>
        /// Retourner le nom de la carte plug pour la navigation
        /// </summary>
        /// <returns>Retourne le noom de la carte plug en fonction de ses NO</returns>
        private string GetPlugNavigationName()
        {
            // Records whether an opening parenthesis was written, so that later links are
            // separated by a comma and the list is closed exactly once.
            bool isPlugContainsRTCGSMorIP = false;
            StringBuilder plugName = new StringBuilder();
            plugName.Append(LocalizationStrings.Plug);

            // Without a current alarm system only the bare plug name is returned. Callers reach
            // this only through GetDefaultName for PlugGSMRTCIP.
            if (m_CurrentAlarmSystem == null)
            {
                return plugName.ToString();
            }

            // Links are appended in the fixed order RTC, GSM, IP. For example, with GSM and IP
            // connected the result is the plug label followed by " (GSM, IP)".
            if (m_CurrentAlarmSystem.IsPlugRTCConnected)
            {
                plugName.Append(" (");
                plugName.Append(LocalizationStrings.RTC);
                isPlugContainsRTCGSMorIP = true;
            }

            if (m_CurrentAlarmSystem.IsPlugGSMConnected)
            {
                if (!isPlugContainsRTCGSMorIP)
                {
                    plugName.Append(" (");
                }
                else
                {
                    plugName.Append(", ");
                }

                plugName.Append(LocalizationStrings.GSM);
                isPlugContainsRTCGSMorIP = true;
            }

            if (m_CurrentAlarmSystem.IsPlugIPConnected)
            {
                if (!isPlugContainsRTCGSMorIP)
                {
                    plugName.Append(" (");
                }
                else
                {
                    plugName.Append(", ");
                }

                plugName.Append(LocalizationStrings.IP);
                isPlugContainsRTCGSMorIP = true;
            }

            // With no connected link no parenthesis was opened, so the plain plug label is
            // returned.
            if (isPlugContainsRTCGSMorIP)
            {
                plugName.Append(")");
            }

            return plugName.ToString();
        }
        #endregion
    }
}
