/*
 * Checks a device address and type when constructed, then transfers vocal messages to that device
 * on a worker thread and routes the outcome back to the UI. The constructor stores the address and
 * type and resolves the service. OnThreadStart reads those three fields. Cleanup nulls the
 * service, so a transfer started afterwards would have no service to call. A false or skipped
 * transfer ends with errors, and a true one ends as finished. Three known exception types each end
 * with exceptions and show their own localized error dialog.
 */
#region

using System;
using System.Threading;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Unity;

#endregion

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    /// <summary>
    /// Sends the recorded voice messages to one transmittor on a worker thread and reports
    /// success, failure or a known communication error to the user.
    /// </summary>
    public class TransferVocalMessagesLaunchingViewModel : ALaunchingViewModel
    {
        #region ATTRIBUTES

        /// <summary>
        /// Set once in the constructor and read by the worker thread when it calls the transfer.
        /// </summary>
        private TypeDevice                    m_TypeDeviceSelected;
        private string                        m_AddressInovaSelected;
        private IVocalMessagesService m_VocalMessagesService;

        #endregion

        #region PROPERTIES

        public override string WaitingMessage                                 { get { return LocalizationStrings.Waiting; } }
        /// <summary>
        /// Passed as the first argument of every ShowError call in OnThreadStart, so those dialogs
        /// receive an empty string there.
        /// </summary>
        public override string BusyMessage                                    { get { return String.Empty; } }

        /// <summary>
        /// Name given to the worker thread that runs OnThreadStart.
        /// </summary>
        protected override string LaunchingThreadName                         { get { return "Worker Transfer Vocal Messages"; } }

        #endregion

        #region CONSTRUCTOR

        public TransferVocalMessagesLaunchingViewModel(string addressInova, TypeDevice typeDevice)
              : base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>())
        {
            // Only null is rejected; an empty address passes and reaches the service unchanged.
            if(addressInova == null)
            {
                String logInfo = String.Format("{0} - Constructor - The parameter 'addressInova' is null.", GetType().Name);
                Logger.Log(logInfo, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            // Only transmittors are accepted; any other TypeDevice is logged and rejected before the
            // service is resolved.
            if(typeDevice != TypeDevice.TT)
            {
                String logInfo = String.Format("{0} - Constructor - The parameter 'typeDevice' is not valid.", GetType().Name);
                Logger.Log(logInfo, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentException("The parameter 'typeDevice' is not valid", "typeDevice");
            }

            // The checks above run first, so a rejected call never resolves the service.
            m_AddressInovaSelected  = addressInova;
            m_TypeDeviceSelected    = typeDevice;
            m_VocalMessagesService  = Container.Resolve<IVocalMessagesService>();
        }

        #endregion

        #region CLEANUP

        public override void Cleanup()
        {
            base.Cleanup();

            // Runs after base.Cleanup, and only this view model's own reference is dropped.
            m_VocalMessagesService = null;
        }

        #endregion

        #region THREAD

        protected override void OnThreadStart()
        {
            try
            {
                // Stays false when HasAlarmSystemSystemModeCorrect returns false, so a skipped
                // transfer is reported to the UI as finished with errors.
                bool haveResult = false;
                // Each inner catch only logs with priority None and rethrows. The outer catch then
                // picks which dialog to show from the exception type.
                try
                {
                    if(HasAlarmSystemSystemModeCorrect() == true)
                    {
                        haveResult = m_VocalMessagesService.TransferVocalMessages(m_AddressInovaSelected, m_TypeDeviceSelected);
                    }
                }
                catch(CommunicationRestrictedException ex)
                {
                    Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    throw;
                }
                catch(NotImplementedException ex)
                {
                    Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    throw;
                }
                catch(UnexpectedDisconnectionException ex)
                {
                    Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    throw;
                }


                // Notify the UI thread that the operation is completed
                if(haveResult == false)
                {
                    // With no running Application or dispatcher, nothing is posted, but IsBusy is
                    // still cleared below.
                    if(Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        // BeginInvoke queues the callback and returns at once, so IsBusy may
                        // become false before the UI handler runs.
                        Application.Current.Dispatcher.BeginInvoke((Action)OnLaunchingFinishedWithErrors);
                    }
                }
                else
                {
                    if(Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke((Action) OnLaunchingFinished);
                    }
                }

                // Indicates that the worker thread is finished
                IsBusy = false;
            }
            // The user wants to abort the process
            catch(ThreadAbortException)
            {
                // An abort skips all UI callbacks and does not clear IsBusy in this method.
                ;
            }
            catch(Exception ex)
            {
                // None of these exception branches set IsBusy; each one only queues UI work
                // through ExecuteOnUiThread.
                if(ex is UnexpectedDisconnectionException)
                {
                    // This code is executed in the UI context
                    ExecuteOnUiThread(delegate
                    {
                        OnLaunchingFinishedWithExceptions();
                        // DisconnectCommunicationCallback is passed with the dialog, unlike the
                        // plain error path at the end, which shows no dialog.
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorUnexpectedDisconnection, DisconnectCommunicationCallback);
                    }, true);
                }
                else if(ex is CommunicationRestrictedException)
                {
                    // This code is executed in the UI context
                    ExecuteOnUiThread(delegate
                    {
                        OnLaunchingFinishedWithExceptions();
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorCommunicationRestricted, DisconnectCommunicationCallback);
                    }, true);
                }
                else if(ex is NotImplementedException)
                {
                    // This code is executed in the UI context
                    ExecuteOnUiThread(delegate
                    {
                        OnLaunchingFinishedWithExceptions();
                        // NotImplementedException from the service is shown to the user as a
                        // version problem message.
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
                    }, true);
                }
                else if((ex is ThreadAbortException) == false)
                {
                    // This code is executed in the UI context
                    ExecuteOnUiThread(delegate
                    {
                        // Any other exception first marks the launch as finished with errors. It
                        // is then thrown again from inside the delegate, not from the worker
                        // method.
                        OnLaunchingFinishedWithErrors();
                        throw ex;
                    }, true);
                }
                
            }
        }

        #endregion
    }
}
