/*
 * Transfers access codes from one source device to a list of target devices on a worker thread and
 * reports the outcome back to the UI. The constructor checks and stores the source and targets,
 * resolves the access codes service and subscribes to its hand-badge-deleted notification.
 * OnThreadStart runs the transfer and treats argument, service and memory-area exceptions as a
 * plain failure. It rethrows disconnection, restricted-communication and not-implemented
 * exceptions to an outer handler, which shows a specific error dialog for each. Cleanup must run
 * to detach the event handler from the service.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events.HandBadge;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
	/// <summary>
	/// ViewModel De gestion de la vue <see cref="TransferAccessCodesLaunchingViewModel"/>
	/// </summary>
	public class TransferAccessCodesLaunchingViewModel : ALaunchingViewModel
	{
		#region Attributes

		/// <summary>
		/// Source device address and type, set once by the constructor and passed unchanged to
		/// TransferAccessCodes.
		/// </summary>
		private String m_SourceAddressInovaSelected;
		private TypeDevice m_SourceTypeDeviceSelected;

		/// <summary>
		/// Each target pairs an address with a device type; the list is stored as given and is not
		/// copied or checked for emptiness here.
		/// </summary>
		private IList<Tuple<String, TypeDevice>> m_Targets;

		/// <summary>
		/// Resolved from the container in the constructor and set to null by Cleanup, so
		/// OnThreadStart must not run after Cleanup.
		/// </summary>
		private IAccessCodesService m_AccessCodesService;

		#endregion

		#region Properties

		/// <summary>
		/// Propriété déterminant le message à afficher sur lancement du composant
		/// </summary>
		public override String WaitingMessage {
			get { return LocalizationStrings.Waiting; }
		}

		/// <summary>
		/// Le message à afficher lors du Busy Indicator
		/// </summary>
		public override String BusyMessage {
			// Empty, and also passed as the first argument of every error dialog shown in
			// OnThreadStart.
			get { return String.Empty; }
		}

		/// <summary>
		/// Propriété retournant le nom du thread qui lance la tâche en cours
		/// </summary>
		protected override String LaunchingThreadName {
			get { return "Worker Transfer Vocal Messages"; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TransferAccessCodesLaunchingViewModel"/> class.
		/// </summary>
		/// <param name="sourceAddressInova">The source address inova.</param>
		/// <param name="sourceTypeDevice">Type of the source device.</param>
		/// <param name="targets">The target devices.</param>
		/// <exception cref="System.ArgumentNullException">
		/// The parameter 'sourceAddressInova' is null
		/// or
		/// The parameter 'targets' is null
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// The parameter 'sourceTypeDevice' is not valid
		/// </exception>
		public TransferAccessCodesLaunchingViewModel(String sourceAddressInova, TypeDevice sourceTypeDevice, IList<Tuple<String, TypeDevice>> targets)
			: base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>()) {
			// Each rejected argument is logged at high priority before the exception is thrown, so
			// invalid construction leaves a trace in the log.
			if (sourceAddressInova == null) {
				String strLogMessage = GetType().Name + " - Constructor - The parameter 'sourceAddressInova' is null.";
				Logger.Log(strLogMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
				throw new ArgumentNullException("sourceAddressInova", "The parameter 'sourceAddressInova' is null");
			}

			if (targets == null) {
				String strLogMessage = GetType().Name + " - Constructor - The parameter 'targets' is null.";
				Logger.Log(strLogMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
				throw new ArgumentNullException("targets", "The parameter 'targets' is null");
			}

			// Only AlarmSystem, Command and TT are accepted as a source type. For example, passing
			// any other TypeDevice value falls to the default branch and throws ArgumentException.
			switch (sourceTypeDevice) {
				case TypeDevice.AlarmSystem:
				case TypeDevice.Command:
				case TypeDevice.TT: break;
				default: {
					String strLogMessage = GetType().Name + " - Constructor - The parameter 'sourceTypeDevice' is not valid.";
					Logger.Log(strLogMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
					throw new ArgumentException("The parameter 'sourceTypeDevice' is not valid", "sourceTypeDevice");
				}
			}

			m_SourceAddressInovaSelected = sourceAddressInova;
			m_SourceTypeDeviceSelected = sourceTypeDevice;
			m_Targets = targets;

			// This subscription holds a reference to this view model from the service until
			// Cleanup removes it.
			m_AccessCodesService = Container.Resolve<IAccessCodesService>();
			m_AccessCodesService.HandBadgeDeleted += OnHandBadgeDeleted;
		}

		#endregion

		#region Methods

		public override void Cleanup() {
			base.Cleanup();

			// After the first Cleanup the field is null, so a later call skips the unsubscribe
			// instead of dereferencing null.
			if (m_AccessCodesService != null) {
				m_AccessCodesService.HandBadgeDeleted -= OnHandBadgeDeleted;
			}
			m_AccessCodesService = null;
		}

		/// <summary>
		/// Action à exécuter dans le thread de recherche
		/// </summary>
		protected override void OnThreadStart() {
			try {
				// Stays false when a handled exception is caught, so those cases follow the same
				// path as a transfer that returned false.
				var success = false;

				try {
					success = m_AccessCodesService.TransferAccessCodes(m_SourceAddressInovaSelected, m_SourceTypeDeviceSelected, m_Targets);
				}
				catch (CommunicationRestrictedException ex) {
					Logger.Log(GetType().Name + " - Method OnThreadStart - A communication restricted exception occurs: " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
					throw;
				}
				catch (NotImplementedException ex) {
					Logger.Log(GetType().Name + " - Method OnThreadStart - A not implemented exception occurs: " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
					throw;
				}
				catch (UnexpectedDisconnectionException ex) {
					Logger.Log(GetType().Name + " - Method OnThreadStart - An unexpected disconnection exception occurs: " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
					throw;
				}
				catch (ArgumentNullException ex) {
					Logger.Log(GetType().Name + " - Method OnThreadStart - An argument null exception occurs: " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
					success = false;
				}
				catch (ArgumentOutOfRangeException ex) {
					Logger.Log(GetType().Name + " - Method OnThreadStart - An argument out of range exception occurs: " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
					success = false;
				}
				catch (ArgumentException ex) {
					Logger.Log(GetType().Name + " - Method OnThreadStart - An argument exception occurs: " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
					success = false;
				}
				catch (Business.CompositeServices.CompositeServicesContract.Exception.AccessCodesServiceException ex) {
					Logger.Log(GetType().Name + " - Method OnThreadStart - An access codes service exception occurs: " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
					success = false;
				}
				catch (MemoryAreaOutOfBoundsException ex) {
					Logger.Log(GetType().Name + " - Method OnThreadStart - A memory area out of bounds exception occurs: " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
					success = false;
				}
				catch (MemoryAreaException ex) {
					Logger.Log(GetType().Name + " - Method OnThreadStart - A memory area exception occurs: " + ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
					success = false;
				}

				// The completion callback is queued on the dispatcher with BeginInvoke. When there
				// is no current application or dispatcher, neither OnLaunchingFinished nor
				// OnLaunchingFinishedWithErrors is called.
				if (!success) {
					if (Application.Current != null && Application.Current.Dispatcher != null) {
						Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinishedWithErrors));
					}
				}
				else {
					if (Application.Current != null && Application.Current.Dispatcher != null) {
						Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinished));
					}
				}

				// Cleared on the worker thread right after queueing, so it can change before the
				// queued completion callback runs. It is not reached when an exception leaves the
				// inner block.
				IsBusy = false;
			}
			catch (Exception ex) {
				// Each of the three rethrown types ends the launch with exceptions and shows its
				// own localized error. DisconnectCommunicationCallback is passed as the dialog
				// callback in all three cases.
				if (ex is UnexpectedDisconnectionException) {
					ExecuteOnUiThread(() => {
						OnLaunchingFinishedWithExceptions();
						DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorUnexpectedDisconnectionMessage, DisconnectCommunicationCallback);
					});
				}
				else if (ex is CommunicationRestrictedException) {
					ExecuteOnUiThread(() => {
						OnLaunchingFinishedWithExceptions();
						DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorCommunicationRestrictedMessage, DisconnectCommunicationCallback);
					});
				}
				else if (ex is NotImplementedException) {
					ExecuteOnUiThread(() => {
						OnLaunchingFinishedWithExceptions();
						DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorVersionSoftware2Message, DisconnectCommunicationCallback);
					});
				}
				else if (!(ex is ThreadAbortException)) {
					// Any other exception first signals completion with errors, then is thrown
					// again from inside the delegate passed to ExecuteOnUiThread.
					ExecuteOnUiThread(() => {
						OnLaunchingFinishedWithErrors();
						throw ex;
					});
				}
			}
		}

		/// <summary>
		/// Called when [hand badge deleted].
		/// </summary>
		/// <param name="addressInovaMother">The address inova mother.</param>
		/// <param name="deviceTypeMother">The device type mother.</param>
		/// <param name="handBadgeCode">The hand badge code.</param>
		private void OnHandBadgeDeleted(String addressInovaMother, TypeDevice deviceTypeMother, String handBadgeCode) {
			// Forwards each deletion reported by the access codes service as a
			// HandBadgeDeletedEvent carrying the same three values, published through
			// ExecuteOnUiThread.
			ExecuteOnUiThread(() => EventAggregator.GetEvent<HandBadgeDeletedEvent>().Publish(new Infrastructure.EventArgs.HandBadge.HandBadgeDeletedEventArgs(addressInovaMother, deviceTypeMother, handBadgeCode)), true);
		}

		#endregion
	}
}
