using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Printing;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.EnumHelper;
using Braroren.Security.TwinLoad.Core;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Helpers.Text;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Enums;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using PdfSharp.Xps;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl
{
    /// <summary>
    /// Represent the class which managed the report service.
    /// </summary>
    public class ReportService : IReportService
    {
        #region Constants

        private const string FILTER_TYPE_PDF = ".pdf";
        private const string FILENAME_TEMPORARY_XPS = "test.xps";
        /// <summary>
        /// Page margin on all four sides; it leaves a content width of 736.
        /// </summary>
        private const int MARGIN_GRID = 40;
        private const string PREFIX_REPORT_FILENAME = "PV";

        #endregion Constants

        #region Fields

        /// <summary>
        /// The logger.
        /// </summary>
        protected ILoggerFacade m_Logger;

        /// <summary>
        /// The dialog service.
        /// </summary>
        private IDialogBoxService m_DialogService;

        /// <summary>
        /// The configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        private IUnityContainer m_Container;

        private bool m_DebugMode; // Gardé pour votre information, pour débugguer les pages du rapport

        /// <summary>
        /// A4 size at 96 DPI in device-independent units: 816 × 1056, which is 8.5 × 11 inches.
        /// </summary>
        private readonly Size m_SizeA4 = new Size(816, 1056);

        /// <summary>
        /// Every DataContext created while building a report is kept here so Cleanup can release it
        /// afterwards.
        /// </summary>
        private List<object> m_DataContexts = new List<object>(); // Pour être Cleanup à la fin de ce service !

        private DateTime? m_ReportPrintDate;

        private int m_ReportPageNumber;

        private bool m_AddInstallationSummarySelected;

        private bool m_AddDetailedConfigurationSelected;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the dialog service.
        /// </summary>
        /// <value>The dialog service.</value>
        protected IDialogBoxService DialogService
        {
            // Resolved lazily, but the constructor always sets it, so the locator is used only
            // when the field is null.
            get
            {
                return this.m_DialogService ??
                    (this.m_DialogService = ServiceLocator.Current.GetInstance<IDialogBoxService>());
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportService" />
        /// class.
        /// </summary>
        /// <param name="container">The unity container</param>
        /// <param name="logger">The logger.</param>
        /// <exception cref="System.ArgumentNullException">The exception is
        /// throw when the parameter logger is null</exception>
        public ReportService(IUnityContainer container, ILoggerFacade logger, IDialogBoxService dialogBoxService,
            IConfigurationService configurationService)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }

            this.m_Logger = logger;

            // The logger is checked first because it is needed to log failures of the later
            // checks.
            if (container == null)
            {
                string errorMessage = this.GetType().Name + " - Constructor - The parameter 'container' is null.";
                this.m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }

            this.m_Container = container;

            if (dialogBoxService == null)
            {
                string errorMessage = this.GetType().Name + " - Constructor - " +
                    "The parameter 'dialogBoxService' is null.";
                this.m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }

            this.m_DialogService = dialogBoxService;

            if (configurationService == null)
            {
                string errorMessage = this.GetType().Name + " - Constructor - " +
                    "The parameter 'configurationService' is null.";
                this.m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            this.m_ConfigurationService = configurationService;
        }

        #endregion Constructors

        #region IReportService Implementations

        /// <summary>
        /// Method that generates a PDF file with all the report from PDF's views
        /// </summary>
        /// <param name="addInstallationSummary">if set to <c>true</c>
        /// [add installation summary].</param>
        /// <param name="addDetailedConfiguration">if set to <c>true</c> [add detailed configuration].</param>
        public void GenerateInstallationReport(bool addInstallationSummary, bool addDetailedConfiguration)
        {
            // The choices are kept so OnExportingWithErrors can restart the same export when the
            // user accepts an export with errors.
            this.m_AddInstallationSummarySelected = addInstallationSummary;
            this.m_AddDetailedConfigurationSelected = addDetailedConfiguration;

            // New Save file dialog
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                Filter = string.Format(LocalizationStrings.InstallationReportFileFilter, FILTER_TYPE_PDF, FILTER_TYPE_PDF),
                FilterIndex = 0,
                FileName = this.GetFileName()
            };

            // If the user clicks save
            if (saveFileDialog.ShowDialog() == true)
            {
                // The file name and options are passed to the progress view model by constructor
                // parameter name, so those names must match its constructor.
                GenerateInstallationReportLaunchingViewModel generateInstallationReportLaunchingViewModel =
                    this.m_Container.Resolve<GenerateInstallationReportLaunchingViewModel>(
                        new ParameterOverride("addInstallationSummary", addInstallationSummary),
                        new ParameterOverride("addDetailedConfiguration", addDetailedConfiguration),
                        new ParameterOverride("fileName", saveFileDialog.FileName));

                this.m_DialogService.ShowModuleDialog(LocalizationStrings.InstallationReportExtractionTitlePopup,
                    "GenerateInstallationReportLaunchingView",
                    (result) =>
                    {
                        // The view model is cleaned up whenever the dialog closes, before the
                        // result is checked.
                        if (generateInstallationReportLaunchingViewModel != null)
                        {
                            generateInstallationReportLaunchingViewModel.Cleanup();
                            generateInstallationReportLaunchingViewModel = null;
                        }

                        // An error or an exception offers a retry; a Yes reopens the save dialog
                        // with the same options rather than reusing the chosen file.
                        if (result == CustomDialogResult.Error ||
                            result == CustomDialogResult.Exception)
                        {
                            this.m_DialogService.ShowYesNo(LocalizationStrings.InstallationReportCommand,
                                LocalizationStrings.ExportInstallationReportWithErrors, OnExportingWithErrors);
                        }
                    },
                    generateInstallationReportLaunchingViewModel, false);
            }
        }

        /// <summary>
        /// Method that generates a PDF file with all the report from PDF's views
        /// </summary>
        /// <param name="addInstallationSummary">if set to <c>true</c>
        /// [add installation summary].</param>
        /// <param name="addDetailedConfiguration">if set to <c>true</c> [add detailed configuration].</param>
        /// <param name="fileName">The file name.</param>
        public bool GenerateInstallationReport(bool addInstallationSummary, bool addDetailedConfiguration,
            string fileName)
        {
            // Stays null when the file is locked, and Cleanup accepts that.
            FixedDocument fixedDocument = null;

            try
            {
                // When the target cannot be opened for exclusive access, the user gets an error
                // and the method still returns true; no file is written.
                if (!this.IsFileLocked(fileName))
                {
                    fixedDocument = new FixedDocument();
                    // Every page uses A4 at 96 DPI: 816 × 1056 device-independent units, which is
                    // 8.5 × 11 inches.
                    fixedDocument.DocumentPaginator.PageSize = this.m_SizeA4;

                    // This is the start of a new report, reinitialize all numbers
                    this.InitialisesReportPageNumber();

                    // Keeps the date already set by GetFileName for this report, so the file name
                    // and the page headers share one timestamp.
                    if (!this.m_ReportPrintDate.HasValue)
                    {
                        this.m_ReportPrintDate = DateTime.Now;
                    }

                    // Front Page
                    this.CreateFrontPage(fixedDocument);

                    // Add installation page
                    if (addInstallationSummary)
                    {
                        this.CreateInstallationSummary(fixedDocument);
                    }

                    // Add detailed configuration
                    if (addDetailedConfiguration)
                    {
                        this.CreateDetailedConfiguration(fixedDocument);
                    }

                    // Creating the file
                    if (!this.m_DebugMode)
                    {
                        this.CreateFile(fixedDocument, fileName);
                    }
                }
                else
                {
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.DialogService.ShowError(LocalizationStrings.InstallationReportCommand,
                            LocalizationStrings.InstallationReportLocked, null);
                    });
                }

                return true;
            }
            catch (Exception e)
            {
                string errorMessage = this.GetType().Name + " - Method GenerateInstallationReport - " +
                    "An exception occurs: " + e.Message;
                this.m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);

                // Any failure is logged and rethrown wrapped in ReportServiceException; Cleanup in
                // the finally block still runs first.
                throw new ReportServiceException(errorMessage, e);
            }
            finally
            {
                this.Cleanup(fixedDocument);
            }
        }

        #endregion IReportService Implementations

        #region Private method

        /// <summary>
        /// Cleanup.
        /// </summary>
        /// <param name="fixedDocument">The fixed document.</param>
        private void Cleanup(FixedDocument fixedDocument)
        {
            // Calls Cleanup on every view model gathered during the build. The list is a field, so
            // anything left in it would be cleaned at the start of the next report's teardown.
            if (this.m_DataContexts != null)
            {
                this.m_DataContexts.ForEach(context =>
                {
                    var vmToCleanup = context as Core.ViewModels.Common.BrarorenViewModelBase;
                    if (vmToCleanup != null)
                    {
                        vmToCleanup.Cleanup();
                    }
                });

                this.m_DataContexts.Clear();
            }

            // Vider la mémoire
            var currentDispatcher = Dispatcher.CurrentDispatcher;
            // Invoking an empty callback at SystemIdle priority blocks until the dispatcher has
            // run all pending work of higher priority, so queued layout and rendering from the
            // report are flushed before pages are emptied.
            currentDispatcher.Invoke(DispatcherPriority.SystemIdle,
                new DispatcherOperationCallback(delegate
                {
                    return null;
                }), null);

            if (fixedDocument != null && fixedDocument.Pages != null)
            {
                foreach (FixedPage fixedPage in fixedDocument.Pages.Select(pageContent => pageContent.Child))
                {
                    // Each page's children are removed so the page grids, and the elements moved
                    // into them, are released from the pages.
                    fixedPage.Children.Clear();
                }
            }

            if (this.m_ReportPrintDate.HasValue)
            {
                // The print date is reset after every report, so the next report gets a new
                // timestamp, both in its file name and in its headers.
                this.m_ReportPrintDate = null;
            }
        }

        /// <summary>
        /// Method called to create the front page of the report
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateFrontPage(FixedDocument document)
        {
            this.CreatePages(document, "FrontPageView", "ReportHeaderView", true, this.GetParametersFrontPage());
        }

        /// <summary>
        /// Gets the parameters front page.
        /// </summary>
        /// <returns>The dictionary containing all the parameter needed to create the front page.</returns>
        private IDictionary<string, string> GetParametersFrontPage()
        {
            IDictionary<string, string> parameters = new Dictionary<string, string>();

            // Without an installation configuration the front page gets an empty parameter set, so
            // no installation id, date or header type reaches its view model.
            if (this.m_ConfigurationService != null &&
                this.m_ConfigurationService.InstallationConfiguration != null)
            {
                parameters.Add("installationid", this.m_ConfigurationService.InstallationConfiguration.Id.ToString());
                parameters.Add("reportprintdate", this.GetReportPrintDateFormatted());
                parameters.Add("reportheadertype", TypeReportHeader.FrontPageHeader.ToString());
            }

            return parameters;
        }

        /// <summary>
        /// Method called to create the installation summary.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateInstallationSummary(FixedDocument document)
        {
            // Keys 0 to 6 set the order of the summary sections: system, commands, detectors,
            // alarms, transmitters, generic transceivers, cameras. Empty sections contribute no
            // elements.
            IDictionary<int, IList<UIElement>> elements = new Dictionary<int, IList<UIElement>>();

            // Cover page I
            this.CreatePages(document, "CoverPageView", "ReportHeaderView", true,
                new Dictionary<string, string>()
                    {
                        { "reportprintdate", this.GetReportPrintDateFormatted() },
                        { "reportheadertype", TypeReportHeader.EmptyHeader.ToString() },
                        { "reportcoverpagetitle", LocalizationStrings.OptionsInstallationSummary }
                    });

            // Alarm system complete summary
            elements.Add(0, this.GetAlarmSystemSummary().ToList());

            // Create command device summaries
            elements.Add(1, this.GetCommandsSummary().ToList());

            // Create detector device summaries
            elements.Add(2, this.GetDetectorsSummary().ToList());

            // Create alarm device summaries
            elements.Add(3, this.GetAlarmsSummary().ToList());

            // Create transmittor device summaries
            elements.Add(4, this.GetTransmittorsSummary().ToList());

            // Create generic transceiver device summary
            elements.Add(5, this.GetGenericTransceiversSummary().ToList());

            // Create camera device summaries
            elements.Add(6, this.GetCamerasSummary().ToList());

            // Sections flow onto shared pages one after another; a new page starts only when space
            // runs out.
            this.CreatePages(document, elements, "ReportHeaderView", true,
                new Dictionary<string, string>()
                    {
                        { "reportprintdate", this.GetReportPrintDateFormatted() },
                        { "reportheadertype", TypeReportHeader.InstallationSummaryHeader.ToString() }
                    });
        }

        /// <summary>
        /// Gets the alarm system summary.
        /// </summary>
        /// <returns>The list of elements of the alram system.</returns>
        private IEnumerable<UIElement> GetAlarmSystemSummary()
        {
            List<UIElement> interfaceElements = new List<UIElement>();

            interfaceElements.AddRange(this.GetAllPrintableElements("AlarmSystemCompleteSummaryView",
                new Dictionary<string, string>() {
                    { "reportprintdate", this.GetReportPrintDateFormatted() },
                    { "reportheadertype", TypeReportHeader.InstallationSummaryHeader.ToString() }
                }));

            return interfaceElements;
        }

        /// <summary>
        /// Gets the command summary summary.
        /// </summary>
        /// <returns>The list of command summary.</returns>
        private IEnumerable<UIElement> GetCommandsSummary()
        {
            List<UIElement> interfaceElements = new List<UIElement>();

            if (this.m_ConfigurationService != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (currentAlarmSystem != null && currentAlarmSystem.CommandDevices != null &&
                    currentAlarmSystem.CommandDevices.Any())
                {
                    interfaceElements.AddRange(this.GetAllPrintableElements("CommandsSummaryView", null));

                    foreach (var learnedDeviceBo in currentAlarmSystem.CommandDevices)
                    {
                        interfaceElements.AddRange(this.GetAllPrintableElements("CommandSummaryView",
                            new Dictionary<string, string>()
                                {
                                    { "addressinova", learnedDeviceBo.InovaId },
                                    { "devicerefcode", learnedDeviceBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                    { "deviceindex", learnedDeviceBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                    { "reportprintdate", this.GetReportPrintDateFormatted() },
                                    { "reportheadertype", TypeReportHeader.InstallationSummaryHeader.ToString() }
                                }));
                    }
                }
            }

            return interfaceElements;
        }

        /// <summary>
        /// Gets the detector summary.
        /// </summary>
        /// <returns>The list of detector summary.</returns>
        private IEnumerable<UIElement> GetDetectorsSummary()
        {
            List<UIElement> interfaceElements = new List<UIElement>();

            if (this.m_ConfigurationService != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (currentAlarmSystem != null && currentAlarmSystem.DetectorDevices != null &&
                    currentAlarmSystem.DetectorDevices.Any())
                {
                    interfaceElements.AddRange(this.GetAllPrintableElements("DetectorsSummaryView", null));

                    foreach (var learnedDeviceBo in currentAlarmSystem.DetectorDevices)
                    {
                        interfaceElements.AddRange(this.GetAllPrintableElements("DetectorSummaryView",
                            new Dictionary<string, string>()
                                {
                                    { "addressinova", learnedDeviceBo.InovaId },
                                    { "devicerefcode", learnedDeviceBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                    { "deviceindex", learnedDeviceBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                    { "reportprintdate", this.GetReportPrintDateFormatted() },
                                    { "reportheadertype", TypeReportHeader.InstallationSummaryHeader.ToString() }
                                }));
                    }
                }
            }

            return interfaceElements;
        }

        /// <summary>
        /// Gets the alarm summary.
        /// </summary>
        /// <returns>The list of alarm summary.</returns>
        private IEnumerable<UIElement> GetAlarmsSummary()
        {
            List<UIElement> interfaceElements = new List<UIElement>();

            if (this.m_ConfigurationService != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (currentAlarmSystem != null && currentAlarmSystem.AlarmDevices != null &&
                    currentAlarmSystem.AlarmDevices.Any())
                {
                    interfaceElements.AddRange(this.GetAllPrintableElements("AlarmsSummaryView", null));

                    foreach (var learnedDeviceBo in currentAlarmSystem.AlarmDevices)
                    {
                        interfaceElements.AddRange(this.GetAllPrintableElements("AlarmSummaryView",
                            new Dictionary<string, string>()
                                {
                                    { "addressinova", learnedDeviceBo.InovaId },
                                    { "devicerefcode", learnedDeviceBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                    { "deviceindex", learnedDeviceBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                    { "reportprintdate", this.GetReportPrintDateFormatted() },
                                    { "reportheadertype", TypeReportHeader.InstallationSummaryHeader.ToString() }
                                }));
                    }
                }
            }

            return interfaceElements;
        }

        /// <summary>
        /// Gets the transmittor summary.
        /// </summary>
        /// <returns>The list of transmittor summary.</returns>
        private IEnumerable<UIElement> GetTransmittorsSummary()
        {
            List<UIElement> interfaceElements = new List<UIElement>();

            if (this.m_ConfigurationService != null && this.m_ConfigurationService.InstallationConfiguration != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                var installationId = this.m_ConfigurationService.InstallationConfiguration.Id;

                if (currentAlarmSystem != null && currentAlarmSystem.TransmittorDevices != null &&
                    currentAlarmSystem.TransmittorDevices.Any())
                {
                    interfaceElements.AddRange(this.GetAllPrintableElements("TransmittorsSummaryView", null));

                    foreach (var learnedDeviceBo in currentAlarmSystem.TransmittorDevices)
                    {
                        interfaceElements.AddRange(this.GetAllPrintableElements("TransmittorSummaryView",
                            new Dictionary<string, string>()
                                {
                                    { "addressinova", learnedDeviceBo.InovaId },
                                    { "devicerefcode", learnedDeviceBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                    { "deviceindex", learnedDeviceBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                    { "installationid", installationId.ToString() },
                                    { "reportprintdate", this.GetReportPrintDateFormatted() },
                                    { "reportheadertype", TypeReportHeader.InstallationSummaryHeader.ToString() }
                                }));
                    }
                }
            }

            return interfaceElements;
        }

        /// <summary>
        /// Gets the generic transceiver summary.
        /// </summary>
        /// <returns>The list of generic transceiver summary.</returns>
        private IEnumerable<UIElement> GetGenericTransceiversSummary()
        {
            List<UIElement> interfaceElements = new List<UIElement>();

            if (this.m_ConfigurationService != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (currentAlarmSystem != null && currentAlarmSystem.GenericTransceiverDevices != null &&
                    currentAlarmSystem.GenericTransceiverDevices.Any())
                {
                    interfaceElements.AddRange(this.GetAllPrintableElements("GenericTransceiversSummaryView", null));

                    foreach (var learnedGenericTransceiverBo in currentAlarmSystem.GenericTransceiverDevices)
                    {
                        // Only one-and-two-way and Inorec232 transceivers are listed; other types
                        // are left out of the summary.
                        if (learnedGenericTransceiverBo.GenericTransceiverType ==
                            TypeGenericTransceiverDevice.OneAndTwoWay)
                        {
                            interfaceElements.AddRange(this.GetAllPrintableElements("RelaySummaryView",
                                new Dictionary<string, string>()
                                    {
                                        { "addressinova", learnedGenericTransceiverBo.InovaId },
                                        { "devicerefcode", learnedGenericTransceiverBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                        { "deviceindex", learnedGenericTransceiverBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                        { "reportprintdate", this.GetReportPrintDateFormatted() },
                                        { "reportheadertype", TypeReportHeader.InstallationSummaryHeader.ToString() }
                                    }));
                        }
                        else if (learnedGenericTransceiverBo.GenericTransceiverType ==
                                 TypeGenericTransceiverDevice.Inorec)
                        {
                            interfaceElements.AddRange(this.GetAllPrintableElements("InorecSummaryView",
                                new Dictionary<string, string>()
                                    {
                                        { "addressinova", learnedGenericTransceiverBo.InovaId },
                                        { "devicerefcode", learnedGenericTransceiverBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                        { "deviceindex", learnedGenericTransceiverBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                        { "reportprintdate", this.GetReportPrintDateFormatted() },
                                        { "reportheadertype", TypeReportHeader.InstallationSummaryHeader.ToString() }
                                    }));
                        }
                    }
                }
            }

            return interfaceElements;
        }

        /// <summary>
        /// Gets the camera summary.
        /// </summary>
        /// <returns>The list of camera.</returns>
        private IEnumerable<UIElement> GetCamerasSummary()
        {
            List<UIElement> interfaceElements = new List<UIElement>();

            if (this.m_ConfigurationService != null && this.m_ConfigurationService.InstallationConfiguration != null)
            {
                var installationId = this.m_ConfigurationService.InstallationConfiguration.Id;
                IPluggableDevice003Bo rootVideoDevice =
                    this.m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(installationId);

                if (rootVideoDevice != null)
                {
                    var cameras = rootVideoDevice.GetPlugCameras();
                    if (cameras != null && cameras.Any())
                    {
                        interfaceElements.AddRange(this.GetAllPrintableElements("CamerasSummaryView", null));

                        foreach (var plugCamera in cameras)
                        {
                            interfaceElements.AddRange(this.GetAllPrintableElements("CameraSummaryView",
                                new Dictionary<string, string>() {
                                    { "installationid", installationId.ToString() },
                                    { "camerauuid", plugCamera.Uuid },
                                    { "reportprintdate", this.GetReportPrintDateFormatted() },
                                    { "reportheadertype", TypeReportHeader.InstallationSummaryHeader.ToString() }
                                }));
                        }
                    }
                }
            }

            return interfaceElements;
        }

        /// <summary>
        /// Method called to create the detailed configuration.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateDetailedConfiguration(FixedDocument document)
        {
            // Cover page I
            this.CreatePages(document, "CoverPageView", "ReportHeaderView", true,
                new Dictionary<string, string>()
                    {
                        { "reportprintdate", this.GetReportPrintDateFormatted() },
                        { "reportcoverpagetitle", LocalizationStrings.OptionsDetailedConfiguration },
                        { "reportheadertype", TypeReportHeader.EmptyHeader.ToString() }
                    });

            this.CreateAlarmSystemPages(document);

            this.CreatePlugPages(document);

            this.CreateInputCardPages(document);

            this.CreateAlarmSystemHandBadgesPages(document);

            this.CreateCommandsPages(document);

            this.CreateDetectorsPages(document);

            this.CreateAlarmsPages(document);

            this.CreateTransmittorsPages(document);

            this.CreateGenericTransceiversPages(document);

            this.CreateCamerasPages(document);
        }

        /// <summary>
        /// Method called to create the alarm system pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateAlarmSystemPages(FixedDocument document)
        {
            this.CreatePages(document, "AlarmSystemView", "ReportHeaderView", true,
                new Dictionary<string, string>()
                    {
                        { "treeviewnodecategory", TreeViewNodeCategory.AlarmSystem.ToString() },
                        { "installationid", this.m_ConfigurationService != null &&
                            this.m_ConfigurationService.InstallationConfiguration != null ?
                                this.m_ConfigurationService.InstallationConfiguration.Id.ToString() : null },
                        { "reportprintdate", this.GetReportPrintDateFormatted() },
                        { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                    });
        }

        /// <summary>
        /// Method called to create the Plug pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreatePlugPages(FixedDocument document)
        {
            if (this.m_ConfigurationService != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                // PlugDevices is not null-checked here, unlike the other device lists; only the
                // first plug gets pages.
                if (currentAlarmSystem != null && currentAlarmSystem.PlugDevices.Any())
                {
                    var plug = currentAlarmSystem.PlugDevices.First();

                    this.CreatePages(document, "PlugView", "ReportHeaderView", true,
                        new Dictionary<string, string>()
                            {
                                { "treeviewnodecategory", TreeViewNodeCategory.Plug.ToString() },
                                { "addressinova", plug.InovaId },
                                { "devicerefcode", plug.RefCode.ToString(CultureInfo.InvariantCulture) },
                                { "installationid", this.m_ConfigurationService != null &&
                                    this.m_ConfigurationService.InstallationConfiguration != null ?
                                        this.m_ConfigurationService.InstallationConfiguration.Id.ToString() : null },
                                { "reportprintdate", this.GetReportPrintDateFormatted() },
                                { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                            });
                }
            }
        }

        /// <summary>
        /// Method called to create the input card pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateInputCardPages(FixedDocument document)
        {
            if (this.m_ConfigurationService != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                // Input-card pages are made only when a card is connected, and only for the first
                // card.
                if (currentAlarmSystem != null && currentAlarmSystem.IsInputCardConnected &&
                    currentAlarmSystem.InputCardDevices.Any())
                {
                    this.CreatePages(document, "InputCardView", "ReportHeaderView", true,
                        new Dictionary<string, string>()
                            {
                                { "treeviewnodecategory", TreeViewNodeCategory.InputCard.ToString() },
                                { "addressinova", currentAlarmSystem.InputCardDevices.First().InovaId },
                                { "installationid", this.m_ConfigurationService != null &&
                                    this.m_ConfigurationService.InstallationConfiguration != null ?
                                        this.m_ConfigurationService.InstallationConfiguration.Id.ToString() : null },
                                { "reportprintdate", this.GetReportPrintDateFormatted() },
                                { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                            });
                }
            }
        }

        /// <summary>
        /// Method called to create the alarm system hand bodges pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateAlarmSystemHandBadgesPages(FixedDocument document)
        {
            if (this.m_ConfigurationService != null &&
                this.m_ConfigurationService.CurrentAlarmSystem is IDeviceWithServiceCodes)
            {
                // Badges of the central unit come before those of any learned device.
                this.CreateHandBadgesPages(document, this.m_ConfigurationService.CurrentAlarmSystem as
                    IDeviceWithServiceCodes, TreeViewNodeCategory.AlarmSystem);
            }
        }

        /// <summary>
        /// Method called to create learned device hand badges pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        /// <param name="learnedDevice">The learned device bo to create pages of.</param>
        /// <param name="learnedDeviceTreeViewNodeCategory">The learned device tree view node category for the header
        /// page.</param>
        private void CreateLearnedDeviceHandBadgesPages(FixedDocument document,
            AlarmSystemLearnedDeviceBo learnedDevice,
            TreeViewNodeCategory learnedDeviceTreeViewNodeCategory)
        {
            if (this.m_ConfigurationService != null && this.m_ConfigurationService.InstallationConfiguration != null &&
                learnedDevice != null)
            {
                IDeviceWithServiceCodes concreteDevice = this.m_ConfigurationService.GetDevice(
                    learnedDevice.InovaId, EnumHelperAlarmSystemLearnedDeviceBo.GetTypeLearnedDevice(learnedDevice))
                    as IDeviceWithServiceCodes;
                if (concreteDevice != null)
                {
                    this.CreateHandBadgesPages(document, concreteDevice, learnedDeviceTreeViewNodeCategory);
                }
            }
        }

        /// <summary>
        /// Method called to create hand badges pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        /// <param name="motherDevice">The mother device to use to create pages.</param>
        /// <param name="motherDeviceTreeViewNodeCategory">The mother device tree view node category for the header
        /// page.</param>
        private void CreateHandBadgesPages(FixedDocument document, IDeviceWithServiceCodes motherDevice,
            TreeViewNodeCategory motherDeviceTreeViewNodeCategory)
        {
            if (this.m_ConfigurationService != null && this.m_ConfigurationService.InstallationConfiguration != null &&
                motherDevice != null)
            {
                // Only service codes flagged as hand badges with a non-empty code are printed;
                // when none qualify, no pages or page numbers are produced.
                var serviceCodes = motherDevice.GetServiceCodes().Where(x => x.HandBadge &&
                    !string.IsNullOrEmpty(x.Code)).ToList();
                var installationId = this.m_ConfigurationService.InstallationConfiguration.Id;

                if (serviceCodes.Any())
                {
                    List<UIElement> interfaceElements = new List<UIElement>();

                    foreach (var serviceCode in serviceCodes)
                    {
                        interfaceElements.AddRange(this.GetAllPrintableElements("HandBadgeView",
                            new Dictionary<string, string>()
                                {
                                    { "treeviewnodecategory", motherDeviceTreeViewNodeCategory.ToString() },
                                    { "addressinova", motherDevice.AddressInova },
                                    { "devicerefcode", motherDevice.RefCode.ToString(CultureInfo.InvariantCulture) },
                                    { "deviceindex", motherDevice.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                    { "devicetype", motherDevice.Type.ToString() },
                                    { "installationid", installationId.ToString() },
                                    { "servicecodeindex", serviceCode.ServiceCodeIndex.ToString(CultureInfo.InvariantCulture) }
                                }));
                    }

                    // All badges of one device go into one group, paged with a header that names
                    // the device.
                    this.CreatePages(document, new Dictionary<int, IList<UIElement>>()
                        {
                            { 0, interfaceElements }
                        }, "ReportHeaderView", true,
                        new Dictionary<string, string>()
                            {
                                { "addressinova", motherDevice.AddressInova },
                                { "devicerefcode", motherDevice.RefCode.ToString(CultureInfo.InvariantCulture) },
                                { "deviceindex", motherDevice.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                { "treeviewnodecategory", motherDeviceTreeViewNodeCategory.ToString() },
                                { "reportprintdate", this.GetReportPrintDateFormatted() },
                                { "reportheadertype", TypeReportHeader.HandbadgesSummaryHeader.ToString() }
                            });
                }
            }
        }

        /// <summary>
        /// Method called to create the command pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateCommandsPages(FixedDocument document)
        {
            if (this.m_ConfigurationService != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (currentAlarmSystem != null && currentAlarmSystem.CommandDevices != null &&
                    currentAlarmSystem.CommandDevices.Any())
                {
                    // Commands with a connected remote configuration each get their own pages
                    // followed by their badges; the others are gathered below onto shared pages.
                    foreach (var learnedDeviceBo in currentAlarmSystem.CommandDevices)
                    {
                        if (currentAlarmSystem.GetConnectedCommandRemoteConfiguration(learnedDeviceBo.DeviceIndex))
                        {
                            this.CreatePages(document, "CommandView", "ReportHeaderView", true,
                                new Dictionary<string, string>()
                                    {
                                        { "treeviewnodecategory", TreeViewNodeCategory.Command.ToString() },
                                        { "addressinova", learnedDeviceBo.InovaId },
                                        { "devicerefcode", learnedDeviceBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                        { "deviceindex", learnedDeviceBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                        { "reportprintdate", this.GetReportPrintDateFormatted() },
                                        { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                                    });

                            this.CreateLearnedDeviceHandBadgesPages(document, learnedDeviceBo,
                                TreeViewNodeCategory.Command);
                        }
                    }

                    List<UIElement> interfaceElements = new List<UIElement>();
                    foreach (var learnedDeviceBo in currentAlarmSystem.CommandDevices)
                    {
                        if (!currentAlarmSystem.GetConnectedCommandRemoteConfiguration(learnedDeviceBo.DeviceIndex))
                        {
                            interfaceElements.AddRange(this.GetAllPrintableElements("CommandView",
                                new Dictionary<string, string>()
                                    {
                                        { "treeviewnodecategory", TreeViewNodeCategory.Command.ToString() },
                                        { "addressinova", learnedDeviceBo.InovaId },
                                        { "devicerefcode", learnedDeviceBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                        { "deviceindex", learnedDeviceBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                        { "reportprintdate", this.GetReportPrintDateFormatted() },
                                        { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                                    }));
                        }
                    }

                    // This shared section is created even when every command was printed
                    // individually above; its elements are then empty, and since nothing has
                    // height, no page results.
                    this.CreatePages(document, new Dictionary<int, IList<UIElement>>()
                        {
                            { 0, interfaceElements }
                        }, "ReportHeaderView", true,
                        new Dictionary<string, string>()
                            {
                                { "treeviewnodecategory", TreeViewNodeCategory.Commands.ToString() },
                                { "reportprintdate", this.GetReportPrintDateFormatted() },
                                { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                            });
                }
            }
        }

        /// <summary>
        /// Method called to create the detector pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateDetectorsPages(FixedDocument document)
        {
            if (this.m_ConfigurationService != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (currentAlarmSystem != null && currentAlarmSystem.DetectorDevices != null &&
                    currentAlarmSystem.DetectorDevices.Any())
                {
                    foreach (var learnedDeviceBo in currentAlarmSystem.DetectorDevices)
                    {
                        this.CreatePages(document, "DetectorView", "ReportHeaderView", true,
                            new Dictionary<string, string>()
                                {
                                    { "treeviewnodecategory", TreeViewNodeCategory.Detector.ToString() },
                                    { "addressinova", learnedDeviceBo.InovaId },
                                    { "devicerefcode", learnedDeviceBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                    { "deviceindex", learnedDeviceBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                    { "reportprintdate", this.GetReportPrintDateFormatted() },
                                    { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                                });

                        this.CreateLearnedDeviceHandBadgesPages(document, learnedDeviceBo,
                            TreeViewNodeCategory.Detector);
                    }
                }
            }
        }

        /// <summary>
        /// Method called to create the alarm pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateAlarmsPages(FixedDocument document)
        {
            if (this.m_ConfigurationService != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (currentAlarmSystem != null && currentAlarmSystem.AlarmDevices != null &&
                    currentAlarmSystem.AlarmDevices.Any())
                {
                    foreach (var learnedDeviceBo in currentAlarmSystem.AlarmDevices)
                    {
                        this.CreatePages(document, "AlarmView", "ReportHeaderView", true,
                            new Dictionary<string, string>()
                                {
                                    { "treeviewnodecategory", TreeViewNodeCategory.Siren.ToString() },
                                    { "addressinova", learnedDeviceBo.InovaId },
                                    { "devicerefcode", learnedDeviceBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                    { "deviceindex", learnedDeviceBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                    { "reportprintdate", this.GetReportPrintDateFormatted() },
                                    { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                                });
                    }
                }
            }
        }

        /// <summary>
        /// Method called to create the transmittor pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateTransmittorsPages(FixedDocument document)
        {
            if (this.m_ConfigurationService != null && this.m_ConfigurationService.InstallationConfiguration != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                var installationId = this.m_ConfigurationService.InstallationConfiguration.Id;

                if (currentAlarmSystem != null && currentAlarmSystem.TransmittorDevices != null &&
                    currentAlarmSystem.TransmittorDevices.Any())
                {
                    foreach (var learnedDeviceBo in currentAlarmSystem.TransmittorDevices)
                    {
                        this.CreatePages(document, "TransmittorView", "ReportHeaderView", true,
                            new Dictionary<string, string>()
                                {
                                    { "treeviewnodecategory", TreeViewNodeCategory.Transmittor.ToString() },
                                    { "addressinova", learnedDeviceBo.InovaId },
                                    { "devicerefcode", learnedDeviceBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                    { "deviceindex", learnedDeviceBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                    { "installationid", installationId.ToString() },
                                    { "reportprintdate", this.GetReportPrintDateFormatted() },
                                    { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                                });
                    }
                }
            }
        }

        /// <summary>
        /// Method called to create the generic transceiver pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateGenericTransceiversPages(FixedDocument document)
        {
            if (this.m_ConfigurationService != null)
            {
                var currentAlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (currentAlarmSystem != null && currentAlarmSystem.GenericTransceiverDevices != null &&
                    currentAlarmSystem.GenericTransceiverDevices.Any())
                {
                    foreach (var learnedGenericTransceiverBo in currentAlarmSystem.GenericTransceiverDevices)
                    {
                        // Generic transceivers of any type other than these two get no pages.
                        if (learnedGenericTransceiverBo.GenericTransceiverType ==
                            TypeGenericTransceiverDevice.OneAndTwoWay)
                        {
                            this.CreatePages(document, "RelayView", "ReportHeaderView", true,
                                new Dictionary<string, string>()
                                    {
                                        { "treeviewnodecategory", TreeViewNodeCategory.RadioRelay.ToString() },
                                        { "addressinova", learnedGenericTransceiverBo.InovaId },
                                        { "devicerefcode", learnedGenericTransceiverBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                        { "deviceindex", learnedGenericTransceiverBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                        { "reportprintdate", this.GetReportPrintDateFormatted() },
                                        { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                                    });
                        }
                        else if (learnedGenericTransceiverBo.GenericTransceiverType ==
                            TypeGenericTransceiverDevice.Inorec)
                        {
                            this.CreatePages(document, "InorecView", "ReportHeaderView", true,
                                new Dictionary<string, string>()
                                    {
                                        { "treeviewnodecategory", TreeViewNodeCategory.Receptor.ToString() },
                                        { "addressinova", learnedGenericTransceiverBo.InovaId },
                                        { "devicerefcode", learnedGenericTransceiverBo.RefCode.ToString(CultureInfo.InvariantCulture) },
                                        { "deviceindex", learnedGenericTransceiverBo.DeviceIndex.ToString(CultureInfo.InvariantCulture) },
                                        { "reportprintdate", this.GetReportPrintDateFormatted() },
                                        { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                                    });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method called to create the camera pages.
        /// </summary>
        /// <param name="document">The current FixedDocument in which to add new pages.</param>
        private void CreateCamerasPages(FixedDocument document)
        {
            if (this.m_ConfigurationService != null && this.m_ConfigurationService.InstallationConfiguration != null)
            {
                var installationId = this.m_ConfigurationService.InstallationConfiguration.Id;
                var rootVideoDevice = this.m_ConfigurationService.
                    GetInstallationDeviceWithUserParametersVideo(installationId);

                if (rootVideoDevice != null)
                {
                    var videoCameras = rootVideoDevice.GetPlugCameras();
                    if (videoCameras != null && videoCameras.Any())
                    {
                        foreach (var plugCamera in videoCameras)
                        {
                            this.CreatePages(document, "CameraView", "ReportHeaderView", true,
                                new Dictionary<string, string>()
                                    {
                                        { "treeviewnodecategory", TreeViewNodeCategory.Camera.ToString() },
                                        { "installationid", installationId.ToString() },
                                        { "camerauuid", plugCamera.Uuid },
                                        { "reportprintdate", this.GetReportPrintDateFormatted() },
                                        { "reportheadertype", TypeReportHeader.DetailedConfigurationHeader.ToString() }
                                    });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method called to create XPS file from a FixedDocument and store it in file.
        /// </summary>
        /// <param name="document">The FixedDocument containig the report's pages.</param>
        /// <param name="fileName">Name of the file to write.</param>
        private void CreateFile(FixedDocument document, string fileName)
        {
            // Delete temporary file if exists
            if (File.Exists(FILENAME_TEMPORARY_XPS))
            {
                File.Delete(FILENAME_TEMPORARY_XPS);
            }

            // Create the XPS document and write it in the file
            XpsDocument xpsDocument = new XpsDocument(FILENAME_TEMPORARY_XPS, FileAccess.ReadWrite);

            XpsDocumentWriter xpsdw = XpsDocument.CreateXpsDocumentWriter(xpsDocument);
            xpsdw.Write(document);
            // The package must be closed before conversion so the converter can read a complete
            // file.
            xpsDocument.Close();

            // Convert XPS file to PDF file
            XpsConverter.Convert(FILENAME_TEMPORARY_XPS, fileName, 0);

            // Delete temporary file
            if (File.Exists(FILENAME_TEMPORARY_XPS))
            {
                File.Delete(FILENAME_TEMPORARY_XPS);
            }
        }

        private bool IsFileLocked(string fileName)
        {
            FileStream stream = null; // Is the file already open ?

            try
            {
                if (File.Exists(fileName))
                {
                    // Exclusive ReadWrite access fails with IOException when another process holds
                    // the file, for instance a PDF viewer. A file that does not exist counts as
                    // not locked.
                    stream = File.Open(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                }
            }
            catch (IOException) // The file is not accessible, because it is already Open!
            {
                // Only IOException means locked; other exceptions, such as access denied, go up to
                // the caller.
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            return false;
        }

        /// <summary>
        /// Create pages into FixedDocument from UIElements in the page page and insert it into the document.
        /// </summary>
        /// <param name="document">The report FixedDocument to add pages to.</param>
        /// <param name="pageName">Names of the pages in which to get UIElements to print.</param>
        /// <param name="pageNameHeader">The page of the report's header.</param>
        /// <param name="headerInAllPages">True if we want the report's header in all the pages.</param>
        /// <param name="parameters">The parameters.</param>
        private void CreatePages(FixedDocument document, string pageName, string pageNameHeader,
            bool headerInAllPages, IDictionary<string, string> parameters)
        {
            var elements = new Dictionary<int, IList<UIElement>>()
                {
                    { 0, this.GetAllPrintableElements(pageName, parameters).ToList() }
                };

            this.CreatePages(document, elements, pageNameHeader, headerInAllPages, parameters);
        }

        /// <summary>
        /// Create pages into FixedDocument from UIElements in the page page and insert it into the document.
        /// </summary>
        /// <param name="document">The report FixedDocument to add pages to.</param>
        /// <param name="elements">The list of printable elements.</param>
        /// <param name="pageNameHeader">The page of the report's header.</param>
        /// <param name="headerInAllPages">True if we want the report's header in all the pages.</param>
        /// <param name="parameters">The parameters.</param>
        private void CreatePages(FixedDocument document, IDictionary<int, IList<UIElement>> elements,
            string pageNameHeader, bool headerInAllPages, IDictionary<string, string> parameters)
        {
            // The header view is resolved again for every page, and each time it takes the next
            // page number.
            List<UIElement> contents = this.CreateContents(elements, pageNameHeader, headerInAllPages, parameters);

            // In debug mode each page is shown in a modal window and nothing is added to the
            // document, so the document stays empty and GenerateInstallationReport writes no file.
            if (this.m_DebugMode)
            {
                contents.ForEach(content =>
                    {
                        Window window = new Window()
                        {
                            RenderSize = this.m_SizeA4,
                            Content = content
                        };
                        window.Arrange(new Rect(new Point(), this.m_SizeA4));
                        window.UpdateLayout();

                        window.ShowDialog();
                    });
            }
            else
            {
                contents.ForEach(content =>
                    {
                        // Page order in the document follows call order; numbers were assigned as
                        // each page's grid was created.
                        document.Pages.Add(this.CreatePageContent(content));
                    });
            }
        }

        /// <summary>
        /// Gets all printable elements of a view.
        /// </summary>
        /// <param name="pageName">Name of the page.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The list of printable elements of a view.</returns>
        private IEnumerable<UIElement> GetAllPrintableElements(string pageName, IDictionary<string, string> parameters)
        {
            List<UIElement> interfaceElements = new List<UIElement>();

            // The view is resolved from the container by name as an object; a view that does not
            // implement IPrintableView contributes nothing, and the result is then an empty list.
            object page = this.m_Container.Resolve<object>(pageName);
            if (page is IPrintableView)
            {
                var userControl = page as UserControl;
                if (userControl != null && userControl.DataContext != null)
                {
                    // The view's DataContext is recorded so that Cleanup can release it after the
                    // report, whether or not the report succeeds.
                    this.m_DataContexts.Add(userControl.DataContext);
                }

                IEnumerable<UIElement> elements = this.GetAllPrintableElements(page as IPrintableView, parameters);
                foreach (UIElement printableElement in elements)
                {
                    var uiElementVerified = this.VerifyUIElement(printableElement, parameters);

                    if (uiElementVerified != null)
                    {
                        interfaceElements.Add(uiElementVerified);
                    }
                }
            }

            return interfaceElements;
        }

        /// <summary>
        /// Gets all printable elements.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="parameters">The report context parameters required by elements.</param>
        /// <returns>The list of printable elements.</returns>
        private IEnumerable<UIElement> GetAllPrintableElements(IPrintableView element,
            IDictionary<string, string> parameters)
        {
            // Walks the printable tree depth first: nested IPrintableView elements are expanded in
            // place and only leaf elements are returned, in on-screen order.
            List<UIElement> interfaceElements = new List<UIElement>();

            // Get the printable elements from the current element
            List<UIElement> printableElements = element.GetPrintableElements().ToList();

            // We update the parameters of the view model of the view
            var containerElement = element as FrameworkElement;
            if (containerElement != null)
            {
                var containerElementViewModel = containerElement.DataContext as IPrintableViewModel;
                if (containerElementViewModel != null)
                {
                    // The view model receives the report parameters before its elements are laid
                    // out, so bindings show the values of the device being printed.
                    containerElementViewModel.SetAsPrintableViewModel(parameters);
                }
            }

            // Update the PrintableElement's DataContext, and add element or look deeper if we find another
            // IPrintableView
            foreach (UIElement printableElement in printableElements)
            {
                var printableFrameworkElement = printableElement as FrameworkElement;
                // Only elements with no DataContext of their own receive one from the view; an
                // element that already has one keeps it.
                if (printableFrameworkElement != null && printableFrameworkElement.DataContext == null)
                {
                    object printableElementDataContext = element.GetDataContext(printableElement);
                    if (printableElementDataContext != null)
                    {
                        this.m_DataContexts.Add(printableElementDataContext);

                        printableFrameworkElement.DataContext = printableElementDataContext;

                        // We update the parameters of the view model of the printable element
                        var printableElementViewModel = printableFrameworkElement.DataContext as IPrintableViewModel;
                        if (printableElementViewModel != null)
                        {
                            printableElementViewModel.SetAsPrintableViewModel(parameters);
                        }
                    }
                }

                // Collapsed or hidden elements, and everything under them, are left out of the
                // report.
                if (printableElement != null && printableElement.Visibility == Visibility.Visible)
                {
                    if (printableElement is IPrintableView)
                    {
                        interfaceElements.AddRange(this.GetAllPrintableElements(printableElement as IPrintableView,
                            parameters));
                    }
                    else
                    {
                        interfaceElements.Add(printableElement);
                    }
                }
            }

            return interfaceElements;
        }

        /// <summary>
        /// Verify UIElement and duplicate the UIElement if it is a FrameworkElement and can be duplicate.
        /// </summary>
        /// <param name="obj">The UIElement to verify.</param>
        /// <param name="parameters">The report context parameters required by elements.</param>
        /// <returns>The UIElement even if it is already execute by WPF and has been displayed or the duplicate
        /// UIElement if it is a FrameworkElement and not currently displayed.</returns>
        private UIElement VerifyUIElement(object obj, IDictionary<string, string> parameters)
        {
            // Returns null for anything that is not a UIElement; callers skip those. A
            // FrameworkElement without a usable constructor is returned as is, not copied.
            UIElement uiElementResult = null;

            if (obj is UIElement) // If the object is an UIElement
            {
                ((UIElement)obj).UpdateLayout();

                uiElementResult = (UIElement)obj;

                // If the object is a FrameworkElement
                if (obj is FrameworkElement)
                {
                    // Try to create another FrameworkELement to be able to display it twice
                    var type = obj.GetType();
                    var constructor = this.GetDefaultConstructor(type);
                    if (constructor != null)
                    {
                        // A fresh instance of the same type is created so the content can be moved
                        // into an element with no visual parent and placed on a page; a WPF
                        // element can have only one parent.
                        uiElementResult = constructor.Invoke(
                            BindingFlags.InvokeMethod | BindingFlags.CreateInstance | BindingFlags.OptionalParamBinding,
                                null, new object[0], CultureInfo.InvariantCulture) as UIElement;

                        // If a UIElement has been found we copy all available values to the this new element
                        if (uiElementResult != null)
                        {
                            // We update the parameters of the view model of the printable element
                            if (((FrameworkElement)obj).DataContext is IPrintableViewModel && parameters != null)
                            {
                                ((IPrintableViewModel)(obj as FrameworkElement).DataContext).SetAsPrintableViewModel(
                                    parameters);
                            }

                            // Moves, not shares, panel children and grid definitions out of the
                            // source, so the source is emptied by this call and must not be reused
                            // for display.
                            this.CopyProperties(obj, uiElementResult);
                        }
                    }
                }
            }

            return uiElementResult;
        }

        /// <summary>
        /// Copies all properties from source to target.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        private void CopyProperties(object source, object target)
        {
            // Set all the properties which can be possible to write, copy from the source to the target
            PropertyInfo[] properties = source.GetType().GetProperties();
            foreach (var property in properties)
            {
                if (property.CanWrite)
                {
                    // Copies every writable public CLR property by reflection. A property whose
                    // getter or setter throws aborts the whole copy and, through the caller, the
                    // whole report.
                    property.SetValue(target, property.GetValue(source, null), null);
                }
            }

            // For all ItemControl like TabControl, source and target lose the data displayed because it is already
            // on target so we set Source of the new object from the old source
            if (source is ItemsControl)
            {
                var parentItem = ((ItemsControl)source).Parent as UIElement;
                if (parentItem != null)
                {
                    ((UIElement)(((ItemsControl)source).Parent)).
                        Arrange(new Rect(new Point(), this.m_SizeA4));
                    ((UIElement)(((ItemsControl)source).Parent)).UpdateLayout();
                    if (((UIElement)(((ItemsControl)source).Parent)).Visibility != Visibility.Visible)
                    {
                        ((ItemsControl)target).Visibility = ((UIElement)
                            (((ItemsControl)source).Parent)).Visibility;
                    }
                }

                ((ItemsControl)target).ItemsSource = ((ItemsControl)source).ItemsSource;
            }

            // Panedl got the same problem as ItemControl so we move the elements
            if (source is Panel)
            {
                // Children are detached from the source before being attached to the target,
                // because WPF forbids one element from having two parents.
                while (((Panel)source).Children.Count > 0)
                {
                    UIElement element = ((Panel)source).Children[0];
                    ((Panel)source).Children.Remove(element);
                    ((Panel)target).Children.Add(element);
                }
            }

            // Grid got the same problem as panel with rows and columns definitions
            if (source is Grid)
            {
                var sourceGrid = source as Grid;

                // Row and column definitions also belong to only one Grid, so they are moved the
                // same way.
                while (sourceGrid.RowDefinitions.Count > 0)
                {
                    RowDefinition element = sourceGrid.RowDefinitions[0];
                    sourceGrid.RowDefinitions.Remove(element);
                    ((Grid)target).RowDefinitions.Add(element);
                }

                while (sourceGrid.ColumnDefinitions.Count > 0)
                {
                    ColumnDefinition element = sourceGrid.ColumnDefinitions[0];
                    sourceGrid.ColumnDefinitions.Remove(element);
                    ((Grid)target).ColumnDefinitions.Add(element);
                }
            }
            else if (source is ContentControl)
            {
                ((ContentControl)target).Content = ((ContentControl)source).Content;
            }
        }

        /// <summary>
        /// Retrieve the constructor to get all parameters optional.
        /// </summary>
        /// <param name="type">The type to create.</param>
        /// <returns>The constructor with all parameters optional.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="type"/> is null.</exception>
        private ConstructorInfo GetDefaultConstructor(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            // A public parameterless constructor is preferred; otherwise the public constructor
            // whose parameters are all optional and fewest in number is used, or null when none
            // exists.
            ConstructorInfo constructorInfo = type.GetConstructor(Type.EmptyTypes);

            // Try to get the constructor without any parameters
            if (constructorInfo == null)
            {
                // Only public instance constructors are searched, so a type with no public
                // constructor yields null and is printed without being copied.
                constructorInfo = type.GetConstructors()
                    .Select(ctor => new
                        {
                            ctor,
                            prms = ctor.GetParameters()
                        })
                    .Where(c => c.prms.All(p => p.IsOptional))
                    .OrderBy(c => c.prms.Length)
                    .Select(c => c.ctor)
                    .FirstOrDefault();
            }

            return constructorInfo;
        }

        /// <summary>
        /// Creates the grid to put all elements.
        /// </summary>
        /// <param name="pageNameHeader">The name of the page to use for the header.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The grid created.</returns>
        private Grid CreateGrid(string pageNameHeader, IDictionary<string, string> parameters)
        {
            // Content width is the A4 width less both margins: 816 − 40 − 40 = 736.
            Grid content = new Grid()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Margin = new Thickness(MARGIN_GRID)
            };
            content.ShowGridLines = this.m_DebugMode;
            content.Width = this.m_SizeA4.Width - content.Margin.Left - content.Margin.Right;

            if (!string.IsNullOrEmpty(pageNameHeader))
            {
                // Only pages that have a header increment the page number. Since it is written
                // into the shared parameters, the header resolved next shows the new value.
                this.NextReportPageNumber(parameters);

                var contents = this.GetAllPrintableElements(pageNameHeader, parameters);
                foreach (UIElement element in contents)
                {
                    if (element is FrameworkElement)
                    {
                        ((FrameworkElement)element).Margin = new Thickness(0, 0, 0, 10);
                    }

                    this.CreateNewRowInGridContent(element, content);
                }
            }

            return content;
        }

        /// <summary>
        /// Create a new row in content.
        /// </summary>
        /// <param name="elementToAdd">The UIElement to set to the new row definition.</param>
        /// <param name="content">The Grid in which to add a new row.</param>
        private void CreateNewRowInGridContent(UIElement elementToAdd, Grid content)
        {
            if (elementToAdd != null && content != null)
            {
                RowDefinition newRow = new RowDefinition()
                {
                    Height = new GridLength(0, GridUnitType.Auto)
                };

                // Each element gets its own Auto-height row appended at the bottom, so the grid's
                // desired height is the running page height used by the fit tests.
                content.RowDefinitions.Insert(content.RowDefinitions.Count, newRow);
                var index = content.RowDefinitions.Count - 1;
                Grid.SetRow(elementToAdd, index);
                // Column index 1 is set, but the grid defines no columns; WPF clamps it to the
                // only column, 0.
                Grid.SetColumn(elementToAdd, 1);
                Grid.SetRowSpan(elementToAdd, 1);
                Grid.SetColumnSpan(elementToAdd, 1);
                content.Children.Add(elementToAdd);
                // Re-laying out after every row keeps DesiredSize current for the next fit test.
                content.Arrange(new Rect(new Point(), this.m_SizeA4));
                content.UpdateLayout();
            }
        }

        /// <summary>
        /// Method to increment the report page number, and add page number to parameter if this parameter is not null.
        /// </summary>
        /// <param name="parameters">The parameter dictionnary in which to add page number.</param>
        private void NextReportPageNumber(IDictionary<string, string> parameters)
        {
            // A negative counter is reset to 0, so the first numbered page is always 01.
            if (this.m_ReportPageNumber < 0)
            {
                this.m_ReportPageNumber = 0;
            }

            // With null parameters no page number is consumed or published.
            if (parameters != null)
            {
                this.m_ReportPageNumber++;
                // Numbers below 100 are padded to two digits, e.g. 7 → "07"; 100 and above are
                // written as they are, e.g. "123".
                string pageNumber = (this.m_ReportPageNumber < 100) ?
                    this.m_ReportPageNumber.ToString("D2", CultureInfo.InvariantCulture) :
                    this.m_ReportPageNumber.ToString(CultureInfo.InvariantCulture);

                if (!parameters.ContainsKey("reportpagenumber"))
                {
                    parameters.Add("reportpagenumber", pageNumber);
                }
                else
                {
                    parameters["reportpagenumber"] = pageNumber;
                }
            }
        }

        /// <summary>
        /// Method to initialise the report page number.
        /// </summary>
        private void InitialisesReportPageNumber()
        {
            this.m_ReportPageNumber = 0;
        }

        /// <summary>
        /// Method to get the report print date, if it is null, it will create it first.
        /// </summary>
        /// <returns>The report print date formatted.</returns>
        private string GetReportPrintDateFormatted()
        {
            const string format = "g";

            // The "g" format uses the current culture's short date and time. Without a stored
            // date, each call formats its own current time, so headers may differ by the minute.
            return this.m_ReportPrintDate.HasValue ? this.m_ReportPrintDate.Value.ToString(format) :
                DateTime.Now.ToString(format);
        }

        /// <summary>
        /// Creates the contents.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <param name="pageNameHeader">The name of the page to use for the header.</param>
        /// <param name="headerInAllPages">if set to <c>true</c> [header in all pages].</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The content created.</returns>
        private List<UIElement> CreateContents(IDictionary<int, IList<UIElement>> elements, string pageNameHeader,
            bool headerInAllPages, IDictionary<string, string> parameters)
        {
            // Returns one Grid per page, each already arranged at A4 size. Pagination is measured
            // by layout, so every element must be able to measure itself at this point.
            List<UIElement> finalContents = new List<UIElement>();
            Grid grid = null;

            // Set all elements in the content
            foreach (int position in elements.Keys)
            {
                foreach (UIElement element in elements[position])
                {
                    if (element is FrameworkElement)
                    {
                        ((FrameworkElement)element).Margin = new Thickness(0, 0, 0, 0);
                    }

                    // Update the UIElement with all modifications
                    element.Arrange(new Rect(new Point(), this.m_SizeA4));
                    element.UpdateLayout();
                }

                // We calculate if the header and at least one row fit in the page
                if (grid != null && elements[position].Count() > 1 &&
                    grid.DesiredSize.Height + (elements[position][0].DesiredSize.Height +
                    elements[position][1].DesiredSize.Height) > grid.RenderSize.Height)
                {
                    finalContents.Add(grid);
                    grid = this.CreateGrid(headerInAllPages ? pageNameHeader : null, parameters);
                }

                foreach (UIElement element in elements[position])
                {
                    var tempElement = element;
                    while (tempElement != null)
                    {
                        UIElement potentialElement = null;

                        // If the element is not Visible we ignore it
                        if (tempElement.Visibility == Visibility.Visible)
                        {
                            // If the element takes some place on a page, we use it
                            if (tempElement.DesiredSize.Height > 0.0)
                            {
                                // If it is the first element we have to create the page
                                if (grid == null)
                                {
                                    // The first page of a CreateContents call always gets the
                                    // header, even when headerInAllPages is false; later pages get
                                    // it only when the flag is set.
                                    grid = this.CreateGrid(pageNameHeader, parameters);
                                }
                                else
                                {
                                    // Look if we have enough space into the page to add this element
                                    if (grid.DesiredSize.Height + tempElement.DesiredSize.Height >
                                        grid.RenderSize.Height || grid.RenderSize.Height > this.m_SizeA4.Height)
                                    {
                                        if (tempElement is ItemsControl)
                                        {
                                            potentialElement = this.VerifyUIElement(tempElement, null);

                                            // Anelise element by element to get all elements which take all the
                                            // place on the page
                                            var removedElements = new Collection<object>();
                                            // Trims the original list from its tail one item at a
                                            // time until it fits below the header already on the
                                            // page; each removed item is pushed to the front of
                                            // removedElements, so that list keeps the original
                                            // order.
                                            while (grid.DesiredSize.Height + tempElement.DesiredSize.Height >
                                                grid.RenderSize.Height &&
                                                ((ItemsControl)tempElement).Items.Count > 0)
                                            {
                                                // ItemsSource must be a non-empty sequence here:
                                                // Last() throws on an empty source, and Items.Count
                                                // > 0 in the loop condition only guards the
                                                // generated items.
                                                removedElements.Insert(0, ((ItemsControl)tempElement).
                                                    ItemsSource.Cast<object>().Last());
                                                ((ItemsControl)tempElement).ItemsSource =
                                                    this.WithoutLast(((ItemsControl)tempElement).ItemsSource).ToList();

                                                bool tempElementHasBeenModified = false;

                                                // If the parent of the current element is null which means
                                                // that if we change the source, it will be considered as
                                                // non loaded and it will not display the hearder and footer.
                                                // So we transform temporarly in a grid to avoid this case
                                                if (((ItemsControl)tempElement).Parent == null)
                                                {
                                                    Grid tempGrid = new Grid();
                                                    tempGrid.Margin = new Thickness(1);
                                                    tempGrid.Children.Add(tempElement);

                                                    tempElementHasBeenModified = true;
                                                }

                                                // We relayout the parent of the current element to adapt
                                                // to all modifications
                                                if (((ItemsControl)tempElement).Parent is UIElement)
                                                {
                                                    ((UIElement)(((ItemsControl)tempElement).Parent)).
                                                        Arrange(new Rect(new Point(), this.m_SizeA4));
                                                    ((UIElement)(((ItemsControl)tempElement).Parent)).
                                                        UpdateLayout();
                                                }

                                                // Remove the temporarly Grid because it has been already added
                                                // so it cannot be used elsewhere
                                                if (tempElementHasBeenModified &&
                                                    ((ItemsControl)tempElement).Parent is Grid)
                                                {
                                                    ((Grid)(((ItemsControl)tempElement).Parent)).
                                                        Children.Remove(tempElement);
                                                }
                                            }

                                            // Restored all removed elements to the copy
                                            ((ItemsControl)potentialElement).
                                                ItemsSource = removedElements.ToList();

                                            // If every item had to be cut, the original shows
                                            // nothing, so it is dropped and only the copy goes on
                                            // to the next page.
                                            if (((ItemsControl)tempElement).Items.Count == 0)
                                            {
                                                tempElement = null;
                                            }
                                        }
                                        else
                                        {
                                            // Too much space, let's create a new page
                                            finalContents.Add(grid);
                                            grid = this.CreateGrid(headerInAllPages ? pageNameHeader : null,
                                                parameters);
                                        }
                                    }
                                }

                                if (tempElement is ItemsControl &&
                                    ((ItemsControl)tempElement).Items.Count == 0)
                                {
                                    tempElement = null;
                                }

                                // Mark margin for element
                                if (tempElement is FrameworkElement)
                                {
                                    ((FrameworkElement)tempElement).Margin = new Thickness(0, 0, 0, 10);
                                    tempElement.Arrange(new Rect(new Point(), this.m_SizeA4));
                                    tempElement.UpdateLayout();
                                }

                                if (tempElement != null)
                                {
                                    this.CreateNewRowInGridContent(tempElement, grid);
                                }

                                // If the element is a TabControl which does not content all tab elements we call the
                                // method again with the next tab
                                if (tempElement is TabControl &&
                                    ((TabControl)tempElement).SelectedIndex + 1 <
                                    ((TabControl)tempElement).Items.Count)
                                {
                                    potentialElement =
                                        this.VerifyUIElement(tempElement, null);
                                    ((TabControl)potentialElement).SelectedIndex =
                                        ((TabControl)potentialElement).SelectedIndex + 1;
                                }

                                // Finish the loop
                                tempElement = null;

                                // If we have a next element to add, let's check if we need another contentpage
                                // or not
                                if (potentialElement != null)
                                {
                                    tempElement = potentialElement;
                                    tempElement.Arrange(new Rect(new Point(), this.m_SizeA4));
                                    tempElement.UpdateLayout();

                                    // Checks the queued copy against the current page now, so it
                                    // starts on a new page when it would not fit on this one.
                                    if (grid.DesiredSize.Height + tempElement.DesiredSize.Height >
                                        grid.RenderSize.Height || grid.RenderSize.Height > this.m_SizeA4.Height)
                                    // Too much space, let's create a new page
                                    {
                                        finalContents.Add(grid);
                                        grid = this.CreateGrid(headerInAllPages ? pageNameHeader : null, parameters);
                                    }
                                }
                            }
                            else
                            {
                                tempElement = null;
                            }
                        }
                        else
                        {
                            tempElement = null;
                        }
                    }
                }
            }

            // Last page, we create it
            if (grid != null)
            {
                grid.Arrange(new Rect(new Point(), this.m_SizeA4));
                grid.UpdateLayout();

                finalContents.Add(grid);
            }

            return finalContents;
        }

        /// <summary>
        /// Returns an enumerable collection that contains the items from the supplied sequence, except the last
        /// element.
        /// </summary>
        /// <param name="source">An enumerable collection.</param>
        /// <returns>An enumerable collection that contains the items from the supplied sequence, except the last
        /// element.</returns>
        private IEnumerable<object> WithoutLast(IEnumerable source)
        {
            // Produces the source minus its last item by yielding each value only once a successor
            // exists. An empty or one-item source yields nothing.
            IEnumerator enumerator = source.GetEnumerator();
            if (enumerator.MoveNext())
            {
                object value = enumerator.Current;
                while (enumerator.MoveNext())
                {
                    yield return value;
                    value = enumerator.Current;
                }
            }
        }

        /// <summary>
        /// Creates the page content.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The page created.</returns>
        private PageContent CreatePageContent(UIElement element)
        {
            FixedPage page = new FixedPage();

            page.Children.Add(element);
            // The page is measured and arranged at A4 size so the XPS writer serialises the
            // computed layout.
            page.Measure(this.m_SizeA4);
            page.Arrange(new Rect(new Point(), this.m_SizeA4));
            page.UpdateLayout();

            PageContent pageContent = new PageContent();
            ((IAddChild)pageContent).AddChild(page);

            return pageContent;
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <returns>The file name.</returns>
        private string GetFileName()
        {
            // With no installation configuration the name part is empty, giving e.g.
            // "PV--20240131-0945"; forbidden Windows file-name characters are then removed.
            var installationName = this.m_ConfigurationService.InstallationConfiguration != null ?
                this.m_ConfigurationService.InstallationConfiguration.Name : string.Empty;

            // Sets the print date here, so it is known before the dialog opens;
            // GenerateInstallationReport reuses it and Cleanup clears it.
            this.m_ReportPrintDate = DateTime.Now;

            return StringHelper.CleanWindowsForbiddenCharacters(string.Format("{0}-{1}-{2}-{3}",
                 PREFIX_REPORT_FILENAME, installationName,
                this.m_ReportPrintDate.Value.Year.ToString("0000") +
                this.m_ReportPrintDate.Value.Month.ToString("00") +
                this.m_ReportPrintDate.Value.Day.ToString("00"),
                this.m_ReportPrintDate.Value.Hour.ToString("00") +
                this.m_ReportPrintDate.Value.Minute.ToString("00")));
        }

        /// <summary>
        /// Called when [exporting with errors].
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnExportingWithErrors(CustomDialogResult result)
        {
            if (result == CustomDialogResult.Yes)
            {
                // Restarts from the start, including the save dialog, with the options kept from
                // the first run.
                this.GenerateInstallationReport(this.m_AddInstallationSummarySelected,
                    this.m_AddDetailedConfigurationSelected);
            }
        }

        #endregion Private method
    }
}
