/*
 * Writes a typical configuration for one device to a file on a worker thread behind a launching
 * screen. The constructor checks and stores the import/export service, the device address and
 * type, the target file name and the secondary-information flag. OnThreadStart hands these values
 * unchanged to CreateTypicalConfiguration. Argument, security, not-supported and I/O failures from
 * that call are logged and end the launch with errors. Any other exception except a thread abort
 * gets the same error finish and is rethrown on the UI thread. Cleanup releases the service
 * reference.
 */
using System;
using System.Security;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    /// <summary>
    /// ExportTypicalConfigurationLaunchingViewModel
    /// </summary>
    public class ExportTypicalConfigurationLaunchingViewModel : ALaunchingViewModel
    {
        #region Fields

        /// <summary>
        /// Type of the device
        /// </summary>
        private TypeDevice m_TypeDeviceSelected;

        /// <summary>
        /// Address Inova of the device
        /// </summary>
        private string m_AddressInovaSelected;

        /// <summary>
        /// File name where exporting
        /// </summary>
        private string m_FileName;

        /// <summary>
        /// Indicate if we need to use the secondary informations
        /// </summary>
        private bool m_UseSecondaryInformations;

        /// <summary>
        /// Import/Export configuration service
        /// </summary>
        private IImportExportConfigurationService m_ImportExportConfigurationService;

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
            get { return LocalizationStrings.CreatingTypicalConfiguration; }
        }

        /// <summary>
        /// Thread name
        /// </summary>
        protected override string LaunchingThreadName
        {
            get { return "Worker export typical configuration"; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportTypicalConfigurationLaunchingViewModel" /> class.
        /// </summary>
        /// <param name="importExportConfigurationService">The import/export configuration service.</param>
        /// <param name="addressInova">The address INOVA of the device.</param>
        /// <param name="type">Type of the device.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="useSecondaryInformations">Indicates if we need to use the secondary informations.</param>
        public ExportTypicalConfigurationLaunchingViewModel(IImportExportConfigurationService importExportConfigurationService, string addressInova, TypeDevice type, string fileName, bool useSecondaryInformations)
            : base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>())
        {
            // The service is checked before the address and the file name, so when both the
            // service and the address are null the exception names
            // importExportConfigurationService.
            if (importExportConfigurationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'importExportConfigurationService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("importExportConfigurationService", "The parameter 'importExportConfigurationService' is null");
            }

            m_ImportExportConfigurationService = importExportConfigurationService;

            if (addressInova == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'addressInova' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            m_AddressInovaSelected = addressInova;

            // Only null is rejected here; an empty or otherwise unusable name passes and fails
            // later inside the export, where the I/O and argument handlers in OnThreadStart log
            // it.
            if (fileName == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'fileName' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
            }

            m_FileName = fileName;

            // The type and the flag are value types and need no check.
            m_TypeDeviceSelected = type;
            m_UseSecondaryInformations = useSecondaryInformations;
        }

        #endregion

        #region Public Methods (overrides ALaunchingViewModel)

        /// <summary>
        /// Clean-up resources
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // OnThreadStart dereferences this field, so Cleanup belongs after the worker has
            // finished; a later call would throw a NullReferenceException, which only the outer
            // catch handles.
            m_ImportExportConfigurationService = null;
        }

        #endregion

        #region Protected Methods (overrides ALaunchingViewModel)

        /// <summary>
        /// Method executed when the thread is launched
        /// </summary>
        protected override void OnThreadStart()
        {
            try
            {
                // CreateTypicalConfiguration returns nothing, so this flag starts true and is
                // cleared only by one of the handled exception types below.
                bool result = true;
                try
                {
                    m_ImportExportConfigurationService.CreateTypicalConfiguration(m_AddressInovaSelected, m_TypeDeviceSelected, m_FileName, m_UseSecondaryInformations);
                }
                catch (ArgumentNullException ex)
                {
					// ArgumentNullException and ArgumentOutOfRangeException derive from
					// ArgumentException and must be caught before it, or the compiler rejects the
					// later handler; each handler logs with the class and method name and marks
					// the export as failed.
					Logger.Log(this.GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
					result = false;
				}
                catch (ArgumentOutOfRangeException ex)
                {
					Logger.Log(this.GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
					result = false;
				}
                catch (ArgumentException ex)
                {
					Logger.Log(this.GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
					result = false;
				}
                catch (NotSupportedException ex)
                {
					Logger.Log(this.GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
					result = false;
				}
                catch (SecurityException ex)
                {
					Logger.Log(this.GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
					result = false;
				}
                catch (System.IO.FileNotFoundException ex)
                {
					// FileNotFoundException, DirectoryNotFoundException and PathTooLongException
					// derive from IOException, so they must precede the general IOException
					// handler below, which takes any other I/O failure.
					Logger.Log(this.GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
					result = false;
				}
                catch (System.IO.DirectoryNotFoundException ex)
                {
					Logger.Log(this.GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
					result = false;
				}
                catch (System.IO.PathTooLongException ex)
                {
					Logger.Log(this.GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
					result = false;
				}
                catch (System.IO.IOException ex)
                {
					Logger.Log(this.GetType().Name + " - Method OnThreadStart - " + ex.Message, Category.Exception, Priority.None);
					result = false;
				}

                // A handled failure still ends through the normal dispatch path, only with
                // OnLaunchingFinishedWithErrors instead of OnLaunchingFinished.
                if (!result)
                {
                    // BeginInvoke queues the callback and returns immediately; without a current
                    // Application or dispatcher no finish callback is sent.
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

                // Skipped whenever an exception reaches the outer catch.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Exceptions the inner handlers do not list, such as an InvalidOperationException
                // or an UnauthorizedAccessException, end up here; a thread abort is ignored, and
                // anything else gets the error finish and is rethrown inside the UI-thread action.
                if (!(ex is System.Threading.ThreadAbortException))
                {
                    ExecuteOnUiThread(() =>
                    {
                        OnLaunchingFinishedWithErrors();
                        throw ex;
                    }, true);
                }
            }
        }

        #endregion
    }
}
