/*
 * Builds the list of plug and transmittor devices recorded in the configuration service's current
 * alarm system, for a dialog where the user either confirms or cancels. The constructor checks and
 * stores the service, creates DevicesFound, and then runs Initialize. Initialize walks the alarm
 * system's plug and transmittor lists, filters some entries out, asks the service for each
 * remaining device's business object, and hands it to AddDeviceToFound. AddDeviceToFound picks a
 * display name and wraps the data in a DeviceLoaderSelectionModel. ValidationCommand and
 * CancelAddCommand close the dialog tied to UniqueId with Ok or Cancel, and Cleanup forwards to
 * every model in the list.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Models;

    using Microsoft.Practices.Prism.Commands;

    #endregion

    /// <summary>
    /// TransmittorLoaderViewModel implementation
    /// </summary>
    public class TransmittorLoaderViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// The address inova alarm system selected
        /// </summary>
        private readonly string m_AddressInovaSelected;

        /// <summary>
        /// Supplies the current alarm system, device lookups and memory-area checks; it is set once
        /// in the constructor and used only during Initialize.
        /// </summary>
        private readonly IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Backing field for ValidationCommand, created on first access by the property getter.
        /// </summary>
        private DelegateCommand m_ValidationCommand;

        /// <summary>
        /// Backing field for CancelAddCommand, created lazily in the same way.
        /// </summary>
        private DelegateCommand m_CancelAddCommand;
        #endregion

        #region Constructors

        public TransmittorLoaderViewModel(
            IConfigurationService configurationService)
        {
            // The failure is logged before throwing, so it shows in the log even if the caller
            // swallows the exception.
            if (configurationService == null)
            {
                string message = this.GetType().Name + " - Constructor TransmittorLoaderViewModel - The parameter 'configurationService' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            this.m_ConfigurationService = configurationService;

            // This must be created before Initialize runs, because AddDeviceToFound adds into this
            // list.
            DevicesFound = new ObservableCollection<DeviceLoaderSelectionModel>();

            this.Initialize();
        }
        #endregion

        #region Methods

        private void Initialize()
        {
            // The 'as' cast gives null when the current system is not an IAlarmSystemDeviceBo; in
            // that case nothing is added and DevicesFound stays empty.
            var currentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            if (currentAlarmSystem != null)
            {
                // Plugs are listed only when the alarm system object is also a DeviceBo, whereas
                // the transmittor loop below runs for any IAlarmSystemDeviceBo.
                if (currentAlarmSystem is DeviceBo)
                {
                    if (currentAlarmSystem.PlugDevices.Count > 0)
                    {
                        foreach (var device in currentAlarmSystem.PlugDevices)
                        {
                            if (device.InovaId != m_AddressInovaSelected)
                            {
                                var plugDevice = m_ConfigurationService.GetDevice(device.InovaId, TypeDevice.Plug);

                                // Plugs fall back to the bare localized Plug label with no index
                                // number, unlike transmittors.
                                string defaultName = LocalizationStrings.Plug;

                                // Add plug device to list
                                this.AddDeviceToFound(plugDevice, plugDevice.Name, defaultName, Business.Services.ServicesContract.Enumeration.TypeDevice.Plug, device.InovaId, device.RefCode, device.DeviceIndex);
                            }
                        }
                    }
                }

                // Transmittors are added after all plugs, so plugs come first in the displayed
                // list.
                foreach (var device in currentAlarmSystem.TransmittorDevices)
                {
                    if (device.InovaId != m_AddressInovaSelected)
                    {
                        // Add transmittor devices recorded in alarm system 
                        var deviceRecorded = m_ConfigurationService.GetDevice(device.InovaId, TypeDevice.TT);

                        // Transmittor 000
                        if (deviceRecorded is TransmittorDevice000Bo)
                        {
                            // Devices resolved as TransmittorDevice000Bo are never offered in the
                            // list.
                            continue;
                        }

                        // A transmittor whose type, reference code and index combination has no
                        // memory areas is skipped.
                        bool hasMemoryAreas = this.m_ConfigurationService.GetDeviceHasMemoryAreas(TypeDevice.TT, device.RefCode, device.DeviceIndex);

                        if (!hasMemoryAreas)
                        {
                            // Device is unavailable for the given current reference code.
                            continue;
                        }

                        // DeviceIndex is zero-based, so index 0 gives the label followed by 1, and
                        // index 2 gives the label followed by 3; invariant culture keeps the
                        // digits the same in every locale. This name is used only when the learned
                        // name from GetNameTransmittor is null or empty.
                        string defaultName = LocalizationStrings.Transmittor + " " + (device.DeviceIndex + 1).ToString(CultureInfo.InvariantCulture);

                        // Add transmittor device to list
                        this.AddDeviceToFound(deviceRecorded, currentAlarmSystem.GetNameTransmittor(device.DeviceIndex), defaultName, Business.Services.ServicesContract.Enumeration.TypeDevice.TT, device.InovaId, device.RefCode, device.DeviceIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Adds device to found.
        /// </summary>
        /// <param name="loadedDevice">The loaded device.</param>
        /// <param name="learnedDeviceName">Name of the learned device.</param>
        /// <param name="type">The type.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="refCode">The ref code.</param>
        /// <param name="deviceIndex">Index of the device.</param>
        private void AddDeviceToFound(DeviceBo loadedDevice, string learnedDeviceName, string defaultDeviceName, TypeDevice type, string addressInova, int refCode, int deviceIndex)
        {
            // The learned name wins; IsNullOrEmpty sends only null or "" to the default, so a name
            // made only of spaces is kept.
            string deviceName = learnedDeviceName;

            if (string.IsNullOrEmpty(learnedDeviceName))
            {
                // If tag empty : get default name
                deviceName = defaultDeviceName;
            }

            // Add device to list
            var model = new DeviceLoaderSelectionModel(loadedDevice, deviceName, type, addressInova, refCode, deviceIndex);

            // Items appear in the order they are added, and each added model is later cleaned up
            // by Cleanup.
            DevicesFound.Add(model);
        }

        /// <summary>
        /// Called when [cancel add].
        /// </summary>
        private void OnCancelAdd()
        {
            // Closes the dialog registered under this view model's UniqueId and reports Cancel to
            // whoever opened it.
            this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Cancel);
        }

        /// <summary>
        /// Called when [validation].
        /// </summary>
        private void OnValidation()
        {
            // Closes the same dialog and reports Ok.
            this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Ok);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The setter is public, so a list assigned from outside replaces the one built by
        /// Initialize, and Cleanup then reaches only the new list.
        /// </summary>
        public IList<DeviceLoaderSelectionModel> DevicesFound { get; set; }

        public DelegateCommand ValidationCommand
        {
            get
            {
                // The command is built on first read and the same instance is returned afterwards,
                // so bindings keep a stable object.
                if (m_ValidationCommand == null)
                {
                    m_ValidationCommand = new DelegateCommand(this.OnValidation);
                }

                return m_ValidationCommand;
            }
        }

        public DelegateCommand CancelAddCommand
        {
            get
            {
                // Built lazily, exactly like ValidationCommand.
                if (m_CancelAddCommand == null)
                {
                    m_CancelAddCommand = new DelegateCommand(this.OnCancelAdd);
                }

                return m_CancelAddCommand;
            }
        }
        #endregion

        #region IDisposable Interface

        /// <summary>
        /// Cleanup
        /// </summary>
        public override void Cleanup()
        {
            // The base cleanup runs first, and then each selection model is cleaned up.
            base.Cleanup();

            if (this.DevicesFound != null)
            {
                // ToList copies the items into a List so that List.ForEach can call Cleanup on
                // each one.
                this.DevicesFound.ToList().ForEach(x => x.Cleanup());
            }
        }
        #endregion
    }
}
