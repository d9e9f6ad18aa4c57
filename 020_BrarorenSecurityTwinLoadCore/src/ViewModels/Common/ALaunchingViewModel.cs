using System.Threading;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Microsoft.Practices.Prism.Commands;
using System;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Common
{
    /// <summary>
    /// Base view model used to launch a command on the alarm system.
    /// With A B C and result of the command OK.
    /// </summary>
    public abstract class ALaunchingViewModel : BrarorenViewModelBase
    {
        #region Constants

        /// <summary>
        /// The command type string for command OK
        /// </summary>
        private const string COMMAND_OK = "CMD_OK";

        #endregion

        #region Fields

        /// <summary>
        /// The system command service
        /// </summary>
        protected ISystemCommandService m_SystemCommandService;

        /// <summary>
        /// The configuration service
        /// </summary>
        protected IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The backing-field of the InitLaunchingCommand.
        /// </summary>
        private DelegateCommand m_InitLaunchingCommand;

        /// <summary>
        /// The backing-field of the LaunchingCommand.
        /// </summary>
        private DelegateCommand m_LaunchingCommand;

        /// <summary>
        /// The launching thread.
        /// </summary>
        private Thread m_LaunchingThread;

        #endregion

        #region Abstract Properties

        /// <summary>
        /// Gets the waiting message
        /// </summary>
        public abstract string WaitingMessage { get; }

        /// <summary>
        /// Gets the busy message
        /// </summary>
        public abstract string BusyMessage { get; }

        /// <summary>
        /// Gets the thread name.
        /// </summary>
        /// <value>
        /// The name of the thread.
        /// </value>
        protected abstract string LaunchingThreadName
        {
            get;
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Called when [thread start].
        /// </summary>
        protected abstract void OnThreadStart();

        #endregion

        #region Binded Properties

        /// <summary>
        /// Gets the delegate command to launch trigger the transfer.
        /// </summary>
        public DelegateCommand InitLaunchingCommand
        {
            get
            {
                if (m_InitLaunchingCommand == null)
                {
                    m_InitLaunchingCommand = new DelegateCommand(OnInitLaunchingCommand);
                }

                return m_InitLaunchingCommand;
            }
        }

        /// <summary>
        /// Gets the delegate command to launch the transfer in a thread.
        /// </summary>
        public DelegateCommand LaunchingCommand
        {
            get
            {
                if (m_LaunchingCommand == null)
                {
                    m_LaunchingCommand = new DelegateCommand(OnLaunchingCommand);
                }

                return m_LaunchingCommand;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// <param name="systemCommandService">The system command service.</param>
        /// <param name="configurationService">The configuration service.</param>
        /// Constructor
        /// </summary>
        public ALaunchingViewModel(
            IConfigurationService configurationService, ISystemCommandService systemCommandService)
        {
            if (configurationService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            // Save the parameters.
            m_ConfigurationService = configurationService;

            if (systemCommandService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'systemCommandService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("systemCommandService", "The parameter 'systemCommandService' is null");
            }

            // Save the parameter.
            m_SystemCommandService = systemCommandService;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true only when the panel is already in Installation mode or the installation command
        /// succeeds from Test; any other mode returns false without sending a command.
        /// </summary>
        protected bool HasAlarmSystemSystemModeCorrect()
        {
            bool hasAlarmSystemSystemModeCorrect = false;

            if (m_ConfigurationService != null)
            {
                // Check the type of central
                IAlarmSystemDeviceBo central = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                if (central != null)
                {
                    // Not A
                    if (central.SystemMode == AlarmSystemSystemMode.Installation || central.SystemMode == AlarmSystemSystemMode.Test)
                    {
                        // not A then B is impossible.
                        if (central.SystemMode == AlarmSystemSystemMode.Installation)
                        {
                            hasAlarmSystemSystemModeCorrect = true;
                        }
                        else
                        {
                            // Launch the system command to be in A
                            SendCommandActionCommunicationBo resCMdAlarmA = m_SystemCommandService.LaunchInstallationCommand();

                            // Check the result
                            if (resCMdAlarmA != null)
                            {
                                // Success needs all of: execution ended, a result with code OK and
                                // a command state equal to COMMAND_OK; any missing piece leaves
                                // the result false and the stored mode unchanged.
                                if (resCMdAlarmA.Status == ActionCommunicationStatus.Done)
                                {
                                    if (resCMdAlarmA.Result != null)
                                    {
                                        if (resCMdAlarmA.Result.Code == ResultCommunicationCode.Done)
                                        {
                                            if (resCMdAlarmA.StateCommand == COMMAND_OK)
                                            {
                                                // Yes set to true.
                                                hasAlarmSystemSystemModeCorrect = true;

                                                // Update the configuration service
                                                ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).SystemMode = AlarmSystemSystemMode.Installation;

                                                // Update the current alarm system in database
                                                m_ConfigurationService.SaveDeviceInDatabase(m_ConfigurationService.CurrentAlarmSystem);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return hasAlarmSystemSystemModeCorrect;
        }

        #endregion

        #region Public Overriden Methods

        public override void Cleanup()
        {
            // Call base
            base.Cleanup();

            // A thread still running is aborted so it cannot call back into a view model whose
            // services are about to be cleared.
            if (m_LaunchingThread != null)
            {
                // Is the thread alive?
                if (m_LaunchingThread.IsAlive)
                {
                    // Kill the thread
                    m_LaunchingThread.Abort();
                }

                // Set the thread to null.
                m_LaunchingThread = null;
            }

            // Clean the services.
            m_ConfigurationService = null;
            // After Cleanup the services are null, so no launch should run on this instance again.
            m_SystemCommandService = null;
        }

        #endregion

        #region Private Methods

        private void OnInitLaunchingCommand()
        {
            Logger.Log(LaunchingThreadName + " - Starts the launching", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            // The first step only marks the view busy; LaunchingCommand starts the work separately
            // so the busy state can be shown first.
            IsBusy = true;
        }

        private void OnLaunchingCommand()
        {
            Logger.Log(LaunchingThreadName + " - Launchs the command", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            // Init if not null
            if (m_LaunchingThread == null)
            {
                m_LaunchingThread = new Thread(OnThreadStart)
                {
                    Name = LaunchingThreadName,
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                // STA is set before Start; the apartment state cannot be changed once the thread
                // runs.
                m_LaunchingThread.SetApartmentState(ApartmentState.STA);

                m_LaunchingThread.Start();

                Logger.Log(LaunchingThreadName + " - Thread started", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
            }
            else
            {
                IsBusy = false;
            }
        }

        protected void OnLaunchingFinished()
        {
            Logger.Log(LaunchingThreadName + " - OnLaunchingFinished is called.", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            // Each finishing path closes the dialog with its own result, so the caller can tell
            // success, error and exception apart.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);

            IsBusy = false;
        }

        protected void OnLaunchingFinishedWithErrors()
        {
            Logger.Log(LaunchingThreadName + " - OnLaunchingFinishedWithErrors is called.", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Error);

            IsBusy = false;
        }

        protected void OnLaunchingFinishedWithExceptions()
        {
            Logger.Log(LaunchingThreadName + " - OnLaunchingFinishedWithExceptions is called.", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Exception);

            IsBusy = false;
        }

        #endregion
    }
}
