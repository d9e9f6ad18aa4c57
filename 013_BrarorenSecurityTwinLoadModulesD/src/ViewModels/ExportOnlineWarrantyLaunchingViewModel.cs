/*
 * Writes the online warranty file through an injected IOnlineWarrantyService and reports the
 * result to the UI as a launching view model. The constructor requires both a service and a file
 * name, and logs and throws ArgumentNullException if either is null. OnThreadStart then calls
 * ExportOnlineWarrantyFile with the stored name. Argument, not-supported, security and file-system
 * exceptions are logged and end the launch through OnLaunchingFinishedWithErrors. Otherwise
 * OnLaunchingFinished is used, and both callbacks are queued on the application dispatcher. Any
 * other exception, except a thread abort, ends the launch with errors and is rethrown inside a
 * UI-thread delegate.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    using System;
    using System.Security;
    using System.Threading;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Localization;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Class ExportOnlineWarrantyLaunchingViewModel.
    /// </summary>
    public class ExportOnlineWarrantyLaunchingViewModel : ALaunchingViewModel
    {
        #region Attributes

        /// <summary>
        /// The file name
        /// </summary>
        private string m_FileName;

        /// <summary>
        /// The online warranty service
        /// </summary>
        private IOnlineWarrantyService m_OnlineWarrantyService;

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
                return LocalizationStrings.ExportOnlineWarranty;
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
                return "Worker export online warranty";
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportOnlineWarrantyLaunchingViewModel" /> class.
        /// </summary>
        /// <param name="onlineWarrantyService">The online warranty service.</param>
        /// <param name="fileName">The file name.</param>
        /// <exception cref="System.ArgumentNullException">The parameter 'onlineWarrantyService' is null</exception>
        /// <exception cref="System.ArgumentNullException">The parameter 'fileName' is null</exception>
        public ExportOnlineWarrantyLaunchingViewModel(IOnlineWarrantyService onlineWarrantyService, string fileName)
            : base(BrarorenViewModelBase.Container.Resolve<IConfigurationService>(), BrarorenViewModelBase.Container.Resolve<ISystemCommandService>())
        {
            // Save the online warranty service
            if (onlineWarrantyService == null)
            {
                // Each check logs before throwing, so a failed construction is recorded even if
                // the caller swallows the exception.
                string message = GetType().Name + " - Constructor - The parameter 'onlineWarrantyService' is null.";

                Logger.Log(message, Category.Exception, Priority.Medium);

                // The service is checked first, so when both arguments are null the exception
                // names onlineWarrantyService.
                throw new ArgumentNullException("onlineWarrantyService", "The parameter 'onlineWarrantyService' is null");
            }

            // Stored as soon as its check passes; if the file name check then fails, the object is
            // never returned.
            m_OnlineWarrantyService = onlineWarrantyService;

            // Save the file name
            if (fileName == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'fileName' is null.";

                Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
            }

            // Only null is rejected. An empty or blank file name is stored and reaches
            // ExportOnlineWarrantyFile as given.
            m_FileName = fileName;
        }

        #endregion Constructors

        #region IDisposable Implementation

        /// <summary>
        /// Release or reset unmanaged resources.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // Only the service reference is released; m_FileName is kept. A later OnThreadStart
            // would dereference a null service.
            m_OnlineWarrantyService = null;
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
                // Stays true unless one of the handled exceptions below clears it.
                var isOnLaunchingFinished = true;

                #region Export the online warranty file with errors management

                try
                {
                    // The export runs to completion before any finish callback is queued, and the
                    // file name is passed unchanged.
                    m_OnlineWarrantyService.ExportOnlineWarrantyFile(m_FileName);
                }
                catch (ArgumentNullException argumentNullException)
                {
                    // Every catch in this block logs the message prefixed with the class name and
                    // sets the flag to false. None of them rethrows, so this class opens no error
                    // dialog of its own.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + argumentNullException.Message, Category.Exception, Priority.None);
                    isOnLaunchingFinished = false;
                }
                catch (ArgumentOutOfRangeException argumentOutOfRangeException)
                {
                    // ArgumentNullException and ArgumentOutOfRangeException derive from
                    // ArgumentException, so they must be caught before it; C# rejects a catch
                    // placed after one for its base type.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + argumentOutOfRangeException.Message, Category.Exception, Priority.None);
                    isOnLaunchingFinished = false;
                }
                catch (ArgumentException argumentException)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + argumentException.Message, Category.Exception, Priority.None);
                    isOnLaunchingFinished = false;
                }
                catch (NotSupportedException notSupportedException)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + notSupportedException.Message, Category.Exception, Priority.None);
                    isOnLaunchingFinished = false;
                }
                catch (SecurityException securityException)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + securityException.Message, Category.Exception, Priority.None);
                    isOnLaunchingFinished = false;
                }
                catch (System.IO.FileNotFoundException fileNotFoundException)
                {
                    // FileNotFoundException, DirectoryNotFoundException and PathTooLongException
                    // derive from IOException, so they come before the general IOException catch.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + fileNotFoundException.Message, Category.Exception, Priority.None);
                    isOnLaunchingFinished = false;
                }
                catch (System.IO.DirectoryNotFoundException directoryNotFoundException)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + directoryNotFoundException.Message, Category.Exception, Priority.None);
                    isOnLaunchingFinished = false;
                }
                catch (System.IO.PathTooLongException pathTooLongException)
                {
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + pathTooLongException.Message, Category.Exception, Priority.None);
                    isOnLaunchingFinished = false;
                }
                catch (System.IO.IOException ioException)
                {
                    // Catches any other IOException subtype not listed above.
                    Logger.Log(GetType().Name + " - Method OnThreadStart - " + ioException.Message, Category.Exception, Priority.None);
                    isOnLaunchingFinished = false;
                }

                #endregion Export the online warranty file with errors management

                // A false flag queues OnLaunchingFinishedWithErrors, and a true one queues
                // OnLaunchingFinished; either way, this method goes on at once to clear IsBusy.
                if (!isOnLaunchingFinished)
                {
                    // Without a current application or dispatcher, neither callback is queued, but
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
                // Only exceptions outside the handled list reach here, such as an
                // UnauthorizedAccessException. A ThreadAbortException gets no UI callback, and
                // IsBusy = false is skipped on this path.
                if (!(ex is ThreadAbortException))
                {
                    // A message will be send to the UIThread with errors information
                    ExecuteOnUiThread(() =>
                    {
                        // The launch is ended with errors before the exception is rethrown from
                        // inside the UI-thread delegate.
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
