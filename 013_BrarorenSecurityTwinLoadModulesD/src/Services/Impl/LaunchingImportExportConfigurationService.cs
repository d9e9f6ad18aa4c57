using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl
{
    /// <summary>
    /// LaunchingImportExportConfigurationService Class.
    /// </summary>
    public class LaunchingImportExportConfigurationService : AServiceWithNavigation, ILaunchingImportExportConfigurationService
    {
        #region Fields
        /// <summary>
		/// The m_ Container.
		/// </summary>
		private IUnityContainer m_Container;

        /// <summary>
        /// The m_ dialog service.
        /// </summary>
        private IDialogBoxService m_DialogService;

        private IConfigurationService m_ConfigurationService;

        private IInstallationService m_InstallationService;
        
		/// <summary>
		/// The type device selected during the last popup lauching
		/// (Useful for retry)
		/// </summary> 
		private TypeDevice m_TypeDeviceSelected;

        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        #region Popup 
        /// <summary>
        /// The m_popup title selected
        /// </summary>
		private string m_PopupTitleSelected;

        /// <summary>
        /// The m_popup content selected
        /// </summary>
        private string m_PopupContentSelected;
      
        #region Configuration restoration
	    /// <summary>
        ///  The m_configuration restoration choice view model
        /// </summary>
        private ConfigurationRestorationChoiceViewModel m_ConfigurationRestorationChoiceViewModel;
	    #endregion
        #endregion

        #endregion

        #region Constructeur
        /// <summary>
        /// Initializes a new instance of the <see cref="LaunchingImportExportConfigurationService"/> class.
        /// </summary>
        /// <param name="container">
        /// The container.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        /// <param name="dialogBoxService">
        /// The dialog box service.
        /// </param>
        public LaunchingImportExportConfigurationService(IUnityContainer container, ILoggerFacade logger, 
            IDialogBoxService dialogBoxService, IConfigurationService configurationService, 
            IInstallationService installationService)
			: base(logger)
        {
			// Checks run in parameter order. The logger is not checked here, so it is assumed to
			// have been handled by the base constructor before it is used.
			if(container == null)
			{
				string errorMessage = this.GetType().Name + " - Constructor - The parameter 'container' is null.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
				throw new ArgumentNullException("container", "The parameter 'container' is null");
			}
			m_Container = container;

            if (dialogBoxService == null)
            {
                string errorMessage = this.GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }
            m_DialogService = dialogBoxService;

            if (configurationService == null)
            {
                string errorMessage = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;

            if (installationService == null)
            {
                string errorMessage = this.GetType().Name + " - Constructor - The parameter 'installationService' is null.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }
            m_InstallationService = installationService;
        }
		#endregion

		#region ILaunchingImportExportConfigurationService Members


        #region Save vocal messages

        /// <summary>
        /// Launches the save vocal messages manual.
        /// </summary>
        /// <param name="typeDevice">The type device.</param>
        public void LaunchSaveVocalMessagesManual(TypeDevice typeDevice)
        {
            LaunchSaveVocalMessages(typeDevice, LocalizationStrings.SaveVocalMessagesManualPopupTitle,
                                                LocalizationStrings.SaveVocalMessagesManualPopupContent);
        }

        /// <summary>
        /// Launches the save vocal messages warning.
        /// </summary>
        /// <param name="typeDevice">The type device.</param>
        public void LaunchSaveVocalMessagesWarning(TypeDevice typeDevice)
        {
            LaunchSaveVocalMessages(typeDevice, LocalizationStrings.SaveVocalMessagesWarningPopupTitle,
                                                LocalizationStrings.SaveVocalMessagesWarningPopupContent);
        }

        /// <summary>
        /// Launches the lauching popup about vocal messages saving. 
        /// If the installation is relayed : open a information banner popup
        /// Else : open a question popup
        /// </summary>
        /// <param name="typeDevice">The type device.</param>
        /// <param name="popupTitle">The popup title.</param>
        /// <param name="popupContent">Content of the popup. (With 2 place holderT for the format method {0} - Name of the installation and {1} - List of save mod message)</param>
        /// <exception cref="ArgumentNullException">The parameter 'popupTitle' or 'popupContent' is null or empty</exception>
        private void LaunchSaveVocalMessages(TypeDevice typeDevice, string popupTitle, string popupContent) 
        {
            // Check parameter
            if (string.IsNullOrEmpty(popupTitle))
            {
				string errorMessage = this.GetType().Name + " - Method LaunchSaveVocalMessages - The parameter 'popupTitle' is null or empty.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("popupTitle", "The parameter 'popupTitle' is null");
            }
            if (string.IsNullOrEmpty(popupContent))
            {
				string errorMessage = this.GetType().Name + " - Method LaunchSaveVocalMessages - The parameter 'popupContent' is null or empty.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("popupContent", "The parameter 'popupContent' is null");
            }
            // Nothing is shown when there is no current alarm system, or when it is not an
            // IAlarmSystemDeviceBo; the call then returns silently without any popup.
            if (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem is IAlarmSystemDeviceBo)
            {

                bool isTransmittorConnected = false;
                // Only the transmitter reached through the web service counts here. When there is
                // none, the flag stays false and the save is offered as if no transmitter were
                // connected.
                ITransmittorDeviceBo connectedTransmittor = m_ConfigurationService.GetConnectedByWebServiceTransmittor();
                if (connectedTransmittor != null)
                {
                    // A relay number above zero means the connected transmitter is relayed. The
                    // save is refused for a relayed transmitter, so the user only gets an
                    // information popup.
                    isTransmittorConnected = ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).GetConnectedTransmittorRelayNumber(connectedTransmittor.DeviceIndex) > 0;
                }
                if (!isTransmittorConnected)
                {
                    m_DialogService.ShowYesNo(popupTitle, popupContent,
                    (CustomDialogResult customDialogButton) =>
                    {
                        // Only the "yes" answer saves; any other result closes the warning and
                        // saves nothing.
                        if (customDialogButton == CustomDialogResult.Yes)
                        {
                            LaunchSaveVocalMessagesPopup(typeDevice, popupTitle, popupContent);
                        }
                    });

                }
                else
                {
                    // popupContent is not used on this path. The relayed case always shows its own
                    // fixed message under the caller's title.
                    m_DialogService.ShowInformation(popupTitle, LocalizationStrings.SaveVocalMessagesRelayedWarningContentPopup, null);
                }
            }
        }

        /// <summary>
        /// Launches the save vocal messages popup.
        /// </summary>
        /// <param name="typeDevice">The type device.</param>
        /// <param name="popupTitle">The popup title.</param>
        /// <param name="popupContent">Content of the popup. (With 2 place holderT for the format method {0} - Name of the installation and {1} - List of save mod message)</param>
        private void LaunchSaveVocalMessagesPopup(TypeDevice typeDevice, string popupTitle, string popupContent)
        {
            // Store the device type and contents to allow retry
            m_TypeDeviceSelected = typeDevice;
            // The title and content are stored so that a retry can reopen the same popup. These
            // fields are overwritten by every new launch, so a retry replays the most recent
            // launch only.
            m_PopupTitleSelected = popupTitle;
            m_PopupContentSelected = popupContent;

            // Open the pop up 
            SaveVocalMessagesLaunchingViewModel viewModel = m_Container.Resolve<SaveVocalMessagesLaunchingViewModel>(
                                                                    new ParameterOverride("typeDevice", typeDevice));


            // A new view model is resolved for each attempt, with typeDevice injected by name. The
            // parameter name must match the constructor of SaveVocalMessagesLaunchingViewModel, or
            // Unity will not apply the override.
            m_DialogService.ShowModuleDialog(popupTitle, "SaveVocalMessagesLaunchingView",
                                         (result) =>
                                         {
                                             //CleanViewModel my dialog
                                             if (viewModel != null)
                                             {
                                                 // The view model is cleaned up and released before
                                                 // the result is handled. This way a retry, which
                                                 // resolves a fresh instance, never reuses a disposed
                                                 // one.
                                                 viewModel.Cleanup();
                                                 viewModel = null;
                                             }

                                             // Results not listed in this switch, such as Exception,
                                             // close the dialog without any follow-up message.
                                             switch (result)
                                             {
                                                 case CustomDialogResult.Ok: // Save vocal message with success
                                                     m_DialogService.ShowInformation(popupTitle, LocalizationStrings.SaveVocalMessagesWithSuccess, null);
                                                     break;
                                                 case CustomDialogResult.Error: // Unknown error
                                                     m_DialogService.ShowOkCancel(popupTitle, LocalizationStrings.SaveVocalMessagesWithErrors,
                                                                                  OnRetryLaunchingSaveVocalMessagesChoose);
                                                     break;
                                             }

                                         }, viewModel, false);
        }

        private void OnRetryLaunchingSaveVocalMessagesChoose(CustomDialogResult result)
        {
            // On the OK/Cancel retry prompt, only OK relaunches the save; Cancel ends the flow.
            if (result == CustomDialogResult.Ok)
            {
                LaunchSaveVocalMessagesPopup(m_TypeDeviceSelected, m_PopupTitleSelected
                                             , m_PopupContentSelected);
            }
        }
        #endregion
        #region Configuration restoration

        /// <summary>
        /// Permet de lancer le pop up permettant de choisir la configuration que l'on
        /// souhaite restaurer pour la centrale d'alarme donnée 
        /// </summary>
        /// <param name="currentAlarmSystem">La centrale d'alarme de laquelle on souhaite restaurer la configuration</param>
        public void LaunchConfigurationRestoration(IAlarmSystemDeviceBo currentAlarmSystem)
        {
            if (currentAlarmSystem == null)
            {
                string errorMessage = this.GetType().Name + " - Method LaunchConfigurationRestoration - The parameter 'currentAlarmSystem' is null.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("currentAlarmSystem", "The parameter 'currentAlarmSystem' is null");
            }
             //Clean old view model
            if (m_ConfigurationRestorationChoiceViewModel != null)
            {
                m_ConfigurationRestorationChoiceViewModel.Cleanup();
            }

            // The alarm system is stored because the confirmation callback runs later and needs
            // the current device as the restore target.
            m_CurrentAlarmSystem = currentAlarmSystem;

            m_ConfigurationRestorationChoiceViewModel = new ConfigurationRestorationChoiceViewModel(currentAlarmSystem.RefCode);
            // The installation id is passed in the navigation query string. The ref code goes to
            // the view model constructor.
            string urlAddressToNavigate = string.Format("ConfigurationRestorationChoiceView?installationid={0}", currentAlarmSystem.InstallationId);
            m_DialogService.ShowModuleDialog(LocalizationStrings.ConfigurationRestorationChoicePopupTitle, urlAddressToNavigate, OnConfigurationRestorationChoicePopupClosed
                   ,m_ConfigurationRestorationChoiceViewModel);

        }
        /// <summary>
        /// Action à effectuée lors de la fermeture du pop up de choix de la configuration à restaurer
        /// </summary>
        /// <param name="result">Le resultat de la fermeture du pop up</param>
        void OnConfigurationRestorationChoicePopupClosed(CustomDialogResult result)
        {
            // The restore goes ahead only if the user confirmed with OK and a saved
            // configuration was actually selected. Otherwise closing the choice popup does
            // nothing.
            if (result == CustomDialogResult.Ok 
                && m_ConfigurationRestorationChoiceViewModel!=null 
                && m_ConfigurationRestorationChoiceViewModel.SelectedConfiguration!=null )
            {
                DeviceBo savedDevice = m_ConfigurationRestorationChoiceViewModel.SelectedConfiguration.Device;
                // The display name can be empty when the installation is not found. The warning
                // text is then formatted with an empty name.
                string alarmSystemInstallationName = GetInstallationDisplayName(savedDevice);
                string content = string.Format(LocalizationStrings.ConfigurationRestorationWarningPopupContent, alarmSystemInstallationName);
                m_DialogService.ShowYesNo(LocalizationStrings.ConfigurationRestorationChoicePopupTitle, content, (CustomDialogResult customDialogButton) =>
                {
                    if (customDialogButton == CustomDialogResult.Yes)
                    {
                        // The "as" cast yields null if the stored alarm system is not a DeviceBo.
                        // LaunchConfigurationRestorationPopup then logs and throws
                        // ArgumentNullException.
                        LaunchConfigurationRestorationPopup(m_CurrentAlarmSystem as DeviceBo,savedDevice);
                    }
                });
            }

        }
        /// <summary>
        /// Permet de lancer le pop up d avertissement puis de restauration de la configuration d'appareil
        /// </summary>
        /// <param name="currentDevice">L appareil courant</param>
        /// <param name="savedDevice">L appareil sauvegardé à restaurer</param>
        private void LaunchConfigurationRestorationPopup(DeviceBo currentDevice,DeviceBo savedDevice)
        {
            if (currentDevice == null)
            {
                string errorMessage = this.GetType().Name + " - Method LaunchConfigurationRestorationPopup - The parameter 'currentDevice' is null.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("currentDevice", "The parameter 'currentDevice' is null");
            }

            if (savedDevice == null)
            {
                string errorMessage = this.GetType().Name + " - Method LaunchConfigurationRestorationPopup - The parameter 'savedDevice' is null.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("savedDevice", "The parameter 'savedDevice' is null");
            }

            // The override names "currentDevice" and "savedDevice" must match the constructor
            // parameters of ConfigurationRestorationLaunchingViewModel.
            ConfigurationRestorationLaunchingViewModel configurationRestorationLaunchingViewModel = m_Container.Resolve<ConfigurationRestorationLaunchingViewModel>(
                                                                                    new ParameterOverride("currentDevice", currentDevice),
                                                                                    new ParameterOverride("savedDevice", savedDevice));

            m_DialogService.ShowModuleDialog(LocalizationStrings.ConfigurationRestorationPopupTitle, "ConfigurationRestorationLaunchingView",
                                         (result) =>
                                         {
                                             if (configurationRestorationLaunchingViewModel != null)
                                             {
                                                 configurationRestorationLaunchingViewModel.Cleanup();
                                                 configurationRestorationLaunchingViewModel = null;
                                             }
                                             switch (result)
                                             {
                                                 // Unlike the vocal message flows, a restoration
                                                 // offers no retry. Success and failure both end with
                                                 // an information popup that runs
                                                 // DisconnectCommunicationCallback when it is closed.
                                                 case CustomDialogResult.Ok:
                                                     m_DialogService.ShowInformation(LocalizationStrings.ConfigurationRestorationPopupTitle, LocalizationStrings.ConfigurationRestorationWithSuccess, DisconnectCommunicationCallback);
                                                     break;
                                                 case CustomDialogResult.Error:
                                                 // An exception is treated as a failure here as well
                                                 // as an error.
                                                 case CustomDialogResult.Exception:
                                                     m_DialogService.ShowInformation(LocalizationStrings.ConfigurationRestorationPopupTitle, LocalizationStrings.ConfigurationRestorationWithErrors, DisconnectCommunicationCallback);
                                                     break;
                                             }

                                         }, configurationRestorationLaunchingViewModel, false);
        }

        private string GetInstallationDisplayName(DeviceBo device)
        {
            StringBuilder sbInstallationDisplayName = new StringBuilder();
            if (device != null)
            {
                // Only the first installation returned for the device's InstallationId is used. If
                // none comes back, the name stays empty.
                InstallationBo installation = (m_InstallationService.FindByIds(new List<Guid>() { device.InstallationId })).FirstOrDefault();
                if (installation != null)
                {
                    sbInstallationDisplayName.Append(installation.Name);
                    
                }
            }

            // The result is never null; an empty string means that no device or installation was
            // found.
            return sbInstallationDisplayName.ToString();
        }
        #endregion
		#endregion
	}
}
