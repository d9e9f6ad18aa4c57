/*
 * Runs an event-log export on a worker thread and reports the outcome back to the UI thread. The
 * constructor rejects a null service, address, file name or memory area, logging each case before
 * throwing, and stores the selection in fields. When the base class starts the thread,
 * OnThreadStart passes every stored value to the export service in a single call. It turns a fixed
 * set of argument, security and I/O exceptions into a failure flag, posts either the success or
 * the error callback through the application dispatcher, and then clears IsBusy. Cleanup nulls the
 * service reference, so the export depends on Cleanup not running before the thread does.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Security;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services.EventLog;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Core.ViewModels.EventLog
{
    /// <summary>
    /// Only the base hooks overridden below are used: the messages, the thread name, OnThreadStart
    /// and Cleanup. The base constructor receives configuration and system command services
    /// resolved from Container rather than passed in by the caller.
    /// </summary>
    public class EventLogExportViewModel : ALaunchingViewModel
    {
        #region Constants

        #region Champs prives

        /// <summary>
        /// Le type de device selectionne
        /// </summary>
        private readonly TypeDevice m_TypeDeviceSelected;

        /// <summary>
        /// L'adresse inova selectionne
        /// </summary>
        private readonly string m_AddressInovaSelected;

        /// <summary>
        /// Refcode du device selectionne.
        /// </summary>
        private readonly int m_RefcodeDeviceSelected;

        /// <summary>
        /// File name.
        /// </summary>
        private readonly string m_FileName;

        #endregion

        #endregion

        #region Variables

        /// <summary>
        /// Memory area to export.
        /// </summary>
        private MemoryAreaBo m_MemoryAreaToExport;

        /// <summary>
        /// Mode debug enabled ?
        /// </summary>
        private bool m_ModeDebug;

        #region Services

        /// <summary>
        /// Instance de <see cref="IExportEventLogService"/>
        /// </summary>
        private IExportEventLogService m_ExportEventLogService;

        #endregion

        #endregion

        #region proprietes

        /// <summary>
        /// Message d'attente
        /// </summary>
        /// <returns>Le message</returns>
        public override string WaitingMessage
        {
            // Read from the localized event-log resources on each access rather than cached in a
            // field.
            get { return EventLogResources.Waiting; }
        }

        /// <summary>
        /// Message de Busy
        /// </summary>
        public override string BusyMessage
        {
            get { return string.Empty; }
        }

        #endregion

        #region "CommandColdBoot"

        /// <summary>
        /// Change le nom du thread
        /// </summary>
        protected override string LaunchingThreadName
        {
            // Fixed literal handed to the base class as the worker thread name; unlike the
            // messages above, it is not localized.
            get { return "Worker Load Event Log"; }

        }

        #endregion

        #region "Methodes"

        #region Public

        /// <summary>
        /// Initializes a new instance of the <see cref="EventLogExportViewModel"/> class.
        /// </summary>
        /// <param name="exportEventLogService">Export event log service</param>
        /// <param name="addressInova">Address inova of the device</param>
        /// <param name="type">Type of selected device</param>
        /// <param name="refCode">Ref code of selected device</param>
        /// <param name="fileName">File name</param>
        /// <param name="memoryArea">Memory area to export</param>
        /// <param name="modeDebug">Mode debug enabled ?</param>
        /// <exception cref="System.ArgumentNullException">
        /// Throw Exception when exportEventLogService is null.
        /// Throw Exception when addressInova is null.
        /// Throw Exception when fileName is null.
        /// Throw Exception when memoryArea is null.
        /// </exception>
        public EventLogExportViewModel(IExportEventLogService exportEventLogService, string addressInova, TypeDevice type, int refCode, string fileName, MemoryAreaBo memoryArea, bool modeDebug)
            : base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>())
        {
            #region Parameters verification
            // Each check logs at Exception category and Medium priority before throwing, so the
            // failure is recorded even if the caller swallows the exception. Empty strings pass
            // these checks. refCode and type are value types and are not checked at all.
            if (exportEventLogService == null)
            {
                string msg = GetType().Name + " - Constructor - The parameter 'exportEventLogService' is null.";
                Logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("exportEventLogService", "The parameter 'exportEventLogService' is null");
            }

            if (addressInova == null)
            {
                string msg = GetType().Name + " - Constructor - The parameter 'addressInova' is null.";
                Logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            if (fileName == null)
            {
                string msg = GetType().Name + " - Constructor - The parameter 'fileName' is null.";
                Logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
            }

			// Last guard; once it passes, every reference field used by OnThreadStart is non-null
			// until Cleanup runs.
			if (memoryArea == null)
            {
                string msg = GetType().Name + " - Constructor - The parameter 'memoryArea' is null.";
                Logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("memoryArea", "The parameter 'memoryArea' is null");
            }
            #endregion
            
            // Only the service, memory area and debug flag are writable fields. The service has to
            // be, because Cleanup clears it; the other four values are readonly for the life of
            // the instance.
            m_ExportEventLogService = exportEventLogService;
            m_AddressInovaSelected = addressInova;
            m_RefcodeDeviceSelected = refCode;
            m_TypeDeviceSelected = type;
            m_FileName = fileName;
            m_MemoryAreaToExport = memoryArea;
            m_ModeDebug = modeDebug;
        }

        /// <summary>
        /// Cleanup launching ViewModel
        /// </summary>
        public override void Cleanup()
        {
            // The base cleanup runs first, then the service reference is dropped. A thread started
            // after this point would hit a null service, and that exception would fall through to
            // the outer catch.
            base.Cleanup();
            m_ExportEventLogService = null;
        }

        #endregion

        #region protected

        protected override void OnThreadStart()
        {
            try
            {
                // Starts true and is set to false only by the catch blocks below. The export call
                // reports no result of its own, so returning normally counts as success.
                bool launchingSuccessfull = true;
                try
                {
                        // Export the data log
                        m_ExportEventLogService.Export(m_AddressInovaSelected, m_TypeDeviceSelected, m_RefcodeDeviceSelected, 
                            m_FileName, m_MemoryAreaToExport, m_ModeDebug);
                }
                catch (ArgumentNullException ex)
                {
                    // Worker-side failures are logged at Priority.None, unlike the Medium priority
                    // used for constructor failures.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    launchingSuccessfull = false;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    launchingSuccessfull = false;
                }
                catch (ArgumentException ex)
                {
                    // ArgumentException must stay after ArgumentNullException and
                    // ArgumentOutOfRangeException, which derive from it. With the order swapped,
                    // C# rejects the later catch as unreachable.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    launchingSuccessfull = false;
                }
                catch (NotSupportedException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    launchingSuccessfull = false;
                }
                catch (SecurityException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    launchingSuccessfull = false;
                }
                catch (FileNotFoundException ex)
                {
                    // FileNotFoundException, DirectoryNotFoundException and PathTooLongException
                    // all derive from IOException, so all three must stay above the IOException
                    // catch.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    launchingSuccessfull = false;
                }
                catch (DirectoryNotFoundException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    launchingSuccessfull = false;
                }
                catch (PathTooLongException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    launchingSuccessfull = false;
                }
                catch (IOException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    launchingSuccessfull = false;
                }

                // BeginInvoke only queues the callback, so this thread continues without waiting
                // for it. If there is no Application or Dispatcher, no callback is posted at all,
                // although IsBusy is still cleared below.
                if (launchingSuccessfull == false)
                {
                    if (Application.Current != null)
                        if (Application.Current.Dispatcher != null)
                            Application.Current.Dispatcher.BeginInvoke(new System.Action(OnLaunchingFinishedWithErrors));
                }
                else
                {
                    if (Application.Current != null)
                        if (Application.Current.Dispatcher != null)
                            Application.Current.Dispatcher.BeginInvoke(new System.Action(OnLaunchingFinished));
                }

                // Set on the worker thread, possibly before the queued completion callback has run
                // on the UI thread.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Reaches here for anything not caught above, including a null service or a
                // failing dispatcher call. In that case IsBusy is not cleared on this path. A
                // ThreadAbortException is rethrown by the runtime at the end of this catch anyway,
                // so it is not sent to the UI.
                if (!(ex is System.Threading.ThreadAbortException))      // No dispatch in an event if the exception is a ThreadAbortException
                {
                    // En cas d'exception non gérée dans le Thread, on la relève afin
                    // de la traiter dans le AppDomainManager.CurrentDomain_UnhandledException
                    ExecuteOnUiThread(() =>
                    {
                        // Runs before the rethrow, so the view is told the launch failed even
                        // though the exception then escapes on the UI thread.
                        OnLaunchingFinishedWithErrors();
                        throw ex;
                    }, true);
                }
            }
        }

        #endregion

        #endregion
    }
}
