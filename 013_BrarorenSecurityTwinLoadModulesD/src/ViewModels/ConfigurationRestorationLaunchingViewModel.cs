/*
 * Runs a configuration restoration on the background launching thread supplied by
 * ALaunchingViewModel. The constructor requires both devices and resolves the import/export
 * service from the container. OnThreadStart checks the alarm system mode, calls
 * RestoreConfiguration with the two devices, posts either OnLaunchingFinished or
 * OnLaunchingFinishedWithErrors to the WPF dispatcher, and then clears IsBusy. Exceptions are
 * sorted in two layers: the inner handlers log and then rethrow or absorb them, and the outer
 * handler turns each known type into its own localized error dialog. Cleanup drops the service
 * reference, so the restoration is meant to run before Cleanup.
 */
using System;
using System.Threading;
using System.Windows;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    /// <summary>
    /// View model for launching window which will launch Configuration Restoration process .
    /// </summary>
    public class ConfigurationRestorationLaunchingViewModel : ALaunchingViewModel
    {
        #region Attributs members

        /// <summary>
        /// Not readonly because Cleanup sets it to null; OnThreadStart calls it without a null
        /// check.
        /// </summary>
        private IImportExportConfigurationService m_ImportExportConfigurationService;
        /// <summary>
        /// Passed as the first argument to RestoreConfiguration, with m_SavedDevice as the second,
        /// in that order.
        /// </summary>
        private readonly DeviceBo m_CurrentDevice;
        private readonly DeviceBo m_SavedDevice;
        #endregion

        #region Properties Members

        /// <summary>
        /// Gets the message to display during a post launching waiting action.
        /// </summary>
        /// <returns>A <see cref = "String"/> representing the message to display during a post launching waiting action.</returns>
        public override string WaitingMessage
        {
            get
            {
                return LocalizationStrings.Waiting;
            }
        }

        /// <summary>
        /// Gets the busy model message.
        /// </summary>
        /// <returns>A <see cref = "String"/> representing the busy model message. This message is display within the launching window during the launching action.</returns>
        public override string BusyMessage
        {
            get
            {
                return LocalizationStrings.ConfigurationRestorationPopupTitle;
            }
        }

        /// <summary>
        /// Gets the name of the launching thread.
        /// </summary>
        /// <returns>A <see cref = "String"/> representing the name of the launching thread.</returns>
        protected override string LaunchingThreadName
        {
            get
            {
                return "Worker Configuration Restorating";
            }
        }
        #endregion

        #region Constructor


        /// <summary>
        /// Initializes a new instance of the <see cref = "ConfigurationRestorationLaunchingViewModel" /> class.
        /// </summary>
        public ConfigurationRestorationLaunchingViewModel(DeviceBo currentDevice, DeviceBo savedDevice)
            : base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>())
        {
            // Each null argument is logged before the throw, so the failure shows up in the
            // application log as well as in the exception.
            if (currentDevice == null)
            {
                var error = GetType().Name + " - Constructor ConfigurationRestorationLaunchingViewModel - The parameter 'currentDevice' is null.";
                Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("currentDevice", "The parameter 'currentDevice' is null");
            }

            if (savedDevice == null)
            {
                var error = GetType().Name + " - Constructor ConfigurationRestorationLaunchingViewModel - The parameter 'savedDevice' is null.";
                Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("savedDevice", "The parameter 'savedDevice' is null");
            }

            m_CurrentDevice = currentDevice;
            m_SavedDevice = savedDevice;

            //Import export service init
            m_ImportExportConfigurationService = Container.Resolve<IImportExportConfigurationService>();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Do the cleanup of the view model.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            m_ImportExportConfigurationService = null;
        }
        #endregion

        #region ThreadStart

        /// <summary>
        /// Executed on the launching thread - Method executed when the launching thread is starting.
        /// </summary>
        protected override void OnThreadStart()
        {
            try
            {
                // Stays false when HasAlarmSystemSystemModeCorrect returns false, so a wrong
                // system mode takes the error-completion path without any exception being raised.
                var result = false;

                try
                {
                    if (HasAlarmSystemSystemModeCorrect())
                    {
                        result = m_ImportExportConfigurationService.RestoreConfiguration(m_CurrentDevice, m_SavedDevice);
                    }
                }
                catch (ConfigurationNotValidException ex)
                {
                    // The logged exception is rethrown so the outer catch can choose the matching
                    // dialog; the same pattern covers the next three handlers.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (CommunicationRestrictedException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (NotImplementedException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (UnexpectedDisconnectionException ex)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (ImportExportConfigurationServiceException ex)
                {
                    // Unlike the handlers above, this exception is absorbed: setting result to
                    // false sends it to the ordinary error completion, with no dialog from this
                    // method.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
                    result = false;
                }

                //Check result value
                if (!result)
                {
                    // When there is no WPF Application or dispatcher, neither completion callback
                    // runs, but IsBusy is still reset below. BeginInvoke only queues the callback,
                    // so IsBusy may become false before the callback runs on the UI thread.
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinishedWithErrors));
                    }
                }
                // Call launching finish method
                else if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinished));
                }

                //Relaunch idle
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Any exception that reaches here skips the IsBusy reset at the end of the try
                // block. Each known type finishes the launch with exceptions and shows its own
                // localized message.
                if (ex is ConfigurationNotValidException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinishedWithExceptions();
                        // This is the only dialog here with a null callback; the other known
                        // exceptions pass DisconnectCommunicationCallback and so go to the
                        // disconnect handling once the dialog is closed.
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ConfigurationNotValid, (Action<CustomDialogResult>)null);
                    }, true);
                }
                else if (ex is UnexpectedDisconnectionException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinishedWithExceptions();
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorUnexpectedDisconnection, DisconnectCommunicationCallback);
                    }, true);
                }
                else if (ex is CommunicationRestrictedException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinishedWithExceptions();
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorCommunicationRestricted, DisconnectCommunicationCallback);
                    }, true);
                }
                else if (ex is NotImplementedException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinishedWithExceptions();
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
                    }, true);
                }
                // Do not treat ThreadAbortException here : it's always thrown by the .Abort() method as a way to end the .Join() spin.
                else if (!(ex is ThreadAbortException))
                {
                    // Any unrecognised exception first finishes the launch with errors. It is then
                    // rethrown inside the UI-thread delegate, so it surfaces on the UI thread
                    // rather than on the worker thread.
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinishedWithErrors();
                        throw ex;
                    }, true);
                }
            }
        }
        #endregion
    }
}
