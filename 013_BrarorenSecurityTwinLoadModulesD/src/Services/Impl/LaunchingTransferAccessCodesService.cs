/*
 * Opens the access code transfer dialog for a source device and a list of target devices, and
 * turns device indexes into address strings. LaunchTransferAccessCodes rejects a null source
 * address or target list, and it does nothing unless the current alarm system is an
 * IAlarmSystemDeviceBo. It then stores its arguments in fields and shows the dialog backed by a
 * resolved view model. Success ends with an information box, while Cancel or Error offers an
 * Ok/Cancel retry whose Ok calls LaunchTransferAccessCodes again with the stored arguments.
 * GetCorrespondingAddressInovaDevice reads the same alarm system and, depending on the device
 * type, returns either its own address or a hex string of a connected device's id.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl
{
	/// <summary>
	/// This service manages the launching of transfert access codes, depending on the is TwinLoad alarm system.
	/// </summary>
	public class LaunchingTransferAccessCodesService : ILaunchingTransferAccessCodesService
	{
        #region Attributes

        private readonly ILoggerFacade        m_Logger;
        private readonly IUnityContainer      m_Container;
        private readonly IDialogBoxService    m_DialogService;
        private readonly IConfigurationService m_ConfigurationService;
        /// <summary>
        /// The source and target fields keep the arguments of the last call that passed every
        /// check; only the retry handler reads them.
        /// </summary>
        private string                         m_SourceAddressInovaSelected;
        private TypeDevice                     m_SourceTypeDeviceSelected;
        private IList<Tuple<string, TypeDevice>> m_Targets;

        #endregion // Attributes

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="LaunchingTransferAccessCodesService"/> class.
        /// </summary>
		/// <param name="container">The container.</param>
		/// <param name="logger">The logger.</param>
		/// <param name="dialogBoxService">The dialog box service.</param>
        /// <param name="configurationService">The configuration service.</param>
        /// <exception cref="System.ArgumentNullException">
        /// The parameter 'logger' is null.
        /// or
        /// The parameter 'container' is null.
        /// or
        /// The parameter 'dialogBoxService' is null
        /// </exception>
        public LaunchingTransferAccessCodesService(IUnityContainer container, ILoggerFacade logger, IDialogBoxService dialogBoxService, IConfigurationService configurationService)
		{
			// The logger is checked first and without logging, because every later check logs
			// through it.
			if (logger == null)
			{
				throw new ArgumentNullException("logger", "The parameter 'logger' is null");
			}
			m_Logger = logger;

			if (container == null)
			{
                var message = this.GetType().Name + " - Constructor - The parameter 'container' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

				throw new ArgumentNullException("container", "The parameter 'container' is null");
			}
			m_Container = container;

            if (dialogBoxService == null)
            {
                var message = this.GetType().Name + " - Constructor - The parameter 'dialogBoxService' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }

            m_DialogService = dialogBoxService;

            if (configurationService == null)
            {
                var message = this.GetType().Name + " - Constructor - The configurationService 'container' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;
		}

        /// <summary>
        /// When it's twinload alarm system, launches transfer access codes form in popup
        /// </summary>
        /// <param name="sourceAddressInova"></param>
        /// <param name="sourceTypeDevice"></param>
        /// <param name="targets"></param>
        public void LaunchTransferAccessCodes(string sourceAddressInova, TypeDevice sourceTypeDevice, IList<Tuple<string, TypeDevice>> targets)
        {
            // Only the source address and target list are checked for null; an empty target list
            // or an empty address passes.
            if(sourceAddressInova == null)
            {
                var message = this.GetType().Name + " - Method LaunchTransferAccessCodes - The parameter 'sourceAddressInova' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("sourceAddressInova", "The parameter 'sourceAddressInova' is null");
            }

            if (targets == null)
            {
                var message = this.GetType().Name + " - Method LaunchTransferAccessCodes - The parameter 'targets' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("targets", "The parameter 'targets' is null");
            }

            if (m_ConfigurationService == null)
                return;
           
            // When the current alarm system is not an IAlarmSystemDeviceBo, the call returns with
            // no dialog and no message, and the stored fields keep their earlier values.
            if (!(m_ConfigurationService.CurrentAlarmSystem is IAlarmSystemDeviceBo))//It's twinload central
                return;
           
            // These are stored only once the dialog is certain to open, so a retry always replays
            // arguments that passed the checks.
            m_SourceAddressInovaSelected = sourceAddressInova;
            m_SourceTypeDeviceSelected = sourceTypeDevice;

            m_Targets = targets;

            // Unity fills the view model constructor parameters named sourceAddressInova,
            // sourceTypeDevice and targets with this call's arguments, so these names must match
            // those parameters.
            TransferAccessCodesLaunchingViewModel viewModel = m_Container.Resolve<TransferAccessCodesLaunchingViewModel>(
                                                                                        new ParameterOverride("sourceAddressInova", sourceAddressInova),
                                                                                        new ParameterOverride("sourceTypeDevice", sourceTypeDevice),
                                                                                        new ParameterOverride("targets", targets));

            m_DialogService.ShowModuleDialog(LocalizationStrings.TransferAccessCodesTitlePopup,
                                             "TransferAccessCodesLaunchingView", result =>
                                             {
                                                 // Cleanup runs on every close before the result is
                                                 // handled, so a retry starts with a newly resolved
                                                 // view model.
                                                 if (viewModel != null)
                                                 {
                                                     viewModel.Cleanup();
                                                     viewModel = null;
                                                 }

                                                 switch (result)
                                                 {
                                                     case CustomDialogResult.Ok:
                                                     case CustomDialogResult.Yes:
                                                         // Success shows an information box with no callback,
                                                         // which ends the flow.
                                                         m_DialogService.ShowInformation(LocalizationStrings.TransferAccessCodesTitlePopup, LocalizationStrings.TransferAccessCodesWithSuccess, null);
                                                         break;
                                                     case CustomDialogResult.Cancel:
                                                     case CustomDialogResult.Error:
                                                         // Failure offers a retry. Results outside the four
                                                         // listed cases only trigger the cleanup above.
                                                         m_DialogService.ShowOkCancel(LocalizationStrings.TransferAccessCodesTitlePopup, LocalizationStrings.TransferAccessCodesWithErrors, OnRetryLaunchingChoose);
                                                         break;
                                                 }
                                             },viewModel);
        }

        /// <summary>
        /// Returns an empty string when the current alarm system is not an IAlarmSystemDeviceBo.
        /// deviceIndex matters only in the transmittor and command branches; the panel branch
        /// ignores it.
        /// </summary>
        public string GetCorrespondingAddressInovaDevice(int deviceIndex, TypeDevice type)
        {
            var result = string.Empty;
            var alarmControlPanel = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            if(alarmControlPanel == null)
                return result;

            switch (type)
            {
                // Background detectors, barriers and DetectorsCieBrarorenTechnology all leave the
                // empty result unchanged.
                case TypeDevice.BackgroundDetector:
                case TypeDevice.Barriers:
                case TypeDevice.DetectorsCieBrarorenTechnology://For the moment Hagercom simple detectors have no address, only in alarm system
                    break;
                case TypeDevice.AlarmSystem:
                case TypeDevice.CentralCieBrarorenTechnology:
                    result = alarmControlPanel.AddressInova;
                    break;
                case TypeDevice.TT:
                case TypeDevice.UltrasonicsCieBrarorenTechnology:
                {
                    // BitConverter.ToString writes each byte as two uppercase hex digits joined by
                    // dashes, and the dashes are then removed. For example, bytes 0x0A, 0x1B, 0x2C
                    // give "0A-1B-2C" and then "0A1B2C".
                    result = BitConverter.ToString(alarmControlPanel.GetConnectedTransmittorInovaId(deviceIndex)).Replace("-", string.Empty);
                    break;
                }
                case TypeDevice.Command:
                case TypeDevice.ControlCieBrarorenTechnology:
                    // Uses the same hex conversion, but the id comes from the connected command at
                    // deviceIndex.
                    result = BitConverter.ToString(alarmControlPanel.GetConnectedCommandInovaId(deviceIndex)).Replace("-", string.Empty);
                    break;
                // Any other type, such as Detector or Alarm, returns the empty string.
                default:
                    break;
            }

            return result;
        }

        #endregion // Public Methods

        #region Private Methods

        private void OnRetryLaunchingChoose(CustomDialogResult result)
        {
           // Ok reruns the full launch with the stored arguments, so the alarm system check is
           // repeated; Cancel ends the flow.
           if(result == CustomDialogResult.Ok)
               LaunchTransferAccessCodes(m_SourceAddressInovaSelected, m_SourceTypeDeviceSelected, m_Targets);
        }

        #endregion // Private Methods
    }
}
