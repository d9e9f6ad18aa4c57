/*
 * Lets the user save an online warranty export to a file with the WOL extension.
 * ExportOnlineWarrantyFile first asks the configuration service whether every transmittor is
 * loaded. If not, it opens the transmittor loading dialog, and only an Ok from that dialog
 * continues to the export. The export shows a save dialog with a generated default name, then runs
 * the export dialog backed by a resolved view model. A cancelled or failed export offers a Yes/No
 * retry that restarts from ExportOnlineWarrantyFile, so the transmittor check runs again.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Helpers.Text;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl
{
    public class ExportOnlineWarrantyService : IExportOnlineWarrantyService
    {
        private const string EXPORT_ONLINE_WARRANTY_FILE_TYPE = "WOL";
        /// <summary>
        /// Format for the save dialog filter: the first argument is the label and the second the
        /// extension, so with the WOL constant it becomes "WOL|*.WOL".
        /// </summary>
        private const string FILTER = "{0}|*.{1}";

        private readonly ILoggerFacade m_Logger;

        private readonly IUnityContainer m_Container;
        
        private readonly IDialogBoxService m_DialogService;

        private readonly IConfigurationService m_ConfigurationService;

        public ExportOnlineWarrantyService(IUnityContainer container, ILoggerFacade logger, IDialogBoxService dialogBoxService,IConfigurationService configurationService)
        {
            #region Check Input Parameters

            // The logger is checked first and without logging, because the remaining checks log
            // their failures through it.
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }
            m_Logger = logger;

            if (container == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'container' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }
            m_Container = container;

            if (dialogBoxService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }
            m_DialogService = dialogBoxService;

            if (configurationService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;

            #endregion
        }

        public void ExportOnlineWarrantyFile()
        {     
            // If any transmittor is missing, the export does not run now; it waits for the loading
            // dialog's close callback.
            if (!m_ConfigurationService.CheckIfAllTransmittorsAreLoaded())
            {
                LaunchTransmittorLoadingPopup();

                return;
            }
     
            ExportOnlineWarranty();
        }

        private void ExportOnlineWarranty()
        {
            // The suggested file name comes from GetFileName, and the filter limits the listing to
            // .WOL files.
            var saveFileDialog = new SaveFileDialog { Filter = String.Format(FILTER, EXPORT_ONLINE_WARRANTY_FILE_TYPE, EXPORT_ONLINE_WARRANTY_FILE_TYPE), FilterIndex = 0, FileName = GetFileName() };

            var dialogResult = saveFileDialog.ShowDialog();

            // ShowDialog returns a nullable bool. Only an explicit true, meaning the user
            // confirmed a path, starts the export; false or null ends the flow silently.
            if (dialogResult.HasValue && dialogResult.Value)
            {
                var filename = saveFileDialog.FileName;

                // Unity fills the view model's constructor parameter named fileName with the
                // chosen path, so this name must match that parameter.
                var viewModel = m_Container.Resolve<ExportOnlineWarrantyLaunchingViewModel>(new ParameterOverride("fileName", filename));

                m_DialogService.ShowModuleDialog(LocalizationStrings.ExportOnlineWarranty, "ExportOnlineWarrantyLaunchingView", result =>
                {
                    // The view model is cleaned up whenever the dialog closes, whatever the
                    // result, before the result is handled.
                    if (viewModel != null)
                    {
                        viewModel.Cleanup();
                        viewModel = null;
                    }

                    // Only Cancel and Error offer the retry prompt; any other result ends the
                    // flow.
                    if(result == CustomDialogResult.Cancel || result == CustomDialogResult.Error)
                        m_DialogService.ShowYesNo(LocalizationStrings.ExportOnlineWarranty, LocalizationStrings.ExportOnlineWarrantyWithErrors, OnExportingWithErrors);
                }, viewModel);
            }          
        }

        private void LaunchTransmittorLoadingPopup()
        {
            var viewModel = m_Container.Resolve<TransmittorLoaderViewModel>();

            m_DialogService.ShowModuleDialog(LocalizationStrings.ExportOnlineWarranty, "TransmittorLoaderView", OnTransmittorLoadingPopupClosed, viewModel);
        }

        /// <summary>
        /// Any result other than Ok from the loading dialog abandons the export. Ok goes straight
        /// to the save dialog without repeating the transmittor check.
        /// </summary>
        private void OnTransmittorLoadingPopupClosed(CustomDialogResult result)
        {
            if (result == CustomDialogResult.Ok)
                ExportOnlineWarranty();
        }

        private string GetFileName()
        {
            // Without an installation configuration the name part is empty, so the result starts
            // with a dash.
            var fileName = m_ConfigurationService.InstallationConfiguration != null ? m_ConfigurationService.InstallationConfiguration.Name : string.Empty;
            var now = DateTime.Now;

            // Builds name-date-time from a four digit year and two digit month, day, hour and
            // minute, all in local time. A configuration named Home gives Home-YYYYMMDD-HHMM
            // filled with the current values.
            var result = string.Format("{0}-{1}-{2}", fileName, now.Year.ToString("0000") + now.Month.ToString("00") + now.Day.ToString("00"), now.Hour.ToString("00") + now.Minute.ToString("00"));

            return StringHelper.CleanWindowsForbiddenCharacters(result);
        }

        /// <summary>
        /// Yes restarts the whole flow through the public entry point, including the transmittor
        /// check; any other answer does nothing.
        /// </summary>
        private void OnExportingWithErrors(CustomDialogResult result)
        {
            if (result == CustomDialogResult.Yes)
                ExportOnlineWarrantyFile();
        }
    }
}
