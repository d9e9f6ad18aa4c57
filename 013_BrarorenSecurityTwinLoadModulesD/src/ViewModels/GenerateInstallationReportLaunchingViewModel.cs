namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    using System;
    using System.Threading;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Class GenerateInstallationReportLaunchingViewModel.
    /// </summary>
    public class GenerateInstallationReportLaunchingViewModel : ALaunchingViewModel
    {
        #region Attributes

        /// <summary>
        /// The add installation summary
        /// </summary>
        private bool m_AddInstallationSummary;

        /// <summary>
        /// The add systems configuration
        /// </summary>
        private bool m_AddDetailedConfiguration;

        /// <summary>
        /// The file name
        /// </summary>
        private string m_FileName;

        /// <summary>
        /// The report service
        /// </summary>
        private IReportService m_ReportService;

        #endregion Attributes
        
        #region Properties

        /// <summary>
        /// Gets the waiting message.
        /// </summary>
        /// <value>The waiting message.</value>
        public override string WaitingMessage
        {
            get
            {
                return LocalizationStrings.Waiting;
            }
        }

        /// <summary>
        /// Gets the busy message.
        /// </summary>
        /// <value>The busy message.</value>
        public override string BusyMessage
        {
            get
            {
                // An empty busy message also makes the error dialogs below open with an empty
                // title, since BusyMessage is passed as the title.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the name of the launching thread.
        /// </summary>
        /// <value>The name of the launching thread.</value>
        protected override string LaunchingThreadName
        {
            get
            {
                return "Worker Generate Installation Report";
            }
        }

        #endregion Properties
        
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GenerateInstallationReportLaunchingViewModel"/> class.
        /// </summary>
        /// <param name="addInstallationSummary">if set to <c>true</c> report adds the installation summary.</param>
        /// <param name="addDetailedConfiguration">if set to <c>true</c> report adds the detailed configuration.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <exception cref="System.ArgumentException">The parameter 'fileName' is empty</exception> 
        /// <exception cref="System.ArgumentNullException">The parameter 'fileName' is null</exception> 
        public GenerateInstallationReportLaunchingViewModel(bool addInstallationSummary, bool addDetailedConfiguration, string fileName)
            : base(BrarorenViewModelBase.Container.Resolve<IConfigurationService>(), BrarorenViewModelBase.Container.Resolve<ISystemCommandService>())
        {
            // Save the file name

            if (fileName == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'fileName' is null.";

                Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
            }

            // Whitespace-only names are rejected as empty; the stored name keeps its original
            // spacing because the trimmed value is not kept.
            if (fileName.Trim() == string.Empty)
            {
                string message = GetType().Name + " - Constructor - The parameter 'fileName' is empty.";

                Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentException("The parameter 'fileName' is empty", "fileName");
            }

            // Save Value
            m_AddInstallationSummary = addInstallationSummary;
            m_AddDetailedConfiguration = addDetailedConfiguration;
            m_FileName = fileName;

            // The report service comes from the container instead of the constructor, unlike the
            // export and import workers which require it as a parameter.
            m_ReportService = BrarorenViewModelBase.Container.Resolve<IReportService>();
        }

        #endregion Constructors

        #region IDisposable Implementation

        /// <summary>
        /// Release or reset unmanaged resources.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            m_ReportService = null;
        }

        #endregion IDisposable Implementation

        #region Publics and overrides Methods

        /// <summary>
        /// Called when [thread start].
        /// </summary>
        protected override void OnThreadStart()
        {
            try
            {
                // Starts false because the outcome is the service's return value; a false return
                // is reported as errors even though nothing was thrown.
                bool isOnLaunchingFinished = false;

                #region Generate the report with error management

                try
                {
                    // Generate the report
                    isOnLaunchingFinished =
                        m_ReportService.GenerateInstallationReport(m_AddInstallationSummary, m_AddDetailedConfiguration, m_FileName);
                }
                catch (CommunicationRestrictedException commRestrictedException)
                {
                    // Unlike the other workers these log entries carry no class or method prefix,
                    // only the exception message.
                    Logger.Log(commRestrictedException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (NotImplementedException notImplementedException)
                {
                    Logger.Log(notImplementedException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (UnexpectedDisconnectionException unexpectedDisconnectionException)
                {
                    Logger.Log(unexpectedDisconnectionException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (ReportServiceException reportServiceException)
                {
                    Logger.Log(reportServiceException.Message, Category.Exception, Priority.None);
                    // Redundant with the initial value but keeps the flag false when the service
                    // failed before returning.
                    isOnLaunchingFinished = false;
                }

                #endregion Generate the report with error management

                if (!isOnLaunchingFinished)
                {
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinishedWithErrors));
                    }
                }
                else
                {
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinished));
                    }
                }

                //No more busy
                IsBusy = false;
            }
            catch (Exception ex)
            {
                if (ex is UnexpectedDisconnectionException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinishedWithExceptions();

                        // Show exception to the user
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorUnexpectedDisconnection, DisconnectCommunicationCallback);
                    });
                }
                else if (ex is CommunicationRestrictedException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinishedWithExceptions();

                        // Show exception to the user
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorCommunicationRestricted, DisconnectCommunicationCallback);
                    });
                }
                else if (ex is NotImplementedException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinishedWithExceptions();

                        // Show exception to the user
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
                    });
                }
                else if (!(ex is ThreadAbortException))
                {
                    // A message will be send to the UIThread with errors information
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinishedWithErrors();

                        #region Received Unknown exception

                        // The unknown exception is thrown and will be catch by the declarer of this thread (Application.ThreadException Event)
                        throw ex;

                        #endregion Received Unknown exception
                    });
                }
            }
        }

        #endregion
    }
}
