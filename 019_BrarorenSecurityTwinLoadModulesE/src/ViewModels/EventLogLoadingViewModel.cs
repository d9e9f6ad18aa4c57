/*
 * Loads or consults the event log of one selected device and reports the outcome to the UI. The
 * constructor stores the device type, address, reference code and a loading flag, and
 * OnThreadStart later uses them to call either LoadEventLog or ConsultEventLog. Only alarm system
 * and transmitter devices reach the service; any other type does nothing and finishes as a
 * success. Errors are sorted by type: a service error ends the run with errors, three
 * communication or version errors show a dialog, and any other error except a thread abort is
 * raised again on the UI thread.
 */
namespace Braroren.Security.TwinLoad.Modules.EventLog.ViewModels
{
    using System;
    using System.Threading;
    using System.Windows;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Localization;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Settings come in through the constructor and are not changed afterwards; Cleanup only drops
    /// the service reference.
    /// </summary>
    public class EventLogLoadingViewModel : ALaunchingViewModel
    {
        #region Variables

        /// <summary> The type of the selected device. </summary>
        private TypeDevice m_TypeDeviceSelected;

        /// <summary> The selected address inova. </summary>
        private string m_AddressInovaSelected;

        /// <summary> The selected device ref code. </summary>
        private int m_RefcodeDeviceSelected;

        /// <summary> Flag if loading, else consulting. </summary>
        private bool m_Loading;

        /// <summary> The event log service. </summary>
        private IEventLogService m_EventLogService;

        #endregion

        #region Properties

        /// <summary> Gets the internal waiting message. </summary>
        public override string WaitingMessage
        {
            // Text shown while the operation waits.
            get { return EventLogResources.Waiting; }
        }

        /// <summary> Gets the internal busy message. </summary>
        public override string BusyMessage
        {
            // Empty, so no busy text is supplied.
            get { return string.Empty; }
        }

        /// <summary> Gets the name of the launching thread. </summary>
        protected override string LaunchingThreadName
        {
            // Fixed name reported for the worker thread that runs the operation.
            get { return "Worker Load Event Log"; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only eventLogService and addressInova are checked; type and refCode are accepted as
        /// given. The command service passed to the base is resolved from the container, not
        /// injected.
        /// </summary>
        public EventLogLoadingViewModel(IConfigurationService configurationService, IEventLogService eventLogService, TypeDevice type, string addressInova, int refCode, bool loading)
            : base(
                configurationService, Container.Resolve<ISystemCommandService>())
        {
            // Each null argument is logged before the exception is thrown.
            if (eventLogService == null)
            {
                var errorMessage = this.GetType().Name + " - Constructor - The parameter 'eventLogService' is null.";
                Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("eventLogService", "The parameter 'eventLogService' is null");
            }

            if (addressInova == null)
            {
                var errorMessage = this.GetType().Name + " - Constructor - The parameter 'addressInova' is null.";
                Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            m_EventLogService = eventLogService;
            m_AddressInovaSelected = addressInova;
            m_RefcodeDeviceSelected = refCode;
            m_TypeDeviceSelected = type;
            m_Loading = loading;
        }

        #endregion

        #region IRegionMemberLifetime

        /// <summary>
        /// Perform cleanup before navigating away.
        /// </summary>
        public override void Cleanup()
        {
            // After this, the view model can no longer reach the event log service.
            base.Cleanup();

            // nullify references and clean up.
            m_EventLogService = null;
        }
        #endregion

        #region Override methods

        /// <summary> Called when after the launching thread is started. </summary>
        protected override void OnThreadStart()
        {
            try
            {
                // Stays true unless the service reports its own failure, so an unsupported device
                // type also counts as a success.
                var saveResult = true;
                try
                {
                        // The device type decides whether the service is called at all. For
                        // example, a transmitter (TT) qualifies, and any other non-alarm type
                        // skips the call.
                        var isAlarmSystemDeviceSelected = m_TypeDeviceSelected == TypeDevice.AlarmSystem;
                        var isTransmittorDeviceSelected = m_TypeDeviceSelected == TypeDevice.TT;
                        if (isAlarmSystemDeviceSelected || isTransmittorDeviceSelected)
                        {
                            // True means load; false means consult. Both calls get the same
                            // installation configuration, type, address and reference code.
                            if (this.m_Loading)
                            {
                                m_EventLogService.LoadEventLog(m_ConfigurationService.InstallationConfiguration, m_TypeDeviceSelected, m_AddressInovaSelected, m_RefcodeDeviceSelected);
                            }
                            else
                            {
                                m_EventLogService.ConsultEventLog(m_ConfigurationService.InstallationConfiguration, m_TypeDeviceSelected, m_AddressInovaSelected, m_RefcodeDeviceSelected);
                            }
                        }
                    }
                    catch (Business.Services.ServicesContract.Exception.CommunicationRestrictedException commRestErr)
                    {
                        // This error is logged and rethrown so the outer handler can show the
                        // restricted-communication dialog. The next two catches work the same way
                        // for version and disconnection errors.
                        this.Logger.Log(commRestErr.Message, Category.Exception, Priority.None);
                        throw;
                    }
                    catch (NotImplementedException problemVersionErr)
                    {
                        this.Logger.Log(problemVersionErr.Message, Category.Exception, Priority.None);
                        throw;
                    }
                    catch (Business.Services.ServicesContract.Exception.UnexpectedDisconnectionException disconnEx)
                    {
                        this.Logger.Log(disconnEx.Message, Category.Exception, Priority.None);
                        throw;
                    }
                    catch (Business.CompositeServices.CompositeServicesContract.Exception.EventLogServiceException servicesEx)
                    {
                        // A service failure is logged but not rethrown. Clearing the flag sends
                        // completion down the with-errors path instead.
                        this.Logger.Log(servicesEx.Message, Category.Exception, Priority.None);
                        saveResult = false;
                    }
               
                
                
                if (!saveResult)
                {
                    // The completion callback is queued on the dispatcher, not run here. With no
                    // application or dispatcher, no callback is sent, but IsBusy is still cleared
                    // below.
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinishedWithErrors), null);
                    }
                }
                else
                {
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinished), null);
                    }
                }

                // Reached only when no exception escapes. The outer catch paths skip this line.
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                // Disconnection, restricted communication and version errors are handled the same
                // way. Each one calls the normal finish, then shows an error dialog with the
                // disconnect callback.
                if (ex is Business.Services.ServicesContract.Exception.UnexpectedDisconnectionException)
                {
                    this.ExecuteOnUiThread(() =>
                    {
                        // The normal finish comes before the dialog. These errors therefore do not
                        // go through the with-errors callback.
                        this.OnLaunchingFinished();
                        this.DialogService.ShowError(EventLogResources.LoadingEventLog, LocalizationStrings.ErrorUnexpectedDisconnection, this.DisconnectCommunicationCallback);
                    }, true);
                }
                else if (ex is Business.Services.ServicesContract.Exception.CommunicationRestrictedException)
                {
                    this.ExecuteOnUiThread(() =>
                    {
                        this.OnLaunchingFinished();
                        this.DialogService.ShowError(EventLogResources.LoadingEventLog, LocalizationStrings.ErrorCommunicationRestricted, this.DisconnectCommunicationCallback);
                    }, true);
                }
                else if (ex is NotImplementedException)
                {
                    this.ExecuteOnUiThread(() =>
                    {
                        this.OnLaunchingFinished();
                        this.DialogService.ShowError(EventLogResources.LoadingEventLog, LocalizationStrings.ErrorProblemVersion, this.DisconnectCommunicationCallback);
                    }, true);
                }
                else if (!(ex is ThreadAbortException))
                {
                    this.ExecuteOnUiThread(() =>
                    {
                        this.OnLaunchingFinishedWithErrors();
                        // The errors callback runs first, and then the caught exception is raised
                        // again inside the UI-thread action.
                        throw ex;
                    }, true);
                }
            }
        }

        #endregion
    }
}
