/*
 * Deletes one service code from a device in the stored configuration and reports the outcome to
 * the UI as a launching view model. The constructor only stores the device address, device type
 * and code index. OnThreadStart later uses them to look the device up through the configuration
 * service, delete the code and save the configuration. A configuration-service failure ends the
 * launch through OnLaunchingFinishedWithErrors. Disconnection, restricted-communication and
 * not-implemented failures are rethrown to the outer catch, which ends the launch and shows an
 * error dialog inside a UI-thread delegate.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    using System;
    using System.Threading;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
    using Braroren.Security.TwinLoad.Localization;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Class DeleteHandBadgeLaunchingViewModel.
    /// </summary>
    public class DeleteHandBadgeLaunchingViewModel : ALaunchingViewModel
    {
        #region Attributes

        /// <summary>
        /// The type device selected.
        /// </summary>
        private TypeDevice m_TypeDeviceSelected;

        /// <summary>
        /// The address inova selected
        /// </summary>
        private string m_AddressInovaSelected;

        /// <summary>
        /// The service code index selected
        /// </summary>
        private int m_ServiceCodeIndexSelected;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Gets the waiting message.
        /// </summary>
        /// <value>The waiting message.</value>
        public override string WaitingMessage
        {
            get
            {
                return LocalizationStrings.Waiting;
            }
        }

        /// <summary>
        /// Gets the busy message.
        /// </summary>
        /// <value>The busy message.</value>
        public override string BusyMessage
        {
            get
            {
                // Besides being the busy text, this string is also the title of the error dialogs
                // opened from the exception branches of OnThreadStart.
                return LocalizationStrings.DeletingHandbadge;
            }
        }

        /// <summary>
        /// Gets the name of the launching thread.
        /// </summary>
        /// <value>The name of the launching thread.</value>
        protected override string LaunchingThreadName
        {
            get
            {
                return "Worker Delete Handbadge";
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteHandBadgeLaunchingViewModel"/> class.
        /// </summary>
        /// <param name="addressInovaSelected">The address inova selected.</param>
        /// <param name="typeDeviceSelected">The type device selected.</param>
        /// <param name="serviceCodeIndexSelected">The service code index selected.</param>
        public DeleteHandBadgeLaunchingViewModel(string addressInovaSelected, TypeDevice typeDeviceSelected, int serviceCodeIndexSelected)
            : base(BrarorenViewModelBase.Container.Resolve<IConfigurationService>(), BrarorenViewModelBase.Container.Resolve<ISystemCommandService>())
        {
            // The three selections are stored without checks and are first used when OnThreadStart
            // runs, so a null address is passed to GetDevice unchanged.
            m_AddressInovaSelected = addressInovaSelected;
            m_TypeDeviceSelected = typeDeviceSelected;
            m_ServiceCodeIndexSelected = serviceCodeIndexSelected;

            // m_ConfigurationService is not declared in this class. It is set from the container
            // here because OnThreadStart calls GetDevice and SaveConfiguration on it, and Cleanup
            // clears it.
            m_ConfigurationService = BrarorenViewModelBase.Container.Resolve<IConfigurationService>();
        }

        #endregion Constructors

        #region IDisposable Implementation

        /// <summary>
        /// Release or reset unmanaged resources.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // After this, OnThreadStart would dereference a null service, so the work must have
            // finished before Cleanup runs.
            m_ConfigurationService = null;
        }

        #endregion IDisposable Implementation
        
        #region Publics and overrides Methods

        /// <summary>
        /// Called when [thread start].
        /// </summary>
        protected override void OnThreadStart()
        {
            try
            {
                // Starts as true, so the success callback is queued unless a
                // ConfigurationServiceException clears it.
                var isOnLaunchingFinished = true;

                #region Launch the DeleteHandBadge with errors management

                try
                {
                    // The 'as' cast yields null both when no device matches and when the device
                    // found does not implement IDeviceWithServiceCodes.
                    var handbadgeDevice = m_ConfigurationService.GetDevice(m_AddressInovaSelected, m_TypeDeviceSelected)
                                                                as IDeviceWithServiceCodes;

                    // When null, nothing is deleted or saved, yet the flag stays true and
                    // OnLaunchingFinished is still queued.
                    if (handbadgeDevice != null)
                    {
                        // Delete the ServiceCode in the model
                        handbadgeDevice.DeleteServiceCode(m_ServiceCodeIndexSelected);

                        // Saving after the deletion persists the changed model. If
                        // DeleteServiceCode throws, the save is skipped.
                        m_ConfigurationService.SaveConfiguration();
                    }
                }
                catch (CommunicationRestrictedException commRestrictedException)
                {
                    // The three exception types logged in this and the next two catches are
                    // rethrown so the outer catch can pick the matching message and open a dialog
                    // with DisconnectCommunicationCallback.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + commRestrictedException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (NotImplementedException notImplementedException)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + notImplementedException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (UnexpectedDisconnectionException unexpectedDisconnectionException)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + unexpectedDisconnectionException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception.ConfigurationServiceException configurationServiceException)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + configurationServiceException.Message, Category.Exception, Priority.None);
                    // This is the only failure handled locally: it skips the rethrow and turns the
                    // ending into OnLaunchingFinishedWithErrors.
                    isOnLaunchingFinished = false;
                }

                #endregion Launch the DeleteHandBadge with errors management

                if (!isOnLaunchingFinished)
                {
                    // BeginInvoke queues the callback on the UI dispatcher and returns at once.
                    // With no current application or dispatcher, no finish callback is sent at
                    // all, but IsBusy is still cleared below.
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinishedWithErrors));
                    }
                }
                else
                {
                    if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher != null)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(OnLaunchingFinished));
                    }
                }

                //No more busy
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Reached by the three rethrown types and by any unexpected exception. The IsBusy
                // = false line above is skipped on this path.
                if (ex is UnexpectedDisconnectionException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        // OnLaunchingFinishedWithExceptions runs before the dialog opens, inside
                        // the same UI-thread delegate.
                        OnLaunchingFinishedWithExceptions();

                        // Show exception to the user
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorUnexpectedDisconnection, DisconnectCommunicationCallback);
                    });
                }
                else if (ex is CommunicationRestrictedException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinishedWithExceptions();

                        // Show exception to the user
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorCommunicationRestricted, DisconnectCommunicationCallback);
                    });
                }
                else if (ex is NotImplementedException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        // A NotImplementedException is reported with the ErrorProblemVersion
                        // message.
                        OnLaunchingFinishedWithExceptions();

                        // Show exception to the user
                        DialogService.ShowError(BusyMessage, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
                    });
                }
                else if (!(ex is ThreadAbortException))
                {
                    // A message will be send to the UIThread with errors information
                    ExecuteOnUiThread(() =>
                    {
                        // Any other exception ends the launch with errors first and is then
                        // rethrown from inside the UI-thread delegate. A ThreadAbortException
                        // matches no branch, so it gets no UI callback.
                        OnLaunchingFinishedWithErrors();

                        #region Received Unknown exception

                        // The unknown exception is thrown and will be catch by the declarer of this thread (Application.ThreadException Event)
                        throw ex;

                        #endregion Received Unknown exception
                    });
                }
            }
        }

        #endregion
    }
}
