/*
 * Saves the vocal messages on a worker thread behind a launching screen and reports the outcome on
 * the UI thread. The constructor accepts only the alarm system device type and resolves the vocal
 * messages service from the container. OnThreadStart calls SaveVocalMessagesAndFlagMemoryArea and
 * uses its boolean result to pick a normal or an error finish. Disconnection,
 * restricted-communication and not-implemented failures are logged, rethrown and shown as error
 * dialogs titled with the busy message. Other exceptions except a thread abort are rethrown on the
 * UI thread after an error finish. Cleanup releases the service.
 */
using System;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Microsoft.Practices.Prism.Logging;
using System.Threading;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    /// <summary>
    /// Class SaveVocalMessagesLaunchingViewModel
    /// </summary>
    public class SaveVocalMessagesLaunchingViewModel : ALaunchingViewModel
    {
        #region Fields

        /// <summary>
        /// Instance of the vocal messages service access
        /// </summary>
        private IVocalMessagesService m_VocalMessagesService;

        #endregion

        #region Properties (implements ALaunchingViewModel)

        /// <summary>
        /// Display the message in the launching screen
        /// </summary>
        public override string WaitingMessage
        {
            get { return LocalizationStrings.Waiting; }
        }

        /// <summary>
        /// Display the message in the launching screen
        /// </summary>
        public override string BusyMessage
        {
            get { return LocalizationStrings.SaveVocalMessagesWarningPopupTitle; }
        }

        /// <summary>
        /// Thread name
        /// </summary>
        protected override string LaunchingThreadName
        {
            get { return "Worker Saving Vocal Messages"; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveVocalMessagesLaunchingViewModel"/> class.
        /// </summary>
        /// <param name="typeDevice">Type of the device.</param>
        public SaveVocalMessagesLaunchingViewModel(TypeDevice typeDevice) 
            : base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>())
        {
            // Only the alarm system's vocal messages are saved; any other device type fails at
            // construction, before a worker thread is started.
            if (typeDevice != TypeDevice.AlarmSystem)
            {
                string message = this.GetType().Name + " - Constructor SaveVocalMessagesLaunchingViewModel - The parameter 'typeDevice' is not valid.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'typeDevice' is not valid", "typeDevice");
            }

            // Resolved from the container rather than passed in, so an IVocalMessagesService must
            // be registered when this view model is built; this is the only service OnThreadStart
            // uses.
            m_VocalMessagesService = Container.Resolve<IVocalMessagesService>();
        }

        #endregion

        #region Public Methods (overrides ALaunchingViewModel)

        /// <summary>
        /// Clean-up resources
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // OnThreadStart dereferences this field, so Cleanup belongs after the worker has
            // finished.
            m_VocalMessagesService = null;
        }

        #endregion

        #region Protected Methods (overrides ALaunchingViewModel)

        /// <summary>
        /// Method executed when the thread is launched
        /// </summary>
        protected override void OnThreadStart()
        {
            try
            {
                // Starts false because the service call itself returns the outcome; a false return
                // ends with errors even though no exception was thrown.
                bool result = false;

                try
                {
                    result = this.m_VocalMessagesService.SaveVocalMessagesAndFlagMemoryArea();
                }
                catch (TwinLoad.Business.Services.ServicesContract.Exception.CommunicationRestrictedException communicationRestrictedException)
                {
                    // Each of these three handlers logs and rethrows so the outer catch can pick
                    // the matching dialog; any other exception from the service goes to the outer
                    // catch without being logged here.
                    Logger.Log(communicationRestrictedException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (NotImplementedException notImplementedException)
                {
                    Logger.Log(notImplementedException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (TwinLoad.Business.Services.ServicesContract.Exception.UnexpectedDisconnectionException unexpectedDisconnectionException)
                {
                    Logger.Log(unexpectedDisconnectionException.Message, Category.Exception, Priority.None);
                    throw;
                }

                if (!result)
                {
                    // BeginInvoke queues the callback and returns at once; without a current
                    // Application or dispatcher no finish callback is sent.
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(
                            new Action(OnLaunchingFinishedWithErrors));
                    }
                }
                else
                {
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(
                            new Action(OnLaunchingFinished));
                    }
                }

                // Only reached on the normal path; exceptions leaving for the outer catch skip it.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // These dialogs finish with OnLaunchingFinishedWithExceptions rather than the
                // plain finish, and use the busy message as their title;
                // DisconnectCommunicationCallback is passed to the dialog service in all three
                // cases.
                if (ex is Business.Services.ServicesContract.Exception.UnexpectedDisconnectionException)
                {
                    ExecuteOnUiThread(() =>
                                            {
                                                OnLaunchingFinishedWithExceptions();
                                                DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorUnexpectedDisconnection, DisconnectCommunicationCallback);
                                            }
                        , true);
                }
                else
                    if (ex is Business.Services.ServicesContract.Exception.CommunicationRestrictedException)
                    {
                        ExecuteOnUiThread(() =>
                            {
                                OnLaunchingFinishedWithExceptions();
                                DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorCommunicationRestricted, DisconnectCommunicationCallback);
                            }
                            , true);
                    }
                    else
                        if (ex is NotImplementedException)
                        {
                            ExecuteOnUiThread(() =>
                                {
                                    OnLaunchingFinishedWithExceptions();
                                    DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
                                }
                                , true);
                        }
                        else
                            if (!(ex is ThreadAbortException))
                            {
                                // A thread abort falls through silently; any other exception gets
                                // the error finish and is rethrown from inside the UI-thread
                                // action.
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
