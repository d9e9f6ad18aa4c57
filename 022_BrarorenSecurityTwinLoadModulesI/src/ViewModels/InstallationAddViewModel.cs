/*
 * Runs the dialog that adds an installation, either locally (the serial number comes from
 * navigation and the connection goes through a dongle) or remotely (the user types the serial
 * number and the connection goes through a web service). Validating the name, serial number and
 * access code writes the first failure into InformationMessage. Loading runs on two worker threads
 * in sequence. The first creates the InstallationBo and opens the connection, storing the session
 * and any duplicate-serial exception in fields, then starts the second. The second loads the
 * configuration and posts either success (publish event, navigate, close) or failure (disconnect,
 * remove installation, show error) to the UI dispatcher, while cancelling or closing when busy
 * waits for the first thread and aborts the second.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using System.Threading;
using System.Text;
using System.Windows;

namespace Braroren.Security.TwinLoad.Modules.Installations.ViewModels
{
    /// <summary>
    /// The UI thread and both workers share state through the fields below: the workers write the
    /// saved installation, the session and the stored exception, and the UI callbacks and cancel
    /// path read and clear them.
    /// </summary>
    public class InstallationAddViewModel : BrarorenViewModelBase
    {
        private DelegateCommand m_CancelAddCommand;
        private DelegateCommand m_ValidationCommand;
        private DelegateCommand m_CancelLoadingCommand;
        private DelegateCommand m_LoadingCommand;
        private string m_InstallationName;
        private string m_SerialNumber;
        private string m_AccessCode;
        private bool m_IsAccessCodeSaved;
        private string m_InformationMessage;
        private IConnectionService m_ConnectionService;
        private IConfigurationService m_ConfigurationService;
        private IAlarmSystemDiscoveredService m_AlarmSystemDiscoveredService;
        private IInstallationService m_InstallationService;
        /// <summary>
        /// Created on the connection thread, so it stays null until a load starts; success reads
        /// its Id, while failure or cancel removes it from the installation service and cancel sets
        /// it back to null.
        /// </summary>
        private InstallationBo m_InstallationSaved;
        /// <summary>
        /// Runs ConnectToInstallation and, as its last step, starts the loading thread, so once it
        /// has ended the loading thread field is already assigned.
        /// </summary>
        private Thread m_ConnectionSimulationThread;
        private Thread m_LoadingSimulationThread;
        /// <summary>
        /// Session returned by the connection attempt, or a closed ErrorConnection session built
        /// when it fails; the loading thread reads it and may replace it when the configuration
        /// load fails.
        /// </summary>
        private CommunicationSession m_connectionSimulationResult;
        /// <summary>
        /// Carries a duplicate-serial failure from the connection thread to the loading thread,
        /// which rethrows it so it is reported with the existing installation's name.
        /// </summary>
        private ExistingLocalSerialNumberException m_ExistingLocalSerialNumberException;
        /// <summary>
        /// Only used to build the local default name, for example "Installation" + " " + the
        /// partial value.
        /// </summary>
        private string m_PartialLocalSerialNumber;
        private bool m_IsLocalAdding;

        #region Properties

        #region Commands Properties

        /// <summary>
        /// Commands are created on first read and then cached; they are built without a can-execute
        /// check, so they can always run.
        /// </summary>
        public DelegateCommand CancelAddCommand
        {
            get
            {
                return m_CancelAddCommand ?? (m_CancelAddCommand = new DelegateCommand(CancelAddInstallation));
            }
        }

        public DelegateCommand ValidationCommand
        {
            get
            {
                return m_ValidationCommand ?? (m_ValidationCommand = new DelegateCommand(ValidateInstallation));
            }
        }

        public DelegateCommand CancelLoadingCommand
        {
            get
            {
                return m_CancelLoadingCommand ?? (m_CancelLoadingCommand = new DelegateCommand(CancelLoading));
            }
        }

        public DelegateCommand LoadingCommand
        {
            get
            {
                return m_LoadingCommand ?? (m_LoadingCommand = new DelegateCommand(DownloadInstallationData));
            }
        }

        #endregion Commands Properties

        #region String Properties

        /// <summary>
        /// True whenever InformationMessage is non-null and non-empty, so any message set by a
        /// check counts as an error.
        /// </summary>
        public bool HasError
        {
            get
            {
                return !(string.IsNullOrEmpty(InformationMessage) || InformationMessage.Length == 0);
            }
        }

        public string InstallationName
        {
            get
            {
                return m_InstallationName;
            }
            set
            {
                if (m_InstallationName != value)
                {
                    m_InstallationName = value;
                    RaisePropertyChanged(() => InstallationName);
                }
            }
        }

        /// <summary>
        /// Set by OnNavigatedTo after the local or distant initialization. It chooses Dongle or
        /// WebService in ConnectToInstallation and lets CheckSerialNumber skip the empty-serial
        /// check.
        /// </summary>
        public bool IsLocalAdding
        {
            get
            {
                return m_IsLocalAdding;
            }
            set
            {
                if (m_IsLocalAdding != value)
                {
                    m_IsLocalAdding = value;
                    RaisePropertyChanged(() => IsLocalAdding);
                }
            }
        }

        public string SerialNumber
        {
            get
            {
                return m_SerialNumber;
            }
            set
            {
                if (m_SerialNumber != value)
                {
                    m_SerialNumber = value;
                    RaisePropertyChanged(() => SerialNumber);
                }
            }
        }

        public string AccessCode
        {
            get
            {
                return m_AccessCode;
            }
            set
            {
                if (m_AccessCode != value)
                {
                    m_AccessCode = value;
                    RaisePropertyChanged(() => AccessCode);
                }
            }
        }

        public bool IsAccessCodeSaved
        {
            get
            {
                return m_IsAccessCodeSaved;
            }
            set
            {
                if (m_IsAccessCodeSaved != value)
                {
                    m_IsAccessCodeSaved = value;
                    RaisePropertyChanged(() => IsAccessCodeSaved);
                }
            }
        }

        /// <summary>
        /// The setter also raises a change for HasError, because HasError is computed from this
        /// value and has no backing field of its own.
        /// </summary>
        public string InformationMessage
        {
            get
            {
                return m_InformationMessage;
            }
            set
            {
                if (m_InformationMessage != value)
                {
                    m_InformationMessage = value;
                    RaisePropertyChanged(() => InformationMessage);
                    RaisePropertyChanged(() => HasError);
                }
            }
        }

        #endregion String Properties

        #endregion

        /// <summary>
        /// Initializes aq new instance of the
        /// <see cref="InstallationAddViewModel" /> class.
        /// </summary>
        /// <param name="alarmSystemDiscoveredService"></param>
        /// <param name="installationService"></param>
        /// <param name="connectionService"></param>
        /// <param name="configurationService"></param>
        public InstallationAddViewModel(IAlarmSystemDiscoveredService alarmSystemDiscoveredService, IInstallationService installationService, IConnectionService connectionService, IConfigurationService configurationService)
        {
            // The services are checked in the order connection, discovered, installation,
            // configuration, so when several are null only the first in that order is logged and
            // reported.
            if (connectionService == null)
            {
                string msgException = GetType().Name + " - Constructor - The parameter 'connectionService' is null.";
                Logger.Log(msgException, Category.Exception, Priority.None);
                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
            }

            if (alarmSystemDiscoveredService == null)
            {
                string msgException = GetType().Name + " - Constructor - The parameter 'alarmSystemDiscoveredService' is null.";
                Logger.Log(msgException, Category.Exception, Priority.None);
                throw new ArgumentNullException("alarmSystemDiscoveredService", "The parameter 'alarmSystemDiscoveredService' is null");
            }

            if (installationService == null)
            {
                string msgException = GetType().Name + " - Constructor - The parameter 'installationService' is null.";
                Logger.Log(msgException, Category.Exception, Priority.None);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }

            if (configurationService == null)
            {
                string msgException = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(msgException, Category.Exception, Priority.None);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            // Cleanup later disposes the discovered-service and installation-service references
            // and nulls them, so the instance must not be used after Cleanup.
            m_AlarmSystemDiscoveredService = alarmSystemDiscoveredService;
            m_InstallationService = installationService;
            m_ConnectionService = connectionService;
            m_ConfigurationService = configurationService;
        }

        #region Menu Command Methods
        /// <summary>
        /// Waits for the connection thread instead of aborting it, so the connection attempt and
        /// the start of the loading thread both finish first. Only then can the loading thread
        /// field be checked and that thread aborted. This blocks the calling thread until the
        /// connection call returns.
        /// </summary>
        private void CancelLoading()
        {
            Logger.Log("Downloading data cancel by user", Category.Info, Priority.Low);

            if (m_ConnectionSimulationThread != null && m_ConnectionSimulationThread.IsAlive)
            {
                // We wait until the thread ends
                m_ConnectionSimulationThread.Join();
            }

            // The abort raises ThreadAbortException inside DownloadAndSaveConfiguration, whose
            // outer catch skips the UI error path for that exception type.
            if (m_LoadingSimulationThread != null && m_LoadingSimulationThread.IsAlive)
            {
                // The thread being treated, it is stopped
                m_LoadingSimulationThread.Abort();
            }

            // Dropping the session here leaves no open-session result behind from the cancelled
            // run.
            m_connectionSimulationResult = null;

            // A disconnection to the last connection made
            Disconnect(CustomDialogResult.Ok);

            // The installation was created before the connection attempt, so it is removed here to
            // leave no partial record once loading is cancelled.
            if (m_InstallationSaved != null)
            {
                // Removing the installation added of data base
                m_InstallationService.Remove(m_InstallationSaved);
                m_InstallationSaved = null;
            }

            IsBusy = false;

            // After a cancel the access-code-saved flag is set back to true, whatever the user had
            // chosen.
            IsAccessCodeSaved = true;
        }

        /// <summary>
        /// Popup closing OnClosing methode.
        /// </summary>
        public override void PopupClosing()
        {
            // Closing the popup while a load runs goes through the full cancel path.
            // DownloadAndSaveConfiguration clears IsBusy before posting its result so a close
            // after that point does not cancel again.
            if (IsBusy)
            {
                CancelLoading();
            }
        }

        /// <summary>
        /// Builds the local default name from the localized installation word, a space and the
        /// partial serial number read during navigation.
        /// </summary>
        private void SetLocalDefaultName()
        {
            StringBuilder sbLocalName = new StringBuilder();
            sbLocalName.Append(LocalizationStrings.Installation);
            sbLocalName.Append(" ");
            sbLocalName.Append(m_PartialLocalSerialNumber);
            InstallationName = sbLocalName.ToString();
        }

        private void SetDistantDefaultName()
        {
            StringBuilder sbLocalName = new StringBuilder();
            sbLocalName.Append(LocalizationStrings.Installation);
            sbLocalName.Append(" ");
            // StringBuilder.Append(object) formats the date with the current culture, so the
            // default distant name depends on the UI culture and changes with each call.
            sbLocalName.Append(DateTime.Now);
            InstallationName = sbLocalName.ToString();
        }

        /// <summary>
        /// Cancels the add installation.
        /// </summary>
        private void CancelAddInstallation()
        {
            CloseView();
        }

        /// <summary>
        /// Closes the add installation view.
        /// </summary>
        private void CloseView()
        {
            // Closes the dialog
            DialogService.CloseDialogByModuleViewModelId(UniqueId);
        }

        /// <summary>
        /// Validates the add installation.
        /// </summary>
        private void ValidateInstallation()
        {
            // The checks short-circuit and each one overwrites InformationMessage. Only the first
            // failure's message is kept; for example, an empty name shows NameMustNotBeEmpty and
            // the serial number and access code are not checked.
            if (CheckInstallationName()
                    && CheckSerialNumber()
                    && CheckAccessCode())
            {
                // Starts the loading of data
                StartLoading();

                // Erase informations message
                InformationMessage = string.Empty;
            }
        }

        private bool CheckInstallationName()
        {
            if(string.IsNullOrEmpty(InstallationName))
            {
                InformationMessage = LocalizationStrings.NameMustNotBeEmpty;
                return false;
            }
            InformationMessage = string.Empty;
            return true;
        }

        private bool CheckAccessCode()
        {
            // Null or empty codes are rejected before the service is called, so IsValidAccessCode
            // is never called with an empty value.
            if (string.IsNullOrEmpty(AccessCode)
                    || !m_AlarmSystemDiscoveredService.IsValidAccessCode(AccessCode))
            {
                InformationMessage = LocalizationStrings.InvalidAccessCode;
                return false;
            }
            InformationMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// A local add takes its serial number from navigation, so an empty serial number is only
        /// rejected for a distant add.
        /// </summary>
        private bool CheckSerialNumber()
        {
            // Check serial number if it is distant
            if(!IsLocalAdding && string.IsNullOrEmpty(SerialNumber))
            {
                InformationMessage = LocalizationStrings.InvalidSerialNumber;
                return false;
            }
            InformationMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Only logs and sets IsBusy; no worker is started here. The connection thread is started
        /// by DownloadInstallationData through LoadingCommand.
        /// </summary>
        private void StartLoading()
        {
            Logger.Log("Downloading data started by user", Category.Info, Priority.Low);
            IsBusy = true;
        }

        /// <summary>
        /// Returns an empty string for a null session or an unmapped code.
        /// LoadingFinishedWithErrors then replaces an empty message with the connect-or-plug-dongle
        /// text.
        /// </summary>
        private string GetMessageError(CommunicationSession session)
        {
            StringBuilder sbMessage = new StringBuilder();
            if (session != null)
            {
                sbMessage.AppendLine(LocalizationStrings.CantAddInstallation + " :");
                sbMessage.AppendLine(string.Empty);
                sbMessage.Append("• ");
                // For example, IncorrectCode gives the cannot-add line followed by " :", a blank
                // line, then a bullet and the incorrect-code text, each ending with a line break.
                switch (session.Code)
                {
                    case CommunicationSessionCode.IncorrectCode:
                        sbMessage.AppendLine(LocalizationStrings.IncorrectCode);
                        break;
                    case CommunicationSessionCode.ConnectionAlreadyOpened:
                        sbMessage.AppendLine(LocalizationStrings.ConnectionAlreadyOpened);
                        break;
                    case CommunicationSessionCode.BadAccessMode:
                        sbMessage.AppendLine(LocalizationStrings.BadAccessMode);
                        break;
                    case CommunicationSessionCode.InvalidSerialNumber:
                        sbMessage.AppendLine(LocalizationStrings.BadOrUnknowSerialNumber);
                        break;
                    case CommunicationSessionCode.ProblemVersion:
                        sbMessage.AppendLine(LocalizationStrings.ErrorProblemVersion);
                        break;
                    case CommunicationSessionCode.ErrorConnection:
                        sbMessage.AppendLine(LocalizationStrings.ErrorConnection);
                        break;
                    case CommunicationSessionCode.TTDisconnected:
                        sbMessage.AppendLine(LocalizationStrings.ErrorTTDisconnected);
                        break;
                    case CommunicationSessionCode.ConnectionNotAllowed:
                        sbMessage.AppendLine(LocalizationStrings.ConnectionNotAllowed);
                        break;
                    case CommunicationSessionCode.OutOfReach:
                        sbMessage.AppendLine(LocalizationStrings.OutOfReach);
                        break;
                    default:
                        // Replacing the builder drops the heading and bullet already appended, so
                        // unmapped codes yield an empty string rather than a bare heading.
                        sbMessage = new StringBuilder();
                        break;
                }
            }

            return sbMessage.ToString();
        }

        /// <summary>
        /// Saves the installation data and download new data.
        /// </summary>
        private void DownloadAndSaveConfiguration()
        {
            // Runs on the loading worker thread. It turns the session or a known exception into a
            // flag and a message, then hands off to the UI thread through the dispatcher.
            try
            {
                Logger.Log("Saves the installation and download data", Category.Info, Priority.Low);
                // Overwritten on every path below: true only when a non-null, open session comes
                // back.
                bool haveChildInstallations = true;
                string messageError = string.Empty;
                try
                {
                    // Loads the configuration with the connection
                    CommunicationSession session = LoadConfigurationWithConnection();
                    
                    // The Communication succeeds
                    haveChildInstallations = (session != null && session.IsOpen);

                    // The Communication don't succeed
                    if (!haveChildInstallations && session != null)
                    {
                        // A null session skips this and leaves the message empty, so the user sees
                        // the generic connect-or-plug-dongle text.
                        messageError = GetMessageError(session);
                    }
                }
                catch (NoCurrentAlarmSystemException)
                {
                    Logger.Log("No current alarm system exception occurs in the method DownloadAndSaveConfiguration", Category.Exception, Priority.Low);
                    haveChildInstallations = false;
                    messageError = LocalizationStrings.NoCurrentAlarmSystem;
                }
                catch (SystemNotCompatibleException)
                {
                    Logger.Log("A system not compatible exception occurs in the method DownloadAndSaveConfiguration", Category.Exception, Priority.Low);
                    haveChildInstallations = false;
                    messageError = LocalizationStrings.SystemNotCompatible;
                }
                catch (ExistingLocalSerialNumberException)
                {

                    Logger.Log("A existing installation service exception occurs in the method DownloadAndSaveConfiguration", Category.Exception, Priority.Low);
                    haveChildInstallations = false;
                    // Looks up the installation that already uses this serial number, converting
                    // the saved installation's serial through GetSerialNumberUsed. If no
                    // installation is found, the message stays empty and the generic text is
                    // shown.
                    IList<InstallationBo> installationAlreadyExisting = m_InstallationService.FindByLocalSerialNumbers(new List<string> { m_ConfigurationService.GetSerialNumberUsed(m_InstallationSaved.LocalSerialNumber) });
                    if (installationAlreadyExisting != null && installationAlreadyExisting.Count > 0)
                    {
                        InstallationBo installation = installationAlreadyExisting.FirstOrDefault();
                        if (installation != null)
                        {
                            // The message is formatted with the existing installation's name and
                            // its display form of the serial number.
                            messageError = string.Format(CultureInfo.CurrentCulture, LocalizationStrings.ExistingLocalSerialNumber, installation.Name, m_ConfigurationService.GetSerialNumberDisplayed(installation.LocalSerialNumber));
                        }
                    }
                }
                catch (ConnectionServiceException)
                {
                    // This handler and the memory-area handler leave messageError empty, so both
                    // failures end with the generic fallback message.
                    Logger.Log("A Connection Service Exception occurs in the method DownloadAndSaveConfiguration", Category.Exception, Priority.Low);
                    haveChildInstallations = false;
                }
                catch (Business.Services.ServicesContract.Exception.MemoryAreaException me)
                {
                    Logger.Log("A memory area Exception occurs in the method DownloadAndSaveConfiguration : " + me.Message, Category.Exception, Priority.Low);
                    haveChildInstallations = false;
                }

                // Cleared before the end is posted: the dialog closed while still busy would cancel and disconnect.
                IsBusy = false;

                // BeginInvoke queues the handler on the UI thread without waiting, so this worker
                // ends right after posting.
                if (!haveChildInstallations)
                {
                    // With no application or dispatcher, neither handler is queued, so the view
                    // stays open and the saved installation is not removed.
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() => LoadingFinishedWithErrors(messageError)));
                    }
                }
                else
                {
                    if (Application.Current != null && Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() => LoadingFinished()));
                    }
                }
            }
            catch (Exception ex)
            {
                // if the cancel button is pressed, ThreadAbortException is thrown and we just want to cancel the thread
                // but in the other case, we execute on the UI thread
                if (!(ex is ThreadAbortException))
                {
                    // Any other exception closes the dialog and is thrown again from the UI
                    // thread, so it surfaces there instead of on the worker.
                    ExecuteOnUiThread(() =>
                    {
                        CloseView();
                        throw ex;
                    }, true);
                }
            }
        }

        /// <summary>
        /// Starts only the connection thread; the loading thread is started later from inside
        /// ConnectToInstallation.
        /// </summary>
        private void DownloadInstallationData()
        {
            Logger.Log("Downloads the installation data", Category.Info, Priority.Low);

            // The connection to the TwinTouch
            m_ConnectionSimulationThread = new Thread(ConnectToInstallation)
            {
                Name = "Worker Connect To Installation"
            };

            // Changes the thread's culture to current culture
            m_ConnectionSimulationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;

            // Changes the thread's culture ui to current culture
            m_ConnectionSimulationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            // Both workers copy the UI thread's culture and UI culture so that formatting and
            // localized text built on them, such as error messages and default names, match the
            // dialog.
            m_ConnectionSimulationThread.Start();
        }

        /// <summary>
        /// Runs on the UI thread after a successful load. It needs m_InstallationSaved to still be
        /// set so its Id can be published and used for navigation.
        /// </summary>
        private void LoadingFinished()
        {
            // Send event loading finished
            EventAggregator.GetEvent<InstallationAddedEvent>().Publish(m_InstallationSaved.Id);

            // Navigation on configuration manager view
            NavigateToConfigurationView(m_InstallationSaved.Id);

            // Close the view
            CloseView();
        }

        private void NavigateToConfigurationView(Guid installationId)
        {
            // For example, an Id of 1b4e...-... gives
            // "ConfigurationManagerView?installationid=1b4e...-...", sent as a relative request to
            // "MainRegion".
            string uri = string.Format(CultureInfo.CurrentCulture, "ConfigurationManagerView?installationid={0}", installationId);
            SendRelativeNavigationRequest("MainRegion", uri);
        }

        /// <summary>
        /// Runs on the UI thread after a failed load. It undoes the run in order: disconnect,
        /// remove the saved installation, close the dialog, then report the error.
        /// </summary>
        private void LoadingFinishedWithErrors(string messageError)
        {
            // Disconnection to the TT
            Disconnect(CustomDialogResult.Ok);

            // Supress the installation
            m_InstallationService.Remove(m_InstallationSaved);

            // Removing the views
            DialogService.CloseDialogByModuleViewModelId(UniqueId);

            string message;
            // An empty message comes from a null session, an unmapped session code, a service or
            // memory-area exception, or a duplicate with no match found.
            if (string.IsNullOrEmpty(messageError))
            {
               message = LocalizationStrings.ConnectToInternetOrPlugDongle;
            }
            else
            {
                message = messageError;
            }

            DialogService.ShowError(LocalizationStrings.AddInstallation, message, null);
            // IsBusy was already cleared on the worker; it is cleared again here once the error
            // has been shown.
            IsBusy = false;
        }

        /// <summary>
        /// Disconnects the specified result.
        /// </summary>
        /// <param name="result">The result.</param>
        private void Disconnect(CustomDialogResult result)
        {
            try
            {
                // Only Ok and Yes disconnect. Other results do nothing, which lets this method
                // double as the callback for the yes/no retry dialog below.
                if (result == CustomDialogResult.Ok || result == CustomDialogResult.Yes)
                {
                    m_ConnectionService.Disconnect();
                }
            }
            catch (DisconnectionFailedException)
            {
                // A failed disconnect closes this dialog and asks the user, passing this method as
                // the callback so the answer comes back here and only Ok or Yes tries again.
                ThreadingHelper.ExecuteOnUiThread(() =>
                                                      {
                                                          DialogService.CloseDialogByModuleViewModelId(UniqueId);
                                                          DialogService.ShowYesNo(LocalizationStrings.InstallationDisconnection, LocalizationStrings.ErrorDisconnection, Disconnect);
                                                      });
            }
            catch (NotImplementedException)
            {
                // A NotImplementedException from the connection service closes the dialog and is
                // reported with the version-problem message.
                ThreadingHelper.ExecuteOnUiThread(() =>
                                                      {
                                                          DialogService.CloseDialogByModuleViewModelId(UniqueId);
                                                          DialogService.ShowError(LocalizationStrings.InstallationDisconnection, LocalizationStrings.ErrorProblemVersion, null);
                                                      });
            }
        }

        /// <summary>
        /// Connects to add installation.
        /// </summary>
        private void ConnectToInstallation()
        {
            // Reset result for safety
            m_connectionSimulationResult = null;
            m_ExistingLocalSerialNumberException = null;

            Logger.Log("Connects to the installation", Category.Info, Priority.Low);

            // creates an installation save for get a Id
            m_InstallationSaved = new InstallationBo(InstallationName, IsLocalAdding ? m_ConfigurationService.GetSerialNumberUsed(SerialNumber) : SerialNumber, AccessCode, IsAccessCodeSaved);

            // Creates the connection
            if (m_ConnectionService != null)
            {
               // A null connection service skips the attempt, leaving the session null, and the
               // loading step then reports the generic error.
               try
                {
                    // Launch a native procedure
                    if (IsLocalAdding)
                    {
                        // Local adds connect through the dongle with the serial number converted
                        // by GetSerialNumberUsed; distant adds use the web service with the serial
                        // number exactly as typed.
                        m_connectionSimulationResult = m_ConnectionService.ConnectToNewInstallation(m_InstallationSaved, CommunicationType.Dongle);
                    }
                    else
                    {
                        m_connectionSimulationResult = m_ConnectionService.ConnectToNewInstallation(m_InstallationSaved, CommunicationType.WebService);
                    }
                }
                catch (ConnectionServiceException connectionServiceException)
                {
                    Logger.Log("A Connection Service Exception occurs in the method ConnectToInstallation", Category.Exception, Priority.Low);
                    // A service failure becomes a closed session with code ErrorConnection, so the loading
                    // step reports it like any other refused connection; a serial number already used is
                    // kept for the loading step, which reports it by name.
                    m_connectionSimulationResult = new CommunicationSession(false, CommunicationType.None, CommunicationSessionCode.ErrorConnection);
                    m_ExistingLocalSerialNumberException = connectionServiceException.InnerException as ExistingLocalSerialNumberException;
                }
            }

            // loading thread initialisation
            m_LoadingSimulationThread = new Thread(DownloadAndSaveConfiguration)
            {
                Name = "Worker Download and Save Configuration"
            };

            // Changes the thread's culture to current culture
            m_LoadingSimulationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;

            // Changes the thread's culture ui to current culture
            m_LoadingSimulationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            // The loading thread is started even when the connection failed, so the failure is
            // always reported through DownloadAndSaveConfiguration.
            m_LoadingSimulationThread.Start();
        }

        /// <summary>
        /// Loads the configuration with connection with the TwinCenter.
        /// </summary>
        private CommunicationSession LoadConfigurationWithConnection()
        {
            // Rethrowing here lets the duplicate-serial handler in DownloadAndSaveConfiguration
            // report it, instead of the ErrorConnection session built for it.
            if (m_ExistingLocalSerialNumberException != null)
            {
                throw m_ExistingLocalSerialNumberException;
            }

            // If the connection succeeds, Lauch the configuration loading
            if (m_connectionSimulationResult != null && m_connectionSimulationResult.IsOpen)
            {
                // The configuration is loaded only when the connection thread left an open
                // session; a null or closed session is returned unchanged.
                try
                {
                    // Loads the configuration
                    m_ConfigurationService.LoadConfiguration();
                }
                catch (ConfigurationServiceException)
                {
                    // Updates Connection simulation result
                    m_connectionSimulationResult = new CommunicationSession(false, m_connectionSimulationResult.Type, CommunicationSessionCode.ErrorConnection);
                }
                catch (ArgumentNullException)
                {
                    // Updates Connection simulation result
                    m_connectionSimulationResult = new CommunicationSession(false, m_connectionSimulationResult.Type, CommunicationSessionCode.ErrorConnection);
                }
                catch (ArgumentException)
                {
                    // Updates Connection simulation result
                    m_connectionSimulationResult = new CommunicationSession(false, m_connectionSimulationResult.Type, CommunicationSessionCode.ErrorConnection);
                }
            }
            // Exceptions other than the three caught above, such as NoCurrentAlarmSystemException,
            // propagate to the caller's handlers instead of updating the session.
            return m_connectionSimulationResult;
        }

        #endregion
        #region Navigation Methods

        /// <summary>
        /// Called when window is navigated to.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A null context leaves every field unchanged, so no default name or access code is
            // set.
            if (navigationContext != null)
            {
                
                bool isLocal;
                // A missing or unreadable "islocal" value makes TryParse return false, so the
                // dialog starts in distant mode; the comparison ignores case, so "True" and "true"
                // both select local.
                bool.TryParse(navigationContext.Parameters["islocal"], out isLocal);
                if (isLocal)
                {
                    LocalInitialization(navigationContext);
                }
                else
                {
                    DistantInitialization();
                }

                // Set after initialization, so the default name and access code are already filled
                // in when IsLocalAdding changes.
                IsLocalAdding = isLocal;
            }
        }

        private void DistantInitialization()
        {
            SetDistantDefaultName();
            AccessCode = string.Empty;
        }
        private void LocalInitialization(NavigationContext navigationContext)
        {

            // The serial number, the partial serial number and the default name all come from
            // navigation parameters; the access code is always reset to empty for a new add.
            SerialNumber = navigationContext.Parameters["localserialnumber"];
            m_PartialLocalSerialNumber = navigationContext.Parameters["partiallocalserialnumber"];
            SetLocalDefaultName();
            AccessCode = string.Empty;
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public override void Cleanup()
        {
            // Uses the same order as CancelLoading: wait for the connection thread, which may
            // start the loading thread, then abort the loading thread.
            base.Cleanup();

            // Wait for the simulation thread
            if (m_ConnectionSimulationThread != null && m_ConnectionSimulationThread.IsAlive)
            {
                m_ConnectionSimulationThread.Join();
            }

            m_ConnectionSimulationThread = null;

            // Abort the loading simulation
            if (m_LoadingSimulationThread != null && m_LoadingSimulationThread.IsAlive)
            {
                m_LoadingSimulationThread.Abort();
            }

            m_LoadingSimulationThread = null;

            m_connectionSimulationResult = null;

            // The discovered service and installation service are disposed here. The connection
            // service reference is only dropped and the configuration service reference is kept.
            if (m_AlarmSystemDiscoveredService != null)
            {
                m_AlarmSystemDiscoveredService.Dispose();
            }

            m_AlarmSystemDiscoveredService = null;

            if (m_InstallationService != null)
            {
                m_InstallationService.Dispose();
            }

            m_InstallationService = null;

            m_ConnectionService = null;
        }

        #endregion
    }
}
