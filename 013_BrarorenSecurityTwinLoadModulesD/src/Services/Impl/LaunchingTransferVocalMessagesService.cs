using System;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl
{
    /// <summary>
    /// LaunchingTransferVocalMessagesService Class.
    /// </summary>
    public class LaunchingTransferVocalMessagesService : ILaunchingTransferVocalMessagesService
    {
        #region Fields
        /// <summary>
		/// The m_ Logger.
		/// </summary>
		private ILoggerFacade m_Logger;

		/// <summary>
		/// The m_ Container.
		/// </summary>
		private IUnityContainer m_Container;

        /// <summary>
        /// The m_ dialog service.
        /// </summary>
        private IDialogBoxService m_DialogService;

        private IConfigurationService m_ConfigurationService;

		/// <summary>
		/// The address inova selected during the last popup lauching
		/// (Useful for retry)
		/// </summary> 
		private string m_AddressInovaSelected;

		/// <summary>
		/// The type device selected during the last popup lauching
		/// (Useful for retry)
		/// </summary> 
		private TypeDevice m_TypeDeviceSelected;

        #endregion Fields



        #region Constructeur
        /// <summary>
        /// Initializes a new instance of the <see cref="LaunchingTransferVocalMessagesService"/> class.
        /// </summary>
        /// <param name="container">
        /// The container.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        public LaunchingTransferVocalMessagesService(IUnityContainer container, ILoggerFacade logger,
            IDialogBoxService dialogBoxService, IConfigurationService configurationService)
        {
			// The logger is checked first and without logging, because every later failure message
			// is written through it.
			if(logger == null)
			{
				throw new ArgumentNullException("logger", "The parameter 'logger' is null");
			}
			m_Logger = logger;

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
                // The log text names 'container', but this branch is reached when
                // configurationService is null.
                string errorMessage = this.GetType().Name + " - Constructor - The configurationService 'container' is null.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;
        }
		#endregion

        #region ILaunchingTransferVocalMessagesService Members
        /// <summary>
        /// Lances the copy vocal messages.
        /// </summary>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="typeDevice">The type device.</param>
        /// <param name="deviceIndex">The index of the transmittor device.</param>
        public void LaunchTransferVocalMessages(string addressInova, TypeDevice typeDevice, int deviceIndex)
        {
            // Check parameter
			if(addressInova == null)
			{
				string errorMessage = this.GetType().Name + " - Method LaunchTransferVocalMessages - The parameter 'addressInova' is null.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
				throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
			}

            // Nothing is shown when there is no current alarm system, or when it is not an
            // IAlarmSystemDeviceBo.
            if (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem is IAlarmSystemDeviceBo)
            {
                // Relay number 0 for deviceIndex means the transmitter is not relayed, so the
                // transfer can be offered. Any other value means it is relayed, and the transfer
                // is refused with an information popup.
                if (((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).GetConnectedTransmittorRelayNumber(deviceIndex) == 0)
                {
                    m_DialogService.ShowYesNo(LocalizationStrings.TransferVocalMessagesTitlePopup
                    , LocalizationStrings.TransferVocalMessagesWarningContentPopup, 
                    (CustomDialogResult result) =>
                    {
                        // Only the "yes" answer transfers; any other result cancels the transfer.
                        if (result == CustomDialogResult.Yes)
                        {
                            LaunchPopup(addressInova, typeDevice);
                        }
                    });
                }
                else
                {
                    m_DialogService.ShowInformation(LocalizationStrings.TransferVocalMessagesTitlePopup,
                                                    LocalizationStrings.TransferVocalMessagesRelayedWarningContentPopup, null);
                }
            }
       }

        /// <summary>
        /// Lances the pop up permettant de transferer les messages vocaux.
        /// </summary>
        /// <param name="addressInova">L addresse de la centrale de transfert.</param>
        /// <param name="typeDevice"> Le type d appareil connecté.</param>
        private void LaunchPopup(string addressInova, TypeDevice typeDevice)
        {
			// Store the controller address and the type device to allow retry
			m_AddressInovaSelected = addressInova;
			// The address and device type are kept for OnRetryLaunchingChoose. Each launch
			// overwrites them, so a retry always repeats the latest transfer.
			m_TypeDeviceSelected = typeDevice;

			// Open the pop up of content of inova selected
			TransferVocalMessagesLaunchingViewModel transferVocalMessagesLaunchingViewModel = m_Container.Resolve<TransferVocalMessagesLaunchingViewModel>(
                                                                    new ParameterOverride("addressInova", addressInova),
                                                                    new ParameterOverride("typeDevice", typeDevice));
            

            // A fresh view model is resolved for every attempt, including retries. The override
            // names must match the constructor parameters of
            // TransferVocalMessagesLaunchingViewModel.
            m_DialogService.ShowModuleDialog(LocalizationStrings.TransferVocalMessagesTitlePopup, "TransferVocalMessagesLaunchingView",
                                         (result) =>
                                         {
                                             if (transferVocalMessagesLaunchingViewModel != null)
                                             {
                                                 // The view model is cleaned up before the result is
                                                 // handled, so that a retry started from the error
                                                 // prompt gets a new instance.
                                                 transferVocalMessagesLaunchingViewModel.Cleanup();
                                                 transferVocalMessagesLaunchingViewModel = null;
                                             }
                                             switch (result)
                                             {
                                                 case CustomDialogResult.Ok: // Transfert des messages vocaux effectué avec succès
                                                     m_DialogService.ShowInformation(LocalizationStrings.TransferVocalMessagesTitlePopup, 
                                                    LocalizationStrings.TransferVocalMessagesWithSuccess, null);
                                                     break;
                                                 // Only Error leads to the retry prompt. Results
                                                 // not listed in this switch close the dialog
                                                 // silently.
                                                 case CustomDialogResult.Error: // Erreur lors du transfert d'un des messages 
                                                     m_DialogService.ShowOkCancel(LocalizationStrings.TransferVocalMessagesTitlePopup, LocalizationStrings.TransferVocalMessagesWithErrors,
                                                                                  OnRetryLaunchingChoose);
                                                     break;
                                             }

                                         }, transferVocalMessagesLaunchingViewModel, false);
        }

		private void OnRetryLaunchingChoose(CustomDialogResult result)
		{
			// Only OK on the retry prompt relaunches the transfer with the stored address and
			// device type.
			if(result == CustomDialogResult.Ok)
			{
				LaunchPopup(m_AddressInovaSelected, m_TypeDeviceSelected);
			}
		}
        #endregion ILaunchingTransferVocalMessagesService Members

        
    }

       

}
