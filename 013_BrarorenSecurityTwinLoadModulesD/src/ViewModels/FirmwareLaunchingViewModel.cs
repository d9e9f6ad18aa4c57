/*
 * Runs a firmware update for one device on a worker thread and reports the outcome to the UI. The
 * constructor validates and stores the target address, device type, firmware type and image bytes,
 * then resolves the firmware service. OnThreadStart checks the alarm system mode, calls the
 * service, and posts either the finished or the finished-with-errors callback through the WPF
 * dispatcher. The three known communication exceptions are logged, rethrown to an outer handler,
 * and turned into an error dialog on the UI thread, while a thread abort is ignored. BusyMessage
 * picks its progress text from the firmware type chosen at construction.
 */
using System;

using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;

using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    public class FirmwareLaunchingViewModel : ALaunchingViewModel
    {
        #region Properties
        public override string WaitingMessage
        {
            get
            {
                return LocalizationStrings.Waiting;
            }
        }

        public override string BusyMessage
        {
            get
            {
                string result = string.Empty;

                // Only Principal, Radio and Video have a message; for Unknown or any other value
                // the result stays empty.
                switch (m_TypeFirmwareSelected)
                {
                    case TypeFirmware.Principal:
                        result = LocalizationStrings.UpdateMasterFirmware;
                        break;
                    case TypeFirmware.Radio:
                        result = LocalizationStrings.UpdateRadioFirmware;
                        break;
                    case TypeFirmware.Video:
                        result = LocalizationStrings.UpdateVideoFirmware;
                        break;
                    default:
                        break;
                }
                return result;
            }
        }

        protected override string LaunchingThreadName
        {
            get
            {
                return "Worker Update Firmware";
            }
        }
        #endregion Properties

        #region Fields
        private string m_AddressInovaSelected;
        private byte[] m_Data;
        private TypeDevice m_TypeDeviceSelected;
        /// <summary>
        /// Starts as Unknown and is replaced in the constructor only after every argument check has
        /// passed.
        /// </summary>
        private TypeFirmware m_TypeFirmwareSelected = TypeFirmware.Unknown;
        private IFirmwareService m_FirmwareService;
        #endregion Fields

        /// <summary>
        /// Launching constructor.
        /// </summary>
        public FirmwareLaunchingViewModel(string addressInova, TypeDevice typeDevice, TypeFirmware typeFirmware, byte[] data)
        : base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>())
        {
            // The checks run in order and each logs before throwing, so only the first failure is
            // reported. For example, a null address together with empty data raises only the
            // address error.
            if (addressInova == null)
            {
                string sb = GetType().Name + " - Constructor - The parameter 'addressInova' is null.";
                Logger.Log(sb, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            if (data == null)
            {
                string sb = GetType().Name + " - Constructor - The parameter 'data' is null.";
                Logger.Log(sb, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("data", "The parameter 'data' is null");
            }

            // Null data is rejected first, so reading Length here cannot fail on null; a
            // zero-length image is refused as well.
            if (data.Length == 0)
            {
                string sb = GetType().Name + " - Constructor - The parameter 'data' is empty.";
                Logger.Log(sb, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'data' is empty", "data");
            }

            if (typeFirmware == TypeFirmware.Unknown)
            {
                string sb = GetType().Name + " - Constructor - The parameter 'typeFirmware' is not valid.";
                Logger.Log(sb, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'typeFirmware' is not valid", "typeFirmware");
            }

            m_AddressInovaSelected = addressInova;
            m_TypeDeviceSelected = typeDevice;
            m_TypeFirmwareSelected = typeFirmware;
            m_Data = data;
            // The service is resolved only after validation, so a rejected argument never reaches
            // the container for it.
            m_FirmwareService = Container.Resolve<IFirmwareService>();
        }

        public override void Cleanup()
        {
            base.Cleanup();
            m_FirmwareService = null;
        }

        protected override void OnThreadStart()
        {
            try
            {
                // Stays false when the mode check fails, so a refused mode is reported through the
                // finished-with-errors path rather than as an exception.
                bool result = false;
                // The inner catches log each known exception with Priority.None and rethrow it
                // unchanged, leaving the choice of dialog to the outer handler. Any other
                // exception goes straight to the outer handler without being logged here.
                try
                {
                    if (HasAlarmSystemSystemModeCorrect())
                    {
                        // Update Firmware
                        result = m_FirmwareService.UpdateFirmware(m_AddressInovaSelected, m_TypeDeviceSelected, m_TypeFirmwareSelected, m_Data);
                    }
                }
                catch (CommunicationRestrictedException exception)
                {
                    Logger.Log(exception.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (NotImplementedException exception)
                {
                    Logger.Log(exception.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (UnexpectedDisconnectionException exception)
                {
                    Logger.Log(exception.Message, Category.Exception, Priority.None);
                    throw;
                }

                if (result == false)
                {
                    // Without a running WPF application or dispatcher, no completion callback is
                    // posted, though IsBusy is still cleared below.
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(OnLaunchingFinishedWithErrors));
                    }
                }
                else
                {
                    // EVENT : Launching operation finished.
                    // Important note: with ServiceLocation exchange, the event and the property binding setters must 
                    // be deported to the UI thread. Otherwise tasks are consumed in background.
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        // The note above applies: the completion event must run on the UI thread,
                        // so it is queued through BeginInvoke instead of being raised from the
                        // worker.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(OnLaunchingFinished));
                    }
                }

                // Cleared on the worker right after posting; because BeginInvoke is asynchronous,
                // this can happen before the queued callback runs. It is skipped entirely when an
                // exception is thrown.
                IsBusy = false;
            }
            catch (System.Exception ex)
            {
                // Each known exception marks the launch as finished with exceptions and shows its
                // own localized error, passing BusyMessage and DisconnectCommunicationCallback.
                // For example, an unexpected disconnection during a radio update shows the radio
                // update message with the disconnection error.
                if (ex is UnexpectedDisconnectionException)
                {
                    ExecuteOnUiThread(delegate()
                    {
                        OnLaunchingFinishedWithExceptions();
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorUnexpectedDisconnection, DisconnectCommunicationCallback);
                    }
                    , true);
                }
                else if (ex is CommunicationRestrictedException)
                {
                    ExecuteOnUiThread(delegate()
                    {
                        OnLaunchingFinishedWithExceptions();
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorCommunicationRestricted, DisconnectCommunicationCallback);
                    }
                    , true);
                }
                else if (ex is NotImplementedException)
                {
                    ExecuteOnUiThread(delegate()
                    {
                        OnLaunchingFinishedWithExceptions();
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
                    }
                    , true);
                }
                else if (!(ex is System.Threading.ThreadAbortException))
                {
                    // Any other exception except a thread abort marks the launch as failed and is
                    // rethrown inside the UI-thread delegate. A thread abort falls through with no
                    // callback and no dialog.
                    ExecuteOnUiThread(delegate()
                    {
                        OnLaunchingFinishedWithErrors();

                        throw ex;
                    }
                    , true);
                }
            }
        }
    }
}
