/*
 * Turns user requests into alarm-system commands and handles the replies. Each public Launch
 * method pairs a command call on the system command service with a result handler, and passes the
 * pairs to a Yes/No confirmation dialog. After Yes, each pair goes to its own launching view model
 * and dialog, which the container resolves. The result handlers test the reply with the same
 * success rule and then do one of four things: update and save the current alarm system, raise one
 * of the three events, re-poll the system mode, or show an error dialog. Inhibition and activation
 * requests can also arrive through the event aggregator, and Dispose ends that subscription.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.Services;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Services
{
    /// <summary>
    /// Service managing the launching command.
    /// </summary>
    public class LaunchingCommandService : AServiceWithNavigation, ILaunchingCommandService, IDisposable
    {
        #region Fields

        /// <summary>
        /// The Anomaly string must have at least this many characters, and its flag is the
        /// character at index SYSTEM_MODE_ANOMALY_LENGTH - 1, the sixth one. For example, "000001"
        /// has length 6 and index 5 holds '1', so the anomaly is set. "00001" has length 5, so the
        /// anomaly is false, whatever its characters are.
        /// </summary>
        protected const int SYSTEM_MODE_ANOMALY_LENGTH = 6;

        /// <summary>
        /// Delay in milliseconds that OnModeSystemChanged sleeps on a background action before it
        /// asks again for the current system mode, so a transitional mode is polled about once a
        /// second.
        /// </summary>
        private const int INTERVAL_REQUEST_CURRENT_SYSTEM_MODE = 1000;

        /// <summary>
        /// The command ok.
        /// </summary>
        protected const string COMMAND_OK = "CMD_OK";

        private const string COMMAND_NOT_SEND = "NOT_SEND";

        /// <summary>
        /// DisplayError compares StateCommand to this text, exactly and case-sensitively, to choose
        /// the transmitter-inhibited error message instead of the generic one.
        /// </summary>
        private const string COMMAND_KO_TRANSMITTER_INHIBITED = "ERROR TRANSMITTER INHIBITED";

        /// <summary>
        /// DisplayError compares StateCommand to this text, exactly and case-sensitively, to choose
        /// the command-forbidden error message.
        /// </summary>
        private const string COMMAND_FORBIDDEN = "ERROR CMD FORBIDDEN";

        /// <summary>
        /// The communication service.
        /// </summary>
        private readonly ICommunicationService m_CommunicationService;

        /// <summary>
        /// The configuration service.
        /// </summary>
        private readonly IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The system command service
        /// </summary>
        private readonly ISystemCommandService m_SystemCommandService;

        /// <summary>
        /// The unityContainer
        /// </summary>
        private readonly IUnityContainer m_Container;

        /// <summary>
        /// The dialog service.
        /// </summary>
        private readonly IDialogBoxService m_DialogService;

        /// <summary>
        /// The event aggregator.
        /// </summary>
        private readonly IEventAggregator m_EventAggregator;

        /// <summary>
        /// The send inhibition command event token.
        /// </summary>
        private readonly SubscriptionToken m_SendInhibitionCommandEventToken;

        /// <summary>
        /// Flag indicating if object is disposed.
        /// </summary>
        private bool m_Disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LaunchingCommandService" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="dialogBoxService">The dialog service.</param>
        /// <param name="communicationService">The communication service.</param>
        /// <param name="systemCommandService">The system command service.</param>
        /// <param name="configurationService">The configuration service.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        public LaunchingCommandService(IUnityContainer container, ILoggerFacade logger, IDialogBoxService dialogBoxService, ICommunicationService communicationService, ISystemCommandService systemCommandService, IConfigurationService configurationService, IEventAggregator eventAggregator)
            : base(logger)
        {
            // Each dependency is checked in turn, and the first null one stops construction. The
            // failure is logged at high priority before the ArgumentNullException is thrown, so it
            // is written to the log even if the caller swallows the exception.
            if (container == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'container' is null.";
                m_Logger.Log(message, Category.Exception, Priority.High);
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }
            // The container is kept so that CreateSystemCommandLaunchingViewModel can resolve a
            // new launching view model for every confirmed command.
            m_Container = container;

            if (dialogBoxService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.High);
                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }
            m_DialogService = dialogBoxService;

            // The remaining four services are checked first and assigned together further down, so
            // none of them is stored until all are known to be non-null.
            if (communicationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'communicationService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.High);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            if (systemCommandService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'systemCommandService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.High);
                throw new ArgumentNullException("systemCommandService", "The parameter 'systemCommandService' is null");
            }
            if (configurationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.High);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            if (eventAggregator == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'eventAggregator' is null.";
                m_Logger.Log(message, Category.Exception, Priority.High);
                throw new ArgumentNullException("eventAggregator", "The parameter 'eventAggregator' is null");
            }

            // These fields are used by the event handler subscribed below, so they are set before
            // the subscription is made.
            m_CommunicationService = communicationService;
            m_ConfigurationService = configurationService;
            m_SystemCommandService = systemCommandService;
            m_EventAggregator = eventAggregator;

            // The subscription is made last so that an event published straight away finds every
            // field assigned. With Prism's default options the handler runs on the thread that
            // publishes the event. Dispose uses the stored token to unsubscribe.
            m_SendInhibitionCommandEventToken = m_EventAggregator.GetEvent<SendInhibitionCommandEvent>().Subscribe(OnRequestSendInhibitionCommandReceived);
        }

        #endregion

        

        /// <summary>
        /// Called when [send inhibition command event].
        /// </summary>
        /// <param name="args">The <see cref="SendInhibitionCommandEventArgs" /> instance containing the event data.</param>
        private void OnRequestSendInhibitionCommandReceived(SendInhibitionCommandEventArgs args)
        {
            // True InhibitionState goes to the inhibition command and false goes to the activation
            // command. Both paths still show a confirmation dialog before anything is sent.
            if (args.InhibitionState)
            {
                // The return keeps an inhibition request from also running the activation call
                // below it.
                this.LaunchInhibitionCommand(args.DeviceType, args.DeviceNumber, args.DeviceIndex);
                return;
            }

            this.LaunchActivationCommand(args.DeviceType, args.DeviceNumber, args.DeviceIndex);
        }

        #region Callback

        /// <summary>
        /// Called when [send command] [where modesystem not changed].
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnSendCommandWhereModeSystemNotChanged(SendCommandActionCommunicationBo result)
        {
            // A result counts as success only when it is non-null, has a Done status, carries
            // either no Result or a Done code, and has StateCommand equal to COMMAND_OK. A null
            // Result is accepted as success. The same rule is used by every result handler in this
            // class.
            if (result != null && result.Status == ActionCommunicationStatus.Done && (result.Result == null || (result.Result != null && result.Result.Code == ResultCommunicationCode.Done)) && result.StateCommand == COMMAND_OK)
            {
                // The dialog is marshalled to the UI thread, so this handler can be invoked from
                // any thread, including the one the launching view model runs its command on.
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    // The service is assigned a non-null value in the constructor. This check only
                    // guards the lambda when it runs later.
                    if (m_DialogService != null)
                        m_DialogService.ShowInformation(SystemCommandResources.Launching, SystemCommandResources.LaunchingWithSuccess, null);
                });
            }
            else
            {
                // Every failing case goes here, including a null result and a reply whose status
                // is Done but whose StateCommand is not COMMAND_OK.
                DisplayError(result);
            }
        }

        /// <summary>
        /// Picks the error text from StateCommand and shows it as an information dialog on the UI
        /// thread. Forbidden and transmitter-inhibited replies get their own messages. Every other
        /// case, including a null result, gets the generic error message.
        /// </summary>
        private void DisplayError(SendCommandActionCommunicationBo result)
        {
            if (result != null)
            {
                // The string switch matches exact values only. For example, a reply with
                // StateCommand "CMD_OK" but a status other than Done reaches this switch and takes
                // the default branch.
                switch (result.StateCommand)
                {
                    case COMMAND_FORBIDDEN:
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        if (m_DialogService != null)
                            m_DialogService.ShowInformation(SystemCommandResources.Launching, SystemCommandResources.LaunchingWithErrorCommandForbidden, null);
                    });
                    break;
                    case COMMAND_KO_TRANSMITTER_INHIBITED:
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        if (m_DialogService != null)
                            m_DialogService.ShowInformation(SystemCommandResources.Launching, SystemCommandResources.LaunchingWithErrorTransmitterInhibited, null);
                    });
                    break;
                    default:
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        if (m_DialogService != null)
                            m_DialogService.ShowInformation(SystemCommandResources.Launching, SystemCommandResources.LaunchingWithErrors, null);
                    });
                    break;
                }
            }
            else
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                // A null result carries no StateCommand to inspect, so it gets the same generic
                // message as the default branch.
                if (m_DialogService != null)
                    m_DialogService.ShowInformation(SystemCommandResources.Launching, SystemCommandResources.LaunchingWithErrors, null);
            });
        }

        /// <summary>
        /// Called when the system mode has been changed by a command.
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnModeSystemChanged(SendCommandActionCommunicationBo result)
        {
            // This is the same success rule as the other handlers. Only a reply that passes it can
            // change the stored system mode or zones.
            if (result != null && result.Status == ActionCommunicationStatus.Done && (result.Result == null || (result.Result != null && result.Result.Code == ResultCommunicationCode.Done)) && result.StateCommand == COMMAND_OK)
            {
                // If the current alarm system is not an IAlarmSystemDeviceBo, a successful reply
                // is dropped: nothing is saved, no event is raised and no re-poll is started.
                IAlarmSystemDeviceBo alarmSystemBo = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (alarmSystemBo != null)
                {
                    // The zones are converted first because the mode conversion on the next line
                    // takes them as an input together with the raw Mode text.
                    BinaryZoneContainer activeZones = m_SystemCommandService.ConvertToBinaryZoneContainer(result.Mode, m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo);
                    AlarmSystemSystemMode systemMode = m_SystemCommandService.ConvertToAlarmSystemSystemMode(result.Mode, activeZones, m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo);
                    // This reads the anomaly flag described at SYSTEM_MODE_ANOMALY_LENGTH. A null,
                    // empty or too-short Anomaly counts as no anomaly, so indexing past the end
                    // cannot happen.
                    bool anomaly = (!string.IsNullOrEmpty(result.Anomaly) && result.Anomaly.Length >= SYSTEM_MODE_ANOMALY_LENGTH) ? result.Anomaly[SYSTEM_MODE_ANOMALY_LENGTH - 1] == '1' : false;
                    // The device is saved and the event raised only when the mode or the active
                    // zones differ from what is stored. ActiveZones.Equals decides whether the
                    // zones are the same.
                    if (alarmSystemBo.SystemMode != systemMode || !alarmSystemBo.ActiveZones.Equals(activeZones))
                    {
                        alarmSystemBo.SystemMode = systemMode;
                        alarmSystemBo.ActiveZones = activeZones;
                        // The updated device is saved before SystemModeChanged is raised, so the
                        // new mode is stored before any subscriber is notified.
                        m_ConfigurationService.SaveDeviceInDatabase(alarmSystemBo as DeviceBo);
                        FireSystemModeChanged(result);
                    }
                    else if (anomaly)
                    {
                        // An unchanged mode with the anomaly flag set still notifies subscribers,
                        // but nothing is saved because the stored state already matches.
                        FireSystemModeChanged(result);
                    }

                    // This test reads the mode just stored, or the unchanged one. Any of these
                    // four modes starts another query after the delay.
                    if (alarmSystemBo.SystemMode == AlarmSystemSystemMode.PartialPresenceOn ||
                        alarmSystemBo.SystemMode == AlarmSystemSystemMode.PartialPresenceOff ||
                        alarmSystemBo.SystemMode == AlarmSystemSystemMode.DestructionArmed ||
                        alarmSystemBo.SystemMode == AlarmSystemSystemMode.DestructionArming)
                    {
                        // The sleep runs on a background action so the caller is not blocked.
                        // GetCurrentSystemMode passes its reply back into this method, so polling
                        // repeats about every second while the mode stays in one of the four
                        // states. It stops when the mode leaves them, when a reply fails (which
                        // shows an error dialog), when the link is no longer Connected, or when an
                        // exception is caught.
                        ThreadingHelper.ExecuteAsyncAction(
                            () =>
                            {
                                Thread.Sleep(INTERVAL_REQUEST_CURRENT_SYSTEM_MODE);
                                GetCurrentSystemMode();
                            });
                    }
                }
            }
            else
            {
                DisplayError(result);
            }
        }

        /// <summary>
        /// Queries the current mode synchronously and sends the reply through OnModeSystemChanged.
        /// When the communication state is not Connected it does nothing, which quietly ends a
        /// polling loop.
        /// </summary>
        private void GetCurrentSystemMode()
        {
            try
            {
                if (m_CommunicationService.State == CommunicationState.Connected)
                {
                    SendCommandActionCommunicationBo result = null;

                    // Three known exception types are logged at Debug level and rethrown
                    // unchanged, so the outer handler below can pick a dialog for each.
                    try
                    {
                        result = m_SystemCommandService.GetCurrentModeSystem();
                    }
                    catch (CommunicationRestrictedException ex)
                    {
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        throw;
                    }
                    catch (NotImplementedException ex)
                    {
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        throw;
                    }
                    catch (UnexpectedDisconnectionException ex)
                    {
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        throw;
                    }

                    // The reply takes the same path as a command result, so a successful poll can
                    // update and save the device and schedule the next poll.
                    this.OnModeSystemChanged(result);
                }
            }
            catch (Exception ex)
            {
                // A disconnection, a restricted communication or a NotImplementedException each
                // get their own error dialog, and DisconnectCommunicationCallback is passed as the
                // dialog's callback. Any other exception is logged and treated like a null reply.
                if (ex is UnexpectedDisconnectionException)
                {
                    // The error dialogs are shown on the UI thread because this method can run on
                    // the background action started by OnModeSystemChanged.
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_DialogService.ShowError(SystemCommandResources.Launching, LocalizationStrings.ErrorUnexpectedDisconnection,
                            this.DisconnectCommunicationCallback);
                    });
                }
                else if (ex is CommunicationRestrictedException)
                {
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_DialogService.ShowError(SystemCommandResources.Launching, LocalizationStrings.ErrorCommunicationRestricted,
                            this.DisconnectCommunicationCallback);
                    });
                }
                else if (ex is NotImplementedException)
                {
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_DialogService.ShowError(SystemCommandResources.Launching, LocalizationStrings.ErrorProblemVersion,
                            this.DisconnectCommunicationCallback);
                    });
                }
                else if (!(ex is ThreadAbortException))
                {
                    // Logging and the null-result call both run inside the UI-thread lambda, so
                    // the generic error dialog from DisplayError opens from the UI thread.
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        this.OnModeSystemChanged(null);
                    });
                }
            }
        }

        /// <summary>
        /// Called when [is same local network as igd enabled modem result].
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnIsSameLocalNetworkAsIgdEnabledModemResult(SendCommandActionCommunicationBo result)
        {
            // On success the Mode text is split on '#' and the pieces are passed to subscribers
            // with true. For example, Mode "a#b#c" gives { "a", "b", "c" }, and a Mode with no '#'
            // gives a single-element array holding the whole text.
            if (result != null && result.Status == ActionCommunicationStatus.Done && (result.Result == null || (result.Result != null && result.Result.Code == ResultCommunicationCode.Done)) &&
                result.StateCommand == COMMAND_OK)
            {
                string[] igdEnabledModemValues = result.Mode.Split('#');

                FireIsSameLocalNetworkAsIgdEnabledModemResult(true, igdEnabledModemValues);
            }
            else
            {
                // On failure subscribers get false and an array holding one empty string, so they
                // never receive a null or zero-length array.
                FireIsSameLocalNetworkAsIgdEnabledModemResult(false, new string[] { string.Empty });
            }
        }

        /// <summary>
        /// Gets if same local network as igd enabled modem.
        /// </summary>
        /// <param name="gatewayIpAddress">The gateway ip address.</param>
        /// <param name="upnpPort">The upnp port.</param>
        /// <param name="upnpIgdProfile">The upnp igd profile.</param>
        /// <param name="upnpUrl">The upnp URL.</param>
        public void GetIsSameLocalNetworkAsIgdEnabledModem(string gatewayIpAddress, int upnpPort, int upnpIgdProfile, string upnpUrl)
        {
            // This runs synchronously and reports only through the
            // IsSameLocalNetworkAsIgdEnabledModemResult event. When the state is not Connected, no
            // event is raised at all, so callers can wait for a reply that never comes.
            try
            {
                if (this.m_CommunicationService.State == CommunicationState.Connected)
                {
                    SendCommandActionCommunicationBo result = null;

                    try
                    {
                        // The four arguments go to the system command service unchanged. This
                        // class does not validate them.
                        result = this.m_SystemCommandService.GetIsSameLocalNetworkAsIgdEnabledModem(gatewayIpAddress, upnpPort, upnpIgdProfile, upnpUrl);
                    }
                    catch (CommunicationRestrictedException ex)
                    {
                        // This is the same log-and-rethrow pattern as in GetCurrentSystemMode. It
                        // hands the three known exception types to the outer handler.
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        throw;
                    }
                    catch (NotImplementedException ex)
                    {
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        throw;
                    }
                    catch (UnexpectedDisconnectionException ex)
                    {
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        throw;
                    }

                    // This call runs on the caller's thread, so on this path subscribers are
                    // notified on that thread.
                    this.OnIsSameLocalNetworkAsIgdEnabledModemResult(result);
                }
            }
            catch (Exception ex)
            {
                // The three known exceptions open an error dialog and raise no event, so
                // subscribers hear nothing on these paths.
                if (ex is UnexpectedDisconnectionException)
                {
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_DialogService.ShowError(SystemCommandResources.Launching, LocalizationStrings.ErrorUnexpectedDisconnection,
                            this.DisconnectCommunicationCallback);
                    });
                }
                else if (ex is CommunicationRestrictedException)
                {
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_DialogService.ShowError(SystemCommandResources.Launching, LocalizationStrings.ErrorCommunicationRestricted,
                            this.DisconnectCommunicationCallback);
                    });
                }
                else if (ex is NotImplementedException)
                {
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_DialogService.ShowError(SystemCommandResources.Launching, LocalizationStrings.ErrorProblemVersion,
                            this.DisconnectCommunicationCallback);
                    });
                }
                else if (!(ex is ThreadAbortException))
                {
                    // Any other exception, except a thread abort, raises the event with false
                    // through the null-result path. That call runs inside the UI-thread lambda, so
                    // on this path subscribers are notified on the UI thread.
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        this.OnIsSameLocalNetworkAsIgdEnabledModemResult(null);
                    });
                }
            }
        }

        /// <summary>
        /// Called when [installation device with user parameters video local network address result].
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnInstallationDeviceWithUserParametersVideoLocalNetworkAddressResult(SendCommandActionCommunicationBo result)
        {
            // On success the raw Mode text is passed on as the local network address. It is not
            // split or checked.
            if (result != null && result.Status == ActionCommunicationStatus.Done && (result.Result == null || (result.Result != null && result.Result.Code == ResultCommunicationCode.Done)) &&
                result.StateCommand == COMMAND_OK)
            {
                FireInstallationDeviceWithUserParametersVideoLocalNetworkAddressResult(result.Mode);
            }
            else
            {
                // Any failure is reported as an empty string, so subscribers must treat an empty
                // address as "no result".
                FireInstallationDeviceWithUserParametersVideoLocalNetworkAddressResult(string.Empty);
            }
        }

        /// <summary>
        /// Gets if same local network as installation device with user parameters video local network address.
        /// </summary>
        public void GetInstallationDeviceWithUserParametersVideoLocalNetworkAddress()
        {
            // This has the same structure as GetIsSameLocalNetworkAsIgdEnabledModem. It queries
            // synchronously, reports only through its event, and does nothing when not Connected.
            try
            {
                if (this.m_CommunicationService.State == CommunicationState.Connected)
                {
                    SendCommandActionCommunicationBo result = null;

                    try
                    {
                        // Takes no arguments. What comes back is handled by the result method
                        // above.
                        result = this.m_SystemCommandService.GetInstallationDeviceWithUserParametersVideoLocalNetworkAddress();
                    }
                    catch (CommunicationRestrictedException ex)
                    {
                        // This is the same log-and-rethrow pattern, so the outer handler can map
                        // these three exceptions to dialogs.
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        throw;
                    }
                    catch (NotImplementedException ex)
                    {
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        throw;
                    }
                    catch (UnexpectedDisconnectionException ex)
                    {
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        throw;
                    }

                    // This call runs on the caller's thread, so on this path subscribers are
                    // notified on that thread.
                    this.OnInstallationDeviceWithUserParametersVideoLocalNetworkAddressResult(result);
                }
            }
            catch (Exception ex)
            {
                // Known communication failures show a dialog instead of raising the address event.
                if (ex is UnexpectedDisconnectionException)
                {
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_DialogService.ShowError(SystemCommandResources.Launching, LocalizationStrings.ErrorUnexpectedDisconnection,
                            this.DisconnectCommunicationCallback);
                    });
                }
                else if (ex is CommunicationRestrictedException)
                {
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_DialogService.ShowError(SystemCommandResources.Launching, LocalizationStrings.ErrorCommunicationRestricted,
                            this.DisconnectCommunicationCallback);
                    });
                }
                else if (ex is NotImplementedException)
                {
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_DialogService.ShowError(SystemCommandResources.Launching, LocalizationStrings.ErrorProblemVersion,
                            this.DisconnectCommunicationCallback);
                    });
                }
                else if (!(ex is ThreadAbortException))
                {
                    // For other exceptions, except a thread abort, the empty-address event is
                    // raised from the UI thread after logging.
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        this.m_Logger.Log(ex.Message, Category.Debug, Priority.None);
                        this.OnInstallationDeviceWithUserParametersVideoLocalNetworkAddressResult(null);
                    });
                }
            }
        }

        #endregion

        #region Activation / Desactivation

        /// <summary>
        /// Starts the group run only after the user answers Yes. The reply goes to
        /// OnModeSystemChanged, which can save the new mode and start polling.
        /// </summary>
        public void LaunchGroupsRunCommand(IList<string> groups)
        {
            // The lambda captures the groups list itself, not a copy. Changes the caller makes to
            // the list before the command runs are included in what is sent.
            this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchGroupsRunCommand(groups), this.OnModeSystemChanged);
        }

        /// <summary>
        /// Stop and run are confirmed together with one dialog. Each pair then gets its own
        /// launching view model and dialog, and each reply goes through OnModeSystemChanged on its
        /// own.
        /// </summary>
        public void LaunchGroupsStopAndRunCommands(IList<string> groupsToStop, IList<string> groupsToRun)
        {
            IDictionary<Func<SendCommandActionCommunicationBo>, Action<SendCommandActionCommunicationBo>> actions = new Dictionary<Func<SendCommandActionCommunicationBo>, Action<SendCommandActionCommunicationBo>>();
            // The two lambdas are separate delegate instances, so they are distinct dictionary
            // keys and the second Add does not collide with the first.
            actions.Add(() => this.m_SystemCommandService.LaunchGroupsStopCommand(groupsToStop), this.OnModeSystemChanged);
            actions.Add(() => this.m_SystemCommandService.LaunchGroupsRunCommand(groupsToRun), this.OnModeSystemChanged);

            this.ConfirmLaunchingCommandsWithConfirmation(actions);
        }

        /// <summary>
        /// deviceNumber is sent to the device, while deviceIndex is used only by the result handler
        /// to update the local copy. The dialog uses the inhibition labels instead of the generic
        /// launching ones.
        /// </summary>
        public void LaunchInhibitionCommand(TypeDevice typeDevice, int deviceNumber, int deviceIndex)
        {
            IDictionary<Func<SendCommandActionCommunicationBo>, Action<SendCommandActionCommunicationBo>> actions = new Dictionary<Func<SendCommandActionCommunicationBo>, Action<SendCommandActionCommunicationBo>>();
            // The handler lambda binds isInhibited to true, so a successful reply marks the device
            // at deviceIndex as inhibited.
            actions.Add(() => this.m_SystemCommandService.LaunchInhibitionCommand(typeDevice, deviceNumber),
                (send) => this.OnDeviceStateChanged(send, typeDevice, deviceNumber, deviceIndex, true));
            this.ConfirmLaunchingCommandWithConfirmationAndCustomLabels(SystemCommandResources.LaunchingInhibition, SystemCommandResources.ConfirmLaunchingInhibition, actions);
        }

        /// <summary>
        /// On a successful reply this updates the inhibition flag of the connected device of the
        /// given type at deviceIndex, then saves the alarm system. On a failed reply nothing is
        /// changed, saved or shown, unlike the mode handlers, which call DisplayError.
        /// </summary>
        private void OnDeviceStateChanged(SendCommandActionCommunicationBo commandResult, TypeDevice typeDevice, int deviceNumber, int deviceIndex, bool isInhibited)
        {
            if (commandResult != null && commandResult.Status == ActionCommunicationStatus.Done &&
                       (commandResult.Result == null || (commandResult.Result != null && commandResult.Result.Code == ResultCommunicationCode.Done)) &&
                       commandResult.StateCommand == COMMAND_OK)
            {
                IAlarmSystemDeviceBo alarmSystemBo = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (alarmSystemBo != null)
                {
                    // Only these six TypeDevice values change a flag. Any other value leaves the
                    // device as it is but still reaches the save below.
                    switch (typeDevice)
                    {
                        case TypeDevice.TT:
                        alarmSystemBo.SetConnectedTTInhibitionState(deviceIndex, isInhibited);
                        break;
                        case TypeDevice.Command:
                        alarmSystemBo.SetConnectedCommandInhibitionState(deviceIndex, isInhibited);
                        break;
                        case TypeDevice.Detector:
                        alarmSystemBo.SetConnectedDetectorInhibitionState(deviceIndex, isInhibited);
                        break;
                        case TypeDevice.Inorec:
                        alarmSystemBo.SetConnectedInorecInhibitionState(deviceIndex, isInhibited);
                        break;
                        case TypeDevice.Relay:
                        alarmSystemBo.SetConnectedRelayInhibitionState(deviceIndex, isInhibited);
                        break;
                        case TypeDevice.Alarm:
                        alarmSystemBo.SetConnectedAlarmInhibitionState(deviceIndex, isInhibited);
                        break;
                    }
                }
                // The save is issued once for each successful reply, after the switch, whichever
                // TypeDevice was given.
                m_ConfigurationService.SaveDeviceInDatabase(alarmSystemBo as DeviceBo);
            }
        }

        /// <summary>
        /// This mirrors LaunchInhibitionCommand with the activation labels. Its handler binds
        /// isInhibited to false, so a successful reply clears the inhibition flag at deviceIndex.
        /// </summary>
        public void LaunchActivationCommand(TypeDevice typeDevice, int deviceNumber, int deviceIndex)
        {
            IDictionary<Func<SendCommandActionCommunicationBo>, Action<SendCommandActionCommunicationBo>> actions = new Dictionary<Func<SendCommandActionCommunicationBo>, Action<SendCommandActionCommunicationBo>>();
            actions.Add(() => this.m_SystemCommandService.LaunchActivationCommand(typeDevice, deviceNumber),
                (send) => this.OnDeviceStateChanged(send, typeDevice, deviceNumber, deviceIndex, false));
            this.ConfirmLaunchingCommandWithConfirmationAndCustomLabels(SystemCommandResources.LaunchingActivation, SystemCommandResources.ConfirmLaunchingActivation, actions);
        }

        /// <summary>
        /// The groups list is captured as in LaunchGroupsRunCommand. The reply goes through
        /// OnModeSystemChanged.
        /// </summary>
        public void LaunchGroupsStopCommand(IList<string> groups)
        {
            this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchGroupsStopCommand(groups), this.OnModeSystemChanged);
        }

        /// <summary>
        /// Uses the generic confirmation labels. The reply can change the stored system mode
        /// through OnModeSystemChanged.
        /// </summary>
        public void LaunchPartialRun1Command()
        {
            this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchPartialRun1Command(), this.OnModeSystemChanged);
        }

        /// <summary>
        /// Same flow as LaunchPartialRun1Command, with the second partial command.
        /// </summary>
        public void LaunchPartialRun2Command()
        {
            this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchPartialRun2Command(), this.OnModeSystemChanged);
        }

        /// <summary>
        /// A reply that leaves the system in a partial-presence mode makes OnModeSystemChanged
        /// start polling the current mode.
        /// </summary>
        public void LaunchPresenceRunCommand()
        {
            this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchPresenceRunCommand(), this.OnModeSystemChanged);
        }

        /// <summary>
        /// Same confirm-then-launch flow. The reply goes through OnModeSystemChanged.
        /// </summary>
        public void LaunchStopCommand()
        {
            this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchStopCommand(), this.OnModeSystemChanged);
        }

        /// <summary>
        /// This overload takes no arguments and changes the system mode. The overload further down
        /// drives a relay or light channel instead.
        /// </summary>
        public void LaunchRunCommand()
        {
            this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchRunCommand(), this.OnModeSystemChanged);
        }

        /// <summary>
        /// The device type selects one of two channel tables. CommandReceptor accepts Relay1 to
        /// Relay4 and Light, and Relay accepts only Relay1 and Relay2. Any other combination does
        /// nothing: no dialog and no command. Replies only show success or error, because relay
        /// commands do not change the system mode.
        /// </summary>
        public void LaunchTimerCommand(TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel)
        {
            if (typeCommandDevice == TypeCommandDevice.CommandReceptor)
            {
                switch (typeCommandChannel)
                {
                    case TypeCommandChannel.Relay1:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchTimerReceptorRelay1Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay2:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchTimerReceptorRelay2Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay3:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchTimerReceptorRelay3Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay4:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchTimerReceptorRelay4Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Light:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchTimerReceptorLightCommand(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                }
            }
            // This is a second if rather than an else-if. The device type can equal only one of
            // the two values, so at most one branch runs.
            if (typeCommandDevice == TypeCommandDevice.Relay)
            {
                switch (typeCommandChannel)
                {
                    case TypeCommandChannel.Relay1:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchTimerAlarmSystemRelay1Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay2:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchTimerAlarmSystemRelay2Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                }
            }
        }

        /// <summary>
        /// Has the same channel tables and no-op behaviour for unmatched combinations as
        /// LaunchTimerCommand, but sends the stepping-switch variants.
        /// </summary>
        public void LaunchSteppingSwitchCommand(TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel)
        {
            if (typeCommandDevice == TypeCommandDevice.CommandReceptor)
            {
                switch (typeCommandChannel)
                {
                    case TypeCommandChannel.Relay1:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchSteppingSwitchReceptorRelay1Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay2:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchSteppingSwitchReceptorRelay2Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay3:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchSteppingSwitchReceptorRelay3Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay4:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchSteppingSwitchReceptorRelay4Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Light:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchSteppingSwitchReceptorLightCommand(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                }
            }
            // Only Relay1 and Relay2 exist for this device type. Relay3, Relay4 and Light are
            // ignored here.
            if (typeCommandDevice == TypeCommandDevice.Relay)
            {
                switch (typeCommandChannel)
                {
                    case TypeCommandChannel.Relay1:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchSteppingSwitchAlarmSystemRelay1Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay2:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchSteppingSwitchAlarmSystemRelay2Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                }
            }
        }

        /// <summary>
        /// Has the same channel tables and no-op behaviour as LaunchTimerCommand, sending the pulse
        /// variants.
        /// </summary>
        public void LaunchPulseCommand(TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel)
        {
            if (typeCommandDevice == TypeCommandDevice.CommandReceptor)
            {
                switch (typeCommandChannel)
                {
                    case TypeCommandChannel.Relay1:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchPulseReceptorRelay1Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay2:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchPulseReceptorRelay2Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay3:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchPulseReceptorRelay3Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay4:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchPulseReceptorRelay4Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Light:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchPulseReceptorLightCommand(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                }
            }
            // Only the two alarm-system relay channels are handled for this device type.
            if (typeCommandDevice == TypeCommandDevice.Relay)
            {
                switch (typeCommandChannel)
                {
                    case TypeCommandChannel.Relay1:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchPulseAlarmSystemRelay1Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay2:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchPulseAlarmSystemRelay2Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                }
            }
        }

        /// <summary>
        /// This overload drives a single channel to run. The reply goes through
        /// OnSendCommandWhereModeSystemNotChanged, so it never touches the stored system mode.
        /// </summary>
        public void LaunchRunCommand(TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel)
        {
            if (typeCommandDevice == TypeCommandDevice.CommandReceptor)
            {
                switch (typeCommandChannel)
                {
                    case TypeCommandChannel.Relay1:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchRunReceptorRelay1Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay2:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchRunReceptorRelay2Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay3:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchRunReceptorRelay3Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay4:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchRunReceptorRelay4Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Light:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchRunReceptorLightCommand(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                }
            }
            // Other channels for this device type are silently ignored.
            if (typeCommandDevice == TypeCommandDevice.Relay)
            {
                switch (typeCommandChannel)
                {
                    case TypeCommandChannel.Relay1:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchRunAlarmSystemRelay1Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay2:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchRunAlarmSystemRelay2Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                }
            }
        }

        /// <summary>
        /// Has the same channel tables as the run overload above, sending the stop variants.
        /// Unmatched combinations do nothing.
        /// </summary>
        public void LaunchStopCommand(TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel)
        {
            if (typeCommandDevice == TypeCommandDevice.CommandReceptor)
            {
                switch (typeCommandChannel)
                {
                    case TypeCommandChannel.Relay1:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchStopReceptorRelay1Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay2:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchStopReceptorRelay2Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay3:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchStopReceptorRelay3Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay4:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchStopReceptorRelay4Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Light:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchStopReceptorLightCommand(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                }
            }
            // Only the two alarm-system relay channels are handled for this device type.
            if (typeCommandDevice == TypeCommandDevice.Relay)
            {
                switch (typeCommandChannel)
                {
                    case TypeCommandChannel.Relay1:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchStopAlarmSystemRelay1Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                    case TypeCommandChannel.Relay2:
                    this.ConfirmLaunchingCommandWithConfirmation(() => this.m_SystemCommandService.LaunchStopAlarmSystemRelay2Command(), this.OnSendCommandWhereModeSystemNotChanged);
                    break;
                }
            }
        }

        /// <summary>
        /// Wraps a single command and its handler into a one-entry dictionary and uses the generic
        /// launching caption and confirmation text.
        /// </summary>
        private void ConfirmLaunchingCommandWithConfirmation(Func<SendCommandActionCommunicationBo> actionToDo, Action<SendCommandActionCommunicationBo> callback)
        {
            IDictionary<Func<SendCommandActionCommunicationBo>, Action<SendCommandActionCommunicationBo>> actions = new Dictionary<Func<SendCommandActionCommunicationBo>, Action<SendCommandActionCommunicationBo>>();
            actions.Add(actionToDo, callback);
            this.ConfirmLaunchingCommandWithConfirmationAndCustomLabels(SystemCommandResources.Launching, SystemCommandResources.ConfirmLaunching, actions);
        }

        /// <summary>
        /// Uses the generic labels for a group of commands that are confirmed with one dialog.
        /// </summary>
        private void ConfirmLaunchingCommandsWithConfirmation(IDictionary<Func<SendCommandActionCommunicationBo>, Action<SendCommandActionCommunicationBo>> actionsToDoAndCallbacks)
        {
            this.ConfirmLaunchingCommandWithConfirmationAndCustomLabels(SystemCommandResources.Launching, SystemCommandResources.ConfirmLaunching, actionsToDoAndCallbacks);
        }

        /// <summary>
        /// All launch paths end here. Nothing is sent until the user answers Yes. The communication
        /// state is read when the answer arrives, not when the request is made. Connecting or
        /// Connected lets the commands go ahead, and any other state drops them silently.
        /// </summary>
        private void ConfirmLaunchingCommandWithConfirmationAndCustomLabels(string caption, string content, IDictionary<Func<SendCommandActionCommunicationBo>, Action<SendCommandActionCommunicationBo>> actionsToDoAndCallbacks)
        {
            this.m_DialogService.ShowYesNo(caption, content, (CustomDialogResult customDialogButton) =>
            {
                // Any answer other than Yes, such as No or closing the dialog, discards the
                // request.
                if (customDialogButton == CustomDialogResult.Yes)
                {
                    if (this.m_CommunicationService.State == CommunicationState.Connecting ||
                        this.m_CommunicationService.State == CommunicationState.Connected)
                    {
                        // Each entry gets its own view model and dialog, so a two-command request
                        // opens two launching dialogs.
                        foreach (KeyValuePair<Func<SendCommandActionCommunicationBo>, Action<SendCommandActionCommunicationBo>> action in actionsToDoAndCallbacks)
                        {
                            CreateSystemCommandLaunchingViewModel(action.Key, action.Value);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Resolves a new launching view model from the container. ParameterOverride matches
        /// constructor parameters by name, so "actionToDo" and "callback" must stay equal to the
        /// view model's parameter names. A null command becomes a delegate returning null, and a
        /// null handler becomes a no-op.
        /// </summary>
        private void CreateSystemCommandLaunchingViewModel(Func<SendCommandActionCommunicationBo> actionToDo, Action<SendCommandActionCommunicationBo> callback)
        {
            SystemCommandLaunchingViewModel systemCommandLaunchingViewModel = this.m_Container.Resolve<SystemCommandLaunchingViewModel>(new ParameterOverride("actionToDo", actionToDo == null ? new Func<SendCommandActionCommunicationBo>(() => null) : actionToDo), new ParameterOverride("callback", callback == null ? new Action<SendCommandActionCommunicationBo>((SendCommandActionCommunicationBo sendCommandActionCommunicationBo) => { }) : callback));
            // The launching view is shown by name on the UI thread with this view model as its
            // data. The close callback runs Cleanup and clears the local variable.
            ThreadingHelper.ExecuteOnUiThread(() => this.m_DialogService.ShowModuleDialog(SystemCommandResources.Launching, "SystemCommandLaunchingView",
                (CustomDialogResult customDialogResult) =>
                {
                    // Clearing the captured variable after Cleanup means a second invocation of
                    // the close callback finds null and does not clean up twice.
                    if (systemCommandLaunchingViewModel != null)
                    {
                        systemCommandLaunchingViewModel.Cleanup();
                        systemCommandLaunchingViewModel = null;
                    }
                }, systemCommandLaunchingViewModel));
        }
        #endregion

        #region Events

        /// <summary>
        /// Event raised when mode system changed.
        /// </summary>
        public event Action<SendCommandActionCommunicationBo> SystemModeChanged;

        /// <summary>
        /// Event raised when igd enabled modem result.
        /// </summary>
        public event Action<bool, string[]> IsSameLocalNetworkAsIgdEnabledModemResult;

        /// <summary>
        /// Event raised when installation device with user parameters video local network address result.
        /// </summary>
        public event Action<string> InstallationDeviceWithUserParametersVideoLocalNetworkAddressResult;

        #endregion

        /// <summary>
        /// Fires the system mode changed.
        /// </summary>
        /// <param name="action">The action.</param>
        private void FireSystemModeChanged(SendCommandActionCommunicationBo action)
        {
            // Subscribers run synchronously on the thread that called OnModeSystemChanged. That is
            // the caller's thread, the background polling action, or the UI thread on the
            // null-result error path.
            if (this.SystemModeChanged != null)
            {
                this.SystemModeChanged(action);
            }
        }

        /// <summary>
        /// Fires the is same local network as igd enabled modem result.
        /// </summary>
        /// <param name="isSameLocalNetworkAsIgdEnabledModem">if set to <c>true</c> [is same local network as igd enabled modem].</param>
        /// <param name="igdEnabledModemValues">The igd enabled modem values.</param>
        private void FireIsSameLocalNetworkAsIgdEnabledModemResult(bool isSameLocalNetworkAsIgdEnabledModem, string[] igdEnabledModemValues)
        {
            // Raised only when at least one handler is attached. A result with no subscribers is
            // dropped.
            if (this.IsSameLocalNetworkAsIgdEnabledModemResult != null)
            {
                this.IsSameLocalNetworkAsIgdEnabledModemResult(isSameLocalNetworkAsIgdEnabledModem, igdEnabledModemValues);
            }
        }

        /// <summary>
        /// Fires the installation device with user parameters video local network address result.
        /// </summary>
        /// <param name="localNetworkAddress">The local network address.</param>
        private void FireInstallationDeviceWithUserParametersVideoLocalNetworkAddressResult(string localNetworkAddress)
        {
            // Subscribers get the address text, or an empty string on failure.
            if (this.InstallationDeviceWithUserParametersVideoLocalNetworkAddressResult != null)
            {
                this.InstallationDeviceWithUserParametersVideoLocalNetworkAddressResult(localNetworkAddress);
            }
        }

        #region IDisposable members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization is needed because all the cleanup happens in Dispose(bool).
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and optionally managed resources.
        /// </summary>
        /// <param name="disposing">Flag indicating whether managed resources must be released.</param>
        private void Dispose(bool disposing)
        {
            // Check if the instance has not already been disposed
            if (!this.m_Disposed)
            {
                // The event subscription is the only resource this class releases.
                if (disposing) // Release managed resources
                {
                    if (this.m_SendInhibitionCommandEventToken != null)
                    {
                        // After this, SendInhibitionCommandEvent no longer reaches
                        // OnRequestSendInhibitionCommandReceived on this instance.
                        this.m_EventAggregator.GetEvent<SendInhibitionCommandEvent>().Unsubscribe(this.m_SendInhibitionCommandEventToken);
                    }
                }
            }

            // Once the flag is set, later Dispose calls skip the unsubscribe.
            this.m_Disposed = true;
        }

        

        #endregion
    }
}
