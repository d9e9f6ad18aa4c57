/*
 * Lets the user pick a principal, radio or video firmware file for a device, checks it, asks for
 * confirmation and then opens a modal launch view that receives the file bytes. The three public
 * entry points all call LaunchUpdateFirmware, which takes the file dialog filter from
 * DeviceBoHelper. For principal and video updates it reads a version from the last six digits of
 * the chosen file name and refuses a lower major version, and for plug devices it refuses a jump
 * past a minimum version. After a Yes answer the bytes are read, and LaunchPopup stores the
 * address, device type, firmware kind and content in fields before resolving
 * FirmwareLaunchingViewModel through the Unity container. When the launch view closes with Error,
 * an OK/Cancel prompt lets OnRetryLaunchingChoose call LaunchPopup again from those stored fields,
 * so the fields hold the last launch and a later launch replaces them.
 */
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.System;
using Braroren.Security.TwinLoad.Core.Services;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using System;
using System.IO;
using BusinessEnum = Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl
{

    /// <summary>
    /// Defines the <see cref="LaunchingUpdateFirmwareService" />
    /// </summary>
    public class LaunchingUpdateFirmwareService : AServiceWithNavigation, ILaunchingUpdateFirmwareService
    {

        #region Constants

        /// <summary>
        /// Defines the FILTER_GENERIC_PART
        /// </summary>
        private const string FILTER_GENERIC_PART = "Firmwares|*{0}";

        #endregion

        #region Attributes

        /// <summary>
        /// Defines the m_Container
        /// </summary>
        private IUnityContainer m_Container;

        /// <summary>
        /// Defines the m_DialogService
        /// </summary>
        private IDialogBoxService m_DialogService;

        /// <summary>
        /// Defines the m_AddressInovaSelected
        /// </summary>
        private string m_AddressInovaSelected;

        /// <summary>
        /// Defines the m_TypeDeviceSelected
        /// </summary>
        private BusinessEnum.TypeDevice m_TypeDeviceSelected;

        /// <summary>
        /// Defines the m_TypeFirmwareSelected
        /// </summary>
        private TypeFirmware m_TypeFirmwareSelected;

        /// <summary>
        /// Defines the m_ContentSelected
        /// </summary>
        private byte[] m_ContentSelected;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LaunchingUpdateFirmwareService"/> class.
        /// </summary>
        /// <param name="container">The container<see cref="IUnityContainer"/></param>
        /// <param name="logger">The logger<see cref="ILoggerFacade"/></param>
        /// <param name="dialogBoxService">The dialogBoxService<see cref="IDialogBoxService"/></param>
        public LaunchingUpdateFirmwareService(IUnityContainer container,
                                              ILoggerFacade logger,
                                              IDialogBoxService dialogBoxService)
            : base(logger)
        {
            // The base constructor has already run, so m_Logger is usable here; each null
            // dependency is logged first and then reported as ArgumentNullException, and
            // construction stops at the first null one.
            if (container == null)
            {
                String errorMessage = this.GetType().Name + " - Constructor - The parameter 'container' is null.";
                m_Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }
            m_Container = container;

            if (dialogBoxService == null)
            {
                String errorMessage = this.GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";
                m_Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }
            m_DialogService = dialogBoxService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The LaunchUpdateFirmwarePrincipal
        /// </summary>
        /// <param name="device">The device<see cref="IDeviceBo"/></param>
        /// <param name="forTransmissionModule">The forTransmissionModule<see cref="bool"/></param>
        /// <param name="currentVersion">The currentVersion<see cref="Version"/></param>

        public void LaunchUpdateFirmwarePrincipal(IDeviceBo device, bool forTransmissionModule, Version currentVersion)
        {
            // The caller's flag is passed on here; forTransmissionModule changes the helper's
            // permission check and filter, and it makes the launched device type Plug.
            LaunchUpdateFirmware(device, forTransmissionModule, TypeFirmware.Principal, currentVersion);
        }

        /// <summary>
        /// The LaunchUpdateFirmwareRadio
        /// </summary>
        /// <param name="device">The device<see cref="IDeviceBo"/></param>

        public void LaunchUpdateFirmwareRadio(IDeviceBo device)
        {
            // Radio passes false and a null version, and radio is outside the version checks
            // below, so any file the dialog accepts goes straight to the confirmation prompt.
            LaunchUpdateFirmware(device, false, TypeFirmware.Radio, null);
        }

        /// <summary>
        /// The LaunchUpdateFirmwareVideo
        /// </summary>
        /// <param name="device">The device<see cref="IDeviceBo"/></param>
        /// <param name="currentVersion">The currentVersion<see cref="Version"/></param>

        public void LaunchUpdateFirmwareVideo(IDeviceBo device, Version currentVersion)
        {
            // Passing false means the launch uses device.Type as the device type; a null
            // currentVersion here skips the file name version checks.
            LaunchUpdateFirmware(device, false, TypeFirmware.Video, currentVersion);
        }

        /// <summary>
        /// The LaunchUpdateFirmware
        /// </summary>
        /// <param name="device">The device<see cref="IDeviceBo"/></param>
        /// <param name="forTransmissionModule">The forTransmissionModule<see cref="bool"/></param>
        /// <param name="typeFirmware">The typeFirmware<see cref="TypeFirmware"/></param>
        /// <param name="currentVersion">The currentVersion<see cref="Version"/></param>
        private void LaunchUpdateFirmware(IDeviceBo device,
                                          bool forTransmissionModule,
                                          TypeFirmware typeFirmware,
                                          Version currentVersion)
        {
            // A null device ends the call without logging or any message to the user.
            if (device != null)
            {
                // Any other TypeFirmware value is ignored in the same silent way.
                if (typeFirmware == TypeFirmware.Principal ||
                    typeFirmware == TypeFirmware.Radio     ||
                    typeFirmware == TypeFirmware.Video)
                {
                    OpenFileDialog dlg = null;
                    // The helper checks pick the dialog. If radio or video is requested but not
                    // allowed for this device, no dialog is created, since the principal check
                    // applies only to a principal request.
                    if (typeFirmware == TypeFirmware.Radio && DeviceBoHelper.CanUpdateRadioFirmware(device) == true)
                    {
                        // The helper's filter text goes after the asterisk, so a helper value X
                        // gives "Firmwares|*X". Multiselect is false, so dlg.FileName holds the
                        // one chosen file that is read later.
                        dlg = new OpenFileDialog
                        {
                            Filter = string.Format(FILTER_GENERIC_PART, DeviceBoHelper.GetFilterRadioFirmware(device)),
                            Multiselect = false
                        };
                    }
                    else
                    if (typeFirmware == TypeFirmware.Video && DeviceBoHelper.CanUpdateVideoFirmware(device) == true)
                    {
                        dlg = new OpenFileDialog
                        {
                            Filter = string.Format(FILTER_GENERIC_PART, DeviceBoHelper.GetFilterVideoFirmware(device)),
                            Multiselect = false
                        };
                    }
                    else
                    if (typeFirmware == TypeFirmware.Principal && DeviceBoHelper.CanUpdatePrincipalFirmware(device, forTransmissionModule) == true)
                    {
                        dlg = new OpenFileDialog
                        {
                            Filter = string.Format(FILTER_GENERIC_PART, DeviceBoHelper.GetFilterPrincipalFirmware(device, forTransmissionModule)),
                            Multiselect = false
                        };
                    }

                    // A null dialog means the requested firmware kind is not updatable for this
                    // device, and the call ends without feedback.
                    if (dlg != null)
                    {
                        // ShowDialog returns a nullable bool, and only true (a file was confirmed)
                        // continues; cancelling ends the call.
                        if (dlg.ShowDialog() == true)
                        {
                            // launch starts true and only the version checks can turn it off, so
                            // radio updates, and principal or video updates without a current
                            // version, always reach the confirmation prompt.
                            bool launch = true;

                            if (typeFirmware == TypeFirmware.Principal || typeFirmware == TypeFirmware.Video)
                            {
                                // With no current version to compare against, nothing is parsed
                                // and the file goes to confirmation unchecked.
                                if (currentVersion != null)
                                {
                                    // The full path and the filter are both lowercased, so
                                    // removing the filter below does not depend on letter case.
                                    String fileName = dlg.FileName.ToLower();
                                    String filter = String.Empty;
                                    switch (typeFirmware)
                                    {
                                        case TypeFirmware.Principal:
                                            filter = DeviceBoHelper.GetFilterPrincipalFirmware(device, forTransmissionModule).ToLower();
                                            break;

                                        case TypeFirmware.Video:
                                            filter = DeviceBoHelper.GetFilterVideoFirmware(device).ToLower();
                                            break;
                                    }
                                    // String.Replace removes every occurrence of the filter text
                                    // anywhere in the path, which leaves the version digits at the
                                    // end when the name is digits followed by the filter. For
                                    // example, if the filter were ".abc", "c:\fw\dev030112.abc"
                                    // would become "c:\fw\dev030112".
                                    fileName = fileName.Replace(filter, String.Empty);

                                    // loadedVersion stays null if parsing fails, and the check
                                    // below treats a null version as a refused file.
                                    Version loadedVersion = null;
                                    try
                                    {

                                        // The last six characters are read as three two-digit
                                        // fields: a remainder ending in "030112" gives major 3,
                                        // minor 1, build 12, so the version is 3.1.12. A name
                                        // shorter than six characters makes Substring throw, and
                                        // non-numeric pairs make Byte.Parse throw; both are
                                        // caught, logged and turn into the warning below.
                                        Byte major = Byte.Parse(fileName.Substring(fileName.Length - 6, 2));
                                        Byte minor = Byte.Parse(fileName.Substring(fileName.Length - 4, 2));
                                        Byte build = Byte.Parse(fileName.Substring(fileName.Length - 2, 2));

                                        loadedVersion = new Version(major, minor, build);
                                    }
                                    catch (Exception ex)
                                    {
                                        String error = this.GetType().Name + " - Method LaunchUpdateFirmware - The firmware file is not named properly: " + ex.Message;
                                        m_Logger.Log(error, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                    }

                                    // Only the major parts are compared, so a lower minor or build
                                    // number passes: with current 3.2.0, a file named for 3.0.5 is
                                    // accepted and one for 2.9.9 is refused.
                                    if (loadedVersion == null || currentVersion.Major > loadedVersion.Major)
                                    {
                                        //Check less important firmware version allowed
                                        launch = false;
                                        m_DialogService.ShowWarning(LocalizationStrings.UpdatingFirmwarePopupTitle,
                                                                    LocalizationStrings.UpdatingFirmwareVersionTooLowPopupContent, null);
                                    }

                                    //Check if plug firemware version allowed:
                                    if (device.Type == BusinessEnum.TypeDevice.Plug &
                                        launch)
                                    {
                                        Version PLUG_FIRMWARE_MINIMAL_VERSION_FOR_FURTHER_UPDATE = FirmwareVersion.PLUG_FIRMWARE_MINIMAL_VERSION_FOR_FURTHER_UPDATE;
                                        // While the plug is below the minimum it can only be
                                        // updated up to the minimum itself. A file equal to the
                                        // minimum passes because the test is strictly greater, and
                                        // a higher file is refused with the minimum shown in the
                                        // message. loadedVersion cannot be null here because
                                        // launch is still true. Once the current version is at or
                                        // above the minimum, this rule no longer applies.
                                        if (currentVersion < PLUG_FIRMWARE_MINIMAL_VERSION_FOR_FURTHER_UPDATE && loadedVersion > PLUG_FIRMWARE_MINIMAL_VERSION_FOR_FURTHER_UPDATE)
                                        {
                                            launch = false;
                                            String message = String.Format(LocalizationStrings.UpdatingFirmwareVersionPlugFirmwareTooLowPopupContent,
                                                                           PLUG_FIRMWARE_MINIMAL_VERSION_FOR_FURTHER_UPDATE);
                                            m_DialogService.ShowWarning(LocalizationStrings.UpdatingFirmwarePopupTitle, message, null);
                                        }
                                    }
                                }
                            }

                            // A refused file ends with its warning only; no confirmation is shown
                            // and nothing is launched.
                            if (launch)
                            {
                                // The rest of the work runs in this callback, which captures dlg,
                                // device, typeFirmware and forTransmissionModule from the
                                // enclosing call.
                                m_DialogService.ShowYesNo(LocalizationStrings.UpdatingFirmwarePopupTitle,
                                                          LocalizationStrings.UpdatingFirmwarePopupContent,
                                                          (customDialogButton) =>
                                                          {
                                                              // Any answer other than Yes drops the update without
                                                              // a message.
                                                              if (customDialogButton == CustomDialogResult.Yes)
                                                              {
                                                                  // The file is read only after confirmation, so the
                                                                  // bytes are what the file holds at that moment and
                                                                  // not at the time it was selected.
                                                                  var content = File.ReadAllBytes(dlg.FileName);

                                                                  // A transmission module update is launched with
                                                                  // device type Plug whatever the device's own type
                                                                  // is; the address comes from
                                                                  // DeviceBoHelper.GetAddressInovaUsed.
                                                                  LaunchPopup(DeviceBoHelper.GetAddressInovaUsed(device),
                                                                              forTransmissionModule ? BusinessEnum.TypeDevice.Plug : device.Type,
                                                                              typeFirmware,
                                                                              content);
                                                              }
                                                          });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The LaunchPopup
        /// </summary>
        /// <param name="addressInova">The addressInova<see cref="string"/></param>
        /// <param name="typeDevice">The typeDevice<see cref="BusinessEnum.TypeDevice"/></param>
        /// <param name="typeFirmware">The typeFirmware<see cref="TypeFirmware"/></param>
        /// <param name="content">The content<see cref="byte[]"/></param>
        private void LaunchPopup(String addressInova, 
                                 BusinessEnum.TypeDevice typeDevice, 
                                 TypeFirmware typeFirmware,
                                 byte[] content)
        {
            // These four fields are the only record of the last launch, and OnRetryLaunchingChoose
            // replays them, so they must be set before the dialog opens.
            m_AddressInovaSelected = addressInova;
            m_TypeDeviceSelected = typeDevice;
            m_TypeFirmwareSelected = typeFirmware;
            m_ContentSelected = content;

            // ParameterOverride matches constructor arguments by parameter name, so these four
            // names must match FirmwareLaunchingViewModel's constructor parameters; renaming one
            // there breaks resolution.
            var firmwareLaunchingViewModel = m_Container.Resolve<FirmwareLaunchingViewModel>(
                new ParameterOverride("addressInova", addressInova),
                new ParameterOverride("typeDevice", typeDevice),
                new ParameterOverride("typeFirmware", typeFirmware),
                new ParameterOverride("data", content));

            // The view model is passed to the dialog together with closeCommandEnable false. The
            // result callback cleans up the view model first and then picks the follow-up message
            // from the result.
            m_DialogService.ShowModuleDialog(this.GetCaption(typeFirmware), "FirmwareLaunchingView",
                (result) =>
                {
                    // The null check and the reset mean Cleanup runs at most once for this view
                    // model, even if the callback were to run again.
                    if (firmwareLaunchingViewModel != null)
                    {
                        firmwareLaunchingViewModel.Cleanup();
                        firmwareLaunchingViewModel = null;
                    }

                    switch (result)
                    {
                        // Yes and OK both count as success and share the same message.
                        case CustomDialogResult.Yes:
                        case CustomDialogResult.Ok:
                            // DisconnectCommunicationCallback, inherited from the base class, is
                            // passed as the callback of the success information box.
                            m_DialogService.ShowInformation(GetCaption(typeFirmware), GetContentOnSucces(typeFirmware), DisconnectCommunicationCallback);
                            break;

                        // Error (the firmware popup failed) asks for a retry. Choosing OK on the
                        // error prompt reopens the launch popup with the stored values, and this
                        // can repeat without limit.
                        case CustomDialogResult.Error:
                            {
                                m_DialogService.ShowOkCancel(GetCaption(typeFirmware), GetContentOnError(typeFirmware), OnRetryLaunchingChoose);
                            }
                            break;

                        // None, and any result not listed above, closes with no follow-up message.
                        case CustomDialogResult.None:
                        default:
                            break;
                    }
                }, firmwareLaunchingViewModel, closeCommandEnable: false);
        }

        /// <summary>
        /// The GetCaption
        /// </summary>
        /// <param name="firmware">The firmware<see cref="TypeFirmware"/></param>
        /// <returns>The <see cref="string"/></returns>
        private string GetCaption(TypeFirmware firmware)
        {
            // Each of the three text getters maps the firmware kind to a localized string, and
            // each returns an empty string for any other value.
            String caption = String.Empty;
            switch (firmware)
            {
                case TypeFirmware.Principal:
                    caption = LocalizationStrings.UpdateMasterFirmware;
                    break;

                case TypeFirmware.Radio:
                    caption = LocalizationStrings.UpdateRadioFirmware;
                    break;

                case TypeFirmware.Video:
                    caption = LocalizationStrings.UpdateVideoFirmware;
                    break;
            }

            return caption;
        }

        /// <summary>
        /// The GetContentOnSucces
        /// </summary>
        /// <param name="firmware">The firmware<see cref="TypeFirmware"/></param>
        /// <returns>The <see cref="string"/></returns>
        private string GetContentOnSucces(TypeFirmware firmware)
        {
            // This text is used only after the launch view closes with Yes or OK.
            String caption = String.Empty;
            switch (firmware)
            {
                case TypeFirmware.Principal:
                    caption = LocalizationStrings.UpdateMasterFirmwareSuccess;
                    break;

                case TypeFirmware.Radio:
                    caption = LocalizationStrings.UpdateRadioFirmwareSuccess;
                    break;

                case TypeFirmware.Video:
                    caption = LocalizationStrings.UpdateVideoFirmwareSuccess;
                    break;
            }

            return caption;
        }

        /// <summary>
        /// The GetContentOnError
        /// </summary>
        /// <param name="firmware">The firmware<see cref="TypeFirmware"/></param>
        /// <returns>The <see cref="string"/></returns>
        private string GetContentOnError(TypeFirmware firmware)
        {
            // This text is the body of the retry prompt, where OK reopens the launch and any other
            // answer ends it.
            String caption = String.Empty;
            switch (firmware)
            {
                case TypeFirmware.Principal:
                    caption = LocalizationStrings.UpdateMasterFirmwareError;
                    break;

                case TypeFirmware.Radio:
                    caption = LocalizationStrings.UpdateRadioFirmwareError;
                    break;

                case TypeFirmware.Video:
                    caption = LocalizationStrings.UpdateVideoFirmwareError;
                    break;
            }

            return caption;
        }

        /// <summary>
        /// The OnRetryLaunchingChoose
        /// </summary>
        /// <param name="result">The result<see cref="CustomDialogResult"/></param>
        private void OnRetryLaunchingChoose(CustomDialogResult result)
        {
            // Cancel, or any answer other than OK, ends the retry loop here.
            if(result == CustomDialogResult.Ok)
            {
                // The values come from the fields because this callback receives only the dialog
                // result; LaunchPopup writes the same values back into the fields before it shows
                // the dialog again.
                LaunchPopup(m_AddressInovaSelected, m_TypeDeviceSelected, m_TypeFirmwareSelected, m_ContentSelected);
            }
        }

        #endregion

    }
}
