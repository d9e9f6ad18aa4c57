/*
 * Refreshes an installation's configuration by connecting to it and loading its data on two worker
 * threads, then either navigates to the configuration view or reports the failure. OnNavigatedTo
 * picks the installation and marks the view busy. LoadingCommand starts a connection thread, which
 * waits for the connection service to be disconnected, connects, and then starts a second thread
 * that loads the configuration and judges the outcome. The two threads share the session list
 * field. The outcome is posted to the WPF dispatcher, where LoadingFinished or
 * LoadingFinishedWithErrors runs; a failure can lead to a retry dialog with a serial number field
 * or to a read-only consultation. Cancelling, closing the popup while busy and Cleanup all join
 * the connection thread before aborting the loading thread.
 */
namespace Braroren.Security.TwinLoad.Modules.Installations.ViewModels
{
	#region Namespace

	using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
	using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
	using Braroren.Security.TwinLoad.Core.ViewModels.Common;
	using Braroren.Security.TwinLoad.Helpers.Threading;
	using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
	using Braroren.Security.TwinLoad.Localization;
	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Prism.Logging;
	using Microsoft.Practices.Prism.Regions;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Text;
	using System.Threading;
	#endregion

	/// <summary>View Model of the Refresh Configuration Screen.</summary>
	public class InstallationRefreshViewModel : BrarorenViewModelBase
	{
		#region Constants and Fields

		/// <summary>Mask for serial number.</summary>
		private const Char MASK_SERIAL_NUMBER = 'X';

		/// <summary>Indicates serial number copy.</summary>
		private string m_SerialNumberCopy;

		/// <summary>Installation selected.</summary>
		private InstallationBo m_InstallationSelected;

		/// <summary>Cancel loading command.</summary>
		private DelegateCommand m_CancelLoadingCommand;

		/// <summary>Loading command.</summary>
		private DelegateCommand m_LoadingCommand;

		/// <summary>Information message.</summary>
		private string m_InformationMessage;

		/// <summary>Connect to installation service.</summary>
		private IConnectionService m_ConnectionService;

		/// <summary>Configuration Management service.</summary>
		private IConfigurationService m_ConfigurationService;

		/// <summary>Installation management service.</summary>
		private IInstallationService m_InstallationService;

		/// <summary>Device Service.</summary>
		private IDeviceService m_DeviceService;

		/// <summary>Connection Simulation Thread.</summary>
		private Thread m_ConnectionSimulationThread;

		/// <summary>Loading Simulation Thread.</summary>
		private Thread m_LoadingSimulationThread;

		/// <summary>Store result of connection.</summary>
		private IList<CommunicationSession> m_connectionSimulationResult;

		/// <summary>Indicates if the textbox serial number is visible.</summary>
		private bool m_IsSerialNumberPlugConnectVisible;

		/// <summary>Used to store serial number .</summary>
		private string m_SerialNumber;

		#endregion

		#region Constructor

		/// <summary>Initializes a new instance of the InstallationRefreshViewModel class.</summary>
		/// <param name="connectionService">The connection service that will be used.</param>
		/// <param name="installationService">The installation service that will be used.</param>
		/// <param name="configurationService">The configuration service that will be used.</param>
		/// <param name="deviceService">The device service that will be used.</param>
		public InstallationRefreshViewModel(IConnectionService connectionService, IInstallationService installationService, IConfigurationService configurationService, IDeviceService deviceService)
		{
			// Each service is checked in turn, and the first null one is logged and raised as
			// ArgumentNullException, so no field is assigned when construction fails.
			if (connectionService == null)
			{
				var errorMessage = this.GetType().Name + " - Constructor - The parameter 'connectionService' is null.";
				Logger.Log(errorMessage, Category.Exception, Priority.None);
				throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
			}

			if (deviceService == null)
			{
				var errorMessage = this.GetType().Name + " - Constructor - The parameter 'deviceService' is null.";
				Logger.Log(errorMessage, Category.Exception, Priority.None);
				throw new ArgumentNullException("deviceService", "The parameter 'deviceService' is null");
			}

			if (installationService == null)
			{
				var errorMessage = this.GetType().Name + " - Constructor - The parameter 'installationService' is null.";
				Logger.Log(errorMessage, Category.Exception, Priority.None);
				throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
			}

			if (configurationService == null)
			{
				var errorMessage = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
				Logger.Log(errorMessage, Category.Exception, Priority.None);
				throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
			}

			// The assignments come after all four checks, so a constructed instance holds four
			// non-null services until Cleanup clears two of them.
			m_DeviceService = deviceService;
			m_InstallationService = installationService;
			m_ConnectionService = connectionService;
			m_ConfigurationService = configurationService;
		}

		#endregion

		#region Properties

		/// <summary>Get or Set the serial number.</summary>
		public string SerialNumber
		{
			get { return m_SerialNumber; }

			set
			{
				// Setting the same value again raises no PropertyChanged; the other settable
				// properties follow the same rule.
				if (m_SerialNumber != value)
				{
					m_SerialNumber = value;
					// ConnectToInstallation copies this value into the installation's
					// RemoteSerialNumber when the serial number field is shown.
					RaisePropertyChanged(() => this.SerialNumber);
				}
			}
		}

		/// <summary>Get or Set if serial number textbox is visible.</summary>
		public bool IsSerialNumberPlugConnectVisible
		{
			get { return m_IsSerialNumberPlugConnectVisible; }

			set
			{
				if (m_IsSerialNumberPlugConnectVisible != value)
				{
					// Set from the iserialnumbervisible navigation parameter. It decides whether
					// the typed serial number is used, whether LoadingFinished saves the
					// installation, and which follow-up OnClosePopupErrorsConnection shows.
					m_IsSerialNumberPlugConnectVisible = value;
					RaisePropertyChanged(() => this.IsSerialNumberPlugConnectVisible);
				}
			}
		}

		/// <summary>Gets CancelLoadingCommand command value.</summary>
		public DelegateCommand CancelLoadingCommand
		{
			get
			{
				// Created on first access and reused afterwards, so every binding shares one
				// command instance.
				if (m_CancelLoadingCommand == null)
				{
					m_CancelLoadingCommand = new DelegateCommand(CancelLoadingConnection);
				}

				return m_CancelLoadingCommand;
			}
		}

		/// <summary>Gets LoadingCommand command value.</summary>
		public DelegateCommand LoadingCommand
		{
			get
			{
				if (m_LoadingCommand == null)
				{
					// Each execution starts a new connection worker thread through
					// DownloadLoadingData.
					m_LoadingCommand = new DelegateCommand(DownloadLoadingData);
				}

				return m_LoadingCommand;
			}
		}

		/// <summary>Gets or sets information message.</summary>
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
					RaisePropertyChanged(() => this.InformationMessage);
					// HasError is derived from this message, so its change is announced together
					// with it.
					RaisePropertyChanged(() => this.HasError);
				}
			}
		}

		/// <summary>Gets value that indicates whether the message has errors.</summary>
		public bool HasError
		{
			get
			{
				// Any non-empty message counts as an error, including whitespace. Null and the
				// empty string, which OnNavigatedTo sets, do not.
				if (string.IsNullOrEmpty(this.InformationMessage) || this.InformationMessage.Length == 0)
				{
					return false;
				}

				return true;
			}
		}

		#endregion

		#region CancelLoadingConnection method

		/// <summary>Cancels the loading connection.</summary>
		private void CancelLoadingConnection()
		{
			// Runs when the cancel command fires, or when the popup closes while IsBusy is true.
			Logger.Log("Cancels the loading connection", Category.Info, Priority.Low);

			if (this.m_ConnectionSimulationThread != null && this.m_ConnectionSimulationThread.IsAlive)
			{
				// Joining comes first because the connection thread creates and starts the loading
				// thread as its last step. Only after the join is m_LoadingSimulationThread set,
				// so that it can be aborted below.
				this.m_ConnectionSimulationThread.Join();
			}

			if (this.m_LoadingSimulationThread != null && this.m_LoadingSimulationThread.IsAlive)
			{
				// The loading thread is aborted rather than awaited. DownloadAndSaveConfiguration
				// lets the resulting ThreadAbortException pass without closing the view.
				this.m_LoadingSimulationThread.Abort();
			}

			// Clearing the shared session list leaves no result from this run for a later one.
			this.m_connectionSimulationResult = null;

			// Passing Ok always requests a disconnection from the service, whatever state the
			// connection reached.
			this.Disconnect(CustomDialogResult.Ok);

			this.IsBusy = false;
		}

		/// <summary>Disconnect installation according to the user choice.</summary>
		/// <param name="result">The user choice.</param>
		private void Disconnect(CustomDialogResult result)
		{
			try
			{
				// Only Ok and Yes disconnect, so answering No in the retry prompt below leaves the
				// connection as it is.
				if (result == CustomDialogResult.Ok || result == CustomDialogResult.Yes)
				{
					m_ConnectionService.Disconnect();
				}
			}
			catch (Business.Services.ServicesContract.Exception.DisconnectionFailedException)
			{
				// On failure the dialog is closed and a Yes/No prompt is shown with this same
				// method as its callback. Each Yes retries the disconnection and may show the
				// prompt again, until it succeeds or the user answers No.
				ThreadingHelper.ExecuteOnUiThread(() => { DialogService.CloseDialogByModuleViewModelId(UniqueId); DialogService.ShowYesNo(LocalizationStrings.InstallationDisconnection, LocalizationStrings.ErrorDisconnection, Disconnect); });
			}
			catch (NotImplementedException)
			{
				// A NotImplementedException from the service is shown as a version problem, with
				// no follow-up callback.
				ThreadingHelper.ExecuteOnUiThread(() => { DialogService.CloseDialogByModuleViewModelId(UniqueId); DialogService.ShowError(LocalizationStrings.InstallationDisconnection, LocalizationStrings.ErrorProblemVersion, null); });
			}
		}

		#endregion

		#region IClosingManager methods

		/// <summary>Handle the popup closing event.</summary>
		public override void PopupClosing()
		{
			// Closing the popup mid-load cancels the workers and disconnects; once IsBusy is
			// false, closing does nothing here.
			if (this.IsBusy)
			{
				this.CancelLoadingConnection();
			}
		}

		#endregion

		#region CloseView method

		/// <summary>Close the currents view.</summary>
		private void CloseView()
		{
			Logger.Log("Cancels the CloseView", Category.Info, Priority.Low);
			// Closes the dialog that hosts this view model, which is found by its UniqueId.
			DialogService.CloseDialogByModuleViewModelId(UniqueId);
		}

		#endregion

		#region StartLoading method

		/// <summary>Starts the loading.</summary>
		private void StartLoading()
		{
			Logger.Log("Starts the loading", Category.Info, Priority.Low);
			// Called from OnNavigatedTo, so the view is busy before the user starts loading.
			// IsBusy is what PopupClosing checks to decide whether to cancel.
			this.IsBusy = true;
		}

		#endregion

		#region DownloadAndSaveConfiguration method

		/// <summary>Simulate the loading of the installation and download data.</summary>
		private void DownloadAndSaveConfiguration()
		{
			// Runs on the loading thread that ConnectToInstallation starts after it has written
			// m_connectionSimulationResult.
			try
			{
				Logger.Log("Saves the installation and download data", Category.Info, Priority.Low);
				IList<CommunicationSession> sessions = null;
				bool isSuccessful = true;
				string messageError = string.Empty;

				try
				{
					sessions = LoadConfigurationWithConnection();
					// Success needs at least one open session after the configuration load. For
					// example, sessions with IsOpen false and false fail, while false and true
					// succeed even though one channel failed.
					isSuccessful = sessions != null && sessions.Any(x => x.IsOpen);
					//if a wrong session in the list then send a error message with the services messages.
					if (!isSuccessful && sessions != null)
					{
						// A null list leaves messageError empty, and LoadingFinishedWithErrors
						// then falls back to LocalizationStrings.ConnectToInternetOrPlugDongle.
						messageError = GetMessageError(sessions);
					}
				}
				catch (NoCurrentAlarmSystemException)
				{
					Logger.Log("No current alarm system exception occurs in the method DownloadAndSaveConfiguration", Category.Exception, Priority.Low);
					isSuccessful = false;
					messageError = LocalizationStrings.NoCurrentAlarmSystem;
				}
				catch (SystemNotCompatibleException)
				{
					Logger.Log("A system not compatible exception occurs in the method DownloadAndSaveConfiguration", Category.Exception, Priority.Low);
					isSuccessful = false;
					messageError = LocalizationStrings.SystemNotCompatible;
				}
				catch (Business.Services.ServicesContract.Exception.DeviceServiceException)
				{
					Logger.Log("A device service exception occurs in the method DownloadAndSaveConfiguration", Category.Exception, Priority.Low);
					// No message is set, so the fallback message of LoadingFinishedWithErrors is
					// shown.
					isSuccessful = false;
				}
				catch (Business.Services.ServicesContract.Exception.ExistingLocalSerialNumberException)
				{
					Logger.Log("A existing installation service exception occurs in the method DownloadAndSaveConfiguration", Category.Exception, Priority.Low);
					isSuccessful = false;

					//Take the name of the installation by this identifier
					IList<InstallationBo> installations = m_InstallationService.FindByLocalSerialNumbers(new List<string>() { m_ConfigurationService.GetSerialNumberUsed(m_InstallationSelected.LocalSerialNumber) });
					if (installations != null && installations.Count > 0)
					{
						InstallationBo installationBo = installations.FirstOrDefault();
						if (installationBo != null)
						{
							messageError = string.Format(CultureInfo.CurrentCulture, LocalizationStrings.ExistingLocalSerialNumber, installationBo.Name, m_ConfigurationService.GetSerialNumberDisplayed(installationBo.LocalSerialNumber));
						}
					}

					//the installation already exist in the database with another local serial number
					m_InstallationSelected.RemoteSerialNumber = m_SerialNumberCopy ?? string.Empty;
					// First the RemoteSerialNumber saved in OnNavigatedTo is put back, or empty if
					// there was none, replacing the value ConnectToInstallation wrote. Here the
					// selected installation is saved, and then the current alarm system is removed
					// from the device service.
					m_InstallationService.Set(m_InstallationSelected);
					m_DeviceService.Remove(m_ConfigurationService.CurrentAlarmSystem);
				}

				// Cleared before the end is posted: the dialog closed while still busy would cancel and disconnect.
				this.IsBusy = false;

				// Both outcomes are posted with BeginInvoke so that the dialog work runs on the UI
				// thread. With no application or dispatcher, nothing is posted and the view stays
				// open.
				if (!isSuccessful)
				{
					if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
					{
						System.Windows.Application.Current.Dispatcher.BeginInvoke(
						(Action)(() =>
						{
							LoadingFinishedWithErrors(messageError);
						}));
					}
				}
				else
				{
					if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
					{
						System.Windows.Application.Current.Dispatcher.BeginInvoke(
						(Action)(() =>
						{
							LoadingFinished();
						}));
					}
				}
			}
			catch (Exception ex)
			{
				// A ThreadAbortException comes from CancelLoadingConnection or Cleanup aborting
				// this thread, and it is not handled here. Any other exception goes to
				// ExecuteOnUiThread in a lambda that closes the view and then rethrows it.
				if (!(ex is ThreadAbortException))
				{
					this.ExecuteOnUiThread(() => { CloseView(); throw ex; }, true);
				}
			}
		}
		#endregion

		#region DownloadLoadingData method

		/// <summary>Simulate the download loading data.</summary>
		private void DownloadLoadingData()
		{
			Logger.Log("Downloads the installation data", Category.Info, Priority.Low);
			// Each execution creates a new connection thread. The caller's culture and UI culture
			// are copied so that localized strings built on the workers match the UI.
			this.m_ConnectionSimulationThread = new Thread(this.ConnectToInstallation) { Name = "Worker Connect To Installation" };
			this.m_ConnectionSimulationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			this.m_ConnectionSimulationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			// Returns at once, so the calling thread is not held while connecting.
			this.m_ConnectionSimulationThread.Start();
		}

		#endregion

		#region LoadingFinished method

		/// <summary>Manage loading finished.</summary>
		private void LoadingFinished()
		{
			//if the new serial number used for refresh configuration.
			if (IsSerialNumberPlugConnectVisible)
			{
				// When the serial number field was shown, the installation is saved with the
				// RemoteSerialNumber that ConnectToInstallation copied from SerialNumber.
				m_InstallationService.Set(m_InstallationSelected);
			}

			Logger.Log("Loading finished", Category.Info, Priority.Low);
			// Navigation in MainRegion is requested before the dialog is closed.
			this.NavigateToConfigurationView();
			this.CloseView();
		}

		/// <summary>Manage loading finished.</summary>
		private void LoadingFinishedWithErrors(string messageError)
		{
			// The loading dialog is closed and the connection dropped before the error is shown.
			this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId);
			Disconnect(CustomDialogResult.Ok);

			string message;
			if (string.IsNullOrEmpty(messageError))
			{
				// An empty message comes from a null session list, a DeviceServiceException, or an
				// existing serial number whose installation was not found.
				message = LocalizationStrings.ConnectToInternetOrPlugDongle;
			}
			else
			{
				message = messageError;
			}

			// Closing this error popup leads to OnClosePopupErrorsConnection.
			this.DialogService.ShowError(LocalizationStrings.ConnectToInstallation, message, OnClosePopupErrorsConnection);

			this.IsBusy = false;
		}

		/// <summary>Get name of session communication type.</summary>
		/// <param name="session">Communication session.</param>
		/// <returns>Name of session communication type.</returns>
		private string GetCommunicationSessionType(CommunicationSession session)
		{
			// Only Dongle and WebService sessions get a name. A null session or any other type
			// yields an empty string.
			if (session != null)
			{
				switch (session.Type)
				{
					case Business.Services.ServicesContract.Enumeration.CommunicationType.Dongle:
						return LocalizationStrings.ByDongle;
					case Business.Services.ServicesContract.Enumeration.CommunicationType.WebService:
						return LocalizationStrings.ByWebService;
				}
			}

			return string.Empty;
		}

		/// <summary>Create message to display in pop up error message.</summary>
		/// <param name="sessions">Communication sessions list.</param>
		/// <returns>A pop up error message.</returns>
		private String GetMessageError(IList<CommunicationSession> sessions)
		{
			// Builds one bullet per session, and names the session type only when there are
			// several sessions. For one IncorrectCode session the text is UnableToConnect + " :",
			// a blank line, then "• " + IncorrectCode. For a dongle and a web service session,
			// each bullet reads "•  " + type name + reason and is followed by a blank line.
			StringBuilder messageError = new StringBuilder();
			//if all session communication are disabled
			if (sessions == null || !sessions.Any())
			{
				// Reached for an empty list, since DownloadAndSaveConfiguration only calls this
				// with a non-null list.
				messageError.AppendLine(LocalizationStrings.ConnectToInternetOrPlugDongle);
			}
			else
			{
				//at least one session is missing
				messageError.AppendLine(LocalizationStrings.UnableToConnect + " :");
				messageError.AppendLine(string.Empty);

				foreach (CommunicationSession session in sessions)
				{
					messageError.Append("• ");
					// Each code maps to one localized reason. DongleError and any code not listed
					// share LocalizationStrings.ErrorConnection.
					switch (session.Code)
					{
						case Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.IncorrectCode:
							messageError.AppendLine((sessions.Count > 1 ? " " + GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.IncorrectCode);
							break;
						case Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.ConnectionAlreadyOpened:
							messageError.AppendLine((sessions.Count > 1 ? " " + GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ConnectionAlreadyOpened);
							break;
						case Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.BadAccessMode:
							messageError.AppendLine((sessions.Count > 1 ? " " + GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.BadAccessMode);
							break;
						case Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.InvalidSerialNumber:
							messageError.AppendLine((sessions.Count > 1 ? " " + GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.BadOrUnknowSerialNumber);
							break;
						case Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.NotSupported:
							messageError.AppendLine((sessions.Count > 1 ? " " + GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ErrorProblemVersion);
							break;
						case Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.DongleError:
							messageError.AppendLine((sessions.Count > 1 ? " " + GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ErrorConnection);
							break;
						case Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.TTDisconnected:
							messageError.AppendLine((sessions.Count > 1 ? " " + GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ErrorTTDisconnected);
							break;
						case Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.ConnectionNotAllowed:
							messageError.AppendLine((sessions.Count > 1 ? " " + GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ConnectionNotAllowed);
							break;
						case Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.UnlimitedTimeReached:
							messageError.AppendLine((sessions.Count > 1 ? " " + GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.OutOfReach);
							break;
						default:
							messageError.AppendLine((sessions.Count > 1 ? " " + GetCommunicationSessionType(session) : string.Empty) + LocalizationStrings.ErrorConnection);
							break;
					}

					// Blank lines separate the bullets only when there are several sessions.
					if (sessions.Count > 1)
					{
						messageError.AppendLine(string.Empty);
					}
				}
			}

			return messageError.ToString();
		}

		/// <summary>Manage close pop up errors connection.</summary>
		/// <param name="result">The user choice.</param>
		private void OnClosePopupErrorsConnection(CustomDialogResult result)
		{
			// The result is ignored, so the follow-up depends only on the serial number field. If
			// the field was shown, the user is offered a consultation. Otherwise the connection
			// dialog is reopened with iserialnumbervisible=true so that a serial number can be
			// typed.
			if (this.IsSerialNumberPlugConnectVisible)
			{
				this.DialogService.ShowOkCancel(LocalizationStrings.UnableToConnect, LocalizationStrings.AskForConsultationInstallation, OnNavigationToConsultationChoose);
			}
			else
			{
				// The installationid and iserialnumbervisible keys match the ones OnNavigatedTo
				// reads.
				string parameters = string.Format(CultureInfo.CurrentCulture, "InstallationConnectionView?installationid={0}&iserialnumbervisible={1}", m_InstallationSelected.Id, true);

				DialogService.ShowModuleDialog(LocalizationStrings.ConnectToInstallation, parameters, null);
			}
		}

		/// <summary>Manage the user choice about consulting the installation.</summary>
		/// <param name="result">The user choice.</param>
		private void OnNavigationToConsultationChoose(CustomDialogResult result)
		{
			// Only Ok starts the consultation; Cancel leaves things as they are.
			if (result == CustomDialogResult.Ok)
			{
				NavigateToInstallationConsultation();
			}
		}

		/// <summary>Navigate to installation consultation.</summary>
		private void NavigateToInstallationConsultation()
		{
			var isSuccessfull = true;
			string messageError = null;
			try
			{
				// Exceptions other than the two caught below propagate out of this method.
				m_ConfigurationService.ConsultConfiguration(m_InstallationSelected);
			}
			catch (NoCurrentAlarmSystemException)
			{
				Logger.Log("No current alarm system exception occurs in the method NavigateToInstallationConsultation", Category.Exception, Priority.Low);
				isSuccessfull = false;
				messageError = LocalizationStrings.NoCurrentAlarmSystem;
			}
			catch (SystemNotCompatibleException)
			{
				Logger.Log("A system not compatible exception occurs in the method NavigateToInstallationConsultation", Category.Exception, Priority.Low);
				isSuccessfull = false;
				messageError = LocalizationStrings.SystemNotCompatible;
			}

			if (!isSuccessfull)
			{
				// As on the load path, the outcome is posted to the dispatcher. On success,
				// LoadingFinished saves the installation when the serial number field was shown,
				// navigates to the configuration view and closes the dialog.
				if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
				{
					System.Windows.Application.Current.Dispatcher.BeginInvoke(
					(Action)(() =>
					{
						this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId);
						if (!string.IsNullOrEmpty(messageError))
						{
							this.DialogService.ShowError(LocalizationStrings.ConsultToInstallation, messageError, null);
						}
					}));
				}
			}
			else
			{
				if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
				{
					System.Windows.Application.Current.Dispatcher.BeginInvoke(
					(Action)(() =>
					{
						LoadingFinished();
					}));
				}
			}
		}

		#endregion

		#region NavigateToConfigurationView method

		/// <summary>Navigate to configuration view.</summary>
		private void NavigateToConfigurationView()
		{
			Logger.Log("Navigates to configuration view", Category.Info, Priority.Low);

			// For example, an installation whose Id is g gives
			// ConfigurationManagerView?installationid=g, sent as a relative navigation request to
			// MainRegion.
			string parameters = string.Format(CultureInfo.CurrentCulture, "ConfigurationManagerView?installationid={0}", this.m_InstallationSelected.Id);
			this.SendRelativeNavigationRequest("MainRegion", parameters);
		}

		#endregion

		#region ConnectToInstallation method

		/// <summary>Connect to installation.</summary>
		private void ConnectToInstallation()
		{
			// Runs on the connection thread. The shared result is cleared first so that a skipped
			// or failed connect never leaves an older list behind.
			this.m_connectionSimulationResult = null;

			Logger.Log("Connects to the installation", Category.Info, Priority.Low);

			// When the service or the installation is missing, no connection is tried. The loading
			// thread is still started, and it reports a failure from the null session list.
			if (this.m_ConnectionService != null && this.m_InstallationSelected != null)
			{
				try
				{
					if (IsSerialNumberPlugConnectVisible)
					{
						// The typed serial number replaces the installation's remote serial number
						// in memory before connecting. LoadingFinished saves it, and the
						// existing-serial-number path restores the earlier value.
						m_InstallationSelected.RemoteSerialNumber = SerialNumber;
					}

					// This blocks the connection thread, polling every 500 ms, until the service
					// is available (Disconnected: the previous session is closed). There is no time
					// limit, so cancelling or closing joins this thread and waits with it.
					if (this.m_ConnectionService.State != Business.Services.ServicesContract.Enumeration.CommunicationState.Disconnected)
					{
						while (this.m_ConnectionService.State != Business.Services.ServicesContract.Enumeration.CommunicationState.Disconnected)
						{
							System.Threading.Thread.Sleep(500);
						}
					}
					
					// Connect returns the session list that LoadConfigurationWithConnection and
					// DownloadAndSaveConfiguration inspect.
					this.m_connectionSimulationResult = this.m_ConnectionService.Connect(this.m_InstallationSelected);
				}
				catch (Business.CompositeServices.CompositeServicesContract.Exception.ConnectionServiceException)
				{
					Logger.Log("A Connection Service Exception occurs in the method ConnectToInstallation", Category.Exception, Priority.Low);
					// The failure becomes one closed session of type None with DongleError. The
					// message then shows LocalizationStrings.ErrorConnection with no type name.
					this.m_connectionSimulationResult = new List<CommunicationSession> { new CommunicationSession(false, Business.Services.ServicesContract.Enumeration.CommunicationType.None, Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.DongleError) };
				}
			}

			// The loading thread is started only at the end of this thread, so
			// m_connectionSimulationResult is written before the loading thread reads it.
			this.m_LoadingSimulationThread = new Thread(this.DownloadAndSaveConfiguration) { Name = "Worker Download and Save Configuration" };
			this.m_LoadingSimulationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			this.m_LoadingSimulationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			this.m_LoadingSimulationThread.Start();
		}

		/// <summary>Load Configuration .</summary>
		/// <returns>The communication session or null if an exception occurs.</returns>
		private IList<CommunicationSession> LoadConfigurationWithConnection()
		{
			// Configuration is loaded only when at least one session is open; a null list, or one
			// without open sessions, is returned unchanged.
			if (m_connectionSimulationResult != null)
			{
				if (m_connectionSimulationResult.Any(s => s.IsOpen))
				{
					try
					{
						// Either caught exception replaces the whole list with one closed
						// DongleError session of the service's current type.
						// DownloadAndSaveConfiguration then fails with
						// LocalizationStrings.ErrorConnection.
						this.m_ConfigurationService.LoadConfiguration();
					}
					catch (Business.CompositeServices.CompositeServicesContract.Exception.ConfigurationServiceException)
					{
						//error during loading, disconnect and send error session
						m_connectionSimulationResult = new List<CommunicationSession> { new CommunicationSession(false, m_ConnectionService.Type, Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.DongleError) };
					}
					catch (ArgumentException)
					{
						//local serial number already exist in configuration services
						m_connectionSimulationResult = new List<CommunicationSession> { new CommunicationSession(false, m_ConnectionService.Type, Business.Services.ServicesContract.Enumeration.CommunicationSessionCode.DongleError) };
					}
				}
			}

			// Returns the shared field itself, which may have been replaced above.
			return m_connectionSimulationResult;
		}
		#endregion

		#region Inherited methods

		/// <summary>Called to trigger an implementer when a parent has navigated to a child view.</summary>
		/// <param name="navigationContext">Navigation context object.</param>
		public override void OnNavigatedTo(NavigationContext navigationContext)
		{
			if (navigationContext != null)
			{
				Guid installationId;
				// A missing or malformed installationid leaves Guid.Empty, and a missing or
				// malformed iserialnumbervisible leaves false.
				Guid.TryParse(navigationContext.Parameters["installationid"], out installationId);
				bool isSerialNumberVisible;
				bool.TryParse(navigationContext.Parameters["iserialnumbervisible"], out isSerialNumberVisible);
				IsSerialNumberPlugConnectVisible = isSerialNumberVisible;

				// FirstOrDefault leaves the installation null when nothing matches, and
				// ConnectToInstallation then skips connecting.
				this.m_InstallationSelected = m_InstallationService.FindByIds(new List<Guid> { installationId }).FirstOrDefault();

				if (IsSerialNumberPlugConnectVisible && m_InstallationSelected != null)
				{
					if (m_InstallationSelected.RemoteSerialNumber != null)
					{
						// A remote serial number that begins with the mask character 'X' is not
						// put into the text field, so the user types a new one; any other value is
						// prefilled.
						if (!m_InstallationSelected.RemoteSerialNumber.StartsWith(MASK_SERIAL_NUMBER.ToString(CultureInfo.InvariantCulture)))
						{
							this.SerialNumber = m_InstallationSelected.RemoteSerialNumber;
						}
					}
				}

				if (m_InstallationSelected != null && IsSerialNumberPlugConnectVisible)
				{
					// The original remote serial number is kept so that
					// DownloadAndSaveConfiguration can restore it on the existing-serial-number
					// path after ConnectToInstallation overwrites it.
					m_SerialNumberCopy = m_InstallationSelected.RemoteSerialNumber;
				}

				// Pauses the calling thread for 400 ms before the view is marked busy.
				System.Threading.Thread.Sleep(400);

				StartLoading();
				// Clears any earlier message, which also makes HasError false.
				InformationMessage = string.Empty;
			}
		}

		/// <summary>Release all the needed resources here.</summary>
		public override void Cleanup()
		{
			// Base cleanup runs first. The workers are then stopped in the same order as
			// CancelLoadingConnection: join the connection thread, which starts the loading
			// thread, then abort the loading thread.
			base.Cleanup();

			if (this.m_ConnectionSimulationThread != null && this.m_ConnectionSimulationThread.IsAlive)
			{
				this.m_ConnectionSimulationThread.Join();
			}

			this.m_ConnectionSimulationThread = null;

			if (this.m_LoadingSimulationThread != null && this.m_LoadingSimulationThread.IsAlive)
			{
				this.m_LoadingSimulationThread.Abort();
			}

			this.m_LoadingSimulationThread = null;

			this.m_connectionSimulationResult = null;

			if (this.m_InstallationService != null)
			{
				// The installation service is disposed here, and it is set to null along with the
				// connection service.
				this.m_InstallationService.Dispose();
			}

			this.m_InstallationService = null;
			this.m_ConnectionService = null;
		}

		#endregion
	}
}
