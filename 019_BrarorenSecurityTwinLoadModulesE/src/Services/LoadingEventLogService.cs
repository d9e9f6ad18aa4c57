using System;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.EventLog.ViewModels;
using Braroren.Security.TwinLoad.Modules.EventLog.Views;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.EventLog.Services
{
    /// <summary>
    /// This class keeps state between calls, namely the last request and its callback. Overlapping
    /// requests on one instance share that state.
    /// </summary>
    public class LoadingEventLogService : ILoadingEventLogService
    {
        #region Fields

        private const int DEFAULT_MILLENIUM = 2000;

        private const string DEFAULT_DESCRIPTION_SEPARATOR = " - ";

        /// <summary>
        /// Gets or sets de communication service
        /// </summary>
        private ICommunicationService m_CommunicationService;

        /// <summary>
        /// Gets or sets the event log service
        /// </summary>
        private IEventLogService m_EventLogService;

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        private ILoggerFacade m_Logger;

        /// <summary>
        /// Gets or sets the unity container.
        /// </summary>
        private IUnityContainer m_Container;

        /// <summary>
        /// Gets or sets the dialog service.
        /// </summary>
        private IDialogBoxService m_DialogService;

        /// <summary>
        /// Gets or sets the configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The device type.
        /// </summary>
        private TypeDevice m_Type;

        /// <summary>
        /// The address INOVA.
        /// </summary>
        private string m_AddressInova;

        /// <summary>
        /// The reference code.
        /// </summary>
        private int m_RefCode;

        /// <summary>
        /// The callback.
        /// </summary>
        private Action m_Callback;

        /// <summary>
        /// The alarm system.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingEventLogService" /> class.
        /// </summary>
        /// <param name="container">The unity container</param>
        /// <param name="logger">The logger</param>
        /// <param name="dialogBoxService">The dialog service</param>
        /// <param name="eventLogService">The event log service</param>
        /// <param name="communicationService">The communication service</param>
        /// <param name="configurationService">The configuration service</param>
        public LoadingEventLogService(IUnityContainer container, ILoggerFacade logger, IDialogBoxService dialogBoxService,
            IEventLogService eventLogService, ICommunicationService communicationService, IConfigurationService configurationService)
        {
            // Verify logger
            if (logger == null)
            {
                // Throw ArgumentNullException
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }
            // The logger is stored first so that the later null checks can log before they throw.
            m_Logger = logger;

            // Verify unity container
            if (container == null)
            {
                // Creates message
                string message = GetType().Name + " - Constructor - The parameter 'container' is null.";

                // Log error and throw exception
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }
            m_Container = container;

            // Verify dialog service
            if (dialogBoxService == null)
            {
                // Creates message
                string message = GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";

                // Log error and throw exception
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }
            m_DialogService = dialogBoxService;

            // Verify event log service
            if (eventLogService == null)
            {
                // Creates message
                string message = GetType().Name + " - Constructor - The parameter 'eventLogService' is null.";

                // Log error and throw exception
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("eventLogService", "The parameter 'eventLogService' is null");
            }
            m_EventLogService = eventLogService;

            // Verify communication service
            if (communicationService == null)
            {
                // creates message
                string message = GetType().Name + " - Constructor - The parameter 'communicationService' is null.";

                // log error and throw exception
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            m_CommunicationService = communicationService;

            // Verify configuration service
            if (configurationService == null)
            {
                // Creates message
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";

                // Log error and throw exception
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the event log.
        /// </summary>
        /// <param name="type">The device type.</param>
        /// <param name="addressInova">The address INOVA.</param>
        /// <param name="refCode">The reference code.</param>
        /// <returns>The event log.</returns>
        public MemoryAreaBo GetEventLog(TypeDevice type, string addressInova, int refCode)
        {
            // Unlike LoadEventLog, this clears the stored callback. A retry started after this
            // call therefore finishes without calling back.
            m_Type = type;
            m_AddressInova = addressInova;
            m_RefCode = refCode;
            m_Callback = null;

            // The as cast leaves null when the current system is not an IAlarmSystemDeviceBo, and
            // no exception is thrown.
            m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            // This returns what the event log service holds for the address and never opens the
            // loading dialog.
            return m_EventLogService.GetEventLog(addressInova);
        }

        public void LoadEventLog(TypeDevice type, string addressInova, int refCode, Action callback)
        {
            LoadEventLog(type, addressInova, refCode, callback, true);
        }

        /// <summary>
        /// This runs the same path as LoadEventLog but passes loading false. It is reached only
        /// from the "no" branch of the retry question.
        /// </summary>
        private void ConsultEventLog(TypeDevice type, string addressInova, int refCode, Action callback)
        {
            LoadEventLog(type, addressInova, refCode, callback, false);
        }

        private void LoadEventLog(TypeDevice type, string addressInova, int refCode, Action callback, bool loading)
        {
            // These fields keep the last request so that OnLoadingWithErrors can repeat it. A new
            // call made while a dialog is still open overwrites them, and the retry then uses the
            // newer arguments.
            m_Type = type;
            m_AddressInova = addressInova;
            m_RefCode = refCode;
            m_Callback = callback;

            // The constructor rejects a null service, so the null test here never picks the null
            // branch. The condition below also treats a missing log as needing the dialog.
            var eventLog = m_EventLogService == null ? null : m_EventLogService.GetEventLog(m_AddressInova);

            // A dialog is shown only when the log is missing, or when it is not yet loaded and the
            // link is Disconnected or Connecting. A loaded log, or an unloaded one while the link is in any
            // other state, goes straight to the callback with no loading.
            if (eventLog == null || (!eventLog.Loaded && (m_CommunicationService.State == CommunicationState.Disconnected || m_CommunicationService.State == CommunicationState.Connecting)))
            {
                // The override names must match the EventLogLoadingViewModel constructor parameter
                // names exactly, or Unity fails to resolve them.
                var eventLogLoadingViewModel = m_Container.Resolve<EventLogLoadingViewModel>(new ParameterOverride("type", type),
                    new ParameterOverride("addressInova", addressInova), new ParameterOverride("refCode", refCode), new ParameterOverride("loading", loading));

                m_DialogService.ShowModuleDialog(EventLogResources.LoadingEventLog, "EventLogLoadingView",
                    result =>
                    {
                        if (eventLogLoadingViewModel != null)
                        {
                            // The view model is cleaned up before the result is handled, so a
                            // retry resolves a new instance and never reuses this one.
                            eventLogLoadingViewModel.Cleanup();
                            eventLogLoadingViewModel = null;
                        }

                        // Cancel and Error both lead to the retry question, and the
                        // callback is then not called here. It runs only after a later dialog ends
                        // with some other result, or when the log needs no dialog.
                        if (result == CustomDialogResult.Cancel || result == CustomDialogResult.Error)
                        {
                            m_DialogService.ShowYesNo(EventLogResources.LoadingEventLog,
                               EventLogResources.LoadingEventLogWithErrors, OnLoadingWithErrors);
                        }
                        else
                        {
                            if (callback != null)
                            {
                                callback();
                            }
                        }
                    }, eventLogLoadingViewModel);
            }
            else
            {
                // Nothing to do except calling the callback
                if (callback != null)
                {
                    callback();
                }
            }
        }

        /// <summary>
        /// Called when [loading with errors].
        /// </summary>
        /// <param name="result">The dialog result.</param>
        private void OnLoadingWithErrors(CustomDialogResult result)
        {
            if (result == CustomDialogResult.Yes)
            {
                // Yes (retry) reruns the public overload with the stored arguments, so loading is true
                // again. Each retry that fails or is cancelled asks the same question again, with
                // no limit on the number of attempts.
                LoadEventLog(m_Type, m_AddressInova, m_RefCode, m_Callback);
            }
            else
            {
                // Any answer other than Yes reopens the dialog with loading false, so the log is
                // viewed without a device read. If that dialog is also cancelled or fails, the
                // Yes/No question comes back.
                ConsultEventLog(m_Type, m_AddressInova, m_RefCode, m_Callback);
            }
        }

        #endregion
    }

}
