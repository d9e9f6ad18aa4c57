/*
 * Reads the snapshot for one device address on a background thread and reports the outcome on the
 * UI thread. The constructor stores the address, resolves IViewSnapshotService from Container, and
 * passes the configuration and system command services to the ALaunchingViewModel base.
 * OnThreadStart calls LoadDetectorCarirSnapshot and then routes the result. On success it posts
 * OnLaunchingFinished to the dispatcher, and a ViewSnapshotServiceException posts
 * OnLaunchingFinishedWithErrors instead. Disconnection, restricted communication and unimplemented
 * operations are rethrown to an outer handler that calls OnLaunchingFinishedWithExceptions and
 * shows an error with DisconnectCommunicationCallback. Cleanup drops the service reference.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    #region

    using System;
    using System.Threading;
    using System.Windows;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Localization;

    using Microsoft.Practices.Unity;

    using Messages = Braroren.Security.TwinLoad.Localization.LocalizationStrings;

    #endregion

    /// <summary>
    /// ViewSnapshotLaunchingViewModel implementation
    /// </summary>
    public class ViewSnapshotLaunchingViewModel : ALaunchingViewModel
    {
        #region Fields

        /// <summary>
        /// The view snapshot service
        /// </summary>
        private IViewSnapshotService m_ViewSnapshotService;

        /// <summary>
        /// Addres Inova of the selected device
        /// </summary>
        private string m_AddressInovaSelected;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewSnapshotLaunchingViewModel"/> class.
        /// </summary>
        /// <param name="addressInova">The address inova.</param>
        public ViewSnapshotLaunchingViewModel(string addressInova)
            : base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>())
        {
            // Only null is rejected; an empty address is accepted and passed on to the snapshot
            // service.
            if (addressInova == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'addressInova' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            this.m_AddressInovaSelected = addressInova;

            // This is resolved in the constructor body, after the base constructor has already
            // resolved its own two services from the same Container.
            this.m_ViewSnapshotService = Container.Resolve<IViewSnapshotService>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Cleanups the object
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // Clears the service reference after the base cleanup has run.
            this.m_ViewSnapshotService = null;
        }
        #endregion

        #region Abstract implentation

        protected override void OnThreadStart()
        {
            try
            {
                // This starts as true, and only a ViewSnapshotServiceException sets it to false;
                // the other caught exceptions leave the inner block entirely.
                bool launchingFinished = true;

                // Read datas : launch request
                try
                {
                    // Read data
                    this.m_ViewSnapshotService.LoadDetectorCarirSnapshot(this.m_AddressInovaSelected, false);
                }
                catch (CommunicationRestrictedException ex)
                {
                    // Log exception
                    this.Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);

                    // The exception is logged here with Priority None and then rethrown, so the
                    // outer catch shows the communication-restricted error.
                    throw;
                }
                catch (NotImplementedException ex)
                {
                    // Log exception
                    this.Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);

                    // Rethrown in the same way; the outer catch maps it to the version-problem
                    // message.
                    throw;
                }
                catch (UnexpectedDisconnectionException ex)
                {
                    // Log exception
                    this.Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);

                    // Rethrown in the same way; the outer catch maps it to the
                    // unexpected-disconnection message.
                    throw;
                }
                catch (ViewSnapshotServiceException ex)
                {
                    // Log exception
                    this.Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);

                    // This is handled locally with no rethrow, so execution continues below, posts
                    // the error callback, and clears IsBusy.
                    launchingFinished = false;
                }

                // Launching finished
                if (launchingFinished == false)
                {
                    // When there is no Application or Dispatcher, no completion callback is
                    // posted, but IsBusy is still set to false.
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        // BeginInvoke only queues the callback, so the worker does not wait and
                        // may clear IsBusy before the callback runs.
                        Application.Current.Dispatcher.BeginInvoke((Action)(this.OnLaunchingFinishedWithErrors));
                    }
                }
                else
                {
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke((Action)(this.OnLaunchingFinished));
                    }
                }

                // IsBusy is cleared only on this path, from the worker thread; the outer catch
                // does not set it.
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                // information : managing exceptions in thread
                if (ex is UnexpectedDisconnectionException)
                {
                    // Each recognized exception first calls OnLaunchingFinishedWithExceptions and
                    // then shows an error with BusyMessage, the matching localized text and the
                    // disconnect callback, all on the UI thread.
                    this.ExecuteOnUiThread(() =>
                        {
                            this.OnLaunchingFinishedWithExceptions();

                            this.DialogService.ShowError(this.BusyMessage, LocalizationStrings.ErrorUnexpectedDisconnection, this.DisconnectCommunicationCallback);
                        }, true);
                }
                else if (ex is CommunicationRestrictedException)
                {
                    // Same sequence as above, using the communication-restricted message.
                    this.ExecuteOnUiThread(() =>
                        {
                            this.OnLaunchingFinishedWithExceptions();

                            this.DialogService.ShowError(this.BusyMessage, LocalizationStrings.ErrorCommunicationRestricted, this.DisconnectCommunicationCallback);
                        }, true);
                }
                else if (ex is NotImplementedException)
                {
                    // Same sequence as above, using the version-problem message.
                    this.ExecuteOnUiThread(() =>
                        {
                            this.OnLaunchingFinishedWithExceptions();

                            this.DialogService.ShowError(this.BusyMessage, LocalizationStrings.ErrorProblemVersion, this.DisconnectCommunicationCallback);
                        }, true);
                }
                else if (ex is ThreadAbortException == false)
                {
                    // A ThreadAbortException is excluded, so aborting the launching thread
                    // produces no callback or dialog. Any other exception runs
                    // OnLaunchingFinishedWithErrors on the UI thread and is rethrown there.
                    this.ExecuteOnUiThread(() =>
                        {
                            this.OnLaunchingFinishedWithErrors();

                        // Throw exception : the UI will manage it
                        throw ex;
                        }, true);
                }
            }
        }

        /// <summary>
        /// Gets the waiting message.
        /// </summary>
        /// <returns></returns>
        public override string WaitingMessage
        {
            get
            {
                // Uses the shared localized waiting text, not a snapshot-specific one.
                return Messages.Waiting;
            }
        }

        /// <summary>
        /// Gets the busy message
        /// </summary>
        /// <returns></returns>
        public override string BusyMessage
        {
            get
            {
                // This same text is passed as the first argument to every ShowError call in
                // OnThreadStart.
                return LocalizationStrings.ViewSnapshotReadingMemoryArea;
            }
        }

        /// <summary>
        /// Gets the launching thread name
        /// </summary>
        /// <returns></returns>
        protected override string LaunchingThreadName
        {
            get
            {
                // A fixed, non-localized name for the launching thread.
                return "Worker View Snapshot";
            }
        }
        #endregion
    }
}
