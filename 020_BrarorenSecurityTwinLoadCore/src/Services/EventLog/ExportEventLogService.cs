using System;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Core.Services.Localization;
using Braroren.Security.TwinLoad.Core.ViewModels.EventLog;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Helpers.Text;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using NPOI;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.Util;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System.IO;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;

namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
    /// <summary>
    /// Service d'exportation de la synthèse des évnements
    /// </summary>
    public partial class ExportEventLogService : IExportEventLogService
    {
        #region Constantes d'extensions

        /// <summary>
        /// Extension de type excel
        /// </summary>
        private const string FILTER_TYPE_EXCEL = ".xls";

        #endregion

        #region Constantes de noms

        /// <summary>
        /// Préfixe par défaut du nom du fichier excel
        /// </summary>
        private const string PREFIX_EXCEL_FILENAME = "Log";

        /// <summary>
        /// Préfixe par défaut du nom du fichier excel en mode debug
        /// </summary>
        private const string PREFIX_EXCEL_DEBUG_FILENAME = "DebugLog";

        /// <summary>
        /// Nom de la feuille excel
        /// </summary>
        private const string SHEET_NAME = "Log";

        #endregion

        #region Constantes de coordonnées

        /// <summary>
        /// Index de la ligne du nom de l'installation
        /// </summary>
        private const int INDEX_ROW_SUMMARY_INFORMATIONS_INSTALLATION_NAME = 0;

        /// <summary>
        /// Index de la ligne du client de l'installation
        /// </summary>
        private const int INDEX_ROW_SUMMARY_INFORMATIONS_CLIENT_NAME = 1;

        /// <summary>
        /// Index de la ligne de la référence produit
        /// </summary>
        private const int INDEX_ROW_SUMMARY_INFORMATIONS_PRODUCT_REF = 2;

        /// <summary>
        /// Index de la ligne de la désignation de l'appareil
        /// </summary>
        private const int INDEX_ROW_SUMMARY_INFORMATIONS_PRODUCT_DESIGNATION = 3;

        /// <summary>
        /// Index de la ligne du numéro de série du produit
        /// </summary>
        private const int INDEX_ROW_SUMMARY_INFORMATIONS_SERIAL_NUMBER = 4;

        /// <summary>
        /// Index de la ligne du numéro de série supplémentaire (module)
        /// </summary>
        private const int INDEX_ROW_SUMMARY_INFORMATIONS_MODULE_SERIAL_NUMBER = 5;

        /// <summary>
        /// Index de la ligne de la version principale du firmware
        /// </summary>
        private const int INDEX_ROW_SUMMARY_INFORMATIONS_FIRMWARE_MAIN_VERSION = 6;

        /// <summary>
        /// Index de la ligne de la version Radio du firmware
        /// </summary>
        private const int INDEX_ROW_SUMMARY_INFORMATIONS_FIRMWARE_RADIO_VERSION = 7;

        /// <summary>
        /// Index de la ligne de la version du module du firmware
        /// </summary>
        private const int INDEX_ROW_SUMMARY_INFORMATIONS_FIRMWARE_MODULE_VERSION = 8;

        /// <summary>
        /// Index de la ligne de la date de récupératio ndes informations
        /// </summary>
        private const int INDEX_ROW_SUMMARY_INFORMATIONS_RECOVERY_DATE = 9;

        /// <summary>
        /// Index de la ligne de la date d'extraction du journal d'événements
        /// </summary>
        private const int INDEX_ROW_SUMMARY_INFORMATIONS_EXTRACTION_DATE = 10;

        /// <summary>
        /// Index de la ligne de l'entête du tableau
        /// </summary>
        private const int INDEX_ROW_TABLE_HEADER = 12;

        /// <summary>
        /// Index de la ligne de la première ligne du tableau
        /// </summary>
        private const int INDEX_ROW_TABLE_FIRST_ROW = 13;

        /// <summary>
        /// Index de la colonne des libellés des informations de la synthèse
        /// </summary>
        private const int INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL = 0;

        /// <summary>
        /// Index de la colonne des valeurs d'informations de la synthèse
        /// </summary>
        private const int INDEX_COLUMN_SUMMARY_INFORMATIONS_VALUE = 2;

        /// <summary>
        /// Index de la colonne des index des lignes des données du journal d'événementes
        /// </summary>
        private const int INDEX_COLUMN_TABLE_INDEX_ROW = 0;

        /// <summary>
        /// Index de la colonne des dates/heures des lignes des données du journal d'événementes
        /// </summary>
        private const int INDEX_COLUMN_TABLE_DATETIME = 1;

        /// <summary>
        /// Index de la colonne des évéenements des lignes des données du journal d'événementes
        /// </summary>
        private const int INDEX_COLUMN_TABLE_EVENT = 2;

        /// <summary>
        /// Index de la colonne des appareils des lignes des données du journal d'événementes
        /// </summary>
        private const int INDEX_COLUMN_TABLE_PRODUCT = 3;

        /// <summary>
        /// Index de la colonne des descriptions des lignes des données du journal d'événementes
        /// </summary>
        private const int INDEX_COLUMN_TABLE_DESCRIPTION = 4;

        #endregion

        #region Formats

        /// <summary>
        /// Format de la date
        /// </summary>
        private const string FORMAT_DATETIME = "dd/MM/yyyy HH:mm";

        #endregion

        #region Instances

        /// <summary>
        /// Service d'informations du journal d'événements
        /// </summary>
        private readonly IEventLogInformationService m_EventLogInformationService;

        /// <summary>
        /// Logger de l'application
        /// </summary>
        private readonly ILoggerFacade m_Logger;

        /// <summary>
        /// Conteneur d'injection de dépendances
        /// </summary>
        private readonly IUnityContainer m_Container;

        /// <summary>
        /// Service de configuration
        /// </summary>
        private readonly IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Service d'informations de l'installation
        /// </summary>
        private readonly IInstallationClientService m_InstallationClientService;
        
        /// <summary>
        /// Service de boite de dialogue
        /// </summary>
        private readonly IDialogBoxService m_DialogService;

        /// <summary>
        /// Style de cellule calibri
        /// </summary>
        private ICellStyle m_DefaultSummaryInformationsStyle;

        /// <summary>
        /// Style de cellule calibri, quadrillée sur fond blanc
        /// </summary>
        private ICellStyle m_DefaultTableFirstStyle;

        /// <summary>
        /// Style de cellule calibri, quadrillée sur fond blanc
        /// </summary>
        private ICellStyle m_DefaultTableMiddleStyle;

        /// <summary>
        /// Style de cellule calibri, quadrillée sur fond blanc
        /// </summary>
        private ICellStyle m_DefaultTableLastStyle;

        /// <summary>
        /// Style de cellule calibri, quadrillée sur fond blanc
        /// </summary>
        private ICellStyle m_DefaultTableDateTimeMiddleStyle;

        /// <summary>
        /// Style de cellule calibri blanc, quadrillée avec couleur #0070C0
        /// </summary>
        private ICellStyle m_RoyalBlueSummaryInformationsStyle;

        /// <summary>
        /// Style de cellule calibri blanc, quadrillée avec couleur #0070C0
        /// </summary>
        private ICellStyle m_RoyalBlueTableHeaderFirstStyle;

        /// <summary>
        /// Style de cellule calibri blanc, quadrillée avec couleur #0070C0
        /// </summary>
        private ICellStyle m_RoyalBlueTableHeaderMiddleStyle;

        /// <summary>
        /// Style de cellule calibri blanc, quadrillée avec couleur #0070C0
        /// </summary>
        private ICellStyle m_RoyalBlueTableHeaderLastStyle;

        /// <summary>
        /// Style de cellule calibri, quadrillée avec couleur #DBE5F1
        /// </summary>
        private ICellStyle m_LightTurquoiseFirstStyle;

        /// <summary>
        /// Style de cellule calibri, quadrillée avec couleur #DBE5F1
        /// </summary>
        private ICellStyle m_LightTurquoiseMiddleStyle;

        /// <summary>
        /// Style de cellule calibri, quadrillée avec couleur #DBE5F1
        /// </summary>
        private ICellStyle m_LightTurquoiseLastStyle;

        /// <summary>
        /// Style de cellule calibri, quadrillée avec couleur #DBE5F1
        /// </summary>
        private ICellStyle m_LightTurquoiseDateTimeMiddleStyle;

        /// <summary>
        /// Style de cellule calibri, blanc en gras
        /// </summary>
        private IFont m_FontCalibriBoldWhite;

        /// <summary>
        /// Style de cellule calibri
        /// </summary>
        private IFont m_FontDefault;

        /// <summary>
        /// Format de date
        /// </summary>
        private IDataFormat m_FormatDateTime;
        
        /// <summary>
        /// Nouvelle couleur #DBE5F1
        /// </summary>
        private bool m_IsLightTurquoiseAdded;

        /// <summary>
        /// Nouvelle couleur #0070C0
        /// </summary>
        private bool m_IsRoyalBlueAdded;

        /// <summary>
        /// Nouvelle couleur #95B3D7
        /// </summary>
        private bool m_IsBlueGreyAdded;

        /// <summary>
        /// Appareil sélectionné
        /// </summary>
        private DeviceBo m_DeviceSelected;

        /// <summary>
        /// Date d'exportation
        /// </summary>
        private DateTime m_DateExport;

        /// <summary>
        /// Adresse inova de l'appareil sélectionné
        /// </summary>
        private string m_AddressInovaSelected;

        /// <summary>
        /// Reférence produit de l'appareil sélectionné
        /// </summary>
        private int m_RefcodeDeviceSelected;

        /// <summary>
        /// Zone mémoire à exporter
        /// </summary>
        private MemoryAreaBo m_MemoryAreaToExport;

        /// <summary>
        /// Mode debug ?
        /// </summary>
        private bool m_ModeDebug = false;

        /// <summary>
        /// Type de l'appareil sélectionné
        /// </summary>
        private TypeDevice m_TypeDeviceSelected;

        /// <summary>
        /// Nom du fichier sélectionné
        /// </summary>
        private string m_FileNameSelected;

        #endregion

        #region Constructeurs  / Destructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="container">Conteneur d'injection de dépendances</param>
        /// <param name="logger">Logger de l'application</param>
        /// <param name="configurationService">Service de configuration</param>
        /// <param name="installationClientService">Service d'informations de l'installation</param>
        /// <param name="eventLogInformationService">Service d'informations du journal d'événements</param>
        /// <param name="dialogBoxService">Service de boite de dialogue</param>
        public ExportEventLogService(IUnityContainer container, ILoggerFacade logger, IEventLogInformationService eventLogInformationService, IConfigurationService configurationService, IInstallationClientService installationClientService, IDialogBoxService dialogBoxService)
        {
            // The logger is checked and stored first because every later argument check writes to
            // it before throwing.
            if (logger == null)
            {
                throw new ArgumentNullException("logger", @"The parameter 'logger' is null");
            }

            // From here on a null argument is logged at high priority before the exception is
            // raised, so each failure shows in the application log.
            m_Logger = logger;

            if (container == null)
            {
                string message = String.Concat(GetType().Name, " - Constructor - The parameter 'container' is null.");

                m_Logger.Log(message, Category.Exception, Priority.High);

                throw new ArgumentNullException("container", @"The parameter 'container' is null");
            }

            m_Container = container;

            if (eventLogInformationService == null)
            {
                string message = String.Concat(GetType().Name, " - Constructor - The parameter 'eventLogInformationService' is null.");

                m_Logger.Log(message, Category.Exception, Priority.High);

                throw new ArgumentNullException("eventLogInformationService", @"The parameter 'eventLogInformationService' is null");
            }

            m_EventLogInformationService = eventLogInformationService;

            if (configurationService == null)
            {
                string message = String.Concat(GetType().Name, " - Constructor - The parameter 'configurationService' is null.");

                m_Logger.Log(message, Category.Exception, Priority.High);

                throw new ArgumentNullException("configurationService", @"The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;

            if (installationClientService == null)
            {
                string message = String.Concat(GetType().Name, " - Constructor - The parameter 'installationClientService' is null.");

                m_Logger.Log(message, Category.Exception, Priority.High);

                throw new ArgumentNullException("installationClientService", @"The parameter 'installationClientService' is null");
            }
            m_InstallationClientService = installationClientService;

            if (dialogBoxService == null)
            {
                string message = String.Concat(GetType().Name, " - Constructor - The parameter 'dialogBoxService' is null.");

                m_Logger.Log(message, Category.Exception, Priority.High);

                throw new ArgumentNullException("dialogBoxService", @"The parameter 'dialogBoxService' is null");
            }

            m_DialogService = dialogBoxService;
        }

        #endregion

        #region IExportEventLogService Members

        /// <summary>
        /// Exportation du journal d'événements
        /// </summary>
        /// <param name="addressInovaSelected">Adresse inova sélectionnée</param>
        /// <param name="typeDeviceSelected">Type de l'appareil sélectionné</param>
        /// <param name="refcodeDeviceSelected">Réference produit de l'appareil sélectionné</param>
        /// <param name="memoryArea">Zone mémoire à exporter</param>
        /// <param name="modeDebug">Mode debug</param>
        public void Export(string addressInovaSelected, TypeDevice typeDeviceSelected, int refcodeDeviceSelected, MemoryAreaBo memoryArea, bool modeDebug = false)
        {
            // Both services are assigned non-null in the constructor, so this check holds for any
            // instance that was built.
            if (m_ConfigurationService != null && m_DialogService != null)
            {
                // The selection is stored in fields because the export view model, the file name
                // builder and the retry handler all read it after this method returns.
                m_AddressInovaSelected = addressInovaSelected;
                m_TypeDeviceSelected = typeDeviceSelected;
                m_RefcodeDeviceSelected = refcodeDeviceSelected;
                m_MemoryAreaToExport = memoryArea;
                m_ModeDebug = modeDebug;

                // The device may come back null. Every summary writer and GetFileName then falls
                // back to an empty string instead of failing.
                m_DeviceSelected = m_ConfigurationService.GetDevice(addressInovaSelected, typeDeviceSelected);

                // The export time is taken once, before the file name is built. The name and the
                // extraction date row in the sheet then show the same minute.
                m_DateExport = DateTime.Now;

                // The default name comes from GetFileName, so m_DeviceSelected, m_ModeDebug and
                // m_DateExport must be set before this point.
                SaveFileDialog saveFileDialog = new SaveFileDialog
                    {
                        Filter = string.Format(EventLogResources.ExportExcelFileFilter, FILTER_TYPE_EXCEL, FILTER_TYPE_EXCEL),
                        FilterIndex = 0,
                        FileName = GetFileName()
                    };

                // ShowDialog returns a nullable bool. Cancel and close both give false or null,
                // and in those cases nothing is exported or resolved.
                if (saveFileDialog.ShowDialog() == true)
                {
                    m_FileNameSelected = saveFileDialog.FileName;

                    // The parameter names must match the constructor parameters of
                    // EventLogExportViewModel exactly. Unity matches overrides by name, so a
                    // renamed parameter would stop the override from applying.
                    var eventLogExportViewModel = m_Container.Resolve<EventLogExportViewModel>(
                        new ParameterOverride("addressInova", m_AddressInovaSelected),
                        new ParameterOverride("type", m_TypeDeviceSelected),
                        new ParameterOverride("refCode", m_RefcodeDeviceSelected),
                        new ParameterOverride("fileName", m_FileNameSelected),
                        new ParameterOverride("memoryArea", m_MemoryAreaToExport),
                        new ParameterOverride("modeDebug", m_ModeDebug));

                    // The dialog drives the export through the view model. This service only
                    // reacts to the final result in the callback.
                    m_DialogService.ShowModuleDialog(
                        EventLogResources.ExportEventLog,
                        "EventLogExportView",
                        result =>
                        {
                            // The view model is cleaned up once and then nulled, so a second call
                            // of the callback cannot clean it up again.
                            if (eventLogExportViewModel != null)
                            {
                                eventLogExportViewModel.Cleanup();
                                eventLogExportViewModel = null;
                            }

                            // The Yes/No question is asked only when the result reports errors. A
                            // plain success or a plain failure closes without a prompt.
                            if (result == CustomDialogResult.Error)
                            {
                                // The answer goes to OnExportingWithErrors. There, only No starts
                                // the whole export again, including a new save dialog.
                                m_DialogService.ShowYesNo(
                                    EventLogResources.ExportEventLog,
                                    EventLogResources.ExportEventLogWithErrors,
                                    OnExportingWithErrors);
                            }
                        },
                        eventLogExportViewModel);
                }
            }
        }
        
        /// <summary>
        /// Retourne le nom du fichier à exporter
        /// </summary>
        /// <returns>Le nom du fichier à exporter</returns>
        private string GetFileName()
        {
            // The device part stays empty when no device is selected or its type is neither alarm
            // system nor transmitter. The name then contains two adjacent dashes.
            string deviceName = string.Empty;
            string installationName;

            if (m_DeviceSelected != null)
            {
                // The alarm system carries its own name. A blank name is replaced by the localized
                // default.
                if (m_DeviceSelected.Type == TypeDevice.AlarmSystem)
                {
                    deviceName = !string.IsNullOrEmpty(m_DeviceSelected.Name) ? m_DeviceSelected.Name : GetDefaultAlarmSystemName();
                }
                else if (m_DeviceSelected.Type == TypeDevice.TT
                    && m_ConfigurationService.CurrentAlarmSystem is IAlarmSystemDeviceBo)
                {
                    /* Le nom du transmetteur se trouve dans la centrale d'alarme associé */
                    string nameTransmittor =  ((IAlarmSystemDeviceBo) m_ConfigurationService.CurrentAlarmSystem).GetNameTransmittor(m_DeviceSelected.DeviceIndex);

                    // A transmitter with no stored name falls back to the localized label followed
                    // by its device number.
                    deviceName = !string.IsNullOrEmpty(nameTransmittor) ? nameTransmittor : GetDefaultTransmittorName();
                }
            }

            // With no installation configuration, the installation part is empty rather than null,
            // so string.Format still gets five parts.
            installationName = m_ConfigurationService.InstallationConfiguration != null 
                ? m_ConfigurationService.InstallationConfiguration.Name
                : string.Empty;

            // The pattern is prefix-device-installation-yyyyMMdd-HHmm. For example, month 3 and
            // minute 5 give "03" and "05", so names sort by date. The whole string is then
            // stripped of characters that Windows forbids in file names, because device and
            // installation names are free text.
            return StringHelper.CleanWindowsForbiddenCharacters(
                string.Format(
                    "{0}-{1}-{2}-{3}-{4}", 
                    m_ModeDebug ? PREFIX_EXCEL_DEBUG_FILENAME : PREFIX_EXCEL_FILENAME, 
                    deviceName.Trim(), 
                    installationName, 
                    m_DateExport.Year.ToString("0000") + m_DateExport.Month.ToString("00") + m_DateExport.Day.ToString("00"),
                    m_DateExport.Hour.ToString("00") + m_DateExport.Minute.ToString("00")));
        }

        /// <summary>
        /// Retourne le nom par défaut du transmetteur
        /// </summary>
        /// <returns>Le nom par défaut du transmetteur</returns>
        private string GetDefaultTransmittorName()
        {
            // The invariant culture keeps the device number free of culture-specific digit
            // grouping in the file name.
            return LocalizationStrings.Transmittor + " " + m_DeviceSelected.DeviceNumber.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Retourne le nom par défaut de la centrale d'alarme
        /// </summary>
        /// <returns>Le nom par défaut de la centrale d'alarme</returns>
        private string GetDefaultAlarmSystemName()
        {
            return LocalizationStrings.AlarmSystem;
        }

        /// <summary>
        /// Exportation du journal d'événements
        /// </summary>
        /// <param name="addressInovaSelected">Adresse inova sélectionnée</param>
        /// <param name="typeDeviceSelected">Type de l'appareil sélectionné</param>
        /// <param name="refcodeDeviceSelected">Réference produit de l'appareil sélectionné</param>
        /// <param name="fileName">Nom du fichier d'export</param>
        /// <param name="memoryArea">Zone mémoire à exporter</param>
        /// <param name="modeDebug">Mode debug</param>
        public void Export(string addressInovaSelected, TypeDevice typeDeviceSelected, int refcodeDeviceSelected, string fileName, MemoryAreaBo memoryArea, bool modeDebug = false)
        {
            // This overload writes the file directly and is the one the export view model is given
            // the file name for. It does not show any dialog.
            try
            {
                // The same fields as the interactive overload are set again, because this method
                // can be called on its own and every sheet writer reads the fields.
                m_AddressInovaSelected = addressInovaSelected;
                m_TypeDeviceSelected = typeDeviceSelected;
                m_RefcodeDeviceSelected = refcodeDeviceSelected;
                m_FileNameSelected = fileName;
                m_MemoryAreaToExport = memoryArea;
                m_ModeDebug = modeDebug;
                
                // A new workbook is created on every call. All cached styles, fonts and palette
                // flags must therefore belong to this workbook, which is why they are reset in the
                // finally block.
                HSSFWorkbook workbook = new HSSFWorkbook();

                CreatePropertiesExcelFile(workbook);

                // The sheet is built completely in memory before any file is opened, so a failure
                // while building leaves any existing file untouched.
                CreateSheet(workbook);

                // FileMode.Create overwrites an existing file at the chosen path, which matches
                // the overwrite prompt of the save dialog.
                using (FileStream stream = new FileStream(m_FileNameSelected, FileMode.Create))
                {
                    workbook.Write(stream);
                    stream.Close();
                }
            }
            finally
            {
                // The cleanup runs even when building or writing throws. Otherwise styles tied to
                // a discarded workbook would be reused by the next export, and NPOI rejects a
                // style that belongs to another workbook.
                CleanRessources();
            }
        }

        /// <summary>
        /// Nettoyage des ressources graphiques
        /// </summary>
        private void CleanRessources()
        {
            // Every cached style and font is tied to the workbook that created it, so all of them
            // must be dropped together.
            m_DefaultSummaryInformationsStyle = null;
            m_DefaultTableFirstStyle = null;
            m_DefaultTableMiddleStyle = null;
            m_DefaultTableLastStyle = null;
            m_DefaultTableDateTimeMiddleStyle = null;
            
            m_RoyalBlueSummaryInformationsStyle = null;
            m_RoyalBlueTableHeaderFirstStyle = null;
            m_RoyalBlueTableHeaderMiddleStyle = null;
            m_RoyalBlueTableHeaderLastStyle = null;
            
            m_LightTurquoiseFirstStyle = null;
            m_LightTurquoiseMiddleStyle  = null;
            m_LightTurquoiseLastStyle = null;
            m_LightTurquoiseDateTimeMiddleStyle = null;
            
            m_FontCalibriBoldWhite = null;
            m_FontDefault = null;

            m_FormatDateTime = null;

            // The palette flags are reset as well. Otherwise the next workbook would keep its
            // built-in colors at the overridden indexes, because the flags would still claim the
            // custom colors were applied.
            m_IsLightTurquoiseAdded = false;
            m_IsRoyalBlueAdded = false;
            m_IsBlueGreyAdded = false;
        }

        /// <summary>
        /// Création des propriétés du fichier Excel
        /// </summary>
        /// <param name="workbook">Instance du fichier Excel</param>
        private void CreatePropertiesExcelFile(POIDocument workbook)
        {
        }

        /// <summary>
        /// Création de la feuille
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        private void CreateSheet(HSSFWorkbook workbook)
        {
            /* Création de la feuille */
            if (workbook != null)
            {
                // The summary, header, data and widths all go on this single sheet. The order
                // below matters only for readability, because every writer addresses fixed rows.
                ISheet sheet = workbook.CreateSheet(SHEET_NAME);

                /* Création de la synthèse */
                CreateSummaryInformations(workbook, sheet);

                /* Création de l'entête du tableau */
                CreateTableHeader(workbook, sheet);

                /* Création des données */
                CreateDatas(workbook, sheet);

                /* Mise à jour des largeurs des cellules */
                UpdateCellsWidth(sheet);
            }
        }

        #region Création et style des cellules du fichier Excel

        /// <summary>
        /// Retourne la ligne désignée par son index dans la feuille Excel
        /// </summary>
        /// <param name="sheet">Feuille excel</param>
        /// <param name="indexRow">Index de la ligne</param>
        /// <returns>La ligne désignée par son index</returns>
        private IRow GetRow(ISheet sheet, int indexRow)
        {
            // A negative index or a missing sheet gives null. An existing row is reused rather
            // than replaced, so cells already written on it are kept.
            if (sheet != null && indexRow >= 0)
            {
                return sheet.GetRow(indexRow) ?? sheet.CreateRow(indexRow);
            }

            return null;
        }

        /// <summary>
        /// Retourne la cellule désignée par son index de colonne dans la ligne Excel
        /// </summary>
        /// <param name="row">Ligne excel</param>
        /// <param name="indexColumn">Index de la colonne</param>
        /// <returns>La cellule désignée par son index de colonne</returns>
        private ICell GetCell(IRow row, int indexColumn)
        {
            if (row != null && indexColumn >= 0)
            {
                 // An existing cell is returned as is. Writing to it replaces its value but keeps
                 // anything not set again.
                 return row.GetCell(indexColumn) ?? row.CreateCell(indexColumn);
            }

            return null;
        }

        /// <summary>
        /// Retourne la cellule désignée par son index de la ligne et son index de colonne
        /// </summary>
        /// <param name="sheet">Feuille excel</param>
        /// <param name="indexRow">Index de la ligne</param>
        /// <param name="indexColumn">Index de la colonne</param>
        /// <returns>La cellule désignée par son index de la ligne et son index de colonne</returns>
        private ICell GetCell(ISheet sheet, int indexRow, int indexColumn)
        {
            // This creates the row and the cell on demand. Callers rely on that and use the result
            // without checking for null, so the indexes they pass must never be negative.
            if (sheet != null && indexRow >= 0 && indexColumn >= 0)
            {
                 IRow row = GetRow(sheet, indexRow);

                 if (row != null)
                 {
                     return GetCell(row, indexColumn);
                 }
            }

            return null;
        }

        /// <summary>
        /// Création de la synthèse
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateSummaryInformations(HSSFWorkbook workbook, ISheet sheet)
        {
            if (workbook != null && sheet != null)
            {
                // Each writer fills a fixed row from 0 to 10. Row 11 stays empty as a spacer above
                // the table header on row 12.
                CreateSummaryInformationsInstallationName(workbook, sheet);
                CreateSummaryInformationsClientName(workbook, sheet);
                CreateSummaryInformationsProductRef(workbook, sheet);
                CreateSummaryInformationsProductDesignation(workbook, sheet);
                CreateSummaryInformationsSerialNumber(workbook, sheet);
                CreateSummaryInformationsModuleSerialNumber(workbook, sheet);
                CreateSummaryInformationsFirmwareVersion(workbook, sheet);
                CreateSummaryInformationsRecoveryDate(workbook, sheet);
                CreateSummaryInformationsExtractionDate(workbook, sheet);
            }
        }

        /// <summary>
        /// Création de la synthèse du nom de l'installation
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateSummaryInformationsInstallationName(HSSFWorkbook workbook, ISheet sheet)
        {
            if (workbook != null && sheet != null)
            {
                 // Each summary row follows the same layout. The label sits in column 0 and is
                 // merged over columns 0 and 1, and the value sits in column 2.
                 ICell labelCell = GetCell(sheet, 
                                           INDEX_ROW_SUMMARY_INFORMATIONS_INSTALLATION_NAME, 
                                           INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL);

                 labelCell.SetCellValue(EventLogResources.ExportExcelInstallationNameLabel);
                 labelCell.CellStyle = GetRoyalBlueSummaryInformationsStyle(workbook);

                 // The merge ends at column 1 so that it never covers the value column 2. Widening
                 // it would hide the value.
                 sheet.AddMergedRegion(new CellRangeAddress(
                                        INDEX_ROW_SUMMARY_INFORMATIONS_INSTALLATION_NAME, 
                                        INDEX_ROW_SUMMARY_INFORMATIONS_INSTALLATION_NAME, 
                                        INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL, 
                                        1));

                 ICell valueCell = GetCell(sheet, 
                                           INDEX_ROW_SUMMARY_INFORMATIONS_INSTALLATION_NAME, 
                                           INDEX_COLUMN_SUMMARY_INFORMATIONS_VALUE);

                 // An empty string is written when there is no configuration, so the row still
                 // shows an empty value cell with its style.
                 valueCell.SetCellValue(m_ConfigurationService != null && m_ConfigurationService.InstallationConfiguration != null
                     ? m_ConfigurationService.InstallationConfiguration.Name
                     : string.Empty);

                 valueCell.CellStyle = GetDefaultSummaryInformationsStyle(workbook);
            }
        }

        /// <summary>
        /// Création de la synthèse du client associé à l'installation
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateSummaryInformationsClientName(HSSFWorkbook workbook, ISheet sheet)
        {
            if (workbook != null && sheet != null)
            {
                ICell labelCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_CLIENT_NAME, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL);

                labelCell.SetCellValue(EventLogResources.ExportExcelClientNameLabel);
                labelCell.CellStyle = GetRoyalBlueSummaryInformationsStyle(workbook);

                sheet.AddMergedRegion(new CellRangeAddress(INDEX_ROW_SUMMARY_INFORMATIONS_CLIENT_NAME, 
                                                           INDEX_ROW_SUMMARY_INFORMATIONS_CLIENT_NAME, 
                                                           INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL, 
                                                           1));

                ICell valueCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_CLIENT_NAME, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_VALUE);


                // Without an installation configuration, the value cell is created but left
                // without a value or style.
                if (m_ConfigurationService != null && m_ConfigurationService.InstallationConfiguration != null)
                {
                    // The client lookup uses the installation id, so a missing link or missing
                    // client gives an empty value.
                    var installationClientBo = m_InstallationClientService.FindByInstallationId(m_ConfigurationService.InstallationConfiguration.Id);
                
                    // The name is written as first name, a space, then last name.
                    valueCell.SetCellValue(installationClientBo != null && installationClientBo.Client != null 
                                            ? string.Format("{0} {1}", installationClientBo.Client.FirstName, installationClientBo.Client.LastName)
                                            : string.Empty);
                  
                    valueCell.CellStyle = GetDefaultSummaryInformationsStyle(workbook);
                }
            }
        }

        /// <summary>
        /// Création de la synthèse de la référence produit de l'appareil sélectionné
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateSummaryInformationsProductRef(HSSFWorkbook workbook, ISheet sheet)
        {
            if (workbook != null && sheet != null)
            {
                ICell labelCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_PRODUCT_REF, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL);

                labelCell.SetCellValue(EventLogResources.ExportExcelProductRefLabel);
                labelCell.CellStyle = GetRoyalBlueSummaryInformationsStyle(workbook);

                sheet.AddMergedRegion(new CellRangeAddress(INDEX_ROW_SUMMARY_INFORMATIONS_PRODUCT_REF, 
                                                           INDEX_ROW_SUMMARY_INFORMATIONS_PRODUCT_REF, 
                                                           INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL, 
                                                           1));

                ICell valueCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_PRODUCT_REF, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_VALUE);

                // An empty string is written when no device is selected.
                valueCell.SetCellValue(m_DeviceSelected != null 
                                       ? m_DeviceSelected.CommercialReference 
                                       : string.Empty);

                valueCell.CellStyle = GetDefaultSummaryInformationsStyle(workbook);
            }
        }

        /// <summary>
        /// Création de la synthèse de la désignation produit de l'appareil sélectionné
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateSummaryInformationsProductDesignation(HSSFWorkbook workbook, ISheet sheet)
        {
            if (workbook != null && sheet != null)
            {
                ICell labelCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_PRODUCT_DESIGNATION, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL);

                labelCell.SetCellValue(EventLogResources.ExportExcelProductDesignationLabel);
                labelCell.CellStyle = GetRoyalBlueSummaryInformationsStyle(workbook);

                sheet.AddMergedRegion(new CellRangeAddress(INDEX_ROW_SUMMARY_INFORMATIONS_PRODUCT_DESIGNATION,
                                                           INDEX_ROW_SUMMARY_INFORMATIONS_PRODUCT_DESIGNATION, 
                                                           INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL, 
                                                           1));

                // The designation stays empty unless the localization service is available and the
                // device has an entry for the current culture name.
                string commercialDesignation = string.Empty;
                /*Récupération du système local*/
                var localizationService = m_Container.Resolve<ILocalizationService>();

                // The localization service is resolved from the container on each call rather than
                // injected.
                if (localizationService != null)
                {
                    var currentPlatform = localizationService.CurrentCulture;
                    if (m_DeviceSelected != null && currentPlatform != null
                        && m_DeviceSelected.CommercialDesignations.ContainsKey(currentPlatform.Name))
                    {
                        commercialDesignation = m_DeviceSelected.CommercialDesignations[currentPlatform.Name];
                    }
                }

                ICell valueCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_PRODUCT_DESIGNATION,
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_VALUE);

                valueCell.SetCellValue(commercialDesignation);
                valueCell.CellStyle = GetDefaultSummaryInformationsStyle(workbook);
            }
        }

        /// <summary>
        /// Création de la synthèse du numéro de série de l'appareil sélectionné
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateSummaryInformationsSerialNumber(HSSFWorkbook workbook, ISheet sheet)
        {
             if (workbook != null && sheet != null)
             {
                ICell labelCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_SERIAL_NUMBER, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL);

                labelCell.SetCellValue(EventLogResources.ExportExcelSerialNumberLabel);
                labelCell.CellStyle = GetRoyalBlueSummaryInformationsStyle(workbook);

                sheet.AddMergedRegion(new CellRangeAddress(INDEX_ROW_SUMMARY_INFORMATIONS_SERIAL_NUMBER, 
                                                           INDEX_ROW_SUMMARY_INFORMATIONS_SERIAL_NUMBER, 
                                                           INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL, 
                                                           1));

                // Stays empty when no device is selected.
                string serialNumber = string.Empty;

                if (m_DeviceSelected != null)
                {
                    // Alarm system serial numbers go through the configuration service's display
                    // formatting. Other devices show their stored serial number unchanged.
                    serialNumber = m_DeviceSelected is IAlarmSystemDeviceBo 
                        ? m_ConfigurationService.GetSerialNumberDisplayed(m_DeviceSelected.SerialNumber)
                        : m_DeviceSelected.SerialNumber;
                }

                ICell valueCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_SERIAL_NUMBER, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_VALUE);

                valueCell.SetCellValue(serialNumber);

                valueCell.CellStyle = GetDefaultSummaryInformationsStyle(workbook);
             }
        }

        /// <summary>
        /// Création de la synthèse du numéro de série du module de transmission associé à l'appareil sélectionné
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateSummaryInformationsModuleSerialNumber(HSSFWorkbook workbook, ISheet sheet)
        {
            if (workbook != null && sheet != null)
            {
                ICell labelCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_MODULE_SERIAL_NUMBER, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL);

                labelCell.SetCellValue(EventLogResources.ExportExcelTransmissionModuleSerialNumberLabel);
                labelCell.CellStyle = GetRoyalBlueSummaryInformationsStyle(workbook);

                sheet.AddMergedRegion(new CellRangeAddress(INDEX_ROW_SUMMARY_INFORMATIONS_MODULE_SERIAL_NUMBER, 
                                                           INDEX_ROW_SUMMARY_INFORMATIONS_MODULE_SERIAL_NUMBER, 
                                                           INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL, 
                                                           1));

                ICell valueCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_MODULE_SERIAL_NUMBER, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_VALUE);

                // Only alarm systems and transmitters get a module serial number. For any other
                // device the value cell keeps only the default style.
                if (m_DeviceSelected is IAlarmSystemDeviceBo)
                {
                    DeviceBo plugDevice = null;

                    IAlarmSystemDeviceBo alarmSystem = m_DeviceSelected as IAlarmSystemDeviceBo;

                    // This second check never fails after the "is" test above. It only serves to
                    // get the typed reference.
                    if (alarmSystem != null)
                    {

                        /* Si l'un des modules (GSM, IP, RTC) est connectée, on affiche le S/N du module 
                         * correspondant à l'appareil connectée à la centrale même si l'appareil n'est pas connectée */
                        if (alarmSystem.IsPlugGSMConnected || alarmSystem.IsPlugIPConnected || alarmSystem.IsPlugRTCConnected)
                        {
                            // Only the first plug device is used, and only when at least one of
                            // the GSM, IP or RTC modules is connected. Otherwise the cell is left
                            // empty.
                            if (alarmSystem.PlugDevices.Count > 0)
                            {
                                plugDevice = m_ConfigurationService.GetDevice(alarmSystem.PlugDevices.First().InovaId, TypeDevice.Plug);
                            }
                        }
                    }

                    // An empty string is written when no plug device was found.
                    valueCell.SetCellValue(plugDevice != null ? plugDevice.SerialNumber : string.Empty);
                }
                else if (m_DeviceSelected is ITransmittorDeviceBo)
                {
                    // A transmitter stores its module serial number directly, so no lookup is
                    // needed.
                    valueCell.SetCellValue(((ITransmittorDeviceBo) m_DeviceSelected).SerialNumberPlug);
                }

                valueCell.CellStyle = GetDefaultSummaryInformationsStyle(workbook);
            }
        }

        /// <summary>
        /// Création de la synthèse des versions du firmware (principale, radio et module de transmission) de l'appareil sélectionné
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateSummaryInformationsFirmwareVersion(HSSFWorkbook workbook, ISheet sheet)
        {
            if (workbook != null && sheet != null)
            {
                string mainVersion = string.Empty;
                string radioVersion = string.Empty;
                string moduleVersion = string.Empty;

                if (m_DeviceSelected != null)
                {
                    radioVersion = m_DeviceSelected.StackRadioVersion;

                    if (m_DeviceSelected is IAlarmSystemDeviceBo)
                    {
                        IAlarmSystemDeviceBo alarmSystem = (IAlarmSystemDeviceBo) m_DeviceSelected;
                        mainVersion = alarmSystem.FirmwareSoftwareVersion.ToString();

                        /* Le firmware du module est celui du premier module (GSM, IP, RTC) connecté, comme pour son numéro de série */
                        if ((alarmSystem.IsPlugGSMConnected || alarmSystem.IsPlugIPConnected || alarmSystem.IsPlugRTCConnected)
                            && alarmSystem.PlugDevices.Count > 0)
                        {
                            IPluggableDevice003Bo plugDevice = m_ConfigurationService.GetDevice(alarmSystem.PlugDevices.First().InovaId, TypeDevice.Plug) as IPluggableDevice003Bo;
                            moduleVersion = plugDevice != null ? plugDevice.PlugFirmwareSoftwareVersion.ToString() : string.Empty;
                        }
                    }
                    else if (m_DeviceSelected is ITransmittorDeviceBo)
                    {
                        mainVersion = ((ITransmittorDeviceBo) m_DeviceSelected).FirmwareSoftwareVersion.ToString();
                        moduleVersion = ((ITransmittorDeviceBo) m_DeviceSelected).PlugFirmwareSoftwareVersion.ToString();
                    }
                    else
                    {
                        mainVersion = m_DeviceSelected.SoftVersion;
                    }
                }

                CreateSummaryInformationsRow(workbook, sheet, INDEX_ROW_SUMMARY_INFORMATIONS_FIRMWARE_MAIN_VERSION, EventLogResources.ExportExcelFirmwareMainVersionLabel, mainVersion);
                CreateSummaryInformationsRow(workbook, sheet, INDEX_ROW_SUMMARY_INFORMATIONS_FIRMWARE_RADIO_VERSION, EventLogResources.ExportExcelFirmwareRadioVersionLabel, radioVersion);
                CreateSummaryInformationsRow(workbook, sheet, INDEX_ROW_SUMMARY_INFORMATIONS_FIRMWARE_MODULE_VERSION, EventLogResources.ExportExcelFirmwareTransmissionModuleVersionLabel, moduleVersion);
            }
        }

        /// <summary>
        /// Création d'une ligne de la synthèse : libellé fusionné sur les colonnes 0 et 1, valeur en colonne 2
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        /// <param name="indexRow">Index de la ligne</param>
        /// <param name="label">Libellé</param>
        /// <param name="value">Valeur</param>
        private void CreateSummaryInformationsRow(HSSFWorkbook workbook, ISheet sheet, int indexRow, string label, string value)
        {
            ICell labelCell = GetCell(sheet, indexRow, INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL);

            labelCell.SetCellValue(label);
            labelCell.CellStyle = GetRoyalBlueSummaryInformationsStyle(workbook);

            sheet.AddMergedRegion(new CellRangeAddress(indexRow, indexRow, INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL, 1));

            ICell valueCell = GetCell(sheet, indexRow, INDEX_COLUMN_SUMMARY_INFORMATIONS_VALUE);

            valueCell.SetCellValue(value ?? string.Empty);
            valueCell.CellStyle = GetDefaultSummaryInformationsStyle(workbook);
        }

        /// <summary>
        /// Création de la synthèse de la date de dernière connexion de l'appareil à l'application HML
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateSummaryInformationsRecoveryDate(HSSFWorkbook workbook, ISheet sheet)
        {
            if (workbook != null && sheet != null)
            {
                ICell labelCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_RECOVERY_DATE, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL);

                labelCell.SetCellValue(EventLogResources.ExportExcelRecoveryDateLabel);
                labelCell.CellStyle = GetRoyalBlueSummaryInformationsStyle(workbook);

                sheet.AddMergedRegion(new CellRangeAddress(INDEX_ROW_SUMMARY_INFORMATIONS_RECOVERY_DATE,
                                                           INDEX_ROW_SUMMARY_INFORMATIONS_RECOVERY_DATE, 
                                                           INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL, 
                                                           1));

                // The synthesis is built from the stored memory area with the same arguments that
                // CreateDatas uses, so the date here and the table rows come from the same
                // conversion.
                EventLogSynthesisViewModel eventLogSynthesis =
                    m_EventLogInformationService != null
                    ? m_EventLogInformationService.ConvertToEventLogSynthesisViewModel(m_MemoryAreaToExport, m_TypeDeviceSelected, m_AddressInovaSelected, m_ModeDebug)
                    : null;

                ICell valueCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_RECOVERY_DATE, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_VALUE);

                // The "g" format gives the current culture's short date and short time, so this
                // cell is text, not an Excel date.
                valueCell.SetCellValue(
                    eventLogSynthesis != null
                        ? string.Format(CultureInfo.CurrentCulture, "{0:g}", eventLogSynthesis.DateLastLogin)
                        : string.Empty);

                valueCell.CellStyle = GetDefaultSummaryInformationsStyle(workbook);
            }
        }

        /// <summary>
        /// Création de la synthèse de la date d'exportation du journal d'événements
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateSummaryInformationsExtractionDate(HSSFWorkbook workbook, ISheet sheet)
        {
            if (workbook != null && sheet != null)
            {
                ICell labelCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_EXTRACTION_DATE, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL);

                labelCell.SetCellValue(EventLogResources.ExportExcelExtractDateLabel);
                labelCell.CellStyle = GetRoyalBlueSummaryInformationsStyle(workbook);

                sheet.AddMergedRegion(new CellRangeAddress(INDEX_ROW_SUMMARY_INFORMATIONS_EXTRACTION_DATE, 
                                                           INDEX_ROW_SUMMARY_INFORMATIONS_EXTRACTION_DATE, 
                                                           INDEX_COLUMN_SUMMARY_INFORMATIONS_LABEL, 
                                                           1));

                ICell valueCell = GetCell(sheet, 
                                          INDEX_ROW_SUMMARY_INFORMATIONS_EXTRACTION_DATE, 
                                          INDEX_COLUMN_SUMMARY_INFORMATIONS_VALUE);

                // This is the time stored when the export started, so it matches the minute in the
                // file name.
                valueCell.SetCellValue(string.Format(CultureInfo.CurrentCulture, "{0:g}", m_DateExport));
                valueCell.CellStyle = GetDefaultSummaryInformationsStyle(workbook);
            }
        }

        /// <summary>
        /// Création de l'entête du tableau des données du journal d'événements
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateTableHeader(HSSFWorkbook workbook, ISheet sheet)
        {
            if (workbook != null && sheet != null)
            {
                // The header uses the same column indexes as the data rows. Changing one set of
                // constants without the other would misalign the table.
                ICell indexCell = GetCell(sheet, 
                                          INDEX_ROW_TABLE_HEADER, 
                                          INDEX_COLUMN_TABLE_INDEX_ROW);
                
                indexCell.SetCellValue(EventLogResources.HeaderIndex);
                // The first, middle and last styles differ only in their side borders. Together
                // they draw one outlined band across columns 0 to 4.
                indexCell.CellStyle = GetRoyalBlueTableHeaderFirstStyle(workbook);

                ICell dateCell = GetCell(sheet, 
                                         INDEX_ROW_TABLE_HEADER, 
                                         INDEX_COLUMN_TABLE_DATETIME);
                
                dateCell.SetCellValue(EventLogResources.HeaderDateTime);
                dateCell.CellStyle = GetRoyalBlueTableHeaderMiddleStyle(workbook);

                ICell eventCell = GetCell(sheet, 
                                          INDEX_ROW_TABLE_HEADER, 
                                          INDEX_COLUMN_TABLE_EVENT);

                eventCell.SetCellValue(EventLogResources.HeaderEvent);
                eventCell.CellStyle = GetRoyalBlueTableHeaderMiddleStyle(workbook);

                ICell productCell = GetCell(sheet, 
                                            INDEX_ROW_TABLE_HEADER, 
                                            INDEX_COLUMN_TABLE_PRODUCT);

                productCell.SetCellValue(EventLogResources.HeaderDevice);
                productCell.CellStyle = GetRoyalBlueTableHeaderMiddleStyle(workbook);

                ICell descriptionCell = GetCell(sheet, 
                                                INDEX_ROW_TABLE_HEADER, 
                                                INDEX_COLUMN_TABLE_DESCRIPTION);

                descriptionCell.SetCellValue(EventLogResources.HeaderDescription);
                descriptionCell.CellStyle = GetRoyalBlueTableHeaderLastStyle(workbook);

                // The auto-filter covers only the header row across columns 0 to 4. Excel extends
                // it down over the contiguous data rows below.
                sheet.SetAutoFilter(new CellRangeAddress(INDEX_ROW_TABLE_HEADER, 
                                                         INDEX_ROW_TABLE_HEADER, 
                                                         INDEX_COLUMN_TABLE_INDEX_ROW, 
                                                         INDEX_COLUMN_TABLE_DESCRIPTION));
            }
        }

        /// <summary>
        /// Création des données du journail d'événements
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        private void CreateDatas(HSSFWorkbook workbook, ISheet sheet)
        {
            if (workbook != null && sheet != null)
            {
                EventLogSynthesisViewModel eventLogSynthesis =
                    m_EventLogInformationService != null
                    ? m_EventLogInformationService.ConvertToEventLogSynthesisViewModel(m_MemoryAreaToExport, m_TypeDeviceSelected, m_AddressInovaSelected, m_ModeDebug)
                    : null;

                // A null synthesis or a null item list leaves the table with a header only.
                if (eventLogSynthesis != null && eventLogSynthesis.Items != null)
                {
                    // Each item's position in Items sets its row, so the list order is the row
                    // order in the sheet.
                    eventLogSynthesis.Items.ToList().ForEach(item => CreateData(workbook, sheet, item, eventLogSynthesis.Items.IndexOf(item)));
                } 
            }
        }

        /// <summary>
        /// Création des données du journail d'événements
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <param name="sheet">Feuille excel</param>
        /// <param name="item">Elément du journal d'événements</param>
        /// <param name="indexItem">Index de l'élément du journal d'événements</param>
        private void CreateData(HSSFWorkbook workbook, ISheet sheet, EventLogSynthesisItem item, int indexItem)
        {
            if (workbook != null && sheet != null && item != null)
            {
                // Data starts on the row right under the header. For example, item 0 goes to row
                // 13 and item 5 to row 18.
                int indexRow = INDEX_ROW_TABLE_FIRST_ROW + indexItem;

                ICell indexCell = GetCell(sheet, 
                                          indexRow, 
                                          INDEX_COLUMN_TABLE_INDEX_ROW);

                // The index is written as a number so that the filter and sorting treat it
                // numerically. It is one-based, so item 0 shows 1.
                indexCell.SetCellType(CellType.Numeric);
                indexCell.SetCellValue(indexItem + 1);
                // Even items get the light turquoise fill and odd items get white, which gives the
                // striped table starting with a colored row.
                indexCell.CellStyle = (indexItem % 2 == 0) 
                                      ? GetLightTurquoiseFirstStyle(workbook) 
                                      : GetDefaultTableFirstStyle(workbook);

                ICell dateCell = GetCell(sheet, 
                                         indexRow, 
                                         INDEX_COLUMN_TABLE_DATETIME);

                // A real date is written as an Excel date value with the dd/MM/yyyy HH:mm format,
                // so it sorts and filters as a date.
                if (item.Date != null)
                {
                    dateCell.SetCellValue(item.Date.Value);
                    dateCell.CellStyle = (indexItem % 2 == 0) 
                                         ? GetLightTurquoiseDateTimeMiddleStyle(workbook) 
                                         : GetDefaultTableDateTimeMiddleStyle(workbook);
                }
                else
                {
                    // Without a date value, the preformatted text is written instead. That cell
                    // does not sort as a date.
                    dateCell.SetCellValue(item.FormattedDate);
                    dateCell.CellStyle = (indexItem % 2 == 0) 
                                         ? GetLightTurquoiseMiddleStyle(workbook) 
                                         : GetDefaultTableMiddleStyle(workbook);
                }
                
                ICell eventCell = GetCell(sheet, 
                                          indexRow, 
                                          INDEX_COLUMN_TABLE_EVENT);

                eventCell.SetCellValue(item.Event);
                eventCell.CellStyle = (indexItem % 2 == 0) 
                                      ? GetLightTurquoiseMiddleStyle(workbook) 
                                      : GetDefaultTableMiddleStyle(workbook);
                
                ICell productCell = GetCell(sheet, 
                                            indexRow, 
                                            INDEX_COLUMN_TABLE_PRODUCT);

                productCell.SetCellValue(item.Device);
                productCell.CellStyle = (indexItem % 2 == 0) 
                                        ? GetLightTurquoiseMiddleStyle(workbook) 
                                        : GetDefaultTableMiddleStyle(workbook);
                
                ICell descriptionCell = GetCell(sheet, 
                                                indexRow, 
                                                INDEX_COLUMN_TABLE_DESCRIPTION);

                descriptionCell.SetCellValue(item.Description);
                descriptionCell.CellStyle = (indexItem % 2 == 0) 
                                            ? GetLightTurquoiseLastStyle(workbook)
                                            : GetDefaultTableLastStyle(workbook);
            }
        }

        #endregion

        #region Styles de cellule

        /// <summary>
        /// Retourne le style de cellule d'informations de la synthèse
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule d'informations de la synthèse</returns>
        private ICellStyle GetRoyalBlueSummaryInformationsStyle(HSSFWorkbook workbook)
        {
            // Every style getter builds its style once per workbook and caches it. Creating a new
            // style per cell would add one style record per cell to the file.
            if (m_RoyalBlueSummaryInformationsStyle == null && workbook != null)
            {
                /* Ajout de la couleur bleu royal */
                if (!m_IsRoyalBlueAdded)
                {
                    // HSSF files use a fixed indexed palette, so a custom color replaces the
                    // built-in color at that index. Every use of RoyalBlue in this workbook then
                    // shows 0,112,192.
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.RoyalBlue.Index, 0, 112, 192);

                    // The flag is shared by all the getters that need this color, so the palette
                    // is written at most once per workbook.
                    m_IsRoyalBlueAdded = true;
                }

                /* Style de la cellule */
                m_RoyalBlueSummaryInformationsStyle = workbook.CreateCellStyle();
                m_RoyalBlueSummaryInformationsStyle.Alignment = HorizontalAlignment.Left;
                m_RoyalBlueSummaryInformationsStyle.VerticalAlignment = VerticalAlignment.Top;
               
                /* Defini la couleur du background */
                m_RoyalBlueSummaryInformationsStyle.FillForegroundColor = HSSFColor.RoyalBlue.Index;
                // The fill color shows only with a solid pattern. Without the pattern the cell
                // stays unfilled.
                m_RoyalBlueSummaryInformationsStyle.FillPattern = FillPattern.SolidForeground;

                /* Style de la font de l'entête */
                m_RoyalBlueSummaryInformationsStyle.SetFont(GetFontCalibriBoldWhite(workbook));
            }

            return m_RoyalBlueSummaryInformationsStyle;
        }

        /// <summary>
        /// Retourne le style de cellule des cellules de l'entête du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules de l'entête du tableau</returns>
        private ICellStyle GetRoyalBlueTableHeaderFirstStyle(HSSFWorkbook workbook)
        {
            if (m_RoyalBlueTableHeaderFirstStyle == null && workbook != null)
            {
                /* Ajout de la couleur bleu royal */
                if (!m_IsRoyalBlueAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.RoyalBlue.Index, 0, 112, 192);

                    m_IsRoyalBlueAdded = true;
                }

                /* Ajout de la couleur bleu gris */
                if (!m_IsBlueGreyAdded)
                {
                    // The BlueGrey slot is overridden with 149,179,215 and used as the border
                    // color in all the table styles.
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.BlueGrey.Index, 149, 179, 215);

                    m_IsBlueGreyAdded = true;
                }

                /* Style de la cellule */
                m_RoyalBlueTableHeaderFirstStyle = workbook.CreateCellStyle();
               
                /* Defini la couleur du background */
                m_RoyalBlueTableHeaderFirstStyle.FillForegroundColor = HSSFColor.RoyalBlue.Index;
                m_RoyalBlueTableHeaderFirstStyle.FillPattern = FillPattern.SolidForeground;
                
                /* Gestion des bordures */
                m_RoyalBlueTableHeaderFirstStyle.BorderRight = BorderStyle.None;
                // The first-column style has no right border, so the row reads as one band with
                // borders on the left, top and bottom.
                m_RoyalBlueTableHeaderFirstStyle.BorderTop = BorderStyle.Thin;
                m_RoyalBlueTableHeaderFirstStyle.BorderLeft = BorderStyle.Thin;
                m_RoyalBlueTableHeaderFirstStyle.BorderBottom = BorderStyle.Thin;

                m_RoyalBlueTableHeaderFirstStyle.TopBorderColor = HSSFColor.BlueGrey.Index;
                m_RoyalBlueTableHeaderFirstStyle.LeftBorderColor = HSSFColor.BlueGrey.Index;
                m_RoyalBlueTableHeaderFirstStyle.BottomBorderColor = HSSFColor.BlueGrey.Index;

                /* Style de la font de l'entête */
                m_RoyalBlueTableHeaderFirstStyle.SetFont(GetFontCalibriBoldWhite(workbook));
            }

            return m_RoyalBlueTableHeaderFirstStyle;
        }

        /// <summary>
        /// Retourne le style de cellule des cellules de l'entête du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules de l'entête du tableau</returns>
        private ICellStyle GetRoyalBlueTableHeaderMiddleStyle(HSSFWorkbook workbook)
        {
            if (m_RoyalBlueTableHeaderMiddleStyle == null && workbook != null)
            {
                /* Ajout de la couleur bleu royal */
                if (!m_IsRoyalBlueAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.RoyalBlue.Index, 0, 112, 192);

                    m_IsRoyalBlueAdded = true;
                }

                /* Ajout de la couleur bleu gris */
                if (!m_IsBlueGreyAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.BlueGrey.Index, 149, 179, 215);

                    m_IsBlueGreyAdded = true;
                }

                /* Style de la cellule */
                m_RoyalBlueTableHeaderMiddleStyle = workbook.CreateCellStyle();
               
                /* Defini la couleur du background */
                m_RoyalBlueTableHeaderMiddleStyle.FillForegroundColor = HSSFColor.RoyalBlue.Index;
                m_RoyalBlueTableHeaderMiddleStyle.FillPattern = FillPattern.SolidForeground;

                /* Gestion des bordures */
                m_RoyalBlueTableHeaderMiddleStyle.BorderLeft = BorderStyle.None;
                // Middle columns have only top and bottom borders.
                m_RoyalBlueTableHeaderMiddleStyle.BorderRight = BorderStyle.None;
                m_RoyalBlueTableHeaderMiddleStyle.BorderTop = BorderStyle.Thin;
                m_RoyalBlueTableHeaderMiddleStyle.BorderBottom = BorderStyle.Thin;

                m_RoyalBlueTableHeaderMiddleStyle.TopBorderColor = HSSFColor.BlueGrey.Index;
                m_RoyalBlueTableHeaderMiddleStyle.BottomBorderColor = HSSFColor.BlueGrey.Index;

                /* Style de la font de l'entête */
                m_RoyalBlueTableHeaderMiddleStyle.SetFont(GetFontCalibriBoldWhite(workbook));
            }

            return m_RoyalBlueTableHeaderMiddleStyle;
        }

        /// <summary>
        /// Retourne le style de cellule des cellules de l'entête du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules de l'entête du tableau</returns>
        private ICellStyle GetRoyalBlueTableHeaderLastStyle(HSSFWorkbook workbook)
        {
            if (m_RoyalBlueTableHeaderLastStyle == null && workbook != null)
            {
                /* Ajout de la couleur bleu royal */
                if (!m_IsRoyalBlueAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.RoyalBlue.Index, 0, 112, 192);
                    
                    m_IsRoyalBlueAdded = true;
                }

                /* Ajout de la couleur bleu gris */
                if (!m_IsBlueGreyAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.BlueGrey.Index, 149, 179, 215);

                    m_IsBlueGreyAdded = true;
                }

                /* Style de la cellule */
                m_RoyalBlueTableHeaderLastStyle = workbook.CreateCellStyle();
               
                /* Defini la couleur du background */
                m_RoyalBlueTableHeaderLastStyle.FillForegroundColor = HSSFColor.RoyalBlue.Index;
                m_RoyalBlueTableHeaderLastStyle.FillPattern = FillPattern.SolidForeground;
                
                /* Gestion des bordures */
                m_RoyalBlueTableHeaderLastStyle.BorderLeft = BorderStyle.None;
                m_RoyalBlueTableHeaderLastStyle.BorderTop = BorderStyle.Thin;
                // The last column closes the band with a right border.
                m_RoyalBlueTableHeaderLastStyle.BorderRight = BorderStyle.Thin;
                m_RoyalBlueTableHeaderLastStyle.BorderBottom = BorderStyle.Thin;

                m_RoyalBlueTableHeaderLastStyle.TopBorderColor = HSSFColor.BlueGrey.Index;
                m_RoyalBlueTableHeaderLastStyle.RightBorderColor = HSSFColor.BlueGrey.Index;
                m_RoyalBlueTableHeaderLastStyle.BottomBorderColor = HSSFColor.BlueGrey.Index;

                /* Style de la font de l'entête */
                m_RoyalBlueTableHeaderLastStyle.SetFont(GetFontCalibriBoldWhite(workbook));
            }
            
            return m_RoyalBlueTableHeaderLastStyle;
        }


        /// <summary>
        /// Retourne le style de cellule des cellules des lignes du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules des lignes du tableau</returns>
        private ICellStyle GetLightTurquoiseFirstStyle(HSSFWorkbook workbook)
        {
            if (m_LightTurquoiseFirstStyle == null && workbook != null)
            {
                /* Ajout de la couleur turquoise clair */
                if (!m_IsLightTurquoiseAdded)
                {
                    // The LightTurquoise slot is overridden with 219,229,241 for the striped rows.
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.LightTurquoise.Index, 219, 229, 241);

                    m_IsLightTurquoiseAdded = true;
                }

                /* Ajout de la couleur bleu gris */
                if (!m_IsBlueGreyAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.BlueGrey.Index, 149, 179, 215);

                    m_IsBlueGreyAdded = true;
                }

                /* Style de la cellule */
                m_LightTurquoiseFirstStyle = workbook.CreateCellStyle();
               
                /* Defini la couleur du background */
                m_LightTurquoiseFirstStyle.FillForegroundColor = HSSFColor.LightTurquoise.Index;
                m_LightTurquoiseFirstStyle.FillPattern = FillPattern.SolidForeground;

                /* Gestion des bordures */
                m_LightTurquoiseFirstStyle.BorderRight = BorderStyle.None;
                m_LightTurquoiseFirstStyle.BorderTop = BorderStyle.Thin;
                m_LightTurquoiseFirstStyle.BorderLeft = BorderStyle.Thin;
                m_LightTurquoiseFirstStyle.BorderBottom = BorderStyle.Thin;

                m_LightTurquoiseFirstStyle.TopBorderColor = HSSFColor.BlueGrey.Index;
                m_LightTurquoiseFirstStyle.LeftBorderColor = HSSFColor.BlueGrey.Index;
                m_LightTurquoiseFirstStyle.BottomBorderColor = HSSFColor.BlueGrey.Index;

                /* Style de la font de l'entête */
                m_LightTurquoiseFirstStyle.SetFont(GetFontDefault(workbook));
            }

            return m_LightTurquoiseFirstStyle;
        }

        /// <summary>
        /// Retourne le style de cellule des cellules des lignes du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules des lignes du tableau</returns>
        private ICellStyle GetLightTurquoiseMiddleStyle(HSSFWorkbook workbook)
        {
            if (m_LightTurquoiseMiddleStyle == null && workbook != null)
            {
                /* Ajout de la couleur turquoise clair */
                if (!m_IsLightTurquoiseAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.LightTurquoise.Index, 219, 229, 241);

                    m_IsLightTurquoiseAdded = true;
                }

                /* Ajout de la couleur bleu gris */
                if (!m_IsBlueGreyAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.BlueGrey.Index, 149, 179, 215);

                    m_IsBlueGreyAdded = true;
                }

                /* Style de la cellule */
                m_LightTurquoiseMiddleStyle = workbook.CreateCellStyle();
               
                /* Defini la couleur du background */
                m_LightTurquoiseMiddleStyle.FillForegroundColor = HSSFColor.LightTurquoise.Index;
                m_LightTurquoiseMiddleStyle.FillPattern = FillPattern.SolidForeground;

                /* Gestion des bordures */
                m_LightTurquoiseMiddleStyle.BorderLeft = BorderStyle.None;
                m_LightTurquoiseMiddleStyle.BorderRight = BorderStyle.None;
                m_LightTurquoiseMiddleStyle.BorderTop = BorderStyle.Thin;
                m_LightTurquoiseMiddleStyle.BorderBottom = BorderStyle.Thin;

                m_LightTurquoiseMiddleStyle.TopBorderColor = HSSFColor.BlueGrey.Index;
                m_LightTurquoiseMiddleStyle.BottomBorderColor = HSSFColor.BlueGrey.Index;

                /* Style de la font de l'entête */
                m_LightTurquoiseMiddleStyle.SetFont(GetFontDefault(workbook));
            }

            return m_LightTurquoiseMiddleStyle;
        }

        /// <summary>
        /// Retourne le style de cellule des cellules des lignes du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules des lignes du tableau</returns>
        private ICellStyle GetLightTurquoiseLastStyle(HSSFWorkbook workbook)
        {
            if (m_LightTurquoiseLastStyle == null && workbook != null)
            {
                /* Ajout de la couleur turquoise clair */
                if (!m_IsLightTurquoiseAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.LightTurquoise.Index, 219, 229, 241);

                    m_IsLightTurquoiseAdded = true;
                }

                /* Ajout de la couleur bleu gris */
                if (!m_IsBlueGreyAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.BlueGrey.Index, 149, 179, 215);

                    m_IsBlueGreyAdded = true;
                }

                /* Style de la cellule */
                m_LightTurquoiseLastStyle = workbook.CreateCellStyle();
               
                /* Defini la couleur du background */
                m_LightTurquoiseLastStyle.FillForegroundColor = HSSFColor.LightTurquoise.Index;
                m_LightTurquoiseLastStyle.FillPattern = FillPattern.SolidForeground;

                /* Gestion des bordures */
                m_LightTurquoiseLastStyle.BorderLeft = BorderStyle.None;
                m_LightTurquoiseLastStyle.BorderTop = BorderStyle.Thin;
                m_LightTurquoiseLastStyle.BorderRight = BorderStyle.Thin;
                m_LightTurquoiseLastStyle.BorderBottom = BorderStyle.Thin;

                m_LightTurquoiseLastStyle.TopBorderColor = HSSFColor.BlueGrey.Index;
                m_LightTurquoiseLastStyle.RightBorderColor = HSSFColor.BlueGrey.Index;
                m_LightTurquoiseLastStyle.BottomBorderColor = HSSFColor.BlueGrey.Index;

                /* Style de la font de l'entête */
                m_LightTurquoiseLastStyle.SetFont(GetFontDefault(workbook));
            }

            return m_LightTurquoiseLastStyle;
        }

        /// <summary>
        /// Retourne le style de cellule des cellules des lignes du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules des lignes du tableau</returns>
        private ICellStyle GetLightTurquoiseDateTimeMiddleStyle(HSSFWorkbook workbook)
        {
            if (m_LightTurquoiseDateTimeMiddleStyle == null && workbook != null)
            {
                /* Ajout de la couleur turquoise clair */
                if (!m_IsLightTurquoiseAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.LightTurquoise.Index, 219, 229, 241);

                    m_IsLightTurquoiseAdded = true;
                }

                /* Ajout de la couleur bleu gris */
                if (!m_IsBlueGreyAdded)
                {
                    workbook.GetCustomPalette().SetColorAtIndex(HSSFColor.BlueGrey.Index, 149, 179, 215);

                    m_IsBlueGreyAdded = true;
                }

                /* Style de la cellule */
                m_LightTurquoiseDateTimeMiddleStyle = workbook.CreateCellStyle();
               
                /* Defini la couleur du background */
                m_LightTurquoiseDateTimeMiddleStyle.FillForegroundColor = HSSFColor.LightTurquoise.Index;
                m_LightTurquoiseDateTimeMiddleStyle.FillPattern = FillPattern.SolidForeground;

                /* Gestion des alignements */
                m_LightTurquoiseDateTimeMiddleStyle.Alignment = HorizontalAlignment.Center;

                /* Gestion des bordures */
                m_LightTurquoiseDateTimeMiddleStyle.BorderLeft = BorderStyle.None;
                m_LightTurquoiseDateTimeMiddleStyle.BorderRight = BorderStyle.None;
                m_LightTurquoiseDateTimeMiddleStyle.BorderTop = BorderStyle.Thin;
                m_LightTurquoiseDateTimeMiddleStyle.BorderBottom = BorderStyle.Thin;

                m_LightTurquoiseDateTimeMiddleStyle.TopBorderColor = HSSFColor.BlueGrey.Index;
                m_LightTurquoiseDateTimeMiddleStyle.BottomBorderColor = HSSFColor.BlueGrey.Index;

                /* Style de la font de l'entête */
                m_LightTurquoiseDateTimeMiddleStyle.SetFont(GetFontDefault(workbook));

                /* Style du format de la date */
                m_LightTurquoiseDateTimeMiddleStyle.DataFormat = GetFormatDateTime(workbook);
            }

            return m_LightTurquoiseDateTimeMiddleStyle;
        }

        /// <summary>
        /// Retourne le style de cellule des cellules des lignes du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules des lignes du tableau</returns>
        private ICellStyle GetDefaultSummaryInformationsStyle(HSSFWorkbook workbook)
        {
            if (m_DefaultSummaryInformationsStyle == null && workbook != null)
            {
                /* Style de la cellule */
                m_DefaultSummaryInformationsStyle = workbook.CreateCellStyle();

                /* Style de la font de l'entête */
                m_DefaultSummaryInformationsStyle.SetFont(GetFontDefault(workbook));
            }

            return m_DefaultSummaryInformationsStyle;
        }

        /// <summary>
        /// Retourne le style de cellule des cellules des lignes du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules des lignes du tableau</returns>
        private ICellStyle GetDefaultTableFirstStyle(HSSFWorkbook workbook)
        {
            if (m_DefaultTableFirstStyle == null && workbook != null)
            {
                /* Style de la cellule */
                m_DefaultTableFirstStyle = workbook.CreateCellStyle();

                /* Defini la couleur du background */
                m_DefaultTableFirstStyle.FillForegroundColor = HSSFColor.White.Index;
                m_DefaultTableFirstStyle.FillPattern = FillPattern.SolidForeground;

                /* Gestion des bordures */
                m_DefaultTableFirstStyle.BorderRight = BorderStyle.None;
                m_DefaultTableFirstStyle.BorderTop = BorderStyle.Thin;
                m_DefaultTableFirstStyle.BorderLeft = BorderStyle.Thin;
                m_DefaultTableFirstStyle.BorderBottom = BorderStyle.Thin;

                m_DefaultTableFirstStyle.TopBorderColor = HSSFColor.BlueGrey.Index;
                m_DefaultTableFirstStyle.LeftBorderColor = HSSFColor.BlueGrey.Index;
                m_DefaultTableFirstStyle.BottomBorderColor = HSSFColor.BlueGrey.Index;

                /* Style de la font de l'entête */
                m_DefaultTableFirstStyle.SetFont(GetFontDefault(workbook));
            }

            return m_DefaultTableFirstStyle;
        }

        /// <summary>
        /// Retourne le style de cellule des cellules des lignes du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules des lignes du tableau</returns>
        private ICellStyle GetDefaultTableMiddleStyle(HSSFWorkbook workbook)
        {
            if (m_DefaultTableMiddleStyle == null && workbook != null)
            {
                /* Style de la cellule */
                m_DefaultTableMiddleStyle = workbook.CreateCellStyle();

                /* Defini la couleur du background */
                m_DefaultTableMiddleStyle.FillForegroundColor = HSSFColor.White.Index;
                m_DefaultTableMiddleStyle.FillPattern = FillPattern.SolidForeground;

                /* Gestion des bordures */
                m_DefaultTableMiddleStyle.BorderLeft = BorderStyle.None;
                m_DefaultTableMiddleStyle.BorderRight = BorderStyle.None;
                m_DefaultTableMiddleStyle.BorderTop = BorderStyle.Thin;
                m_DefaultTableMiddleStyle.BorderBottom = BorderStyle.Thin;

                m_DefaultTableMiddleStyle.TopBorderColor = HSSFColor.BlueGrey.Index;
                m_DefaultTableMiddleStyle.BottomBorderColor = HSSFColor.BlueGrey.Index;

                /* Style de la font de l'entête */
                m_DefaultTableMiddleStyle.SetFont(GetFontDefault(workbook));
            }

            return m_DefaultTableMiddleStyle;
        }

        /// <summary>
        /// Retourne le style de cellule des cellules des lignes du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules des lignes du tableau</returns>
        private ICellStyle GetDefaultTableLastStyle(HSSFWorkbook workbook)
        {
            if (m_DefaultTableLastStyle == null && workbook != null)
            {
                /* Style de la cellule */
                m_DefaultTableLastStyle = workbook.CreateCellStyle();

                /* Defini la couleur du background */
                m_DefaultTableLastStyle.FillForegroundColor = HSSFColor.White.Index;
                m_DefaultTableLastStyle.FillPattern = FillPattern.SolidForeground;

                /* Gestion des bordures */
                m_DefaultTableLastStyle.BorderLeft = BorderStyle.None;
                m_DefaultTableLastStyle.BorderTop = BorderStyle.Thin;
                m_DefaultTableLastStyle.BorderRight = BorderStyle.Thin;
                m_DefaultTableLastStyle.BorderBottom = BorderStyle.Thin;

                m_DefaultTableLastStyle.TopBorderColor = HSSFColor.BlueGrey.Index;
                m_DefaultTableLastStyle.RightBorderColor = HSSFColor.BlueGrey.Index;
                m_DefaultTableLastStyle.BottomBorderColor = HSSFColor.BlueGrey.Index;

                /* Style de la font de l'entête */
                m_DefaultTableLastStyle.SetFont(GetFontDefault(workbook));
            }

            return m_DefaultTableLastStyle;
        }

        /// <summary>
        /// Retourne le style de cellule des cellules des lignes du tableau
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le style de cellule des cellules des lignes du tableau</returns>
        private ICellStyle GetDefaultTableDateTimeMiddleStyle(HSSFWorkbook workbook)
        {
            if (m_DefaultTableDateTimeMiddleStyle == null && workbook != null)
            {
                /* Style de la cellule */
                m_DefaultTableDateTimeMiddleStyle = workbook.CreateCellStyle();

                /* Defini la couleur du background */
                m_DefaultTableDateTimeMiddleStyle.FillForegroundColor = HSSFColor.White.Index;
                m_DefaultTableDateTimeMiddleStyle.FillPattern = FillPattern.SolidForeground;
                
                /* Gestion des alignements */
                m_DefaultTableDateTimeMiddleStyle.Alignment = HorizontalAlignment.Center;

                /* Gestion des bordures */
                m_DefaultTableDateTimeMiddleStyle.BorderLeft = BorderStyle.None;
                m_DefaultTableDateTimeMiddleStyle.BorderRight = BorderStyle.None;
                m_DefaultTableDateTimeMiddleStyle.BorderTop = BorderStyle.Thin;
                m_DefaultTableDateTimeMiddleStyle.BorderBottom = BorderStyle.Thin;

                m_DefaultTableDateTimeMiddleStyle.TopBorderColor = HSSFColor.BlueGrey.Index;
                m_DefaultTableDateTimeMiddleStyle.BottomBorderColor = HSSFColor.BlueGrey.Index;


                /* Style de la font de l'entête */
                m_DefaultTableDateTimeMiddleStyle.SetFont(GetFontDefault(workbook));
                
                /* Style du format de la date */
                m_DefaultTableDateTimeMiddleStyle.DataFormat = GetFormatDateTime(workbook);
            }

            return m_DefaultTableDateTimeMiddleStyle;
        }
        
        #endregion

        #region Formats

        /// <summary>
        /// Retourne le format de date
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>Le format de date</returns>
        private short GetFormatDateTime(HSSFWorkbook workbook)
        {
            // The data format table is created once and kept until cleanup.
            if (m_FormatDateTime == null && workbook != null)
            {
                m_FormatDateTime = workbook.CreateDataFormat();
            }

            if (m_FormatDateTime == null)
            {
                // Without a workbook, format index 0 is returned, which is Excel's built-in
                // General format.
                return 0;
            }

            // GetFormat returns the index of this pattern, adding it to the workbook the first
            // time it is seen.
            return m_FormatDateTime.GetFormat(FORMAT_DATETIME);
        }

        #endregion

        #region Police

        /// <summary>
        /// Retourne la police calibri blanc en gras
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>La police calibri blanc en gras</returns>
        private IFont GetFontCalibriBoldWhite(HSSFWorkbook workbook)
        {
            if (m_FontCalibriBoldWhite == null && workbook != null)
            {
                // This font is shared by every header and label style. Changing it changes all of
                // them.
                m_FontCalibriBoldWhite = workbook.CreateFont();
                m_FontCalibriBoldWhite.FontName = "Calibri";
                m_FontCalibriBoldWhite.FontHeightInPoints = 11;
                m_FontCalibriBoldWhite.Boldweight = (short)FontBoldWeight.Bold;
                m_FontCalibriBoldWhite.Color = HSSFColor.White.Index;
            }

            return m_FontCalibriBoldWhite;
        }

        /// <summary>
        /// Retourne la police calibri noire par défaut
        /// </summary>
        /// <param name="workbook">Fichier excel</param>
        /// <returns>La police calibri noire par défaut</returns>
        private IFont GetFontDefault(HSSFWorkbook workbook)
        {
            if (m_FontDefault == null && workbook != null)
            {
                // This font is shared by all the data and summary value styles.
                m_FontDefault = workbook.CreateFont();
                m_FontDefault.FontName = "Calibri";
                m_FontDefault.FontHeightInPoints = 11;
                m_FontDefault.Boldweight = (short)FontBoldWeight.Normal;
                m_FontDefault.Color = HSSFColor.Black.Index;
            }

            return m_FontDefault;
        }

        #endregion

        /// <summary>
        /// Mise à jours des largeurs des colonnes
        /// </summary>
        /// <param name="sheet">Feuille excel</param>
        private void UpdateCellsWidth(ISheet sheet)
        {
            if (sheet != null)
            {
                // Widths are in 1/256 of a character. 2048 is 8 characters, 6656 is 26, 12800 is
                // 50 and 28160 is 110. Columns 0 to 2 are also the summary label and value
                // columns, so these widths apply to the summary block too.
                sheet.SetColumnWidth(INDEX_COLUMN_TABLE_INDEX_ROW, 2048);
                sheet.SetColumnWidth(INDEX_COLUMN_TABLE_DATETIME, 6656);
                sheet.SetColumnWidth(INDEX_COLUMN_TABLE_EVENT, 12800);
                sheet.SetColumnWidth(INDEX_COLUMN_TABLE_PRODUCT, 12800);
                sheet.SetColumnWidth(INDEX_COLUMN_TABLE_DESCRIPTION, 28160);
            }
        }

        #region Délégué

        /// <summary>
        /// Exportation en cas d'erreur
        /// </summary>
        /// <param name="result">Résultat de l'exportation du journal d'événements</param>
        private void OnExportingWithErrors(CustomDialogResult result)
        {
            // Only a No answer starts the interactive export again with the stored selection. Yes
            // and any other answer end the flow.
            if (result == CustomDialogResult.No)
            {
                Export(m_AddressInovaSelected, m_TypeDeviceSelected, m_RefcodeDeviceSelected, m_MemoryAreaToExport, m_ModeDebug);
            }
        }

        #endregion

        #endregion

    }
}
