using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.Installations.ViewModels
{
    /// <summary>
    /// View model for the installation connection view
    /// </summary>
    public class InstallationConnectionViewModel : BrarorenViewModelBase
    {
        #region Constants

        /// <summary>
        /// Mask for the connection serial number
        /// </summary>
        private const Char MASK_SERIAL_NUMBER = 'X';

        /// <summary>
        /// Default length serial number
        /// </summary>
        private const Int32 SERIALNUMBER_LENGTH = 14;

        #endregion

        #region Fields

        /// <summary>
        /// Copy of serial number currently saved for the selected installation
        /// </summary>
        private string m_SerialNumberCopy;

        /// <summary>
        /// Selected installation
        /// </summary>
        private InstallationBo m_InstallationSelected;

        /// <summary>
        /// To save the access code
        /// </summary>
        private string m_AccessCode;

        /// <summary>
        /// Cancel command
        /// </summary>
        private DelegateCommand m_CancelCommand;

        /// <summary>
        /// Validation command
        /// </summary>
        private DelegateCommand m_ValidationCommand;

        /// <summary>
        /// Cancel command for loading
        /// </summary>
        private DelegateCommand m_CancelLoadingCommand;

        /// <summary>
        /// Command for loading
        /// </summary>
        private DelegateCommand m_LoadingCommand;

        /// <summary>
        /// To save the information message
        /// </summary>
        private string m_InformationMessage;

        /// <summary>
        /// Connection service
        /// </summary>
        private IConnectionService m_ConnectionService;

        /// <summary>
        /// Configuration service
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Installation service
        /// </summary>
        private IInstallationService m_InstallationService;

        /// <summary>
        /// Device service
        /// </summary>
        private IDeviceService m_DeviceService;

        /// <summary>
        /// Thread to simulate the connect
        /// </summary>
        private Thread m_ConnectionSimulationThread;

        /// <summary>
        /// Thread to simulate the loading
        /// </summary>
        private Thread m_LoadingSimulationThread;

        /// <summary>
        /// Result of the connection simulation
        /// </summary>
        private IList<CommunicationSession> m_connectionSimulationResult;

        /// <summary>
        /// IsSerialNumberPlugConnectVisible property data.
        /// </summary>
        private Boolean m_IsSerialNumberPlugConnectVisible;

        /// <summary>
        /// SerialNumber property data.
        /// </summary>
        private String m_SerialNumber;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationConnectionViewModel"/> class
        /// </summary>
        /// <param name="connectionService"> Injected service for the connection</param>
        /// <param name="installationService">Installation service</param>
        /// <param name="configurationService">Configuration service</param>
        /// <param name="deviceService">Device service</param>
        public InstallationConnectionViewModel(IConnectionService connectionService, IInstallationService installationService, IConfigurationService configurationService, IDeviceService deviceService)
        {
            if (connectionService == null)
            {
                String messageException = this.GetType().Name + " - Constructor - The parameter 'connectionService' is null.";
                this.Logger.Log(messageException, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);

                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null"); // On remonte une exception
            }

            if (deviceService == null)
            {
                String messageException = this.GetType().Name + " - Constructor - The parameter 'deviceService' is null.";
                this.Logger.Log(messageException, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);

                throw new ArgumentNullException("deviceService", "The parameter 'deviceService' is null"); // On remonte une exception
            }

            if (installationService == null)
            {
                String messageException = this.GetType().Name + " - Constructor - The parameter 'installationService' is null.";
                this.Logger.Log(messageException, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);

                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null"); // On remonte une exception
            }

            if (configurationService == null)
            {
                String messageException = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                this.Logger.Log(messageException, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);

                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null"); // On remonte une exception
            }

            // Save other parameters
            this.m_DeviceService = deviceService;
            this.m_InstallationService = installationService;
            this.m_ConnectionService = connectionService;
            this.m_ConfigurationService = configurationService;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or thet the serial number for plug connect
        /// </summary>
        public String SerialNumber
        {
            get
            {
                return this.m_SerialNumber;
            }

            set
            {
                if (m_SerialNumber != value)
                {
                    m_SerialNumber = value;
                    this.RaisePropertyChanged(() => this.SerialNumber);
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsSerialNumberPlugConnectVisible 
        /// Boolean for visibility of serial number for plug connect
        /// </summary>
        public Boolean IsSerialNumberPlugConnectVisible
        {
            get
            {
                return this.m_IsSerialNumberPlugConnectVisible;
            }

            set
            {
                if (this.m_IsSerialNumberPlugConnectVisible != value)
                {
                    this.m_IsSerialNumberPlugConnectVisible = value;
                    this.RaisePropertyChanged(() => this.IsSerialNumberPlugConnectVisible);
                }
            }
        }

        /// <summary>
        /// Gets the cancel command
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                return this.m_CancelCommand ?? (this.m_CancelCommand = new DelegateCommand(this.CancelConnection));
            }
        }

        /// <summary>
        /// Gets the validation command
        /// </summary>
        public DelegateCommand ValidationCommand
        {
            get
            {
                return this.m_ValidationCommand ?? (this.m_ValidationCommand = new DelegateCommand(this.ValidateConnection));
            }
        }

        /// <summary>
        /// Gets the cancel command for loading
        /// </summary>
        public DelegateCommand CancelLoadingCommand
        {
            get
            {
                return this.m_CancelLoadingCommand ?? (this.m_CancelLoadingCommand = new DelegateCommand(this.CancelLoadingConnection));
            }
        }

        /// <summary>
        /// Gets the command for loading
        /// </summary>
        public DelegateCommand LoadingCommand
        {
            get
            {
                return this.m_LoadingCommand ?? (this.m_LoadingCommand = new DelegateCommand(this.DownloadLoadingData));
            }
        }

        /// <summary>
        /// Gets the installation name
        /// </summary>
        public String InstallationName
        {
            get
            {
                if (m_InstallationSelected != null)
                {
                    return this.m_InstallationSelected.Name;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the access code
        /// </summary>
        public String AccessCode
        {
            get
            {
                if (m_AccessCode == null && m_InstallationSelected != null && m_InstallationSelected.DisplayAccessCode == true)
                {
                    this.m_AccessCode = m_InstallationSelected.AccessCode;
                }

                return this.m_AccessCode;
            }

            set
            {
                if (m_InstallationSelected != null && m_InstallationSelected.AccessCode != value)
                {
                    this.m_AccessCode = value;
                    this.m_InstallationSelected.AccessCode = value;
                    this.RaisePropertyChanged(() => this.AccessCode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value that indicates whether the code access is saved
        /// </summary>
        public Boolean IsAccessCodeSaved
        {
            get
            {
                if (m_InstallationSelected != null && m_InstallationSelected.DisplayAccessCode == true)
                {
                    return true;
                }

                return false;
            }

            set
            {
                if (m_InstallationSelected != null && m_InstallationSelected.DisplayAccessCode != value)
                {
                    this.m_InstallationSelected.DisplayAccessCode = value;
                    this.RaisePropertyChanged(() => this.IsAccessCodeSaved);
                }
            }
        }

        /// <summary>
        /// Gets or sets the information message to display
        /// </summary>
        public String InformationMessage
        {
            get
            {
                return this.m_InformationMessage;
            }

            set
            {
                if (this.m_InformationMessage != value)
                {
                    this.m_InformationMessage = value;
                    this.RaisePropertyChanged(() => this.InformationMessage);
                    this.RaisePropertyChanged(() => this.HasError);
                }
            }
        }

        /// <summary>
        /// Gets a boolean to get information message is null or empty
        /// </summary>
        public Boolean HasError
        {
            get
            {
                if ((this.InformationMessage == null) || (this.InformationMessage.Length == 0))
                {
                    return false;
                }

                return true;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Cancels the loading connection
        /// </summary>
        private void CancelLoadingConnection()
        {
            this.Logger.Log("Cancels the loading connection", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            if (this.m_ConnectionSimulationThread != null && this.m_ConnectionSimulationThread.IsAlive)
            {
                // The connect thread is waited for rather than aborted, so the service's Connect
                // call is never interrupted. Only the load thread is aborted.
                this.m_ConnectionSimulationThread.Join();
            }

            if (this.m_LoadingSimulationThread != null && this.m_LoadingSimulationThread.IsAlive)
            {
                this.m_LoadingSimulationThread.Abort();
            }

            // Close communication session if the cancel is called
            this.m_connectionSimulationResult = null;
            // Clear the result before disconnecting so nothing left over is read as an open
            // session.
            Disconnect(CustomDialogResult.Ok);

            this.IsBusy = false;
        }

        /// <summary>
        /// Cancels the connection
        /// </summary>
        private void CancelConnection()
        {
            this.Logger.Log("Cancels the connection", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
            Disconnect(CustomDialogResult.Ok);
            this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Cancel);

            // Only for plug connections, offer read-only consultation after the dialog is closed.
            if (this.IsSerialNumberPlugConnectVisible == true)
            {
                // Affichage de la popup pour demander l'autorisation de naviguer pour la consultation d'une configuration depuis une installation
                DialogService.ShowOkCancel(LocalizationStrings.UnableToConnect, LocalizationStrings.AskForConsultationInstallation, this.OnNavigationToConsultationChoose);
            }
        }

        /// <summary>
        /// Disconnect for bad Maintenance mode
        /// </summary>
        /// <param name="result">Result of the value OK of the popup to disconnect</param>
        private void Disconnect(CustomDialogResult result)
        {
            try
            {
                // Only OK or Yes disconnect. This overload is also the callback of the retry
                // Yes/No dialog, so answering No ends the retries.
                if (result == CustomDialogResult.Ok || result == CustomDialogResult.Yes)
                {
                    this.m_ConnectionService.Disconnect();
                }
            }
            catch (DisconnectionFailedException)
            {
                // Affiche la popup que l'on a pas pu se déconnecter de l'installation
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId);
                    // On a disconnection failure the user is asked again, and Yes calls this
                    // method once more. The loop lasts as long as the disconnect keeps failing and
                    // the user keeps answering Yes.
                    this.DialogService.ShowYesNo(LocalizationStrings.InstallationDisconnection, LocalizationStrings.ErrorDisconnection, this.Disconnect);
                });
            }
            catch (NotImplementedException)
            {
                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId);
                    this.DialogService.ShowError(LocalizationStrings.InstallationDisconnection, LocalizationStrings.ErrorProblemVersion, null);
                });
            }
        }

        /// <summary>
        /// Close the connection if it's not down when the user choose to close the popup
        /// </summary>
        public override void PopupClosing()
        {
            // Closing the popup during a load cancels it, so the worker threads and the open
            // session do not outlive the dialog.
            if (this.IsBusy)
            {
                this.CancelLoadingConnection();
            }
        }

        /// <summary>
        /// Validates the connection
        /// </summary>
        private void ValidateConnection()
        {
            this.Logger.Log("Validates the connection", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            Boolean isValidAccessCode = false;
            Boolean isValidSerialNumber = false;

            // Check if serial number is ok
            if (this.IsSerialNumberPlugConnectVisible == true)
            {
                isValidSerialNumber = this.CheckSerialNumber();
            }
            else
            {
                isValidSerialNumber = true;
            }

            // An empty or null access code is rejected without asking the service.
            if (this.m_InstallationService != null && !String.IsNullOrEmpty(this.AccessCode))
            {
                isValidAccessCode = this.m_InstallationService.IsValidAccessCode(this.AccessCode);
            }

            // Loading starts only once both checks pass. If the serial number fails, that message
            // is shown first and the access code message is not shown.
            if (isValidSerialNumber == true && isValidAccessCode == true)
            {
                StartLoading();
                this.InformationMessage = String.Empty;
                return;
            }

            // Verify if serial number is OK
            if (!isValidSerialNumber)
            {
                this.InformationMessage = LocalizationStrings.InvalidSerialNumber;
                return;
            }

            // Verify if access code is OK
            if (!isValidAccessCode)
            {
                this.InformationMessage = LocalizationStrings.InvalidAccessCode;
            }
        }

        /// <summary>
        /// Starts the loading
        /// </summary>
        private void StartLoading()
        {
            this.Logger.Log("Starts the loading", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            // IsBusy only switches the view to its loading state. The threads are started later by
            // LoadingCommand.
            this.IsBusy = true;
        }

        /// <summary>
        /// Saves the installation and downloads data
        /// </summary>
        private void DownloadAndSaveConfiguration()
        {
            // Everything in ThreadingHelper.ExecuteOnUiThread method since we are in another thread
            try
            {
                this.Logger.Log("Saves the installation and download data", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

                IList<CommunicationSession> resultConnect = null;
                bool isGood = true;
                string messageError = string.Empty;

                try
                {
                    resultConnect = this.LoadConfigurationWithConnection();
                    // The load counts as good if any one channel is open. A null result means no
                    // connection was attempted, and the error dialog then falls back to the
                    // connect-or-plug message.
                    isGood = resultConnect != null && resultConnect.Any(x => x.IsOpen);

                    // Channel messages are built only when there are sessions to describe. With a
                    // null result messageError stays empty and LoadingFinishedWithErrors picks its
                    // default text.
                    if (isGood == false && resultConnect != null)
                    {
                        // Get all error messages
                        messageError = this.GetMessageError(resultConnect);
                    }
                }
                catch (NoCurrentAlarmSystemException)
                {
                    this.Logger.Log("No current alarm system exception occurs in the method DownloadAndSaveConfiguration", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low);
                    isGood = false;
                    messageError = LocalizationStrings.NoCurrentAlarmSystem;
                }
                catch (SystemNotCompatibleException)
                {
                    this.Logger.Log("A system not compatible exception occurs in the method DownloadAndSaveConfiguration", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low);
                    isGood = false;
                    messageError = LocalizationStrings.SystemNotCompatible;
                }
                catch (DeviceServiceException)
                {
                    this.Logger.Log("A device service exception occurs in the method DownloadAndSaveConfiguration", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low);
                    // No specific message is set here, so the error dialog shows the generic
                    // connect-or-plug text.
                    isGood = false;
                }
                catch (ExistingLocalSerialNumberException)
                {
                    this.Logger.Log("A existing installation service exception occurs in the method DownloadAndSaveConfiguration", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low);
                    isGood = false;

                    // Get the installation already configured
                    IList<InstallationBo> listInstallation = this.m_InstallationService.FindByLocalSerialNumbers(new List<string> { this.m_ConfigurationService.GetSerialNumberUsed(this.m_InstallationSelected.LocalSerialNumber) });
                    if (listInstallation != null && listInstallation.Count > 0)
                    {
                        InstallationBo installationGood = listInstallation.FirstOrDefault();
                        if (installationGood != null)
                        {
                            // Message error for the serial number already used
                            messageError = string.Format(CultureInfo.CurrentCulture, LocalizationStrings.ExistingLocalSerialNumber, installationGood.Name, this.m_ConfigurationService.GetSerialNumberDisplayed(installationGood.LocalSerialNumber));
                        }
                    }

                    // Is serial number is not saved if connect not valid
                    this.m_InstallationSelected.RemoteSerialNumber = string.IsNullOrEmpty(this.m_SerialNumberCopy) ? string.Empty : this.m_SerialNumberCopy;
                    this.m_InstallationService.Set(this.m_InstallationSelected);

                    // Remove the generate device if no save is valid
                    this.m_DeviceService.Remove(this.m_ConfigurationService.CurrentAlarmSystem);
                }

                // Cleared before the end is posted: the dialog closed while still busy would cancel and disconnect.
                this.IsBusy = false;

                if (!isGood)
                {
                    // Opens file and displays error dialog
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        // This runs on the worker thread, so the result is marshalled to the
                        // dispatcher. If there is no application or dispatcher, no result dialog
                        // or navigation happens.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)delegate()
                        {
                            this.LoadingFinishedWithErrors(messageError);
                        });
                    }
                }
                else
                {
                    // Opens file and displays loading dialog
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)delegate()
                        {
                            this.LoadingFinished();
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // CancelLoadingConnection and Cleanup abort this thread, so a ThreadAbortException
                // is expected and is not reported. Any other exception is rethrown on the UI
                // thread after closing the view, so it is not swallowed on the worker.
                if (ex is ThreadAbortException == false)
                {
                    base.ExecuteOnUiThread(
                        () =>
                        {
                            this.CloseView();
                            throw ex;
                        },
                        true);
                }
            }
        }

        /// <summary>
        /// Downloads loading data
        /// </summary>
        private void DownloadLoadingData()
        {
            this.Logger.Log("Downloads the installation data", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            // Connection runs on a worker thread that copies the UI cultures, so localized strings
            // and formatting on the worker match the UI.
            this.m_ConnectionSimulationThread = new Thread(new ThreadStart(this.ConnectToInstallation)) { Name = "Worker Connect To Installation" };
            this.m_ConnectionSimulationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            this.m_ConnectionSimulationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            this.m_ConnectionSimulationThread.Start();
        }

        /// <summary>
        /// Loading is finished
        /// </summary>
        private void LoadingFinished()
        {
            // Save access code upon loading and save only if this is a plugconnect
            if (this.IsSerialNumberPlugConnectVisible == true)
            {
                this.m_InstallationService.Set(this.m_InstallationSelected);
            }

            this.Logger.Log("Loading finished", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
            this.NavigateToConfigurationView();
            this.CloseView();
        }

        /// <summary>
        /// Loading is finished with errors
        /// </summary>
        /// <param name="messageError">Message errors of the connection</param>
        private void LoadingFinishedWithErrors(string messageError)
        {
            this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId);
            Disconnect(CustomDialogResult.Ok);
            // An empty message, as happens after a device service error or a null result, falls
            // back to the connect-or-plug text.
            string messageGood = string.IsNullOrEmpty(messageError) ? LocalizationStrings.ConnectToInternetOrPlugDongle : messageError;
            this.DialogService.ShowError(LocalizationStrings.ConnectToInstallation, messageGood, this.OnClosePopupErrorsConnection);

            this.IsBusy = false;
        }

        /// <summary>
        /// Gets the communication session type
        /// </summary>
        /// <param name="session">Current communication session</param>
        /// <returns>Communication session type</returns>
        private string GetCommunicationSessionType(CommunicationSession session)
        {
            if (session != null)
            {
                switch (session.Type)
                {
                    case CommunicationType.Dongle:
                        return LocalizationStrings.ByDongle;

                    case CommunicationType.WebService:
                        return LocalizationStrings.ByWebService;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the message for errors
        /// </summary>
        /// <param name="sessions">Sessions to get</param>
        /// <returns>Message errors</returns>
        private string GetMessageError(IList<CommunicationSession> sessions)
        {
            StringBuilder message = new StringBuilder();
            // A null or empty list gives only the connect-or-plug line.
            if (sessions == null || sessions.Any() == false)
            {
                message.AppendLine(LocalizationStrings.ConnectToInternetOrPlugDongle);
            }
            else
            {
                message.AppendLine(LocalizationStrings.UnableToConnect + " :");
                message.AppendLine(string.Empty);

                foreach (var session in sessions)
                {
                    // To add intend since we are in mode line...
                    message.Append("• ");

                    switch (session.Code)
                    {
                        case CommunicationSessionCode.IncorrectCode:
                            message.AppendLine((sessions.Count > 1 ? " " + this.GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.IncorrectCode);
                            break;
                        case CommunicationSessionCode.ConnectionAlreadyOpened:
                            message.AppendLine((sessions.Count > 1 ? " " + this.GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ConnectionAlreadyOpened);
                            break;
                        case CommunicationSessionCode.BadAccessMode:
                            message.AppendLine((sessions.Count > 1 ? " " + this.GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.BadAccessMode);
                            break;
                        case CommunicationSessionCode.InvalidSerialNumber:
                            message.AppendLine((sessions.Count > 1 ? " " + this.GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.BadOrUnknowSerialNumber);
                            break;
                        case CommunicationSessionCode.ProblemVersion:
                            message.AppendLine((sessions.Count > 1 ? " " + this.GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ErrorProblemVersion);
                            break;
                        case CommunicationSessionCode.ErrorConnection:
                            message.AppendLine((sessions.Count > 1 ? " " + this.GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ErrorConnection);
                            break;
                        case CommunicationSessionCode.TTDisconnected:
                            message.AppendLine((sessions.Count > 1 ? " " + this.GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ErrorTTDisconnected);
                            break;
                        case CommunicationSessionCode.ConnectionNotAllowed:
                            message.AppendLine((sessions.Count > 1 ? " " + this.GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ConnectionNotAllowed);
                            break;
                        case CommunicationSessionCode.OutOfReach:
                            message.AppendLine((sessions.Count > 1 ? " " + this.GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.OutOfReach);
                            break;
                        // Unlisted codes are reported as a generic connection error.
                        default:
                            message.AppendLine((sessions.Count > 1 ? " " + this.GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ErrorConnection);
                            break;
                    }

                    if (sessions.Count > 1)
                    {
                        message.AppendLine(string.Empty);
                    }
                }
            }

            return message.ToString();
        }

        /// <summary>
        /// Handles the navigation to consultation view
        /// </summary>
        /// <param name="result">Result of popup ok cancel</param>
        private void OnClosePopupErrorsConnection(CustomDialogResult result)
        {
            if (this.IsSerialNumberPlugConnectVisible == true)
            {
                // Affichage de la popup pour demander l'autorisation de naviguer pour la consultation d'une configuration depuis une installation
                this.DialogService.ShowOkCancel(LocalizationStrings.UnableToConnect, LocalizationStrings.AskForConsultationInstallation, this.OnNavigationToConsultationChoose);
                return;
            }

            // If this is not a plug connection, the dialog is reopened with the serial number
            // field shown, so the user can retry by plug connection.
            string navigationUri = string.Format(CultureInfo.CurrentCulture, "InstallationConnectionView?installationid={0}&iserialnumbervisible={1}", this.m_InstallationSelected.Id, true);
            this.DialogService.ShowModuleDialog(LocalizationStrings.ConnectToInstallation, navigationUri, null);
        }

        /// <summary>
        /// Handles the navigation to consultation view
        /// </summary>
        /// <param name="result">Result of popup ok cancel</param>
        private void OnNavigationToConsultationChoose(CustomDialogResult result)
        {
            if (result == CustomDialogResult.Ok)
            {
                this.NavigateToInstallationConsultation();
            }
        }

        /// <summary>
        /// Navigates to the consultation view
        /// </summary>
        private void NavigateToInstallationConsultation()
        {
            bool isGood = true;
            string messageError = null;
            try
            {
                // Charge la configuration de l'installation
                this.m_ConfigurationService.ConsultConfiguration(this.m_InstallationSelected);
            }
            catch (NoCurrentAlarmSystemException)
            {
                this.Logger.Log("No current alarm system exception occurs in the method NavigateToInstallationConsultation", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low);
                isGood = false;
                messageError = LocalizationStrings.NoCurrentAlarmSystem;
            }
            catch (SystemNotCompatibleException)
            {
                this.Logger.Log("A system not compatible exception occurs in the method NavigateToInstallationConsultation", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low);
                isGood = false;
                messageError = LocalizationStrings.SystemNotCompatible;
            }

            if (!isGood)
            {
                // Opens file and displays loading dialog
                if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                {
                    System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)delegate()
                    {
                        this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId);

                        if (!string.IsNullOrEmpty(messageError))
                        {
                            this.DialogService.ShowError(LocalizationStrings.ConsultToInstallation, messageError, null);
                        }
                    });
                }
            }
            else
            {
                // Opens file and displays loading dialog
                if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                {
                    // On success this reuses LoadingFinished, which saves a plug-connect
                    // installation and navigates to the configuration view.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)this.LoadingFinished);
                }
            }
        }

        /// <summary>
        /// Navigates to the configuration view
        /// </summary>
        private void NavigateToConfigurationView()
        {
            this.Logger.Log("Navigates to configuration view", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            // Créer l'url de navigation
            string navigationUri = string.Format(CultureInfo.CurrentCulture, "ConfigurationManagerView?installationid={0}", this.m_InstallationSelected.Id);

            // Navigue vers la région
            this.SendRelativeNavigationRequest("MainRegion", navigationUri);
        }

        /// <summary>
        /// Check serial number
        /// </summary>
        /// <returns>Boolean if serial number is correct</returns>
        private Boolean CheckSerialNumber()
        {
            if (this.IsSerialNumberPlugConnectVisible)
            {
                // The serial number must be exactly SERIALNUMBER_LENGTH (14) characters. No other
                // format check is made here.
                if (String.IsNullOrEmpty(this.SerialNumber) || this.SerialNumber.Length != SERIALNUMBER_LENGTH)
                {
                    return false;
                }
            }

            return true;
        }

        #region Thread methods

        /// <summary>
        /// Connect to the installation in thread
        /// </summary>
        private void ConnectToInstallation()
        {
            this.m_connectionSimulationResult = null;

            this.Logger.Log("Connects to the installation", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

            // Connecte se connecter à l'installation
            if (this.m_ConnectionService != null && this.m_InstallationSelected != null)
            {
                try
                {
                    // The typed serial number is written into the installation before connecting.
                    // If the connection fails because the number is already in use,
                    // DownloadAndSaveConfiguration puts back the copy saved on navigation.
                    if (IsSerialNumberPlugConnectVisible == true)
                    {
                        m_InstallationSelected.RemoteSerialNumber = SerialNumber;
                    }

                    this.m_connectionSimulationResult = this.m_ConnectionService.Connect(this.m_InstallationSelected);
                }
                catch (ConnectionServiceException)
                {
                    this.Logger.Log("A Connection Service Exception occurs in the method ConnectToInstallation", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low);
                    // A service exception becomes a single closed session with ErrorConnection,
                    // so the load step reports it as a normal connect failure.
                    this.m_connectionSimulationResult = new List<CommunicationSession>
                    {
                        new CommunicationSession(false, CommunicationType.None, CommunicationSessionCode.ErrorConnection)
                    };
                }
            }

            // The load thread is started from the connect thread only after Connect has returned
            // or failed, so DownloadAndSaveConfiguration always sees the final
            // m_connectionSimulationResult. It starts even when no installation or service is set;
            // the result then stays null and the load reports the generic connect-or-plug message.
            this.m_LoadingSimulationThread = new Thread(new ThreadStart(this.DownloadAndSaveConfiguration)) { Name = "Worker Download and Save Configuration" };
            this.m_LoadingSimulationThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            this.m_LoadingSimulationThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            this.m_LoadingSimulationThread.Start();
        }

        #endregion

        #region Tests

        /// <summary>
        /// Load configuration with connection
        /// </summary>
        /// <returns>Connection sessions</returns>
        private IList<CommunicationSession> LoadConfigurationWithConnection()
        {
            // Configuration is loaded only when at least one channel opened. If nothing opened,
            // the connect result is returned unchanged so each channel's failure code can still be
            // reported.
            if (this.m_connectionSimulationResult != null && this.m_connectionSimulationResult.Any(s => s.IsOpen))
            {
                // Load configuration
                try
                {
                    this.m_ConfigurationService.LoadConfiguration();
                }
                catch (ConfigurationServiceException)
                {
                    // A load failure is turned into a single closed session with ErrorConnection
                    // on the service's current channel type, so the caller treats it the same as a
                    // failed connection.
                    this.m_connectionSimulationResult = new List<CommunicationSession> { new CommunicationSession(false, this.m_ConnectionService.Type, CommunicationSessionCode.ErrorConnection) };
                }
                catch (ArgumentException)
                {
                    this.m_connectionSimulationResult = new List<CommunicationSession> { new CommunicationSession(false, this.m_ConnectionService.Type, CommunicationSessionCode.ErrorConnection) };
                }
            }

            return this.m_connectionSimulationResult;
        }

        #endregion

        /// <summary>
        /// Closes the view
        /// </summary>
        private void CloseView()
        {
            this.Logger.Log("Cancels the CloseView", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
            this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId);
        }

        /// <summary>
        /// Called when navigated to this view model
        /// </summary>
        /// <param name="navigationContext">Navigation context</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext != null)
            {
                Guid installationId;
                // An id that is missing or cannot be parsed gives Guid.Empty, and that id is then
                // looked up.
                Guid.TryParse(navigationContext.Parameters["installationid"], out installationId);

                var serialNumber = true;
                // The default of true is overwritten by TryParse. A missing or invalid value gives
                // false, so the serial number field is then hidden.
                Boolean.TryParse(navigationContext.Parameters["iserialnumbervisible"], out serialNumber);
                IsSerialNumberPlugConnectVisible = serialNumber;

                // Retrieve selected installation from id
                m_InstallationSelected = this.m_InstallationService.FindByIds(new List<Guid> { installationId }).FirstOrDefault();

                // For SerialNumber with plugconnect
                if (IsSerialNumberPlugConnectVisible == true
                    && m_InstallationSelected != null
                    && m_InstallationSelected.RemoteSerialNumber != null)
                {

                    // A stored number starting with the mask character is not shown as a prefilled
                    // value.
                    if (!m_InstallationSelected.RemoteSerialNumber.StartsWith(MASK_SERIAL_NUMBER.ToString(CultureInfo.InvariantCulture)))
                    {
                        SerialNumber = m_InstallationSelected.RemoteSerialNumber;
                    }
                }
                // Copy the serial number for plugconnect - This copy is used if a connect is not valide to not save the serial number enter by the user
                if (m_InstallationSelected != null && IsSerialNumberPlugConnectVisible == true)
                {
                    // Keep the saved number so a failed connection can restore it. See
                    // DownloadAndSaveConfiguration.
                    m_SerialNumberCopy = m_InstallationSelected.RemoteSerialNumber;
                }
            }
        }

        /// <summary>
        /// Free all the specific object value,
        /// to perfom by the child class
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // Stop des threads de connexion
            if (this.m_ConnectionSimulationThread != null && this.m_ConnectionSimulationThread.IsAlive)
            {
                // Same order as in CancelLoadingConnection: wait for the connect thread, which
                // starts the load thread, then abort the load thread.
                this.m_ConnectionSimulationThread.Join();
            }

            this.m_ConnectionSimulationThread = null;

            // Stop des threads de chargement
            if (this.m_LoadingSimulationThread != null && this.m_LoadingSimulationThread.IsAlive)
            {
                this.m_LoadingSimulationThread.Abort();
            }

            this.m_LoadingSimulationThread = null;

            // Reinit des données
            this.m_connectionSimulationResult = null;
            if (this.m_InstallationService != null)
            {
                // This view model disposes the installation service it was given and then drops
                // its references to the services.
                this.m_InstallationService.Dispose();
            }

            this.m_InstallationService = null;
            this.m_ConnectionService = null;
        }
        #endregion
    }
}
