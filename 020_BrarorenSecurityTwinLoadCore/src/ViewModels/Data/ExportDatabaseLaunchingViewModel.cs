/*
 * Runs a database export away from the UI thread and reports the outcome back through the WPF
 * dispatcher. The constructor resolves the configuration and system command services for the base
 * class, checks the three reference arguments and stores them with the two export flags.
 * OnThreadStart passes that stored state to CreateDatabase. It logs any of a fixed set of XML,
 * argument, security and file exceptions and turns them into an error flag. It then posts
 * OnLaunchingFinished or OnLaunchingFinishedWithErrors to the dispatcher and clears IsBusy.
 * Cleanup nulls the service, so an export started after Cleanup would fail with a null reference
 * that the outer catch handles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Threading;
using System.Windows;
using System.Xml;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Data
{
    /// <summary>
    /// Viewmodel associated with ExportDatabaseLaunchingView
    /// </summary>
    public class ExportDatabaseLaunchingViewModel : ALaunchingViewModel
    {
        #region Fields

        /// <summary>
        /// Is member for service property ImportExportDatabaseService
        /// </summary>
        private IImportExportDatabaseService m_ImportExportDatabaseService;

        /// <summary>
        /// Is member for property FileName
        /// </summary>
        private string m_FileName;

        /// <summary>
        /// Is member for property InstallationsToExport
        /// </summary>
        private IList<InstallationBo> m_InstallationsToExport;

        /// <summary>
        /// Is member for property ExportAssociatedClients
        /// </summary>
        private bool m_ExportAssociatedClients;

        /// <summary>
        /// Is member for property ExportInstallerProfile
        /// </summary>
        private bool m_ExportInstallerProfile;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public ExportDatabaseLaunchingViewModel(
            IImportExportDatabaseService importExportDatabaseService,
            string fileName,
            IList<InstallationBo> installationsToExport,
            bool exportAssociatedClients,
            bool exportInstallerProfile)
            : base(
                Container.Resolve<IConfigurationService>(),
                Container.Resolve<ISystemCommandService>())
        {
            // The base constructor has already run by this point. The checks go in argument order,
            // so when several arguments are null only the first one is logged and thrown.
            if (importExportDatabaseService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'importExportDatabaseService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("importExportDatabaseService", "The parameter 'importExportDatabaseService' is null");
            }

            m_ImportExportDatabaseService = importExportDatabaseService;

            // Only null is rejected here. An empty or malformed path passes and can only fail
            // later, inside CreateDatabase on the worker.
            if (fileName == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'fileName' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
            }

            m_FileName = fileName;
            
            // An empty list is accepted. Whatever CreateDatabase does with zero installations
            // decides the result.
            if (installationsToExport == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'installationsToExport' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("installationsToExport", "The parameter 'installationsToExport' is null");
            }

            // The caller's list is stored by reference and not copied. Changes made to it before
            // the worker runs are seen by the export.
            m_InstallationsToExport = installationsToExport;
            // The two flags are passed unchanged as the last two arguments of CreateDatabase.
            m_ExportAssociatedClients = exportAssociatedClients;
            m_ExportInstallerProfile = exportInstallerProfile;
        }

        #endregion

        #region Properties

        #region WaitingMessage

        /// <summary>
        /// Is public read-only property defining wainting message associated with this view model
        /// </summary>
        public override string WaitingMessage
        {
            get
            {
                // Text shown while the launch waits to start, taken from the localized resources.
                return LocalizationStrings.Waiting;
            }
        }

        #endregion
      
        #region BusyMessage

        /// <summary>
        /// Is public read-only property defining busy message associated with this view model
        /// </summary>
        public override string BusyMessage
        {
            get
            {
                // Text shown while CreateDatabase is running.
                return LocalizationStrings.CreatingDatabase;
            }
        }

        #endregion

        #region LaunchingThreadName

        /// <summary>
        /// Get launching thread name associated with this view model
        /// </summary>
        protected override string LaunchingThreadName
        {
            get
            {
                // Fixed name given to the worker thread, which helps identify it in a debugger or
                // thread list.
                return "Worker export database";
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Cleanup

        /// <summary>
        /// Do some cleanup
        /// </summary>
        public override void Cleanup()
        {
            // Call base implementation
            base.Cleanup();
            
            // Unselect current service
            m_ImportExportDatabaseService = null;
        }

        #endregion

        #region OnThreadStart

        /// <summary>
        /// Call when thread is starting
        /// </summary>
        protected override void OnThreadStart()
        {
            // The outer try catches anything the inner catches do not list, including failures in
            // the dispatcher calls below.
            try
            {
                #region Create the database

                // Stays false only when CreateDatabase returns normally. Any listed exception sets
                // it, and the export is not retried.
                Boolean hasError = false;

                // C# requires derived exceptions to be caught before their base.
                // ArgumentNullException and ArgumentOutOfRangeException must come before
                // ArgumentException, and FileNotFoundException, DirectoryNotFoundException and
                // PathTooLongException before IOException. Reordering them would not compile.
                try
                {
                    // Export database
                    m_ImportExportDatabaseService.CreateDatabase(
                        m_FileName,
                        m_InstallationsToExport,
                        m_ExportAssociatedClients,
                        m_ExportInstallerProfile);
                }
                catch (XmlException ex)
                {
                    // Each handler logs with Priority.None and only sets the flag, so the
                    // exception does not escape this method.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    hasError = true;
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    hasError = true;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    hasError = true;
                }
                catch (ArgumentException ex)
                {
                    // Also handles any other ArgumentException subclass not caught above.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    hasError = true;                    
                }
                catch (NotSupportedException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    hasError = true;
                }
                catch (SecurityException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    hasError = true;
                }
                catch (FileNotFoundException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    hasError = true;
                }
                catch (DirectoryNotFoundException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    hasError = true;
                }
                catch (PathTooLongException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    hasError = true;
                }
                catch (IOException ex)
                {
                    // Also handles the remaining IOException subclasses, such as a locked or
                    // unwritable target file.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    hasError = true;
                }

                #endregion

                #region Finish launching

                // Exactly one of the two finish callbacks is posted, chosen by the flag. Both run
                // later on the UI thread and not on this worker.
                if (hasError)
                {
                    // Without a current WPF application or dispatcher, nothing is posted and the
                    // view gets no finish callback. IsBusy is still cleared below.
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        // BeginInvoke does not wait. The callback may run after IsBusy has already
                        // been set to false on this thread.
                        Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinishedWithErrors));
                    }
                }
                else
                {
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinished));
                    }
                }

                #endregion

                // Reached only when no exception escapes the block above. The outer catch does not
                // reset it.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // A ThreadAbortException is re-raised by the runtime at the end of the catch
                // anyway. Skipping it lets an aborted export end without the error report.
                if (!(ex is ThreadAbortException))
                {
                    // Work is moved to the UI thread so the error callback can update bound state
                    // there.
                    ExecuteOnUiThread(
                        () =>
                        {
                            // The error callback runs first, so the view is updated before the
                            // rethrow below leaves the lambda.
                            OnLaunchingFinishedWithErrors();
                            // Rethrowing inside the UI-thread action makes the failure surface on
                            // the UI side rather than vanish with the worker thread.
                            throw ex;
                        },
                        true);
                }
            }   
        }

        #endregion

        #endregion
    }
}
