namespace Braroren.Security.TwinLoad.Core.ViewModels.Data {
    using System;
    using System.Windows;
    using Business.CompositeServices.CompositeServicesContract.Exception;
    using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
    using Braroren.Security.TwinLoad.Localization;
    using Business.CompositeServices.CompositeServicesContract;
    using Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase;
    using Common;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// The launching ViewModel representing the importation of a database from a file.
    /// </summary>
    public class ImportDatabaseLaunchingViewModel : ALaunchingViewModel {
        /// <summary>
        /// The service of importation and exportation of a database.
        /// </summary>
        private IImportExportDatabaseService m_ImportExportDatabaseService;
        /// <summary>
        /// The name of the file to import.
        /// </summary>
        private readonly string m_FileName;
        /// <summary>
        /// Information for importing a database.
        /// </summary>
        private readonly ImportInstallationInformationBo m_InstallationInformation;
        /// <summary>
        /// Overridden property to set a specific waiting message.
        /// </summary>
        public override string WaitingMessage {
            get { return LocalizationStrings.Waiting; }
        }
        /// <summary>
        /// Overridden property to set a specific busy message.
        /// </summary>
        public override string BusyMessage {
            get { return string.Format(LocalizationStrings.ImportingDatabaseInstallationName, m_InstallationInformation.NewInstallationName); }
        }
        /// <summary>
        /// Name of the thread for the launching.
        /// </summary>
        protected override string LaunchingThreadName {
            get { return "Worker import database"; }
        }

        /// <summary>
        /// Creates a new instance of «ImportDatabaseLaunchingViewModel».
        /// </summary>
        /// <param name="importExportDatabaseService">The service of importation and exportation of a database.</param>
        /// <param name="fileName">The name of the file to import.</param>
        /// <param name="installationInformation">Information for importing a database.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when the parameter importExportDatabaseService is null.</exception>
        /// <exception cref="System.ArgumentNullException">Thrown when the parameter fileName is null.</exception>
        /// <exception cref="System.ArgumentNullException">Thrown when the parameter installationInformation is null.</exception>
        public ImportDatabaseLaunchingViewModel(IImportExportDatabaseService importExportDatabaseService, string fileName,
            ImportInstallationInformationBo installationInformation)
            : base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>()) {
            if (importExportDatabaseService == null) {
                string logMessage = GetType().Name + " - Constructor - The parameter 'importExportDatabaseService' is null.";
                Logger.Log(logMessage, Microsoft.Practices.Prism.Logging.Category.Exception,
                    Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("importExportDatabaseService",
                    "The parameter 'importExportDatabaseService' is null");
            }
            m_ImportExportDatabaseService = importExportDatabaseService;

            if (fileName == null) {
                string logMessage = GetType().Name + " - Constructor - The parameter 'fileName' is null.";
                Logger.Log(logMessage, Microsoft.Practices.Prism.Logging.Category.Exception,
                    Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
            }
            m_FileName = fileName;

            if (installationInformation == null) {
                string logMessage = GetType().Name + " - Constructor - The parameter 'installationInformation' is null.";
                Logger.Log(logMessage, Microsoft.Practices.Prism.Logging.Category.Exception,
                    Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("installationInformation",
                    "The parameter 'installationInformation' is null");
            }
            m_InstallationInformation = installationInformation;
        }

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        public override void Cleanup() {
            base.Cleanup();
            m_ImportExportDatabaseService = null;
        }

        /// <summary>
        /// Method called when the thread is started.
        /// </summary>
        protected override void OnThreadStart() {
            // Runs on the worker thread. The outer try gathers every exception, rethrown or not,
            // into one place that shows the matching error on the UI thread.
            try {
                bool success = true;
                // Only ImportExportDatabaseServiceException is swallowed here. The four earlier
                // catches log and rethrow because their exception types may derive from it and
                // would otherwise be caught by its handler as a plain failure.
                try {
                    m_ImportExportDatabaseService.ImportInstallation(m_FileName, m_InstallationInformation);
                }
                catch (System.Xml.XmlException exception) {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + exception.Message,
                        Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    //Rethrow the exception to skip the next "catch" and to treat the exception in a common section.
                    throw;
                }
                catch (DatabaseNotValidException exception) {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + exception.Message,
                        Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    //Rethrow the exception to skip the next "catch" and to treat the exception in a common section.
                    throw;
                }
                catch (DatabaseTooRecentException exception) {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + exception.Message,
                        Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    //Rethrow the exception to skip the next "catch" and to treat the exception in a common section.
                    throw;
                }
                catch (NotImplementedException exception) {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + exception.Message,
                        Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    //Rethrow the exception to skip the next "catch" and to treat the exception in a common section.
                    throw;
                }
                    // Catch used to prevent from getting a crash if the importation has failed.
                catch (ImportExportDatabaseServiceException exception) {
                    // A plain service failure is logged and reported through
                    // OnLaunchingFinishedWithErrors, with no dialog shown.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + exception.Message,
                        Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    success = false;
                }

                // The dispatcher is checked so that nothing is posted when no WPF application
                // exists, as during shutdown or tests; then neither finished callback runs.
                if (success == false) {
                    //Invoke an Action on the UI thread when the launching is done but the payload has generated an error.
                    if (Application.Current != null && Application.Current.Dispatcher != null) {
                        // BeginInvoke queues the callback, so IsBusy below is set to false on this
                        // thread before the callback runs on the UI thread.
                        Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinishedWithErrors));
                    }
                }
                else {
                    //Invoke an Action on the UI thread when the launching is done.
                    if (Application.Current != null && Application.Current.Dispatcher != null) {
                        Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinished));
                    }
                }

                // Reached only on the normal and swallowed-failure paths. On the exception paths
                // below, IsBusy is never reset here.
                IsBusy = false;
            }
            catch (Exception exception) {
                // An XML parse error and an invalid database show the same "not valid" message.
                // The launch counts as finished, not failed, so the error is shown through a
                // dialog only.
                if (exception is DatabaseNotValidException || exception is System.Xml.XmlException) {
                    ExecuteOnUiThread(() => {
                                          OnLaunchingFinished();
                                          DialogService.ShowError(LocalizationStrings.ImportingDatabasePopupTitle, LocalizationStrings.DatabaseNotValid, null);
                                      }, true);
                }
                else if (exception is DatabaseTooRecentException) {
                    ExecuteOnUiThread(() => {
                                          OnLaunchingFinished();
                                          DialogService.ShowError(LocalizationStrings.ImportingDatabasePopupTitle, LocalizationStrings.ImportingDatabaseWithErrorsDatabaseTooRecent, null);
                                      }, true);
                }
                else if (exception is NotImplementedException) {
                    ExecuteOnUiThread(() => {
                                          OnLaunchingFinished();
                                          // Only the version problem passes
                                          // DisconnectCommunicationCallback to the dialog, so
                                          // closing it also runs that callback.
                                          DialogService.ShowError(LocalizationStrings.ImportingDatabasePopupTitle, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
                                      }, true);
                }
                else if (!(exception is System.Threading.ThreadAbortException)) {
                    // Any other exception is rethrown on the UI thread, so it reaches the
                    // application's dispatcher-level handling instead of ending the worker thread.
                    // "throw exception" resets its stack trace.
                    ExecuteOnUiThread(() => {
                                          // Invoke an Action on the UI thread when the launching is done but the payload has generated an exception.
                                          OnLaunchingFinishedWithErrors();
                                          throw exception;
                                      }, true);
                }
            }
        }
    }
}
