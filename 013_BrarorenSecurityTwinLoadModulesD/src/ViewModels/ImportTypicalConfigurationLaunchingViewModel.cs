/*
 * Imports a typical configuration file for one device, identified by address and type, through an
 * injected IImportExportConfigurationService, and reports the result to the UI as a launching view
 * model. The constructor rejects a null service, address or file name, and stores them together
 * with the device type and the secondary-information flag. OnThreadStart passes four of these
 * values to ImportTypicalConfiguration. An ImportExportConfigurationServiceException ends the
 * launch through OnLaunchingFinishedWithErrors. Invalid-configuration, XML, disconnection,
 * restricted-communication and not-implemented failures are rethrown to the outer catch, which
 * calls OnLaunchingFinished and shows an error dialog inside a UI-thread delegate. Any other
 * exception, except a thread abort, ends the launch with errors and is rethrown there.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    using System;
    using System.Threading;
    using System.Xml;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
    using Braroren.Security.TwinLoad.Localization;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Class ImportTypicalConfigurationLaunchingViewModel.
    /// </summary>
    public class ImportTypicalConfigurationLaunchingViewModel : ALaunchingViewModel
    {
        #region Attributes

        /// <summary>
        /// The type device selected
        /// </summary>
        private TypeDevice m_TypeDeviceSelected;

        /// <summary>
        /// The address inova selected
        /// </summary>
        private string m_AddressInovaSelected;

        /// <summary>
        /// The file name
        /// </summary>
        private string m_FileName;

        /// <summary>
        /// The information import mode
        /// </summary>
        private bool m_UseSecondaryInformations;
        
        /// <summary>
        /// The import export configuration service
        /// </summary>
        private IImportExportConfigurationService m_ImportExportConfigurationService;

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
                // This is only the busy text. The error dialogs below use
                // ImportingTypicalConfigurationPopupTitle as their title instead.
                return LocalizationStrings.ImportingTypicalConfiguration;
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
                return "Worker import typical configuration";
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportTypicalConfigurationLaunchingViewModel" /> class. 
        /// </summary>
        /// <param name="importExportConfigurationService">The import export configuration service.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="type">The device type.</param>
        /// <param name="fileName">The file name.</param>
        /// <param name="useSecondaryInformations">if set to <c>true</c> we use the secondary information during the import.</param>
        /// <exception cref="System.ArgumentNullException">
        /// The parameter 'importExportConfigurationService' is null, The parameter 'addressInova' is null,
        /// or The parameter 'fileName' is null
        /// </exception>
        public ImportTypicalConfigurationLaunchingViewModel(IImportExportConfigurationService importExportConfigurationService, string addressInova, TypeDevice type, string fileName, bool useSecondaryInformations)
            : base(BrarorenViewModelBase.Container.Resolve<IConfigurationService>(), BrarorenViewModelBase.Container.Resolve<ISystemCommandService>())
        {
            // Save the import export configuration service
            if (importExportConfigurationService == null)
            {
                // Checks run in the order service, address, file name, so the first null argument
                // names the exception. Each is logged before the throw.
                string message = GetType().Name + " - Constructor - The parameter 'importExportConfigurationService' is null.";

                Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("importExportConfigurationService", "The parameter 'importExportConfigurationService' is null");
            }

            // Assigned as soon as its check passes; if a later check fails, the object is never
            // returned.
            m_ImportExportConfigurationService = importExportConfigurationService;

            // Save the address Inova selected
            if (addressInova == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'addressInova' is null.";

                Logger.Log(message, Category.Exception, Priority.Medium);

                // Only null is rejected. An empty address is stored and passed to the import
                // unchanged.
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            m_AddressInovaSelected = addressInova;

            // Save the file name
            if (fileName == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'fileName' is null.";

                Logger.Log(message, Category.Exception, Priority.Medium);

                // Only null is rejected here too. An empty or blank file name is stored as given.
                throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
            }

            m_FileName = fileName;
            // The device type and the secondary-information flag are stored without any check.
            m_TypeDeviceSelected = type;
            // This flag is passed unchanged as the last argument of ImportTypicalConfiguration.
            m_UseSecondaryInformations = useSecondaryInformations;
        }

        #endregion Constructors

        #region IDisposable Implementation

        /// <summary>
        /// Release or reset unmanaged resources.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // After this, OnThreadStart would dereference a null service, so the import must have
            // finished before Cleanup runs.
            m_ImportExportConfigurationService = null;
        }

        #endregion IDisposable Implementation

        #region Publics and overrides Methods

        /// <summary>
        /// Called when [thread start].
        /// </summary>
        protected override void OnThreadStart()
        {
            #region Import the typical configuration

            try
            {
                // Stays true unless an ImportExportConfigurationServiceException clears it.
                var isOnLaunchingFinished = true;

                #region Import the typical configuration with errors management

                try
                {
                    // The stored values are passed in this order: address, device type, file name,
                    // flag.
                    m_ImportExportConfigurationService.ImportTypicalConfiguration(m_AddressInovaSelected, m_TypeDeviceSelected, m_FileName, m_UseSecondaryInformations);
                }
                catch (XmlException xmlException)
                {
                    // XmlException and TypicalConfigurationNotValidException are logged and
                    // rethrown so the outer catch can show the TypicalConfigurationNotValid
                    // message.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + xmlException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (TypicalConfigurationNotValidException typicalConfigurationNotValidException)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + typicalConfigurationNotValidException.Message, Category.Exception, Priority.None);
                    throw;
                }
                catch (CommunicationRestrictedException commRestrictedException)
                {
                    // Like the two catches above, these communication and version failures are
                    // logged with the class name and rethrown for the outer catch to report.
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
                catch (ImportExportConfigurationServiceException importExportConfigurationServiceException)
                {
                    // This is the only failure handled locally: it logs, skips the rethrow and
                    // turns the ending into OnLaunchingFinishedWithErrors.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + importExportConfigurationServiceException.Message, Category.Exception, Priority.None);
                    isOnLaunchingFinished = false; }

                #endregion Import the typical configuration with errors management

                // Finish callbacks are queued with BeginInvoke, so they run later on the UI thread
                // while this method goes on to clear IsBusy.
                if (!isOnLaunchingFinished)
                {
                    // With no current application or dispatcher, neither callback is sent, but
                    // IsBusy is still cleared.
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
                // The XML and invalid-configuration cases are tested first and share one message.
                // Their dialog gets a null callback, so closing it does not go through
                // DisconnectCommunicationCallback.
                if (ex is TypicalConfigurationNotValidException || ex is XmlException)
                {
                    ExecuteOnUiThread(() =>
                    {
                        // Each known failure here ends the launch through OnLaunchingFinished
                        // rather than OnLaunchingFinishedWithExceptions, and the error is shown
                        // only by the dialog that follows.
                        OnLaunchingFinished();

                        #region Show exception to the user

                        DialogService.ShowError(LocalizationStrings.ImportingTypicalConfigurationPopupTitle, LocalizationStrings.TypicalConfigurationNotValid, null);

                        #endregion Show exception to the user
                    });
                }
                else if (ex is UnexpectedDisconnectionException)
                {
                    // A lost connection shows ErrorUnexpectedDisconnection and passes
                    // DisconnectCommunicationCallback to the dialog.
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinished();

                        // Show exception to the user
                        DialogService.ShowError(LocalizationStrings.ImportingTypicalConfigurationPopupTitle, LocalizationStrings.ErrorUnexpectedDisconnection, DisconnectCommunicationCallback);
                    });
                }
                else if (ex is CommunicationRestrictedException)
                {
                    // A restricted communication shows ErrorCommunicationRestricted, with the same
                    // disconnect callback.
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinished();

                        // Show exception to the user
                        DialogService.ShowError(LocalizationStrings.ImportingTypicalConfigurationPopupTitle, LocalizationStrings.ErrorCommunicationRestricted, DisconnectCommunicationCallback);
                    });
                }
                else if (ex is NotImplementedException)
                {
                    // A NotImplementedException is reported as ErrorProblemVersion, again with the
                    // disconnect callback.
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinished();

                        // Show exception to the user
                        DialogService.ShowError(LocalizationStrings.ImportingTypicalConfigurationPopupTitle, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
                    });
                }
                else if (!(ex is ThreadAbortException))
                {
                    // A message will be send to the UIThread with errors information
                    ExecuteOnUiThread(() =>
                    {
                        // Any other exception, except a ThreadAbortException, ends the launch with
                        // errors and is rethrown from inside the UI-thread delegate. IsBusy =
                        // false above is skipped on every path through the outer catch.
                        OnLaunchingFinishedWithErrors();

                        #region Received Unknown exception

                        // The unknown exception is thrown and will be catch by the declarer of this thread (Application.ThreadException Event)
                        throw ex;

                        #endregion Received Unknown exception
                    });
                }
            }

            #endregion Import the typical configuration
        }

        #endregion
    }
}
