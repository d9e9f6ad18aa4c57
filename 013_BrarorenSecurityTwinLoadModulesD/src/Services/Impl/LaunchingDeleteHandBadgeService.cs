/*
 * Deletes a hand badge from a device after user confirmation and reports the outcome.
 * DeleteHandBadge rejects null arguments, and it shows a warning and stops if the badge is being
 * edited. Otherwise it asks a Yes/No question, and Yes leads to DeleteHandBadgePopup. That method
 * stores the device address, device type, badge index and badge code in the protected fields and
 * opens the deletion dialog. On success, an information box appears, and closing it publishes a
 * deletion event and a navigation request built from those fields. On failure, an Ok/Cancel retry
 * reopens the deletion dialog with the same stored fields and does not ask for confirmation again.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs.HandBadge;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Events.HandBadge;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Infrastructure.Enums;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl
{
    /// <summary>
    /// This service manages the delete of hand badge.
    /// Ask for confirmation and launch the deletion of the hand badge and deletion of the hand badge in alarm system if it's possible.
    /// </summary>
    public class LaunchingDeleteHandBadgeService : AServiceWithNavigation, ILaunchingDeleteHandBadgeService
    {
        #region Attributes

        /// <summary>
        /// The four selection fields hold the last values passed to DeleteHandBadgePopup. The
        /// success and retry handlers read them, so a later call replaces what an earlier dialog's
        /// handlers will see.
        /// </summary>
        protected String m_AddressInovaSelected;

        protected TypeDevice m_DeviceTypeSelected;

        protected Int32 m_ServiceCodeIndexSelected;

        /// <summary>
        /// The badge code is not handed to the view model; it is used only in the deletion event.
        /// </summary>
        protected String m_ServiceCodeCodeSelected;

        private readonly IUnityContainer m_Container;

        private readonly IDialogBoxService m_DialogService;

        private readonly IConfigurationService m_ConfigurationService;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">Container Unity</param>
        /// <param name="logger">Instance of logger</param>
		/// <param name="dialogBoxService">Dialog Box Service</param>
        /// <param name="configurationService">Configuration Service</param>
        public LaunchingDeleteHandBadgeService(IUnityContainer container, ILoggerFacade logger, IDialogBoxService dialogBoxService, IConfigurationService configurationService)
            : base(logger)
		{
            #region Check Input Parameters

            // m_Logger, used by these checks, comes from the base class, which receives the
            // logger.
            if (container == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'container' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }

            if (dialogBoxService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }

            if (configurationService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

		    m_Container = container;

            m_DialogService = dialogBoxService;

            m_ConfigurationService = configurationService;

            #endregion
        }

        /// <summary>
        /// Call the Launch View Popup when it's twinload alarm system central
        /// </summary>
        /// <param name="motherDevice">Device where hand badges are deleted</param>
        /// <param name="handBadge">HandBadge to delete</param>
        /// <param name="isEdited"></param>
        public void DeleteHandBadge(IDeviceWithServiceCodes motherDevice,AlarmSystemServiceCode handBadge, bool isEdited)
        {
            #region Check Input Parameters

            // Both arguments are checked before isEdited, so a null still throws even when the
            // badge is being edited.
            if (motherDevice == null)
            {
                var message = GetType().Name + " - Method DeleteHandBadge - The parameter 'motherDevice' is null or empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("motherDevice", "The parameter 'motherDevice' is null");
            }

            if (handBadge == null)
            {
                var message = GetType().Name + " - Method DeleteHandBadge - The parameter 'handBadge' is null or empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("handBadge", "The parameter 'handBadge' is null");
            }

            #endregion

            // A badge under edit is never deleted here. The warning has no close callback, so the
            // flow ends.
            if (isEdited)
            {
                m_DialogService.ShowWarning(LocalizationStrings.DeleteHandbadgePopupTitle, LocalizationStrings.DeleteHandbadgePopupIsEdited, null);

                return;
            }

            // Displays a confirmation pop-up to delete the HandBadge
            if (m_ConfigurationService != null)
            {
                m_DialogService.ShowYesNo(LocalizationStrings.DeleteHandbadgePopupTitle, LocalizationStrings.DeleteHandbadgePopupContent,
                    customDialogButton =>
                    {
                        // Only Yes continues; any other answer leaves the badge untouched. The
                        // device address and type and the badge index and code are read when the
                        // answer arrives, not when the question is asked.
                        if (customDialogButton == CustomDialogResult.Yes)
                        {
                            DeleteHandBadgePopup(motherDevice.AddressInova, motherDevice.Type, handBadge.ServiceCodeIndex, handBadge.Code);
                        }
                    });
            }         
        }

        #endregion

        #region Private Methods

        private void DeleteHandBadgePopup(String addressInovaSelected, TypeDevice deviceTypeSelected, Int32 serviceCodeIndexSelected, String serviceCodeCodeSelected)
        {
            // The fields are set before the dialog opens, because the retry handler calls back
            // here with them and the success handler publishes them.
            m_AddressInovaSelected = addressInovaSelected;

            m_DeviceTypeSelected = deviceTypeSelected;

            m_ServiceCodeIndexSelected = serviceCodeIndexSelected;

            m_ServiceCodeCodeSelected = serviceCodeCodeSelected;

            // Unity supplies the view model constructor parameters with these names; the badge
            // code is not among them.
            var viewModel = m_Container.Resolve<DeleteHandBadgeLaunchingViewModel>(new ParameterOverride("addressInovaSelected", m_AddressInovaSelected),
                                                                                   new ParameterOverride("typeDeviceSelected", m_DeviceTypeSelected), 
                                                                                   new ParameterOverride("serviceCodeIndexSelected",m_ServiceCodeIndexSelected));

            m_DialogService.ShowModuleDialog(LocalizationStrings.DeleteHandbadgePopupTitle,
                                             "DeleteHandBadgeLaunchingView", result =>
                                             {
                                                 // The view model is cleaned up on every close,
                                                 // before the result is acted on, and so before any
                                                 // retry resolves a new one.
                                                 if (viewModel != null)
                                                 {
                                                     viewModel.Cleanup();
                                                     viewModel = null;
                                                 }

                                                 switch (result)
                                                 {
                                                     // Ok and Yes both count as success. Any result
                                                     // outside the four listed cases only triggers the
                                                     // cleanup above.
                                                     case CustomDialogResult.Ok:
                                                     case CustomDialogResult.Yes:
                                                         m_DialogService.ShowInformation(LocalizationStrings.DeleteHandbadgePopupTitle, LocalizationStrings.DeleteHandbadgePopupSuccess, OnLaunchingDeleteHandBadgeSuccess);
                                                         break;
                                                     // Cancel and Error both count as failure; the
                                                     // prompt's Ok button retries.
                                                     case CustomDialogResult.Cancel:
                                                     case CustomDialogResult.Error:
                                                         m_DialogService.ShowOkCancel(LocalizationStrings.DeleteHandbadgePopupTitle, LocalizationStrings.DeleteHandbadgePopupFailure, OnRetryLaunchingDeleteHandBadge);
                                                         break;
                                                 }

                                             },viewModel);
        }

        private void OnLaunchingDeleteHandBadgeSuccess(CustomDialogResult result)
        {
            // Runs when the success box closes, whatever button closed it. Both publishes go
            // through ThreadingHelper.ExecuteOnUiThread, with the deletion event first and the
            // navigation request second.
            ThreadingHelper.ExecuteOnUiThread(() => EventAggregator.GetEvent<HandBadgeDeletedEvent>().Publish(new HandBadgeDeletedEventArgs(m_AddressInovaSelected, m_DeviceTypeSelected, m_ServiceCodeCodeSelected)));

            // The navigation request pairs the tree category, as an integer, with the device
            // address. For example, TypeDevice.Detector becomes TreeViewNodeCategory.Detector,
            // cast to its integer value.
            ThreadingHelper.ExecuteOnUiThread(() => EventAggregator.GetEvent<DeviceNavigationRequestEvent>().Publish(new Tuple<Int32, String>((Int32)ConvertTypeDeviceToTreeViewNodeCategory(m_DeviceTypeSelected), m_AddressInovaSelected)));
        }

        private void OnRetryLaunchingDeleteHandBadge(CustomDialogResult result)
        {
            // Ok retries with the stored selection and opens a fresh deletion dialog; Cancel ends
            // the flow.
            if(result == CustomDialogResult.Ok)//Retry
                DeleteHandBadgePopup(m_AddressInovaSelected, m_DeviceTypeSelected, m_ServiceCodeIndexSelected, m_ServiceCodeCodeSelected);
        }

        /// <summary>
        /// Maps a device type to its tree node category. Several names differ, such as Alarm to
        /// Siren and Barriers to BarrierBrarorenTechno. Any type without a case, such as TT, yields
        /// Undefined.
        /// </summary>
        private TreeViewNodeCategory ConvertTypeDeviceToTreeViewNodeCategory(TypeDevice type)
        {
            switch (type)
            {
                case TypeDevice.AlarmSystem:
                    return TreeViewNodeCategory.AlarmSystem;
                case TypeDevice.Command:
                    return TreeViewNodeCategory.Command;
                case TypeDevice.Detector:
                    return TreeViewNodeCategory.Detector;
                case TypeDevice.CentralCieBrarorenTechnology:
                    return TreeViewNodeCategory.CiePanelBraroren;
                case TypeDevice.ControlCieBrarorenTechnology:
                    return TreeViewNodeCategory.ControlCiePanelBraroren;
                case TypeDevice.BackgroundDetector:
                    return TreeViewNodeCategory.BackgroundDetectorBrarorenTechno;
                case TypeDevice.Alarm:
                    return TreeViewNodeCategory.Siren;
                case TypeDevice.Barriers:
                    return TreeViewNodeCategory.BarrierBrarorenTechno;
                case TypeDevice.DetectorsCieBrarorenTechnology:
                    return TreeViewNodeCategory.DetectorHangerTechno;
                case TypeDevice.UserInterface:
                    return TreeViewNodeCategory.UserInterfaceDevice;
                case TypeDevice.UltrasonicsCieBrarorenTechnology:
                    return TreeViewNodeCategory.UltrasonicCiePanelBraroren;
                default:
                    return TreeViewNodeCategory.Undefined;
            }
        }
        #endregion
    }
}
