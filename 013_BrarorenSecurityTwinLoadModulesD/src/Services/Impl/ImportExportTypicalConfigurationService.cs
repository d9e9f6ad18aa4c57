/*
 * Drives the user-facing export and import of a device's typical configuration. Each public entry
 * point validates its arguments and refuses with a warning when the device is being edited. It
 * then records the request in the selection fields, asks the user for a file, and opens a module
 * dialog backed by a container-resolved launching view model that receives the address, device
 * type, chosen file name and a secondary-information flag. The transmittor variants accept only
 * TypeDevice.TT and run in two steps: the main part first, then the plug part, which uses the
 * secondary reference as its file extension and sets the flag to true. When a launching dialog
 * closes with an error, a yes/no prompt appears, and Yes calls the matching public method again
 * with the stored selection. The selection fields are therefore the only state carried between
 * dialogs, and a retry replays whichever request was recorded last.
 */
using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using HelpStringLocalization = Braroren.Security.TwinLoad.Helpers.Text.StringHelper;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl
{
    /// <summary>
    /// Represents a service of import/export a typical configuration
    /// </summary>
    public class ImportExportTypicalConfigurationService : IImportExportTypicalConfigurationService
    {
        /// <summary>
        /// The prefix for type filename
        /// </summary>
        private const string PREFIX_EXPORT_TYPICAL_CONFIGURATION_FILENAME = "Cfg";

        /// <summary>
        /// The filter File type
        /// </summary>
        private const string FILTER = "{0}|*.{1}";

        /// <summary>
        /// The logger manager
        /// </summary>
        private ILoggerFacade m_Logger;

        /// <summary>
        /// The container instance
        /// </summary>
        private IUnityContainer m_Container;

        /// <summary>
        /// Shows the warnings, information popups and yes/no prompts, and hosts the launching
        /// module dialogs. The results it passes back to the callbacks decide whether a flow
        /// continues, retries or stops.
        /// </summary>
        private IDialogBoxService m_DialogService;

        /// <summary>
        /// The address inova Selected for export
        /// </summary>
        private string m_AddressInovaSelected;

        /// <summary>
        /// The type of device selected for export
        /// </summary>
        private TypeDevice m_TypeDeviceSelected;

        /// <summary>
        /// RefCom selected for export
        /// </summary>
        private string m_RefComSelected;

        /// <summary>
        /// Secondary RefCom selected for export
        /// </summary>
        private string m_RefComSecondarySelected;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportExportTypicalConfigurationService"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="dialogBoxService">The dialog box service.</param>
        /// <exception cref="System.ArgumentNullException">The parameter 'container' is null
        /// or
        /// The parameter 'logger' is null</exception>
        public ImportExportTypicalConfigurationService(IUnityContainer container, ILoggerFacade logger, IDialogBoxService dialogBoxService)
        {
            // The container is checked first. When the logger is also null, this failure is thrown
            // without being logged, because there is nothing to log with yet.
            if (container == null)
            {
                var message = this.GetType().Name + " - Constructor - The parameter 'container' is null.";
                // Logging is attempted only when a logger was supplied, so a null container with a
                // null logger still reports the container as the bad argument.
                if (logger != null)
                {
                    logger.Log(message, Category.Exception, Priority.Medium);
                }
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }

            // Stored before the logger is checked. If a later check throws, the constructor never
            // completes, so this assignment is not seen outside it.
            m_Container = container;

            if (logger == null)
            {
                // A missing logger cannot record its own absence, so this failure is only thrown.
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }

            m_Logger = logger;

            if (dialogBoxService == null)
            {
                // From here on the logger is known to be non-null, so the failure is logged before
                // it is thrown.
                var message = this.GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }

            // All three dependencies are set only when every check passes, and the rest of the
            // class uses them without further null checks.
            m_DialogService = dialogBoxService;
        }

        /// <summary>
        /// Creates the typical configuration.
        /// </summary>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="typeDevice">The type device.</param>
        /// <param name="refCom">The reference commercial.</param>
        /// <param name="isEdited">true if device was edited</param>
        /// <exception cref="System.ArgumentNullException">The parameter 'addressInova' is null</exception>
        /// <exception cref="System.ArgumentException">The parameter 'addressInova' is empty</exception>
        /// <exception cref="System.ArgumentNullException">The parameter 'refCom' is null</exception>
        /// <exception cref="System.ArgumentException">The parameter 'refCom' is empty</exception>
        public void CreateTypicalConfiguration(string addressInova, TypeDevice typeDevice, string refCom, bool isEdited)
        {
            // The null test must come before the Trim call, which would otherwise throw a
            // NullReferenceException instead of the documented ArgumentNullException.
            if (addressInova == null)
            {
                var message = this.GetType().Name + " - Method CreateTypicalConfiguration - The parameter 'addressInova' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            else if (addressInova.Trim() == string.Empty)
            {
                // Whitespace-only input counts as empty: an address of three spaces trims to an
                // empty string and is rejected with an ArgumentException.
                var message = this.GetType().Name + " - Method CreateTypicalConfiguration - The parameter 'addressInova' is empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }

            // Validated the same way because the reference supplies both the description and the
            // extension of the file filter below. A blank value would leave the filter with
            // neither.
            if (refCom == null)
            {
                var message = this.GetType().Name + " - Method CreateTypicalConfiguration - The parameter 'refCom' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("refCom", "The parameter 'refCom' is null");
            }
            else if (refCom.Trim() == string.Empty)
            {
                var message = this.GetType().Name + " - Method CreateTypicalConfiguration - The parameter 'refCom' is empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'refCom' is empty", "refCom");
            }

            // An edited device is refused before any field changes, so the selection stored by an
            // earlier request stays as it was.
            if (isEdited)
            {
                m_DialogService.ShowWarning(LocalizationStrings.CreatingTypicalConfigurationPopupTitle, LocalizationStrings.CreatingTypicalConfigurationDeviceIsEdited, null);

                return;
            }

            // Recorded before the dialogs open because OnExportingWithErrors reads these fields
            // later to replay the request.
            m_AddressInovaSelected = addressInova;
            m_TypeDeviceSelected = typeDevice;
            m_RefComSelected = refCom;
            // Cleared so the stored selection describes only this single-part request and carries
            // no secondary reference left over from an earlier transmittor request.
            m_RefComSecondarySelected = string.Empty;

            // The reference fills both placeholders of the filter pattern: for a reference ABC12
            // the filter becomes "ABC12|*.ABC12". The proposed name comes from GetFileName.
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                Filter = string.Format(FILTER, m_RefComSelected, m_RefComSelected),
                FilterIndex = 0,
                FileName = GetFileName()
            };

            // ShowDialog returns a nullable bool, and comparing with true treats both false and
            // null as a cancel. In that case the method ends without exporting or prompting.
            if (saveFileDialog.ShowDialog() == true)
            {
                string fileName = saveFileDialog.FileName;

                // Unity applies each ParameterOverride by parameter name, so these names must
                // match the launching view model's constructor; a renamed parameter there would no
                // longer receive its value. The flag is false because this is the main
                // configuration, not a plug part.
                ExportTypicalConfigurationLaunchingViewModel exportTypicalConfigurationLaunchingViewModel = m_Container.Resolve<ExportTypicalConfigurationLaunchingViewModel>(new ParameterOverride("addressInova", m_AddressInovaSelected), new ParameterOverride("type", m_TypeDeviceSelected), new ParameterOverride("fileName", fileName), new ParameterOverride("useSecondaryInformations", false));

                // The resolved view model is handed to the dialog together with a view name. The
                // lambda receives the result the dialog closes with.
                m_DialogService.ShowModuleDialog(LocalizationStrings.CreatingTypicalConfigurationPopupTitle
                                        , "ImportExportTypicalConfigurationLaunchingView"
                                        , (result) =>
                                            {
                                                // The view model is cleaned up before the result is
                                                // handled. Setting the captured variable to null
                                                // makes any second invocation of this callback skip
                                                // Cleanup.
                                                if (exportTypicalConfigurationLaunchingViewModel != null)
                                            {
                                                exportTypicalConfigurationLaunchingViewModel.Cleanup();
                                                exportTypicalConfigurationLaunchingViewModel = null;
                                            }

                                            // Only an error close asks the user whether to
                                            // retry. Any other result ends the export silently.
                                            if (result == CustomDialogResult.Error)
                                            {
                                                // Yes replays the request through
                                                // OnExportingWithErrors, which calls this method
                                                // again with the stored selection, so the user
                                                // chooses a file again. Any other answer ends the
                                                // flow.
                                                m_DialogService.ShowYesNo(LocalizationStrings.CreatingTypicalConfiguration
                                                    , LocalizationStrings.CreatingTypicalConfigurationWithErrors
                                                    , OnExportingWithErrors);
                                            }
                                        }
                                        , exportTypicalConfigurationLaunchingViewModel);
            }
        }

        /// <summary>
        /// Creates the typical configuration transmittor.
        /// </summary>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="typeDevice">The type device.</param>
        /// <param name="refCom">The reference commercial.</param>
        /// <param name="refComSecondary">The secondary reference commercial.</param>
        /// <param name="isEdited">true if device was edited</param>
        public void CreateTypicalConfigurationTransmittor(string addressInova, TypeDevice typeDevice, string refCom, string refComSecondary, bool isEdited)
        {
            // Validation follows the same order as CreateTypicalConfiguration, with one addition:
            // the secondary reference, which the plug part later uses as its file extension.
            if (addressInova == null)
            {
                var message = this.GetType().Name + " - Method CreateTypicalConfigurationTransmittor - The parameter 'addressInova' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            else if (addressInova.Trim() == string.Empty)
            {
                var message = this.GetType().Name + " - Method CreateTypicalConfigurationTransmittor - The parameter 'addressInova' is empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }

            if (refCom == null)
            {
                var message = this.GetType().Name + " - Method CreateTypicalConfigurationTransmittor - The parameter 'refCom' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("refCom", "The parameter 'refCom' is null");
            }
            else if (refCom.Trim() == string.Empty)
            {
                var message = this.GetType().Name + " - Method CreateTypicalConfigurationTransmittor - The parameter 'refCom' is empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'refCom' is empty", "refCom");
            }

            // The secondary reference must be non-blank here even though it is only needed after
            // the main part, so a bad value is caught before any dialog opens.
            if (refComSecondary == null)
            {
                var message = this.GetType().Name + " - Method CreateTypicalConfigurationTransmittor - The parameter 'refComSecondary' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("refComSecondary", "The parameter 'refComSecondary' is null");
            }
            else if (refComSecondary.Trim() == string.Empty)
            {
                var message = this.GetType().Name + " - Method CreateTypicalConfigurationTransmittor - The parameter 'refComSecondary' is empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'refComSecondary' is empty", "refComSecondary");
            }

            // This refusal comes before the device-type check, so an edited device of any type
            // gets the editing warning rather than the type warning.
            if (isEdited)
            {
                m_DialogService.ShowWarning(LocalizationStrings.CreatingTypicalConfigurationPopupTitle, LocalizationStrings.CreatingTypicalConfigurationDeviceIsEdited, null);

                return;
            }            

            // Only TypeDevice.TT takes the two-part flow. Any other type gets a warning, and the
            // stored selection is left untouched.
            if (typeDevice == TypeDevice.TT)
            {
                m_AddressInovaSelected = addressInova;
                m_TypeDeviceSelected = typeDevice;
                m_RefComSelected = refCom;
                // Unlike the single-part flows, the secondary reference is kept: the plug step
                // reads it for its filter extension, and the retry callback passes it back in.
                m_RefComSecondarySelected = refComSecondary;

                // The information popup comes first. Its close callback opens the main-part save
                // dialog, so the file choice happens only after the popup is dismissed.
                m_DialogService.ShowInformation(LocalizationStrings.CreatingTypicalConfigurationPopupTitle, LocalizationStrings.CreatingTypicalConfigurationTransmittorWarning, OnCreateTypicalConfigurationTransmittor);
            }
            else
            {
                // The non-TT case reuses the with-errors text and passes no callback, so the flow
                // stops once this warning is closed.
                m_DialogService.ShowWarning(LocalizationStrings.CreatingTypicalConfiguration, LocalizationStrings.CreatingTypicalConfigurationWithErrors, null);
            }
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <returns>The file name</returns>
        private string GetFileName()
        {
            //Get current Date
            DateTime dateTimeNow = DateTime.Now;

            // Builds the default name from the prefix, the local date (four-digit year, two-digit
            // month, two-digit day) and the time (two-digit hour and minute), joined by dashes; at
            // 9:05 the last part reads "0905". Leading zeros keep the parts fixed-width, so names
            // sort in time order. Minutes are the finest unit, so two requests in the same minute
            // propose the same name. The result is passed through the string helper before it is
            // offered.
            return HelpStringLocalization.CleanWindowsForbiddenCharacters(string.Format("{0}-{1}-{2}",
                PREFIX_EXPORT_TYPICAL_CONFIGURATION_FILENAME
                , dateTimeNow.Year.ToString("0000") + dateTimeNow.Month.ToString("00") + dateTimeNow.Day.ToString("00")
                , dateTimeNow.Hour.ToString("00") + dateTimeNow.Minute.ToString("00")));
        }

        /// <summary>
        /// Imports the typical configuration.
        /// </summary>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="typeDevice">The type device.</param>
        /// <param name="refCom">The reference commercial.</param>
        /// <param name="isEdited">true if device was edited</param>
        /// <exception cref="System.ArgumentNullException">The parameter 'addressInova' is null</exception>
        /// <exception cref="System.ArgumentException">The parameter 'addressInova' is empty</exception>
        /// <exception cref="System.ArgumentNullException">The parameter 'refCom' is null</exception>
        /// <exception cref="System.ArgumentException">The parameter 'refCom' is empty</exception>
        public void ImportTypicalConfiguration(string addressInova, TypeDevice typeDevice, string refCom, bool isEdited)
        {
            // Validated exactly like the export entry point. These checks run before the edit
            // state is looked at, so a null address throws even for an edited device.
            if (addressInova == null)
            {
                var message = this.GetType().Name + " - Method ImportTypicalConfiguration - The parameter 'addressInova' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            else if (addressInova.Trim() == string.Empty)
            {
                var message = this.GetType().Name + " - Method ImportTypicalConfiguration - The parameter 'addressInova' is empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }

            if (refCom == null)
            {
                var message = this.GetType().Name + " - Method ImportTypicalConfiguration - The parameter 'refCom' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("refCom", "The parameter 'refCom' is null");
            }
            else if (refCom.Trim() == string.Empty)
            {
                var message = this.GetType().Name + " - Method ImportTypicalConfiguration - The parameter 'refCom' is empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'refCom' is empty", "refCom");
            }

            // An edited device is refused without changing the stored selection.
            if (isEdited)
            {
                m_DialogService.ShowWarning(LocalizationStrings.ImportingTypicalConfigurationPopupTitle, LocalizationStrings.ImportingTypicalConfigurationDeviceIsEdited, null);

                return;
            }

            // Stored before the file dialog so OnImportingWithErrors can replay this request after
            // a failed import. The secondary reference is cleared because this is a single-part
            // import.
            m_AddressInovaSelected = addressInova;
            m_TypeDeviceSelected = typeDevice;
            m_RefComSelected = refCom;
            m_RefComSecondarySelected = string.Empty;

            // Uses the same reference-based filter as the export but proposes no file name, since
            // the user picks the file to read.
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = string.Format(FILTER, m_RefComSelected, m_RefComSelected),
                FilterIndex = 0,
            };

            // A cancelled or dismissed open dialog ends the import without any prompt.
            if (openFileDialog.ShowDialog() == true)
            {
                string fileName = openFileDialog.FileName;

                // Resolved with the same four named overrides as the export. The flag is false
                // because this is the main configuration.
                ImportTypicalConfigurationLaunchingViewModel importTypicalConfigurationLaunchingViewModel = m_Container.Resolve<ImportTypicalConfigurationLaunchingViewModel>(new ParameterOverride("addressInova", m_AddressInovaSelected), new ParameterOverride("type", m_TypeDeviceSelected), new ParameterOverride("fileName", fileName), new ParameterOverride("useSecondaryInformations", false));

                m_DialogService.ShowModuleDialog(LocalizationStrings.ImportingTypicalConfigurationPopupTitle
                            , "ImportExportTypicalConfigurationLaunchingView"
                            , (result) =>
                                {
                                    // Cleanup runs before the retry prompt is shown. A retry
                                    // resolves its own view model through the container rather
                                    // than reusing this one.
                                    if (importTypicalConfigurationLaunchingViewModel != null)
                                    {
                                        importTypicalConfigurationLaunchingViewModel.Cleanup();
                                        importTypicalConfigurationLaunchingViewModel = null;
                                    }

                                    // Only an error close offers a retry. Any other result ends
                                    // the import.
                                    if (result == CustomDialogResult.Error)
                                    {
                                        // Yes goes through OnImportingWithErrors, which calls
                                        // ImportTypicalConfiguration again with the stored
                                        // selection and isEdited false, so the open dialog is
                                        // shown again.
                                        m_DialogService.ShowYesNo(LocalizationStrings.ImportingTypicalConfiguration
                                            , LocalizationStrings.ImportingTypicalConfigurationWithErrors
                                            , OnImportingWithErrors);
                                    }
                                }
                                , importTypicalConfigurationLaunchingViewModel
                                , false);
            }
        }

        /// <summary>
        /// Imports the typical configuration transmittor.
        /// </summary>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="typeDevice">The type device.</param>
        /// <param name="refCom">The reference commercial.</param>
        /// <param name="refComSecondary">The secondary reference commercial.</param>
        /// <param name="isEdited">true if device was edited</param>
        public void ImportTypicalConfigurationTransmittor(string addressInova, TypeDevice typeDevice, string refCom, string refComSecondary, bool isEdited)
        {
            // The transmittor import repeats the three-argument validation of the transmittor
            // export, in the same order.
            if (addressInova == null)
            {
                var message = this.GetType().Name + " - Method ImportTypicalConfigurationTransmittor - The parameter 'addressInova' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            else if (addressInova.Trim() == string.Empty)
            {
                var message = this.GetType().Name + " - Method ImportTypicalConfigurationTransmittor - The parameter 'addressInova' is empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
            }

            if (refCom == null)
            {
                var message = this.GetType().Name + " - Method ImportTypicalConfigurationTransmittor - The parameter 'refCom' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("refCom", "The parameter 'refCom' is null");
            }
            else if (refCom.Trim() == string.Empty)
            {
                var message = this.GetType().Name + " - Method ImportTypicalConfigurationTransmittor - The parameter 'refCom' is empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'refCom' is empty", "refCom");
            }

            if (refComSecondary == null)
            {
                var message = this.GetType().Name + " - Method ImportTypicalConfigurationTransmittor - The parameter 'refComSecondary' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("refComSecondary", "The parameter 'refComSecondary' is null");
            }
            else if (refComSecondary.Trim() == string.Empty)
            {
                var message = this.GetType().Name + " - Method ImportTypicalConfigurationTransmittor - The parameter 'refComSecondary' is empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentException("The parameter 'refComSecondary' is empty", "refComSecondary");
            }

            // The editing check comes after validation and before the type check, so invalid
            // arguments throw even for an edited device.
            if (isEdited)
            {
                m_DialogService.ShowWarning(LocalizationStrings.ImportingTypicalConfigurationPopupTitle, LocalizationStrings.ImportingTypicalConfigurationDeviceIsEdited, null);

                return;
            }

            // Only TypeDevice.TT is imported in two parts. Other types get a warning, and the
            // selection fields keep their previous values.
            if (typeDevice == TypeDevice.TT)
            {
                m_AddressInovaSelected = addressInova;
                m_TypeDeviceSelected = typeDevice;
                m_RefComSelected = refCom;
                // Stored for the plug step, which uses the secondary reference as the extension in
                // its open-file filter.
                m_RefComSecondarySelected = refComSecondary;

                // The popup's callback opens the main-part file picker, so nothing is read until
                // the popup is closed.
                m_DialogService.ShowInformation(LocalizationStrings.ImportingTypicalConfigurationPopupTitle, LocalizationStrings.ImportTypicalConfigurationTransmittorWarning, OnImportTypicalConfigurationTransmittor);
            }
            else
            {
                // No callback is passed, so the flow ends once this warning is dismissed.
                m_DialogService.ShowWarning(LocalizationStrings.ImportingTypicalConfiguration, LocalizationStrings.ImportingTypicalConfigurationWithErrors, null);
            }
        }

        /// <summary>
        /// Called when [create typical configuration transmittor].
        /// </summary>
        /// <param name="customDialogResult">The result of the dialog</param>
        private void OnCreateTypicalConfigurationTransmittor(CustomDialogResult customDialogResult)
        {
            // The filter pairs a localized description with the main reference as extension; a
            // reference XY1 gives a filter ending in "|*.XY1".
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                Filter = string.Format(FILTER, LocalizationStrings.ImportTypicalConfigurationTransmittorFilter, m_RefComSelected),
                FilterIndex = 0,
                FileName = GetFileName()
            };

            // Cancelling this dialog does not end the flow. The else branch skips the main part
            // and goes straight to the plug-part save dialog.
            if (saveFileDialog.ShowDialog() == true)
            {
                string fileName = saveFileDialog.FileName;

                // The flag is false so this view model exports the main part. The plug step
                // resolves the same type with the flag set to true.
                ExportTypicalConfigurationLaunchingViewModel transmittorLaunchingViewModel= m_Container.Resolve<ExportTypicalConfigurationLaunchingViewModel>(new ParameterOverride("addressInova", m_AddressInovaSelected), new ParameterOverride("type", m_TypeDeviceSelected), new ParameterOverride("fileName", fileName), new ParameterOverride("useSecondaryInformations", false));

                m_DialogService.ShowModuleDialog(LocalizationStrings.CreatingTypicalConfigurationPopupTitle
                    , "ImportExportTypicalConfigurationLaunchingView"
                    , (result) =>
                        {
                            if (transmittorLaunchingViewModel != null)
                            {
                                transmittorLaunchingViewModel.Cleanup();
                                transmittorLaunchingViewModel = null;
                            }

                            // Only Ok and Error are handled. Any other close result ends the flow
                            // without offering the plug part or a retry.
                            switch (result)
                            {
                                // Once the main-part export has finished, the flow moves on to the
                                // plug-in part, so the plug file is still offered.
                                case CustomDialogResult.Ok:
                                    OnCreateTypicalConfigurationTransmittorPlug(CustomDialogResult.Yes);
                                    break;
                                // On error the plug part is not offered. A Yes answer restarts the
                                // whole transmittor export, information popup included, through
                                // OnExportingWithErrorsTransmittor.
                                case CustomDialogResult.Error:
                                    m_DialogService.ShowYesNo(LocalizationStrings.CreatingTypicalConfiguration
                                        , LocalizationStrings.CreatingTypicalConfigurationWithErrors
                                        , OnExportingWithErrorsTransmittor);
                                    break;
                            }
                        }
                        , transmittorLaunchingViewModel
                        , false);
            }
            else
            {
                // Skipping the main file still offers the plug file, so the user can export only
                // the plug part.
                OnCreateTypicalConfigurationTransmittorPlug(CustomDialogResult.Yes);
            }
        }

        /// <summary>
        /// Called when [create typical configuration transmittor plug].
        /// </summary>
        /// <param name="customDialogResult">The custom dialog result.</param>
        private void OnCreateTypicalConfigurationTransmittorPlug(CustomDialogResult customDialogResult)
        {
            // Second step of the transmittor export. The extension comes from the stored secondary
            // reference, so the plug file is offered under a different type than the main file.
            // The default name is computed again and matches the main file's name when both steps
            // fall in the same minute.
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                Filter = string.Format(FILTER, LocalizationStrings.ImportTypicalConfigurationTransmittorPlugFilter, m_RefComSecondarySelected),
                FilterIndex = 0,
                FileName = GetFileName()
            };

            // Cancelling here ends the transmittor export, because no later step exists to fall
            // through to.
            if (saveFileDialog.ShowDialog() == true)
            {
                string fileName = saveFileDialog.FileName;

                // useSecondaryInformations is true, the only override that differs from the
                // main-part export. The other values are the stored selection.
                ExportTypicalConfigurationLaunchingViewModel plugLaunchingViewModel = m_Container.Resolve<ExportTypicalConfigurationLaunchingViewModel>(new ParameterOverride("addressInova", m_AddressInovaSelected), new ParameterOverride("type", m_TypeDeviceSelected), new ParameterOverride("fileName", fileName), new ParameterOverride("useSecondaryInformations", true));

                m_DialogService.ShowModuleDialog(LocalizationStrings.CreatingTypicalConfigurationPopupTitle
                        , "ImportExportTypicalConfigurationLaunchingView"
                        , (result) =>
                            {
                                if (plugLaunchingViewModel != null)
                                {
                                    plugLaunchingViewModel.Cleanup();
                                    plugLaunchingViewModel = null;
                                }

                                // A plug-part error also restarts the full transmittor flow from
                                // the information popup, so the main part is offered again on
                                // retry.
                                if (result == CustomDialogResult.Error)
                                {
                                    m_DialogService.ShowYesNo(LocalizationStrings.CreatingTypicalConfiguration
                                        , LocalizationStrings.CreatingTypicalConfigurationWithErrors
                                        , OnExportingWithErrorsTransmittor);
                                }
                            }
                            , plugLaunchingViewModel
                            , false);
            }
        }

        /// <summary>
        /// Called when [import typical configuration transmittor].
        /// </summary>
        /// <param name="customDialogResult">The custom dialog result.</param>
        private void OnImportTypicalConfigurationTransmittor(CustomDialogResult customDialogResult)
        {
            // Runs when the transmittor import popup closes. The open filter uses the main
            // reference as extension and proposes no file name.
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = string.Format(FILTER, LocalizationStrings.ImportTypicalConfigurationTransmittorFilter, m_RefComSelected),
                FilterIndex = 0
            };

            // A cancel skips the main part and moves straight to the plug-part picker through the
            // else branch, so the plug can be imported alone.
            if (openFileDialog.ShowDialog() == true)
            {
                string fileName = openFileDialog.FileName;

                // The flag is false here, so this view model reads the main part. The plug step
                // passes true.
                ImportTypicalConfigurationLaunchingViewModel importTypicalConfigurationLaunchingViewModel = m_Container.Resolve<ImportTypicalConfigurationLaunchingViewModel>(new ParameterOverride("addressInova", m_AddressInovaSelected), new ParameterOverride("type", m_TypeDeviceSelected), new ParameterOverride("fileName", fileName), new ParameterOverride("useSecondaryInformations", false));

                m_DialogService.ShowModuleDialog(LocalizationStrings.ImportingTypicalConfigurationPopupTitle
                    , "ImportExportTypicalConfigurationLaunchingView"
                    , (result) =>
                        {
                            if (importTypicalConfigurationLaunchingViewModel != null)
                            {
                                importTypicalConfigurationLaunchingViewModel.Cleanup();
                                importTypicalConfigurationLaunchingViewModel = null;
                            }

                            // Results other than Ok and Error end the flow without a plug import
                            // or a retry.
                            switch (result)
                            {
                                case CustomDialogResult.Ok:
                                    // Once the main-part import has finished, the flow moves on to
                                    // the plug-in import.
                                    OnImportTypicalConfigurationTransmittorPlug(CustomDialogResult.Yes);
                                    break;
                                // On error the plug import is skipped. Yes restarts the whole
                                // transmittor import, from the information popup, through
                                // OnImportingWithErrorsTransmittor.
                                case CustomDialogResult.Error:
                                    m_DialogService.ShowYesNo(LocalizationStrings.ImportingTypicalConfiguration
                                        , LocalizationStrings.ImportingTypicalConfigurationWithErrors
                                        , OnImportingWithErrorsTransmittor);
                                    break;
                            }
                        }
                        , importTypicalConfigurationLaunchingViewModel
                        , false);
            }
            else
            {
                // Same call the Ok branch makes, so the plug picker follows whether the main part
                // was imported or skipped.
                OnImportTypicalConfigurationTransmittorPlug(CustomDialogResult.Yes);
            }
        }

        /// <summary>
        /// Called when [import typical configuration transmittor plug].
        /// </summary>
        /// <param name="customDialogResult">The custom dialog result.</param>
        private void OnImportTypicalConfigurationTransmittorPlug(CustomDialogResult customDialogResult)
        {
            // Final step of the transmittor import. The filter's extension comes from the stored
            // secondary reference; a secondary reference P2 gives a filter ending in "|*.P2".
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = string.Format(FILTER, LocalizationStrings.ImportTypicalConfigurationTransmittorPlugFilter, m_RefComSecondarySelected),
                FilterIndex = 0
            };

            // Cancelling here ends the import, and no earlier step is repeated.
            if (openFileDialog.ShowDialog() == true)
            {
                string fileName = openFileDialog.FileName;

                // Setting useSecondaryInformations to true is the only difference from the
                // main-part resolution. The address, type and file name come from the stored
                // selection and the picker.
                ImportTypicalConfigurationLaunchingViewModel importTypicalConfigurationLaunchingViewModel = m_Container.Resolve<ImportTypicalConfigurationLaunchingViewModel>(new ParameterOverride("addressInova", m_AddressInovaSelected), new ParameterOverride("type", m_TypeDeviceSelected), new ParameterOverride("fileName", fileName), new ParameterOverride("useSecondaryInformations", true));

                m_DialogService.ShowModuleDialog(LocalizationStrings.ImportingTypicalConfigurationPopupTitle
                        , "ImportExportTypicalConfigurationLaunchingView"
                        , (result) =>
                            {
                                if (importTypicalConfigurationLaunchingViewModel != null)
                                {
                                    importTypicalConfigurationLaunchingViewModel.Cleanup();
                                    importTypicalConfigurationLaunchingViewModel = null;
                                }

                                // A plug-part error restarts the import from the main part,
                                // because the retry callback re-enters
                                // ImportTypicalConfigurationTransmittor.
                                if (result == CustomDialogResult.Error)
                                {
                                    m_DialogService.ShowYesNo(LocalizationStrings.ImportingTypicalConfiguration
                                        , LocalizationStrings.ImportingTypicalConfigurationWithErrors
                                        , OnImportingWithErrorsTransmittor);
                                }
                            }
                            , importTypicalConfigurationLaunchingViewModel
                            , false);
            }
        }

        /// <summary>
        /// Called when [exporting with errors].
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnExportingWithErrors(CustomDialogResult result)
        {
            // Only Yes replays the single-part export with the stored selection. isEdited is
            // passed as false because the fields are stored only after the edit check has passed,
            // and the replay validates the stored strings again.
            if (result == CustomDialogResult.Yes)
            {
                this.CreateTypicalConfiguration(m_AddressInovaSelected, m_TypeDeviceSelected, m_RefComSelected, false);
            }
        }

        /// <summary>
        /// Called when [exporting with errors transmittor].
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnExportingWithErrorsTransmittor(CustomDialogResult result)
        {
            // Yes restarts the transmittor export with both stored references, so the information
            // popup is shown again before the main part. Any other answer ends the flow.
            if (result == CustomDialogResult.Yes)
            {
                this.CreateTypicalConfigurationTransmittor(m_AddressInovaSelected, m_TypeDeviceSelected, m_RefComSelected, m_RefComSecondarySelected, false);
            }
        }

        /// <summary>
        /// Called when [importing with errors].
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnImportingWithErrors(CustomDialogResult result)
        {
            // Yes calls ImportTypicalConfiguration again with the stored selection, which reopens
            // the file picker. The stored strings already passed validation when they were
            // recorded.
            if (result == CustomDialogResult.Yes)
            {
                this.ImportTypicalConfiguration(m_AddressInovaSelected, m_TypeDeviceSelected, m_RefComSelected, false);
            }
        }

        /// <summary>
        /// Called when [importing with errors transmittor].
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnImportingWithErrorsTransmittor(CustomDialogResult result)
        {
            // Replays the two-part import from its start. The stored secondary reference is passed
            // along so the plug step keeps its filter extension, and any other answer ends the
            // flow.
            if (result == CustomDialogResult.Yes)
            {
                this.ImportTypicalConfigurationTransmittor(m_AddressInovaSelected, m_TypeDeviceSelected, m_RefComSelected, m_RefComSecondarySelected, false);
            }
        }
    }
}
