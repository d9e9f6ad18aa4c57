/*
 * Runs a device load or consultation on a worker thread behind a launching screen and reports how
 * it ended on the UI thread. The constructor stores the device's address, reference, index, type
 * and mode. OnThreadStart later passes the first four to the configuration service, calling
 * LoadDevice or ConsultDevice according to the mode. A ConfigurationServiceException ends the
 * launch with errors. Disconnection, restricted-communication and not-implemented failures are
 * logged, rethrown to the outer handler and shown as error dialogs, and a thread abort is
 * swallowed without any callback.
 */
using System;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Logging;
using System.Threading;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    /// <summary>
    /// DeviceLoadingViewModel
    /// </summary>
    public class DeviceLoadingViewModel : ALaunchingViewModel
    {
        #region Fields

        /// <summary>
        /// Fields contents the reference of the device
        /// </summary>
        private int m_RefCode;
        /// <summary>
        /// Fields contents the type of the device
        /// </summary>
        private TypeDevice m_TypeDeviceSelected;
        /// <summary>
        /// Fields contents the address of the device
        /// </summary>
        private string m_AddressInovaSelected;

        /// <summary>
        /// Chooses the service call in OnThreadStart: true calls LoadDevice, false calls
        /// ConsultDevice.
        /// </summary>
        private bool m_Loading;
        
        /// <summary>
        /// The -1 initializer is always replaced by the constructor, which is the only place this
        /// field is assigned.
        /// </summary>
        private int m_DeviceIndex = -1;

        #endregion

        #region Properties (implements ALaunchingViewModel)

        /// <summary>
        /// Display the message in the launching screen
        /// </summary>
        public override string WaitingMessage
        {
            get { return LocalizationStrings.Waiting; }
        }

        /// <summary>
        /// Display the message in the launching screen
        /// </summary>
        public override string BusyMessage
        {
            get { return LocalizationStrings.LoadingMessage; }
        }

        /// <summary>
        /// Thread name
        /// </summary>
        protected override string LaunchingThreadName
        {
            get { return "Worker Download Device Data"; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceLoadingViewModel"/> class.
        /// </summary>
        /// <param name="configurationService">The service enables to use the configuration service.</param>
        /// <param name="type">Type of the device.</param>
        /// <param name="addressInova">The address INOVA of the device.</param>
        /// <param name="refCode">reference of the device.</param>
        /// <param name="deviceIndex">Index of the device.</param>
        /// <param name="loading">True to load the device, false to consult it.</param>
        public DeviceLoadingViewModel(IConfigurationService configurationService, TypeDevice type, string addressInova, int refCode, int deviceIndex, bool loading)
            : base(configurationService, Container.Resolve<ISystemCommandService>())
        {
            // Only the address is checked for null; type, reference, index and mode are value
            // types and are stored exactly as given.
            if (addressInova == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'addressInova' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            m_AddressInovaSelected = addressInova;
            m_RefCode = refCode;
            m_DeviceIndex = deviceIndex;
            m_TypeDeviceSelected = type;
            m_Loading = loading;
        }

        #endregion

        #region Thread Methods (overrides ALaunchingViewModel)

        /// <summary>
        /// Method executed when the thread is launched
        /// </summary>
        protected override void OnThreadStart()
        {
            // The outer try receives what the inner handlers rethrow and anything they do not
            // catch, so every failure other than a thread abort reaches a UI-thread handler.
            try
            {
                // Stays true unless the configuration service throws a
                // ConfigurationServiceException, and then decides which finish callback is
                // dispatched.
                bool result = true;
                try
                {
                    // Every device type is loaded (or consulted) by the configuration service.
                    switch (m_TypeDeviceSelected)
                    {
                        // Because default shares this block with the listed types, a TypeDevice
                        // value outside the list is also sent to the service rather than skipped.
                        default:
                        case TypeDevice.DET2Out:
                        case TypeDevice.DET3Out:
                        case TypeDevice.DET3HO:
                        case TypeDevice.DET3In:
                        case TypeDevice.DET3InWithVM:
                        case TypeDevice.DET3IO:
                        case TypeDevice.DET3ILS:
                        case TypeDevice.DET2InFA:
                            if(m_Loading)
                            {
                                m_ConfigurationService.LoadDevice(m_AddressInovaSelected, m_RefCode, m_DeviceIndex, m_TypeDeviceSelected);
                            }
                            else
                            {
                                m_ConfigurationService.ConsultDevice(m_AddressInovaSelected, m_RefCode, m_DeviceIndex, m_TypeDeviceSelected);
                            }
                            break;
                        
                    }
                }
                catch (TwinLoad.Business.Services.ServicesContract.Exception.CommunicationRestrictedException communicationRestrictedException)
                {
                    // Logged here and rethrown so the outer catch can show the
                    // restricted-communication dialog; the next two handlers follow the same
                    // pattern for their own dialogs.
                    Logger.Log(communicationRestrictedException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (NotImplementedException notImplementedException)
                {
                    Logger.Log(notImplementedException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (TwinLoad.Business.Services.ServicesContract.Exception.UnexpectedDisconnectionException unexpectedDisconnectionException)
                {
                    Logger.Log(unexpectedDisconnectionException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception.ConfigurationServiceException configurationServiceException)
                {
                    // The only failure handled locally: it is logged and becomes an error finish
                    // instead of an error dialog, and the method then continues normally.
                    Logger.Log(configurationServiceException.Message, Category.Exception, Priority.None);
                    result = false;
                }

                if(!result)
                {
                    // BeginInvoke queues the callback on the UI thread and returns at once, so
                    // IsBusy below may be cleared before the callback runs; with no current
                    // Application or dispatcher, no finish callback is queued at all.
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(
                            new Action(OnLaunchingFinishedWithErrors));
                    }
                }
                else
                {
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(
                            new Action(OnLaunchingFinished));
                    }
                }

                // Reached only when the service call completed or threw a
                // ConfigurationServiceException; any exception leaving for the outer catch skips
                // this line.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Each of the three known communication failures first finishes the launch
                // normally and then shows an error dialog titled with the loading string, passing
                // DisconnectCommunicationCallback to the dialog service.
                if (ex is Business.Services.ServicesContract.Exception.UnexpectedDisconnectionException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinished();
                        DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorUnexpectedDisconnection, DisconnectCommunicationCallback);
                    }
                        , true);
                }
                else
                    if (ex is Business.Services.ServicesContract.Exception.CommunicationRestrictedException)
                    {
                        ExecuteOnUiThread(() =>
                        {
                            OnLaunchingFinished();
                            DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorCommunicationRestricted, DisconnectCommunicationCallback);
                        }
                            , true);
                    }
                    else
                        if (ex is NotImplementedException)
                        {
                            ExecuteOnUiThread(() =>
                            {
                                OnLaunchingFinished();
                                DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
                            }
                                , true);
                        }
                        else
                            if (!(ex is ThreadAbortException))
                            {
                                ExecuteOnUiThread(() =>
                                {
                                    OnLaunchingFinishedWithErrors();
                                    // Any other exception gets the error finish and is then
                                    // rethrown from inside the UI-thread action, so it surfaces on
                                    // the UI thread rather than on the worker.
                                    throw ex;
                                }, true);
                            }
            }
        }

        #endregion
    }
}
