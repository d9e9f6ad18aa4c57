/*
 * Runs one after-sales memory read for a selected device off the UI thread and reports the outcome
 * to the view. The constructor checks and stores the device selection. OnThreadStart then either
 * loads or consults that device's memory areas through the injected service, depending on the
 * stored flag. The outcome is reported in one of three ways. Service and configuration failures
 * end the launch as finished with errors. Disconnection, restricted communication and
 * not-implemented failures end it normally and then show a specific error dialog. Any other
 * exception ends it with errors and is thrown again.
 */
using System;
using System.Threading;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels
{
    /// <summary>
    /// ViewModel for the view AfterSalesServiceLoadingView. Used to load an after sales service file.
    /// </summary>
    public class AfterSalesServiceLoadingViewModel : ALaunchingViewModel
    {
        /// <summary>
        /// Reference code passed unchanged to the service call; the constructor does not check its
        /// range.
        /// </summary>
        private readonly int m_RefCode;
        private readonly TypeDevice m_TypeDeviceSelected;
        /// <summary>
        /// Never null after construction, because the constructor rejects null; an empty string is
        /// still accepted.
        /// </summary>
        private readonly string m_AddressInovaSelected;
        /// <summary>
        /// The -1 initializer never survives, because the constructor always overwrites it with the
        /// deviceIndex argument.
        /// </summary>
        private readonly int m_DeviceIndex = -1;
        /// <summary>
        /// True selects LoadAfterSalesServiceMemoryAreas and false selects
        /// ConsultAfterSalesServiceMemoryAreas; both get the same arguments.
        /// </summary>
        private readonly bool m_Loading;

        private readonly IAfterSalesServiceService m_AfterSalesServiceService;

        #region Redefinition of ALaunchingViewModel

        public override string WaitingMessage
        {
            get { return LocalizationStrings.Waiting; }
        }

        public override string BusyMessage
        {
            get { return LocalizationStrings.LoadingMessage; }
        }

        protected override string LaunchingThreadName
        {
            get { return "Worker Download After Sales Service Data"; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only the service and the address are null-checked; type, refCode and deviceIndex are
        /// stored as given. The system command service handed to the base constructor is resolved
        /// from the container before this body runs.
        /// </summary>
        public AfterSalesServiceLoadingViewModel(
            IConfigurationService configurationService, 
            IAfterSalesServiceService afterSalesServiceService, 
            TypeDevice type, 
            string addressInova, 
            int refCode,
            int deviceIndex,
            bool loading)
            : base(configurationService, Container.Resolve<ISystemCommandService>())
        {
            // The failure is logged before the throw, so a bad resolution leaves a trace even if
            // the caller swallows the exception.
            if (afterSalesServiceService == null)
            {
                var message = GetType().Name + " - " + "Constructor" + " - The parameter 'afterSalesServiceService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("afterSalesServiceService", "The parameter 'afterSalesServiceService' is null");
            }

            if (addressInova == null)
            {
                var message = GetType().Name + " - " + "Constructor" + " - The parameter 'addressInova' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            
            m_AfterSalesServiceService = afterSalesServiceService;
            m_AddressInovaSelected = addressInova;
            m_RefCode = refCode;
            m_DeviceIndex = deviceIndex;
            m_TypeDeviceSelected = type;
            m_Loading = loading;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Download of the content of the memory of the device
        /// </summary>
        /// <remarks>
        /// Handling of the exception with a redefinition by catching the exception
        /// </remarks>
        protected override void OnThreadStart()
        {
            try
            {
                // Stays true unless a service or configuration exception is caught below. A device
                // type outside the listed cases also keeps it true.
                bool noErrors = true;

                try
                {
                    // Only the device types of the after-sales screens trigger a read; any other
                    // type falls through without a call and the launch ends as a success.
                    switch (m_TypeDeviceSelected)
                    {
                        case TypeDevice.AlarmSystem:
                        case TypeDevice.Plug:
                        case TypeDevice.Command:
                        case TypeDevice.Detector:
                        case TypeDevice.Alarm:
                        case TypeDevice.TT:
                            // For example, a Detector with m_Loading false calls Consult with the
                            // installation configuration, the Detector type, the stored address,
                            // ref code and index.
                            if (m_Loading)
                                m_AfterSalesServiceService.LoadAfterSalesServiceMemoryAreas(m_ConfigurationService.InstallationConfiguration, m_TypeDeviceSelected, m_AddressInovaSelected, m_RefCode, m_DeviceIndex);
                            else
                                m_AfterSalesServiceService.ConsultAfterSalesServiceMemoryAreas(m_ConfigurationService.InstallationConfiguration, m_TypeDeviceSelected, m_AddressInovaSelected, m_RefCode, m_DeviceIndex);
                            break;
                    }
                }
                catch (CommunicationRestrictedException ex)
                {
                    // This handler and the next two only log the exception and rethrow it. The
                    // outer catch then chooses the dialog text by exception type.
                    Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    throw;
                }
                catch (NotImplementedException ex)
                {
                    Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    throw;
                }
                catch (UnexpectedDisconnectionException ex)
                {
                    Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    throw;
                }
                catch (AfterSalesServiceServiceException ex)
                {
                    // Swallowed after logging. The launch is then reported through
                    // OnLaunchingFinishedWithErrors, and no dialog is shown for it.
                    Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    noErrors = false;
                }
                catch (ConfigurationServiceException ex)
                {
                    Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                    noErrors = false;
                }

                // Update the view
                if (!noErrors)
                {
                    // BeginInvoke only queues the callback, so IsBusy is cleared on this worker
                    // thread possibly before the view runs OnLaunchingFinished. Without a current
                    // application or dispatcher, no callback is queued at all.
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinishedWithErrors));
                }
                else
                {
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinished));
                }

                //After sales service loading is finished
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Receives the three rethrown types, plus anything thrown outside the inner try or
                // not matched by its handlers.
                if (ex is UnexpectedDisconnectionException)
                {
                    ExecuteOnUiThread(() =>
                        {
                            // The launch is closed as a normal finish before the error dialog
                            // opens. DisconnectCommunicationCallback is handed to the dialog, so
                            // closing communication is tied to the dialog and not done here.
                            OnLaunchingFinished();
                            DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorUnexpectedDisconnection, DisconnectCommunicationCallback);
                        }, true);
                }
                else if (ex is CommunicationRestrictedException)
                {
                    ExecuteOnUiThread(() =>
                        {
                            OnLaunchingFinished();
                            DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorCommunicationRestricted, DisconnectCommunicationCallback);
                        }, true);
                }
                else if (ex is NotImplementedException)
                {
                    ExecuteOnUiThread(() =>
                        {
                            OnLaunchingFinished();
                            DialogService.ShowError(LocalizationStrings.Loading, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
                        }, true);
                }
                else
                {
                    // A thread abort leaves without touching the view, so neither completion
                    // callback runs for an aborted launch.
                    if (ex is ThreadAbortException)
                    {
                        //In this case, we don't catch the thread abort exception, we just exit the thread
                        return;
                    }

                    // Unlisted exceptions are reported as finished with errors first. They are
                    // then thrown again from inside the action, so the failure still propagates
                    // after the view has been updated.
                    ExecuteOnUiThread(() =>
                        {
                            OnLaunchingFinishedWithErrors();

                            //Other exceptions are rethrown to be caught by the upper layers
                            throw ex;
                        }, true);
                }
            }
        }
        #endregion

    }
}
