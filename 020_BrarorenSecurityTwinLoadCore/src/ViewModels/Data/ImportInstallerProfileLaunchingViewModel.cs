/*
 * Runs an installer-profile import from a file on a worker thread and reports the outcome on the
 * UI thread. The constructor checks and stores the service, the file name and the profile, and
 * OnThreadStart calls the service's import once. On success or on a service failure, it queues the
 * matching finish callback through the application dispatcher. Exceptions for corrupted, invalid
 * or too-recent files and for unimplemented cases are logged and rethrown to an outer handler,
 * which finishes the launch and shows an error dialog. Any other exception, except a thread abort,
 * is rethrown on the UI thread.
 */
using System;
using System.Threading;
using System.Windows;
using System.Xml;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Data
{
  public class ImportInstallerProfileLaunchingViewModel : ALaunchingViewModel
  {
    #region Properties

    public override String WaitingMessage
    {
      get { return LocalizationStrings.Waiting; }
    }

    public override String BusyMessage
    {
      get { return LocalizationStrings.ImportingDatabaseInstallerProfile; }
    }

    protected override String LaunchingThreadName
    {
		get { return "Worker import installer profile"; }
    }

    #endregion

    #region Private member(s)

    private IImportExportDatabaseService m_ImportExportDatabaseService;
    private readonly String m_FileName;
		private readonly InstallerBo m_InstallerProfile;
    
    #endregion

    #region Constructor(s) and destructor

    /// <summary>
    /// The base services are resolved from Container before any argument is checked. Each null
    /// argument is logged and raises ArgumentNullException with that argument's name, so the first
    /// null in the order service, file name, profile decides which error is reported.
    /// </summary>
    public ImportInstallerProfileLaunchingViewModel(IImportExportDatabaseService importExportDatabaseService, string fileName, InstallerBo installerProfile)
			: base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>())
    {
      if (importExportDatabaseService == null)
      {
				var message = GetType().Name + " - Constructor - The parameter 'importExportDatabaseService' is null.";
				Logger.Log(message, Category.Exception, Priority.Medium);
				throw new ArgumentNullException("importExportDatabaseService", "The parameter 'importExportDatabaseService' is null");
      }

      m_ImportExportDatabaseService = importExportDatabaseService;
      if (fileName == null)
			{
				var message = GetType().Name + " - Constructor - The parameter 'fileName' is null.";
				Logger.Log(message, Category.Exception, Priority.Medium);
				throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
			}
      m_FileName = fileName;

			if (installerProfile == null)
			{
				var message = GetType().Name + " - Constructor - The parameter 'installerProfile' is null.";
				Logger.Log(message, Category.Exception, Priority.Medium);
				throw new ArgumentNullException("installerProfile", "The parameter 'installerProfile' is null");
			}
      m_InstallerProfile = installerProfile;
    }

    #endregion

    #region Method(s)
    
    /// <summary>
    /// Drops the service reference, so this should run only once the worker thread is done with it,
    /// because OnThreadStart calls through that field.
    /// </summary>
    public override void Cleanup()
    {
      base.Cleanup();
      m_ImportExportDatabaseService = null;
    }

    protected override void OnThreadStart()
    {
      try
      {
        var success = true;
        try
        {
          //Real Import
          //The import may involved an XmlException if file is corrupted
					//The import may involved an DatabaseNotValidException if file is not a database
					//The import may involved an DatabaseTooRecentException if file is too recent
					//The import may involved an ImportExportDatabaseServiceException if the import fails
					m_ImportExportDatabaseService.ImportInstallerProfile(m_FileName, m_InstallerProfile);
			      }
        catch (XmlException e)
        {
					Logger.Log(GetType().Name + " - Method OnThreadStart - " + e.Message, Category.Exception, Priority.None);
          throw;
        }
				catch (DatabaseNotValidException e)
				{
					Logger.Log(GetType().Name + " - Method OnThreadStart - " + e.Message, Category.Exception, Priority.None);
					throw;
				}
				catch (DatabaseTooRecentException e)
				{
					Logger.Log(GetType().Name + " - Method OnThreadStart - " + e.Message, Category.Exception, Priority.None);
					throw;
				}
				catch (NotImplementedException e)
				{
					Logger.Log(GetType().Name + " - Method OnThreadStart - " + e.Message, Category.Exception, Priority.None);
					throw;
				}
				catch (ImportExportDatabaseServiceException e)
				{
					Logger.Log(GetType().Name + " - Method OnThreadStart - " + e.Message, Category.Exception, Priority.None);
					// A service failure is not rethrown: it leads to the with-errors finish
					// callback below instead of an error dialog.
					success = false;
				}

				if (!success)
				{
					// When there is no running application or dispatcher, no finish callback is
					// queued at all.
					if (Application.Current != null && Application.Current.Dispatcher != null)
					{
						Application.Current.Dispatcher.BeginInvoke(
						new Action(OnLaunchingFinishedWithErrors));
					}
				}
				else
				{
					if (Application.Current != null && Application.Current.Dispatcher != null)
					{
						Application.Current.Dispatcher.BeginInvoke(
						new Action(OnLaunchingFinished));
					}
				}
				// Reached only after the import returned or raised the service exception. The
				// callbacks above were only queued with BeginInvoke, so this line may run before
				// they do.
				IsBusy = false;
      }
      catch (Exception exception)
      {
				// Invalid and corrupted files share one message, and each branch calls the normal
				// finish callback before the dialog, not the with-errors one.
				if (exception is DatabaseNotValidException || exception is XmlException)
        {
          //We stop the thread and release the application
          ExecuteOnUiThread(() =>
          {
            OnLaunchingFinished();
            DialogService.ShowError(LocalizationStrings.ImportingDatabasePopupTitle, LocalizationStrings.DatabaseNotValid, null);
          }, true);
        }
				else if (exception is DatabaseTooRecentException)
				{
					//We stop the thread and release the application
					ExecuteOnUiThread(() =>
					{
						OnLaunchingFinished();
						DialogService.ShowError(LocalizationStrings.ImportingDatabasePopupTitle, LocalizationStrings.ImportingDatabaseWithErrorsDatabaseTooRecent, null);
					}, true);
				}
				else if (exception is NotImplementedException)
        {
          //We stop the thread and release the application
          ExecuteOnUiThread(() =>
          {
            OnLaunchingFinished();
						// This is the only branch that passes a callback to the error dialog.
						DialogService.ShowError(LocalizationStrings.ImportingDatabasePopupTitle, LocalizationStrings.ErrorProblemVersion, DisconnectCommunicationCallback);
          }, true);
        }
				//Catch an exceptino raised by AbortThread to release the application
				else if (!(exception is ThreadAbortException))
        {
          //We stop the thread and release the application
					ExecuteOnUiThread(() =>
					{
						OnLaunchingFinishedWithErrors();
						// Rethrowing inside the lambda moves the exception to the UI thread, after
						// the with-errors callback has run.
						throw exception;
					}, true);
        }
      }
    }

    #endregion
  }
}
