/*
 * Drives the user-side export and import of installation database files through file dialogs and
 * modal module dialogs. Export stores its arguments in fields, asks for a target file and hands
 * the work to a view model shown in a dialog. When that dialog ends in error, the user may restart
 * the same export. Import has two steps: ReadInstallationsFromFile picks and reads a file, then
 * ImportDatabase stores the filename, profile and list in fields and chains dialogs. The installer
 * profile is imported first when given, then installations one at a time from the head of the
 * list, each dialog's close callback starting the next step. The chain state lives in instance
 * fields shared by all callbacks, so a second run started on the same instance replaces the first
 * run's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Microsoft.Practices.Prism.Events;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Microsoft.Win32;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Helpers.Text;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase;
using Braroren.Security.TwinLoad.Core.ViewModels.Data;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Core.Services.Data
{
  /// <summary>
  /// Allows launching the import/export scenarios.
  /// </summary>
  public class LaunchingImportExportDatabaseService : ILaunchingImportExportDatabaseService
  {
    #region Members

    #region Constants

    /// <summary>
    /// Leading part of the default export name, which GetFileName builds in the shape
    /// "DB-yyyyMMdd-HHmm".
    /// </summary>
    private const string PREFIX_IMPORT_EXPORT_DATABASE_FILENAME = "DB";
    /// <summary>
    /// Composite format for the dialog Filter property: {0} takes the localized description, giving
    /// "description|*.db", which pairs a label with the pattern that selects only .db files.
    /// </summary>
    private const string FILTER = "{0}|*.db";

    #endregion

    #region Logger

    /// <summary>
    /// Logger.
    /// </summary>
    private ILoggerFacade m_Logger;

    #endregion

    #region Unity

    /// <summary>
    /// IoC container.
    /// </summary>
    private IUnityContainer m_Container;

    #endregion

    #region Services

    /// <summary>
    /// Service which raise dialog boxes.
    /// </summary>
    private IDialogBoxService m_DialogService;

    /// <summary>
    /// Event aggregator.
    /// </summary>
    private IEventAggregator m_EventAggregator;

    /// <summary>
    /// Import/Export database service.
    /// </summary>
    private IImportExportDatabaseService m_ImportExportDatabaseService;

    #endregion

    #region Temporary fields

    /// <summary>
    /// List of installations to export.
    /// </summary>
    private IList<InstallationBo> m_InstallationsToExport;

    /// <summary>
    /// True to export associated clients, otherwise false.
    /// </summary>
    private bool m_ExportAssociatedClients;

    /// <summary>
    /// True to export installer profile, otherwise false.
    /// </summary>
    private bool m_ExportInstallerProfile;

    /// <summary>
    /// Contains the complete filename for import.
    /// </summary>
    private string m_CompleteFilenameForImport;

    /// <summary>
    /// Contains the already read installer profile.
    /// </summary>
    private InstallerBo m_InstallerProfileForImport;

    /// <summary>
    /// List of installations to import with new name and new id.
    /// </summary>
    private IList<ImportInstallationInformationBo> m_InstallationsToImport;

    /// <summary>
    /// Installation currently importing.
    /// </summary>
    private ImportInstallationInformationBo m_CurrentlyImportingInstallation;

    #endregion

    #endregion

    #region Constructor

    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="container">IoC container.</param>
    /// <param name="logger">Logger.</param> 
    /// <param name="dialogBoxService">Service to raise dialog boxes.</param>
    /// <param name="eventAggregator">Event aggregator.</param>
    /// <param name="importExportDatabaseService">Import/Export database service.</param>
    public LaunchingImportExportDatabaseService(IUnityContainer container, ILoggerFacade logger, IDialogBoxService dialogBoxService, IEventAggregator eventAggregator, IImportExportDatabaseService importExportDatabaseService)
    {
      // The logger has not been validated yet at this point, so this failure is logged only when a
      // logger happens to be present.
      if (container == null)
      {
        string sMessage = this.GetType().Name + " - Constructor - The parameter 'container' is null.";
        if (logger != null)
        {
          logger.Log(sMessage, Category.Exception, Priority.Medium);
        }
        throw new ArgumentNullException("container", "The parameter 'container' is null");
      }
      else
      {
        m_Container = container;
      }

      // A missing logger throws without logging, since there is nothing to log to; every later
      // check relies on m_Logger being set here.
      if (logger == null)
      {
        throw new ArgumentNullException("logger", "The parameter 'logger' is null");
      }
      else
      {
        m_Logger = logger;
      }

      if (dialogBoxService == null)
      {
        string sMessage = this.GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";
        m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
        throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
      }
      else
      {
        m_DialogService = dialogBoxService;
      }

      if (eventAggregator == null)
      {
        string sMessage = this.GetType().Name + " - Constructor - The parameter 'eventAggregator' is null.";
        m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
        throw new ArgumentNullException("eventAggregator", "The parameter 'eventAggregator' is null");
      }
      else
      {
        m_EventAggregator = eventAggregator;
      }

      if (importExportDatabaseService == null)
      {
        string sMessage = this.GetType().Name + " - Constructor - The parameter 'importExportDatabaseService' is null.";
        m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
        throw new ArgumentNullException("importExportDatabaseService", "The parameter 'importExportDatabaseService' is null");
      }
      else
      {
        m_ImportExportDatabaseService = importExportDatabaseService;
      }
    }
    #endregion

    #region Interface ILaunchingImportExportDatabaseService

    #region Export

    /// <summary>
    /// Launch the process of creating export database.
    /// </summary>
    /// <param name="installationsToExport">List of installation to export.</param>
    /// <param name="exportAssociatedClients">True to export associated clients, otherwise false.</param>
    /// <param name="exportInstallerProfile">True to export installer profile, otherwise false.</param>
    public void CreateDatabase(IList<InstallationBo> installationsToExport, bool exportAssociatedClients, bool exportInstallerProfile)
    {
      // A null list is rejected, but an empty list is accepted and passed on to the view model
      // unchanged.
      if (installationsToExport == null)
      {
        string sMessage = this.GetType().Name + " - Method CreateDatabase - The parameter 'installationsToExport' is null.";
        m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
        throw new ArgumentNullException("installationsToExport", "The parameter 'installationsToExport' is null");
      }

      // Kept in fields so that OnExportingWithErrors can call CreateDatabase again with exactly
      // the same arguments after a failed attempt.
      m_InstallationsToExport = installationsToExport;
      m_ExportAssociatedClients = exportAssociatedClients;
      m_ExportInstallerProfile = exportInstallerProfile;

      // The proposed file name is time-stamped by GetFileName, so two exports made in the same
      // minute propose the same name.
      SaveFileDialog saveFileDialog = new SaveFileDialog
      {
        Filter = string.Format(FILTER, LocalizationStrings.ImportExportDatabaseFileFilter),
        FilterIndex = 0,
        FileName = this.GetFileName()
      };

      // ShowDialog returns a nullable bool; only an explicit true continues, and a cancelled
      // dialog returns silently with the fields already overwritten.
      if (saveFileDialog.ShowDialog() == true)
      {
        String fileName = saveFileDialog.FileName;

        // Override names must match the view model constructor parameter names; Unity injects
        // these values by name and resolves any other parameters from the container.
        ExportDatabaseLaunchingViewModel vm = m_Container.Resolve<ExportDatabaseLaunchingViewModel>(
          new ParameterOverride("fileName", fileName),
          new ParameterOverride("installationsToExport", m_InstallationsToExport),
          new ParameterOverride("exportAssociatedClients", m_ExportAssociatedClients),
          new ParameterOverride("exportInstallerProfile", m_ExportInstallerProfile));

        // The delegate runs when the module dialog closes: it cleans up the view model first, then
        // decides whether to offer a retry.
        m_DialogService.ShowModuleDialog(LocalizationStrings.CreatingDatabasePopupTitle, "ImportExportDatabaseLaunchingView", delegate(CustomDialogResult result)
        {
          if (vm != null)
          {
            vm.Cleanup();
            vm = null;
          }

          // Only Cancel and Error ask the user; a Yes answer reruns CreateDatabase from the start,
          // including the save dialog. Ok and any other result end the export with no message.
          if (result == CustomDialogResult.Cancel || result == CustomDialogResult.Error)
          {
            m_DialogService.ShowYesNo(LocalizationStrings.CreatingDatabase, LocalizationStrings.CreatingDatabaseWithErrors, OnExportingWithErrors);
          }
        }, vm);

      }
    }

    /// <summary>
    /// Get the default filename for the export process.
    /// </summary>
    /// <returns>The filename for export process.</returns>
    private String GetFileName()
    {
      // Now is read once, so the date and time parts come from the same instant; it is local time,
      // not UTC.
      DateTime now = DateTime.Now;
      // Date is built as four-digit year plus two-digit month and day, time as two-digit hour and
      // minute, joined to the prefix with hyphens before forbidden characters are cleaned out.
      return StringHelper.CleanWindowsForbiddenCharacters(
          string.Format("{0}-{1}-{2}", PREFIX_IMPORT_EXPORT_DATABASE_FILENAME,
          (now.Year.ToString("0000") + now.Month.ToString("00") + now.Day.ToString("00")), (now.Hour.ToString("00") + now.Minute.ToString("00"))));
    }

    #endregion

    #region Import

    /// <summary>
    /// Read from the file the information available in the file.
    /// </summary>
    /// <returns>Informations of installations in the file.</returns>
    public ImportInstallationsFileInformationBo ReadInstallationsFromFile()
    {
      // Uses the same .db filter as the export dialog, so files written by CreateDatabase are the
      // ones offered here.
      OpenFileDialog openFileDialog = new OpenFileDialog
      {
        Filter = string.Format(FILTER, LocalizationStrings.ImportExportDatabaseFileFilter),
        FilterIndex = 0
      };

      // Stays null when the user cancels or one of the three handled exceptions occurs, so callers
      // must treat null as "nothing to import".
      ImportInstallationsFileInformationBo importInstallationsFileInformation = null;

      if (openFileDialog.ShowDialog() == true)
      {
        string fileName = openFileDialog.FileName;

        try
        {
          importInstallationsFileInformation = m_ImportExportDatabaseService.ReadInstallationsFromFile(fileName);
          // The chosen path is stored on the result so the caller can hand it back to
          // ImportDatabase as its fileName.
          importInstallationsFileInformation.Filename = openFileDialog.FileName;
        }
        catch (global::System.Xml.XmlException)
        {
          // XML parse errors and invalid databases both show the same "not valid" message; only
          // the too-recent case has its own text. Any other exception is not caught here and
          // reaches the caller.
          string sMessage = this.GetType().Name + " - Method ReadInstallationsFromFile - An xml exception occurs.";
          m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
          m_DialogService.ShowError(LocalizationStrings.ImportingDatabase, LocalizationStrings.ImportingDatabaseWithErrorsDatabaseNotValid, null);
        }
        catch (DatabaseNotValidException)
        {
          string sMessage = this.GetType().Name + " - Method ReadInstallationsFromFile - A database invalid exception occurs.";
          m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
          m_DialogService.ShowError(LocalizationStrings.ImportingDatabase, LocalizationStrings.ImportingDatabaseWithErrorsDatabaseNotValid, null);
        }
        catch (DatabaseTooRecentException)
        {
          string sMessage = this.GetType().Name + " - Method ReadInstallationsFromFile - A database too recent exception occurs.";
          m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
          m_DialogService.ShowError(LocalizationStrings.ImportingDatabase, LocalizationStrings.ImportingDatabaseWithErrorsDatabaseTooRecent, null);
        }
      }

      return importInstallationsFileInformation;
    }


    #endregion

    #endregion

    #region Private part Import
    /// <summary>
    /// Launches the process of import database.
    /// </summary>
    /// <param name="fileName">Filename to import.</param>
    /// <param name="installerProfile">Contains the installer profile to import.</param>
    /// <param name="installationsToImport">List of installation to import.</param>
    public void ImportDatabase(string fileName, InstallerBo installerProfile, IList<ImportInstallationInformationBo> installationsToImport)
    {
      // An empty string is rejected as well as null, although the message only mentions null.
      if (string.IsNullOrEmpty(fileName))
      {
        string sMessage = this.GetType().Name + " - Method ImportDatabase - The parameter 'fileName' is null.";
        m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
        throw new ArgumentNullException("fileName", "The parameter 'fileName' is null");
      }

      // Only null is rejected; an empty list is accepted and simply leads to nothing being
      // imported.
      if (installationsToImport == null)
      {
        string sMessage = this.GetType().Name + " - Method ImportDatabase - The parameter 'installationsToImport' is null.";
        m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
        throw new ArgumentNullException("installationsToImport", "The parameter 'installationsToImport' is null");
      }

      // Stored in fields because the later steps run from dialog close callbacks that take no
      // parameters and read this state instead.
      m_CompleteFilenameForImport = fileName;
      m_InstallerProfileForImport = installerProfile;
      m_InstallationsToImport = installationsToImport;

      // With a profile, the profile dialog runs first and its callback moves on to installations;
      // without one, the profile callback is called directly to skip straight to installations.
      if (m_InstallerProfileForImport != null)
      {
        this.ImportInstallerProfile();
      }
      else
      {
        // The result value is ignored by the handler; Ok is passed only to satisfy its signature.
        this.OnImportingInstallerProfile(CustomDialogResult.Ok);
      }
    }

    /// <summary>
    /// Launches the process of contructing installer profile import database.
    /// </summary>
    public void ImportInstallerProfile()
    {
      // These guards read fields set by ImportDatabase, so calling this public method before
      // ImportDatabase throws.
      if (string.IsNullOrEmpty(m_CompleteFilenameForImport))
      {
        string sMessage = this.GetType().Name + " - Method ImportInstallerProfile - The parameter 'm_CompleteFilenameForImport' is null.";
        m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
        throw new ArgumentNullException("m_CompleteFilenameForImport", "The parameter 'm_CompleteFilenameForImport' is null");
      }

      if (m_InstallerProfileForImport == null)
      {
        string sMessage = this.GetType().Name + " - Method ImportInstallerProfile - The parameter 'm_InstallerProfileForImport' is null.";
        m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
        throw new ArgumentNullException("m_InstallerProfileForImport", "The parameter 'm_InstallerProfileForImport' is null");
      }

      // The view model receives the file and the profile already read from it, so it does not have
      // to read the file again.
      ImportInstallerProfileLaunchingViewModel vm = m_Container.Resolve<ImportInstallerProfileLaunchingViewModel>(
          new ParameterOverride("fileName", m_CompleteFilenameForImport),
          new ParameterOverride("installerProfile", m_InstallerProfileForImport));

      m_DialogService.ShowModuleDialog(LocalizationStrings.ImportingDatabasePopupTitle, "ImportExportDatabaseLaunchingView", delegate(CustomDialogResult result)
      {
        if (vm != null)
        {
          vm.Cleanup();
          vm = null;
        }

        // Ok and Warning go on to installations. Cancel and Error show an error whose close
        // callback is also OnImportingInstallerProfile, so the installations are imported even
        // after the profile fails. Any other result stops the chain here.
        switch (result)
        {
          case CustomDialogResult.Ok:
          case CustomDialogResult.Warning:

            this.OnImportingInstallerProfile(CustomDialogResult.Ok);

            break;

          case CustomDialogResult.Cancel:
          case CustomDialogResult.Error:

            m_DialogService.ShowError(LocalizationStrings.ImportingDatabase, LocalizationStrings.ImportingInstallerProfileWithErrors, OnImportingInstallerProfile);

            break;

          default: break;
        }
      }, vm, false);
    }

    /// <summary>
    /// Launches the process of import database.
    /// </summary>
    public void ImportFirstAvailableInstallation()
    {
      // As with the profile step, these checks depend on fields set by ImportDatabase and kept by
      // the callbacks.
      if (string.IsNullOrEmpty(m_CompleteFilenameForImport))
      {
        string sMessage = this.GetType().Name + " - Method ImportFirstAvailableInstallation - The parameter 'm_CompleteFilenameForImport' is null.";
        m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
        throw new ArgumentNullException("m_CompleteFilenameForImport", "The parameter 'm_CompleteFilenameForImport' is null");
      }

      if (m_InstallationsToImport == null)
      {
        string sMessage = this.GetType().Name + " - Method ImportFirstAvailableInstallation - The parameter 'm_InstallationsToImport' is null.";
        m_Logger.Log(sMessage, Category.Exception, Priority.Medium);
        throw new ArgumentNullException("m_InstallationsToImport", "The parameter 'm_InstallationsToImport' is null");
      }

      // Always takes the head of the list; progress comes from OnImportingInstallation removing
      // that entry. For a list [A, B]: A is imported and removed, B becomes the head and is
      // removed, the list is empty and the event below is published.
      m_CurrentlyImportingInstallation = m_InstallationsToImport.FirstOrDefault();

      if (m_CurrentlyImportingInstallation != null)
      {
        ImportDatabaseLaunchingViewModel vm = m_Container.Resolve<ImportDatabaseLaunchingViewModel>(
          new ParameterOverride("fileName", m_CompleteFilenameForImport),
          new ParameterOverride("installationInformation", m_CurrentlyImportingInstallation));

        m_DialogService.ShowModuleDialog(LocalizationStrings.ImportingDatabasePopupTitle, "ImportExportDatabaseLaunchingView", delegate(CustomDialogResult result)
        {
          if (vm != null)
          {
            vm.Cleanup();
            vm = null;
          }

          switch (result)
          {
            case CustomDialogResult.Ok:
            case CustomDialogResult.Warning:

              this.OnImportingInstallation(CustomDialogResult.Ok);

              break;

            case CustomDialogResult.Cancel:
            case CustomDialogResult.Error:

              // The message names the installation by its new name, the name it was to be imported
              // under.
              string message = string.Format(LocalizationStrings.ImportingDatabaseWithErrors, m_CurrentlyImportingInstallation.NewInstallationName);

              // Closing the error calls OnImportingInstallation, so a failed installation is also
              // removed and the loop continues with the next one rather than stopping.
              m_DialogService.ShowError(LocalizationStrings.ImportingDatabase, message, OnImportingInstallation);

              break;

            default:break;
          }
        }, vm, false);
      }
      else
      {
        // Reached when no installations are left; the InstallationAddedEvent is published with a
        // null payload, and the publish is marshalled onto the UI thread.
        ThreadingHelper.ExecuteOnUiThread(() =>
        {
          m_EventAggregator.GetEvent<InstallationAddedEvent>().Publish(null);
        });
      }
    }
    #endregion

    #region EventHandler

    /// <summary>
    /// Launch exporting in database when user clic yes button.
    /// </summary>
    /// <param name="result">Represents value of button clicked by user.</param>
    private void OnExportingWithErrors(CustomDialogResult result)
    {
      // Only Yes restarts the export, reusing the stored fields; any other answer abandons it.
      if (result == CustomDialogResult.Yes)
      {
        this.CreateDatabase(m_InstallationsToExport, m_ExportAssociatedClients, m_ExportInstallerProfile);
      }
    }

    /// <summary>
    /// Continue with importing after installer profile importing.
    /// </summary>
    /// <param name="result">Represents value of button clicked by user.</param>
    private void OnImportingInstallerProfile(CustomDialogResult result)
    {
      // Cleared so the profile is not imported again later in this run.
      m_InstallerProfileForImport = null;

      // Continues only when the list has an entry; with an empty list the chain ends here and
      // InstallationAddedEvent is not published, since only ImportFirstAvailableInstallation
      // publishes it.
      if (m_InstallationsToImport.FirstOrDefault() != null)
      {
        this.ImportFirstAvailableInstallation();
      }
    }

    /// <summary>
    /// Continue with importing after one importing installation.
    /// </summary>
    /// <param name="result">Represents value of button clicked by user.</param>
    private void OnImportingInstallation(CustomDialogResult result)
    {
      // When no installation is current, nothing is removed and the head of the list is simply
      // read again.
      if (m_CurrentlyImportingInstallation != null)
      {
        // Removes the entry from the list the caller passed to ImportDatabase, so the caller sees
        // its list shrink as the import runs.
        m_InstallationsToImport.Remove(m_CurrentlyImportingInstallation);
        m_CurrentlyImportingInstallation = null;
      }

      // Called after both success and failure, so each installation is attempted once before the
      // chain moves on to the next.
      this.ImportFirstAvailableInstallation();
    }
    #endregion
  }
}
