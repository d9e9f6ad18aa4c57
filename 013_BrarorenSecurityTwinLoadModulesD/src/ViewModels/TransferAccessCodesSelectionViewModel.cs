using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Models;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
	/// <summary>
	/// Class TransferAccessCodesSelectionViewModel
	/// </summary>
	public class TransferAccessCodesSelectionViewModel : BrarorenViewModelBase
	{
		#region Attributes

		private readonly String m_AddressInovaSelected;
		private readonly TypeDevice m_TypeDeviceSelected;

		private readonly IConfigurationService m_ConfigurationService;

		private bool m_IsDevicesAssociationValid;
		private bool m_IsAllChecked;
		private bool m_IsAllEnabled;
		private DelegateCommand m_ValidationCommand;
		private DelegateCommand m_CancelAddCommand;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TransferAccessCodesSelectionViewModel" /> class.
		/// </summary>
		/// <param name="configurationService">The configuration service</param>
		/// <param name="type">The type</param>
		/// <param name="addressInova">The inova address</param>
		/// <exception cref="System.ArgumentNullException">
		/// The parameter 'configurationService' is null
		/// or
		/// The parameter 'addressInova' is null
		/// </exception>
		public TransferAccessCodesSelectionViewModel(IConfigurationService configurationService, TypeDevice type, String addressInova) {
			if (configurationService == null) {
				String strLogMessage = GetType().Name + " - Constructor TransferAccessCodesSelectionViewModel - The parameter 'configurationService' is null.";
				Logger.Log(strLogMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
				throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
			}

			m_ConfigurationService = configurationService;

			if (addressInova == null) {
				String strLogMessage = GetType().Name + " - Constructor - The parameter 'addressInova' is null.";
				Logger.Log(strLogMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
				throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
			}

			m_AddressInovaSelected = addressInova;
			m_TypeDeviceSelected = type;

			DevicesFound = new ObservableCollection<DeviceLoaderSelectionModel>();
			IsDevicesAssociationValid = false;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a boolean indicating if the devices association is valid.
		/// </summary>
		/// <value><c>true</c> if this instance is devices association valid; otherwise, <c>false</c>.</value>
		public bool IsDevicesAssociationValid {
			get { return m_IsDevicesAssociationValid; }

			set {
				if (!value.Equals(m_IsDevicesAssociationValid)) {
					m_IsDevicesAssociationValid = value;
					RaisePropertyChanged(() => IsDevicesAssociationValid);
				}
			}
		}

		/// <summary>
		/// Gets the devices found.
		/// </summary>
		/// <value>The devices found.</value>
		public IList<DeviceLoaderSelectionModel> DevicesFound { get; set; }

		/// <summary>
		/// Gets or sets a boolean indicating if all items are checked.
		/// </summary>
		/// <value><c>true</c> if this instance is all checked; otherwise, <c>false</c>.</value>
		public bool IsAllChecked {
			get { return m_IsAllChecked; }

			set {
				if (!value.Equals(m_IsAllChecked)) {
					m_IsAllChecked = value;
					// The rows are updated before the change is raised, so bindings see the new
					// row states along with the new value.
					AllCheckedStateChanged();
					RaisePropertyChanged(() => IsAllChecked);
				}
			}
		}

		/// <summary>
		/// Gets or sets a boolean indicating if all items should be not disabled.
		/// </summary>
		/// <value><c>true</c> if this instance is all enabled; otherwise, <c>false</c>.</value>
		public bool IsAllEnabled {
			get { return m_IsAllEnabled; }

			set {
				if (!value.Equals(m_IsAllEnabled)) {
					m_IsAllEnabled = value;
					RaisePropertyChanged(() => IsAllEnabled);
				}
			}
		}

		#endregion

		#region Commands

		/// <summary>
		/// Gets the validation command.
		/// </summary>
		/// <value>The validation command.</value>
		public DelegateCommand ValidationCommand {
			get { return m_ValidationCommand ?? (m_ValidationCommand = new DelegateCommand(OnValidation)); }
		}

		/// <summary>
		/// Gets the cancel add command.
		/// </summary>
		/// <value>The cancel add command.</value>
		public DelegateCommand CancelAddCommand {
			get { return m_CancelAddCommand ?? (m_CancelAddCommand = new DelegateCommand(OnCancelAdd)); }
		}

		#endregion

		#region Implementation of IConfirmNavigationRequest

		/// <summary>
		/// Raises the OnNavigatedTo event.
		/// </summary>
		/// <param name="navigationContext">Navigation context.</param>
		public override void OnNavigatedTo(NavigationContext navigationContext) {
			base.OnNavigatedTo(navigationContext);

			// Cleared on every navigation so returning to the view does not duplicate rows.
			DevicesFound.Clear();

			// Without a navigation context the list stays empty and the flags keep their previous
			// values.
			if (navigationContext != null) {
				DeviceBo selectedDevice = m_ConfigurationService.GetDevice(m_AddressInovaSelected, m_TypeDeviceSelected);
				var currentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
				Initialize(selectedDevice, currentAlarmSystem);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		/// <param name="selectedDevice">The selected device.</param>
		/// <param name="currentAlarmSystem">The current alarm system.</param>
		private void Initialize(DeviceBo selectedDevice, IAlarmSystemDeviceBo currentAlarmSystem) {
			if (selectedDevice != null && currentAlarmSystem != null) {
				// The alarm system is offered as a target only when another device is the source
				// and it is both a DeviceBo and an IDeviceWithServiceCodes; it gets ref code 0 and
				// device index -1 because it is not a learned device.
				if (m_TypeDeviceSelected != TypeDevice.AlarmSystem && currentAlarmSystem as DeviceBo != null && currentAlarmSystem as IDeviceWithServiceCodes != null) {
					AddDeviceToFound((DeviceBo) currentAlarmSystem, currentAlarmSystem.NameAlarmSystem, LocalizationStrings.AlarmSystem, TypeDevice.AlarmSystem, ((IDeviceBo) currentAlarmSystem).AddressInova, 0, -1);
				}

				foreach (AlarmSystemLearnedDeviceBo learnedDevice in currentAlarmSystem.CommandDevices) {
					// The source device is skipped so codes are never offered back to the device
					// they come from.
					if (learnedDevice.InovaId != m_AddressInovaSelected) {
						// Only command devices reported as connected for remote configuration are
						// listed.
						if (currentAlarmSystem.GetConnectedCommandRemoteConfiguration(learnedDevice.DeviceIndex)) {
							DeviceBo loadedCommandDevice = m_ConfigurationService.GetDevice(learnedDevice.InovaId, TypeDevice.Command);
							// Device indexes are zero-based, so index 2 is shown as "Command 3".
							String name = LocalizationStrings.Command + " " + (learnedDevice.DeviceIndex + 1).ToString(CultureInfo.InvariantCulture);
							AddDeviceToFound(loadedCommandDevice, currentAlarmSystem.GetNameCommand(learnedDevice.DeviceIndex), name, TypeDevice.Command, learnedDevice.InovaId, learnedDevice.RefCode, learnedDevice.DeviceIndex);
						}
					}
				}

				foreach (AlarmSystemLearnedDeviceBo learnedDevice in currentAlarmSystem.TransmittorDevices) {
					if (learnedDevice.InovaId != m_AddressInovaSelected) {
						DeviceBo loadedTransmittorDevice = m_ConfigurationService.GetDevice(learnedDevice.InovaId, TypeDevice.TT);
						// Transmittors loaded as TransmittorDevice000Bo, or whose type and ref
						// code have no memory areas, cannot receive codes and are left out.
						if (!(loadedTransmittorDevice is TransmittorDevice000Bo) &&
							m_ConfigurationService.GetDeviceHasMemoryAreas(TypeDevice.TT, learnedDevice.RefCode, learnedDevice.DeviceIndex)) {
							// Same one-based naming as for commands: index 0 is shown as
							// "Transmittor 1".
							String name = LocalizationStrings.Transmittor + " " + (learnedDevice.DeviceIndex + 1).ToString(CultureInfo.InvariantCulture);
							AddDeviceToFound(loadedTransmittorDevice, currentAlarmSystem.GetNameTransmittor(learnedDevice.DeviceIndex), name, TypeDevice.TT, learnedDevice.InovaId, learnedDevice.RefCode, learnedDevice.DeviceIndex);
						}
					}
				}

				// Select-all reflects only enabled rows, since disabled rows cannot be toggled by
				// the user or by CheckAllDevices.
				List<DeviceLoaderSelectionModel> devicesEnabled = DevicesFound.Where(x => x.IsEnabled).ToList();
				// With an empty list the counts are both zero, so IsAllEnabled is true.
				IsAllEnabled = DevicesFound.Count == devicesEnabled.Count;
				// An empty enabled list leaves the select-all box unchecked rather than vacuously
				// true.
				m_IsAllChecked = devicesEnabled.Count > 0 && devicesEnabled.All(x => x.IsChecked);
				RaisePropertyChanged(() => IsAllChecked);
				// Any checked row counts, including a disabled one that starts checked, so
				// validation can be allowed even with no enabled row.
				IsDevicesAssociationValid = DevicesFound.Any(x => x.IsChecked);
			}
		}

		/// <summary>
		/// Adds the device to found.
		/// </summary>
		/// <param name="loadedDevice">The loaded device.</param>
		/// <param name="learnedDeviceName">Name of the learned device.</param>
		/// <param name="defaultDeviceName">Default name of the device.</param>
		/// <param name="type">The type.</param>
		/// <param name="addressInova">The address inova.</param>
		/// <param name="refCode">The reference code.</param>
		/// <param name="deviceIndex">The device index.</param>
		private void AddDeviceToFound(DeviceBo loadedDevice, String learnedDeviceName, String defaultDeviceName, TypeDevice type, String addressInova, int refCode, int deviceIndex) {
			String deviceName = learnedDeviceName;
			// A learned name that is null or empty falls back to the localized type name plus its
			// number.
			if (String.IsNullOrEmpty(learnedDeviceName)) {
				deviceName = defaultDeviceName;
			}

			var deviceSelection = new DeviceLoaderSelectionModel(loadedDevice, deviceName, type, addressInova, refCode, deviceIndex);
			// Each row notifies the view model when ticked; Cleanup detaches this handler so rows
			// do not keep the view model alive.
			deviceSelection.IsCheckedChanged += OnGroupSelectionChanged;
			DevicesFound.Add(deviceSelection);
		}

		/// <summary>
		/// Called when [all checked state changed].
		/// </summary>
		private void AllCheckedStateChanged() {
			if (IsAllChecked) {
				CheckAllDevices();
			}
			else {
				UncheckAllDevices();
			}
		}

		/// <summary>
		/// Unchecks all devices.
		/// </summary>
		private void UncheckAllDevices() {
			// Disabled rows keep their state when select-all is cleared.
			DevicesFound.Where(x => x.IsEnabled).ForEach(x => x.IsChecked = false);
		}

		/// <summary>
		/// Checks all devices.
		/// </summary>
		private void CheckAllDevices() {
			DevicesFound.Where(x => x.IsEnabled).ForEach(x => x.IsChecked = true);
		}

		/// <summary>
		/// Called when [group selection changed].
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="lastvalue">The lastvalue.</param>
		/// <param name="newvalue">The newvalue.</param>
		private void OnGroupSelectionChanged(object source, object lastvalue, object newvalue) {
			List<DeviceLoaderSelectionModel> devicesEnabled = DevicesFound.Where(x => x.IsEnabled).ToList();

			// Writes the field directly instead of the IsAllChecked setter, which would check or
			// uncheck every enabled row and override the user's single click.
			m_IsAllChecked = devicesEnabled.Count > 0 && devicesEnabled.All(x => x.IsChecked);
			RaisePropertyChanged(() => IsAllChecked);

			IsDevicesAssociationValid = DevicesFound.Any(x => x.IsChecked);
		}

		/// <summary>
		/// Called when [cancel add].
		/// </summary>
		private void OnCancelAdd() {
			DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
		}

		/// <summary>
		/// Called when [validation].
		/// </summary>
		private void OnValidation() {
			DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public override void Cleanup() {
			base.Cleanup();

			if (DevicesFound != null) {
				// A copy is iterated so the list can be touched during cleanup without
				// invalidating the enumeration.
				DevicesFound.ToList().ForEach(x => {
													x.Cleanup();
													x.IsCheckedChanged -= OnGroupSelectionChanged;
												});
			}
		}

		#endregion
	}
}
