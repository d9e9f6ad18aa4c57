/*
 * Runs a single system command through the launching base class. The constructor stores a function
 * that sends the command and a callback for its result, and resolves the configuration and system
 * command services from the container for the base. OnThreadStart calls the function, hands its
 * result to the callback and judges success from the result's status and code. It then posts
 * OnLaunchingFinished or OnLaunchingFinishedWithErrors to the WPF dispatcher. Disconnection,
 * restricted-communication and not-implemented errors are logged, rethrown and turned into a
 * specific error dialog on the UI thread. Other exceptions, except ThreadAbortException, end with
 * errors and are rethrown on the UI thread.
 */
namespace Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels
{
    using System;
    using System.Threading;
    using System.Windows;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Localization;

    public class SystemCommandLaunchingViewModel : ALaunchingViewModel
    {
        #region Fields

        private Func<SendCommandActionCommunicationBo> m_ActionToDo;
        private Action<SendCommandActionCommunicationBo> m_Callback; 

        #endregion
        #region Constructors
        /// <summary>
        /// Either delegate may be null: a null action makes the launch end with errors, and a null
        /// callback is simply skipped.
        /// </summary>
        public SystemCommandLaunchingViewModel(Func<SendCommandActionCommunicationBo> actionToDo, Action<SendCommandActionCommunicationBo> callback)
            : base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>())
        {
            m_ActionToDo = actionToDo;
            m_Callback = callback;
        }

        #endregion
        #region Properties

        public override string WaitingMessage
        {
            get { return SystemCommandResources.Waiting; }
        }

        public override string BusyMessage
        {
            get { return SystemCommandResources.LaunchingMessage; }
        }

        /// <summary>
        /// Name given to the worker thread that runs OnThreadStart.
        /// </summary>
        protected override string LaunchingThreadName { get { return "Worker Launch Command"; } }

        #endregion
        #region Methods

        protected override void OnThreadStart()
        {
            try
            {
                var isSuccess = false;
                try
                {
                    if (m_ActionToDo != null)
                    {
                        var result = m_ActionToDo();
                        // Success needs status Done and either no result object or a result whose
                        // code is Done; a null result from the action counts as failure.
                        isSuccess = result != null && result.Status == ActionCommunicationStatus.Done && (result.Result == null || result.Result != null && result.Result.Code == ResultCommunicationCode.Done);

                        // The callback receives the result whatever its outcome, including null,
                        // before the UI is told about success or failure.
                        if (m_Callback != null)
                        {
                            m_Callback(result);
                        }
                    }
                }
                catch (CommunicationRestrictedException ex)
                {
                    // These three exceptions are logged and rethrown unchanged so the outer catch
                    // can choose the matching error message.
                    Logger.Log(ex.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (NotImplementedException ex)
                {
                    Logger.Log(ex.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (UnexpectedDisconnectionException ex)
                {
                    Logger.Log(ex.Message, Category.Exception, Priority.None);
                    throw;
                }

                // Outcomes are posted with BeginInvoke, so the worker does not wait for the UI;
                // without a current Application or dispatcher nothing is posted.
                if (!isSuccess)
                {
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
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
                
                // Cleared only on this normal path; the exception branches below leave IsBusy as
                // it is.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Each of the three known failures runs OnLaunchingFinished, not the error
                // variant, then shows an error naming the cause, with
                // DisconnectCommunicationCallback attached.
                if (ex is UnexpectedDisconnectionException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinished();
                        DialogService.ShowError(
                            SystemCommandResources.Launching,
                            LocalizationStrings.ErrorUnexpectedDisconnection,
                            this.DisconnectCommunicationCallback);
                    }, true);
                }
                else if (ex is CommunicationRestrictedException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinished();
                        DialogService.ShowError(
                            SystemCommandResources.Launching,
                            LocalizationStrings.ErrorCommunicationRestricted,
                            this.DisconnectCommunicationCallback);
                    }, true);
                }
                else if (ex is NotImplementedException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinished();
                        DialogService.ShowError(
                            SystemCommandResources.Launching,
                            LocalizationStrings.ErrorProblemVersion,
                            this.DisconnectCommunicationCallback);
                    }, true);
                }
                else
                {
                    // A ThreadAbortException is swallowed, so aborting the worker ends the launch
                    // without any finishing call.
                    if (!(ex is ThreadAbortException))
                    {
                        base.ExecuteOnUiThread(() =>
                        {
                            OnLaunchingFinishedWithErrors();

                            // Rethrowing inside the UI delegate raises the failure on the UI
                            // thread after the error finish has run.
                            throw ex;
                        }, true);
                    }
                }
            }
        } 
        #endregion
    }
}
