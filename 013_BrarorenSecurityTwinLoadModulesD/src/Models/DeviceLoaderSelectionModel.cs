/*
 * Presents one device as a selectable, loadable row and keeps its check, enabled, loading-button
 * and error flags in step with the device's state. The constructor stores the device identity
 * (type, address, ref code, index), evaluates the device at once, and only then resolves the
 * dialog, configuration and loading services from the container. LoadingCommand runs Loading,
 * which sets the busy flags and starts an asynchronous load with two callbacks. RefreshCallback
 * re-reads the device from the configuration service and evaluates it again. ErrorCallback shows a
 * dialog for three exception types, or records an error message and refreshes for any other. The
 * typed evaluation overloads end by making IsChecked equal IsEnabled.
 */
using System;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
using CommandDeviceBo = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device.CommandDeviceBo;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Models
{
    /// <summary>
    /// Manage the selection choice of a loading device
    /// </summary>
    public class DeviceLoaderSelectionModel : BrarorenViewModelBase
    {
        #region Fields

        private DeviceBo m_DevicePresented;
        private bool m_IsChecked;
        private bool m_IsEnabled;
        private bool m_IsLoadingDevice;
        private bool m_IsLoadingButtonVisible;
        private DelegateCommand m_LoadingCommand;
        /// <summary>
        /// Identity of the device, fixed at construction. All four values go to LoadDeviceAsync,
        /// and address and type are used again to fetch the device in RefreshCallback.
        /// </summary>
        private readonly TypeDevice m_TypeDevice;
        private readonly string m_AddressInova;
        private readonly int m_RefCode;
        private readonly int m_DeviceIndex;
        /// <summary>
        /// Assigned at the end of the constructor, after the first evaluation, which does not use
        /// them.
        /// </summary>
        private readonly ILoadingService m_LoadingService;
        private readonly IConfigurationService m_ConfigurationService;
        private readonly IDialogBoxService m_DialogBoxService;

        /// <summary>
        /// Loading device with errors
        /// </summary>
        private bool m_HasLoadingError;

        /// <summary>
        /// Loading error message
        /// </summary>
        private string m_LoadingErrorMessage;

        #endregion

        /// <summary>
        /// Loading error message
        /// </summary>
        public string LoadingErrorMessage
        {
            get
            {
                return m_LoadingErrorMessage;
            }
            // Only error handling and the evaluation overloads assign the message. Loading clears
            // HasLoadingError but leaves this text as it was.
            private set
            {
                if (value != m_LoadingErrorMessage)
                {
                    m_LoadingErrorMessage = value;
                    RaisePropertyChanged(() => LoadingErrorMessage);
                }
            }
        }

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device">The device</param>
        /// <param name="name">Device name</param>
        /// <param name="type">Device type</param>
        /// <param name="addressInova">Address Inova</param>
        /// <param name="refCode">Ref code</param>
        /// <param name="deviceIndex">Device index</param>
        public DeviceLoaderSelectionModel(DeviceBo device,
                                          string name,
                                          TypeDevice type,
                                          string addressInova,
                                          int refCode,
                                          int deviceIndex)
        {
            // Assigned through its setter, so a change notification is raised during construction.
            DevicePresented = device;
            Name = name;
            m_TypeDevice = type;
            m_AddressInova = addressInova;
            m_RefCode = refCode;
            m_DeviceIndex = deviceIndex;

            //Refresh
            Refresh(DevicePresented);

            //Services
            m_DialogBoxService = Container.Resolve<IDialogBoxService>();
            // These services are resolved after the initial evaluation above. Loading and
            // RefreshCallback check the loading and configuration services for null before using
            // them.
            m_ConfigurationService = Container.Resolve<IConfigurationService>();
            m_LoadingService = Container.Resolve<ILoadingService>();
        }

        #endregion

        #region Properties

        public DeviceBo DevicePresented
        {
            get
            {
                return m_DevicePresented;
            }
            private set
            {
                if (value != m_DevicePresented)
                {
                    m_DevicePresented = value;
                    RaisePropertyChanged(() => DevicePresented);
                }
            }
        }

        public string Name
        {
            get;
            private set;
        }

        public bool IsChecked
        {
            get
            {
                return m_IsChecked;
            }
            set
            {
                // Same-value assignments return early, so the evaluation overloads can set
                // IsChecked every time and fire IsCheckedChanged only when the state actually
                // flips.
                if (!value.Equals(m_IsChecked))
                {
                    m_IsChecked = value;
                    RaisePropertyChanged(() => IsChecked);

                    if (IsCheckedChanged != null)
                    {
                        // The old value is the negation of the stored field, because a changed
                        // bool always flips; unchecking reports true, then false.
                        IsCheckedChanged(this,
                                         !m_IsChecked,
                                         value);
                    }
                }
            }
        }

        /// <summary>
        /// Set only by the evaluation overloads; it decides whether the device may be selected, and
        /// IsChecked is made to follow it.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            private set
            {
                if (!value.Equals(m_IsEnabled))
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }

        public bool IsLoadingDevice
        {
            get
            {
                return m_IsLoadingDevice;
            }
            set
            {
                if (!value.Equals(m_IsLoadingDevice))
                {
                    m_IsLoadingDevice = value;
                    RaisePropertyChanged(() => IsLoadingDevice);
                }
            }
        }

        /// <summary>
        /// Visible when a supported device is not yet loaded, or when no device was found. It is
        /// hidden during a load and for unsupported or old-range devices.
        /// </summary>
        public bool IsLoadingButtonVisible
        {
            get
            {
                return m_IsLoadingButtonVisible;
            }
            set
            {
                if (!value.Equals(m_IsLoadingButtonVisible))
                {
                    m_IsLoadingButtonVisible = value;
                    RaisePropertyChanged(() => IsLoadingButtonVisible);
                }
            }
        }

        public DelegateCommand LoadingCommand
        {
            get
            {
                // Created on first access and cached, so every binding gets the same command
                // instance; no CanExecute predicate is supplied.
                return m_LoadingCommand ?? (m_LoadingCommand = new DelegateCommand(Loading));
            }
        }

        /// <summary>
        /// Optional owner callback. It can only be attached after the constructor returns, so the
        /// IsChecked change made by the initial evaluation is never reported through it.
        /// </summary>
        public ValueChangedDelegate IsCheckedChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Loading device with errors
        /// </summary>
        public bool HasLoadingError
        {
            get
            {
                return m_HasLoadingError;
            }
            set
            {
                if (m_HasLoadingError != value)
                {
                    m_HasLoadingError = value;
                    RaisePropertyChanged(() => HasLoadingError);
                }
            }
        }

        #endregion

        #region Methods

        private void Loading()
        {
            // Without a loading service nothing happens and no flag changes.
            if (m_LoadingService != null)
            {
                // Hide the button, clear the previous error flag and mark the row busy before
                // starting, so the view reflects the new load immediately.
                IsLoadingButtonVisible = false;
                HasLoadingError = false;
                IsLoadingDevice = true;

                // RefreshCallback and ErrorCallback are handed to the loading service along with
                // the device identity.
                m_LoadingService.LoadDeviceAsync(m_TypeDevice, m_AddressInova, m_RefCode, m_DeviceIndex, RefreshCallback, ErrorCallback);
            }
        }

        private void ErrorCallback(Exception exception)
        {
            // A null exception is ignored, leaving every flag as it was.
            if (exception != null)
            {
                // Disconnection, restricted communication and NotImplementedException are handled
                // the same way. Each closes all dialogs, shows a localized error through
                // ExecuteOnUiThread with DisconnectCommunicationCallback attached, and logs the
                // message. None of these branches changes the row's own flags.
                if (exception is UnexpectedDisconnectionException)
                {
                    m_DialogBoxService.CloseAll();

                    ThreadingHelper.ExecuteOnUiThread(() => m_DialogBoxService.ShowError(LocalizationStrings.Loading,
                                                                                         LocalizationStrings.ErrorUnexpectedDisconnection,
                                                                                         DisconnectCommunicationCallback));

                    Logger.Log(exception.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                }
                else if (exception is CommunicationRestrictedException)
                {
                    m_DialogBoxService.CloseAll();

                    ThreadingHelper.ExecuteOnUiThread(() => m_DialogBoxService.ShowError(LocalizationStrings.Loading,
                                                                                         LocalizationStrings.ErrorCommunicationRestricted,
                                                                                         DisconnectCommunicationCallback));

                    Logger.Log(exception.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                }
                else if (exception is NotImplementedException)
                {
                    // NotImplementedException shows the version-problem text, the same text the
                    // evaluation overloads use for unsupported device objects.
                    m_DialogBoxService.CloseAll();

                    ThreadingHelper.ExecuteOnUiThread(() => m_DialogBoxService.ShowError(LocalizationStrings.Loading,
                                                                                         LocalizationStrings.ErrorProblemVersion,
                                                                                         DisconnectCommunicationCallback));

                    Logger.Log(exception.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                }
                else
                {
                    // Any other exception stays on the row: the message and error flag are set,
                    // then RefreshCallback re-reads the device and clears IsLoadingDevice.
                    Logger.Log(exception.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);

                    LoadingErrorMessage = LocalizationStrings.TransferCodeLoadingDeviceWithErrors;
                    HasLoadingError = true;
                    RefreshCallback();
                }
            }
        }

        private void RefreshCallback()
        {
            // Without a configuration service the presented device is kept, but the busy flag
            // below is still cleared.
            if (m_ConfigurationService != null)
            {
                // The device is fetched again by address and type, so the evaluation sees the
                // state after the load, not the instance passed to the constructor.
                DevicePresented = m_ConfigurationService.GetDevice(m_AddressInova, m_TypeDevice);

                Refresh(DevicePresented);
            }

            IsLoadingDevice = false;
        }

        private void Refresh(DeviceBo device)
        {
            if (device != null)
            {
                // Dispatch uses the stored type, not the object's runtime type. The as cast yields
                // null on a mismatch, and the typed overload then falls into its version-error
                // branch. Example: a stored type of Plug with an alarm system object gives null,
                // so the row is disabled with ErrorProblemVersion. Any type value outside these
                // four cases leaves every flag unchanged.
                switch (m_TypeDevice)
                {
                    case TypeDevice.AlarmSystem:
                        Refresh(device as AlarmSystemDeviceBo);
                        break;

                    case TypeDevice.Command:
                        Refresh(device as CommandDeviceBo);
                        break;

                    case TypeDevice.TT:
                        Refresh(device as TransmittorDeviceBo);
                        break;

                    case TypeDevice.Plug:
                        Refresh(device as PlugDeviceBo);
                        break;
                }
            }
            else
            {
                // No device found: the row is disabled and unchecked, but the loading button is
                // shown so a load can still be started.
                Refresh();
            }
        }

        private void Refresh(PlugDeviceBo device)
        {
            // Supported plug: selectable only once loaded. With Loaded false, IsEnabled becomes
            // false, the button becomes visible and IsChecked becomes false.
            if (device is IPlugDeviceBo)
            {
                IsEnabled = device.Loaded;
                IsLoadingButtonVisible = !IsEnabled;
            }
            else
            {
                // A null or non-supporting object is disabled, gets no loading button and carries
                // the version error.
                IsEnabled = false;
                IsLoadingButtonVisible = false;

                LoadingErrorMessage = LocalizationStrings.ErrorProblemVersion;
                HasLoadingError = true;
            }

            // The checked state follows IsEnabled, so a loaded device is selected automatically
            // and an unloaded one is deselected.
            IsChecked = IsEnabled;
        }

        private void Refresh(AlarmSystemDeviceBo device)
        {
            // Same rules as the plug case, tested against the alarm system interface.
            if (device is IAlarmSystemDeviceBo)
            {
                IsEnabled = device.Loaded;
                IsLoadingButtonVisible = !IsEnabled;
            }
            else
            {
                IsEnabled = false;
                IsLoadingButtonVisible = false;

                LoadingErrorMessage = LocalizationStrings.ErrorProblemVersion;
                HasLoadingError = true;
            }

            IsChecked = IsEnabled;
        }

        private void Refresh(TransmittorDeviceBo device)
        {
            if (device is ITransmittorDeviceBo)
            {
                // This transmitter subtype is never selectable or loadable, whatever Loaded says,
                // and shows OldRangeNotLoaded instead of the version error.
                if (device is TransmittorDevice000Bo)
                {
                    IsEnabled = false;
                    IsLoadingButtonVisible = false;
                    LoadingErrorMessage = LocalizationStrings.OldRangeNotLoaded;
                    HasLoadingError = true;
                }
                else
                {
                    IsEnabled = device.Loaded;
                    IsLoadingButtonVisible = !IsEnabled;
                }
            }
            else
            {
                IsEnabled = false;
                IsLoadingButtonVisible = false;

                LoadingErrorMessage = LocalizationStrings.ErrorProblemVersion;
                HasLoadingError = true;
            }

            IsChecked = IsEnabled;
        }

        private void Refresh(CommandDeviceBo device)
        {
            if (device is ICommandDeviceBo)
            {
                // A command device must also implement IDeviceWithServiceCodes. One that
                // implements only ICommandDeviceBo gets the version error, just like an
                // unsupported object.
                if (device is IDeviceWithServiceCodes)
                {
                    IsEnabled = device.Loaded;
                    IsLoadingButtonVisible = !IsEnabled;
                }
                else
                {
                    IsEnabled = false;
                    IsLoadingButtonVisible = false;

                    LoadingErrorMessage = LocalizationStrings.ErrorProblemVersion;
                    HasLoadingError = true;
                }
            }
            else
            {
                IsEnabled = false;
                IsLoadingButtonVisible = false;

                LoadingErrorMessage = LocalizationStrings.ErrorProblemVersion;
                HasLoadingError = true;
            }

            IsChecked = IsEnabled;
        }

        private void Refresh()
        {
            // HasLoadingError and LoadingErrorMessage are left untouched here, so an error set
            // earlier stays visible.
            IsEnabled = false;
            IsLoadingButtonVisible = !IsEnabled;
            IsChecked = IsEnabled;
        }

        #endregion
    }
}
