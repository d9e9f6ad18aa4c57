/*
 * Builds and manages the editable camera settings of a pluggable device: IP address, remote port,
 * login and password. Initialize stores the device and camera and, for administrators or outside
 * connected mode, creates one validator view model per setting, putting address and port in
 * Parameters and login and password in Codes. It then narrows their enabled state and opens an
 * edit session on each. Edits are relayed through ValueChanged. OnApplyEvent ends the edits and
 * copies in-bounds values back onto the camera before handing it to the device, while
 * OnCancelEvent cancels them. Cleanup detaches the handlers and drops the field references.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels
{
    /// <summary>
    /// General parameters of a camera.
    /// </summary>
    public class CameraGeneralViewModel : CommonDeviceViewModel
    {
        /// <summary>
        /// The m_ connection service
        /// </summary>
        IConnectionService m_ConnectionService;

        /// <summary>
        /// The m_ is informations displayed
        /// </summary>
        bool m_IsInformationsDisplayed;

        /// <summary>
        /// Installation Device With User Parameters Video
        /// </summary>
        IPluggableDevice003Bo m_InstallationDeviceWithUserParametersVideo;

        /// <summary>
        /// The m_ camera
        /// </summary>
        PlugCamera m_Camera;

        /// <summary>
        /// The m_ camera ip address
        /// </summary>
        BaseConfigurationParameterViewModel m_CameraIpAddress;

        /// <summary>
        /// The m_ camera remote port
        /// </summary>
        BaseConfigurationParameterViewModel m_CameraRemotePort;

        /// <summary>
        /// The m_ camera login
        /// </summary>
        BaseConfigurationParameterViewModel m_CameraLogin;

        /// <summary>
        /// The m_ camera password
        /// </summary>
        BaseConfigurationParameterViewModel m_CameraPassword;

        /// <summary>
        /// Value Changed - delegate
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Determines whether this instance is informations displayed.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is informations displayed; otherwise, <c>false</c>.
        /// </returns>
        public bool IsInformationsDisplayed
        {
            get
            {
                return m_IsInformationsDisplayed;
            }
            set
            {
                // Notifies only on a real change, so bound views are not refreshed when the same
                // value is assigned again.
                if (!value.Equals(m_IsInformationsDisplayed))
                {
                    m_IsInformationsDisplayed = value;
                    RaisePropertyChanged(() => IsInformationsDisplayed);
                }
            }
        }

        /// <summary>
        /// Camera Ip Address
        /// </summary>
        public BaseConfigurationParameterViewModel CameraIpAddress
        {
            get
            {
                return m_CameraIpAddress;
            }
        }

        /// <summary>
        /// Camera Login
        /// </summary>
        public BaseConfigurationParameterViewModel CameraLogin
        {
            get
            {
                return m_CameraLogin;
            }
        }

        /// <summary>
        /// Camera Password
        /// </summary>
        public BaseConfigurationParameterViewModel CameraPassword
        {
            get
            {
                return m_CameraPassword;
            }
        }
 
        /// <summary>
        /// Parameters
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters
        {
            get; 
            private set;
        }

        /// <summary>
        /// Codes
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Codes
        {
            get; 
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraGeneralViewModel" /> class.
        /// </summary>
        public CameraGeneralViewModel()
            : base()
        {
            // The connection service is needed by Initialize to check which user type is
            // connected.
            m_ConnectionService = Container.Resolve<IConnectionService>();

            // Observable collections let bound views see the items that Initialize adds later.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            Codes = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        /// <summary>
        /// Initializes the specified installation device with user parameters video.
        /// </summary>
        /// <param name="installationDeviceWithUserParametersVideo">The installation device with user parameters video.</param>
        /// <param name="cameraFound">The camera found.</param>
        public void Initialize(IPluggableDevice003Bo installationDeviceWithUserParametersVideo, PlugCamera cameraFound)
        {
            // True for an administrator, or when not in connected mode; a non-administrator in
            // connected mode gets false, so no parameters are created and both lists stay empty.
            IsInformationsDisplayed = (m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator || !CheckIfIsConnectedMode());

            m_InstallationDeviceWithUserParametersVideo = installationDeviceWithUserParametersVideo;
            m_Camera = cameraFound;

            // If either argument is null, the references are still stored but nothing is built and
            // no edit session starts.
            if (m_InstallationDeviceWithUserParametersVideo != null && m_Camera != null)
            {
                if (IsInformationsDisplayed)
                {
                    // Camera Ip Address
                    string title = LocalizationStrings.CameraIpAddress,
                           description = LocalizationStrings.CameraIpAddressDescription;

                    // The factory builds the address validator from the camera's current IP
                    // address.
                    m_CameraIpAddress = InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxNetworkAddressValidatorViewModel(
                                    title,
                                    description,
                                    m_Camera.IpAddress));

                    // The address is read-only from the start; SetConnectionMode only combines
                    // further conditions with this flag, so it cannot turn it back on.
                    m_CameraIpAddress.IsEnabled = false;

                    Parameters.Add(m_CameraIpAddress);

                    // Camera Remote Port
                    title = LocalizationStrings.CameraRemotePort;
                    description = LocalizationStrings.CameraRemotePortDescription;

                    m_CameraRemotePort = InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxIntegerValidatorViewModel(
                                        title,
                                        description,
                                        m_Camera.RemotePort,
                                        m_InstallationDeviceWithUserParametersVideo.RemotePortCameraMinValue(),
                                        m_InstallationDeviceWithUserParametersVideo.RemotePortCameraMaxValue()));
                    
                    // The port is editable only outside plug-and-play video mode, and its bounds
                    // come from the device's minimum and maximum for the camera port.
                    m_CameraRemotePort.IsEnabled = !m_InstallationDeviceWithUserParametersVideo.IsVideoModePlugAndPlay();

                    Parameters.Add(m_CameraRemotePort);

                    // Camera Login
                    title = LocalizationStrings.CameraLogin;
                    description = LocalizationStrings.CameraLoginDescription;

                    m_CameraLogin = InstantiateParameter(
                        title,
                        description,
                        () => new PasswordBoxValidatorViewModel(
                            title,
                            description,
                            m_Camera.Login,
                            m_InstallationDeviceWithUserParametersVideo.LoginCameraMaxLength()));

                    // Login and password go into Codes rather than Parameters, so printing, which
                    // walks only Parameters, leaves them out.
                    Codes.Add(m_CameraLogin);

                    // Camera Password
                    title = LocalizationStrings.CameraPassword;
                    description = LocalizationStrings.CameraPasswordDescription;

                    m_CameraPassword = InstantiateParameter(
                        title,
                        description,
                        () => new PasswordBoxValidatorViewModel(
                            title,
                            description,
                            m_Camera.Password,
                            m_InstallationDeviceWithUserParametersVideo.PasswordCameraMaxLength()));

                    Codes.Add(m_CameraPassword);
                }

                // Must run after all items exist and their own IsEnabled flags are set, because it
                // ANDs with those flags; run earlier, it would find empty lists.
                SetConnectionMode();

                // Each item starts an edit session that OnApplyEvent closes with EndEdit or
                // OnCancelEvent closes with CancelEdit, and is subscribed so edits reach
                // OnValueChanged.
                Parameters.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    x.ValueChanged += OnValueChanged;
                });

                Codes.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    x.ValueChanged += OnValueChanged;
                });
            }
        }

        /// <summary>
        /// Sets the connection mode.
        /// </summary>
        private void SetConnectionMode()
        {
            bool isConnectionMode = CheckIfIsConnectedMode();
            // A null device counts as not loaded, which disables every item.
            bool isLoaded = m_InstallationDeviceWithUserParametersVideo != null && m_InstallationDeviceWithUserParametersVideo.Loaded;

            Parameters.ToList().ForEach(x => 
                {                     
                    // Only ever narrows: an enabled port in connected mode on an unloaded device
                    // gives true && true && false = false, and a disabled item stays disabled.
                    x.IsEnabled = x.IsEnabled && isConnectionMode && isLoaded; 
                });

            Codes.ToList().ForEach(x => 
                {
                    x.IsEnabled = x.IsEnabled && isConnectionMode && isLoaded; 
                });
        }
        
        /// <summary>
        /// Called when [value changed].
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                // Forwards this view model as source with null values, so listeners learn only
                // that something changed, not which field or its value.
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Called when [cultur info changed event].
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Re-reads the four titles and descriptions in the new culture.
            UpdateDefaultsLabels(m_CameraIpAddress, LocalizationStrings.CameraIpAddress, LocalizationStrings.CameraIpAddressDescription);
            UpdateDefaultsLabels(m_CameraRemotePort, LocalizationStrings.CameraRemotePort, LocalizationStrings.CameraRemotePortDescription);
            UpdateDefaultsLabels(m_CameraLogin, LocalizationStrings.CameraLogin, LocalizationStrings.CameraLoginDescription);
            UpdateDefaultsLabels(m_CameraPassword, LocalizationStrings.CameraPassword, LocalizationStrings.CameraPasswordDescription);
        }

        /// <summary>
        /// Applies the edited values to the camera.
        /// </summary>
        protected override void OnApplyEvent()
        {
            // End edit item
            Parameters.ToList().ForEach(x => { x.EndEdit(); });
            // Edits are ended before any value is read, so the values copied below are the ones
            // committed by EndEdit.
            Codes.ToList().ForEach(x => { x.EndEdit(); });

            // Each field is copied only if it exists and reports no out-of-bounds error; an
            // invalid field keeps the camera's previous value while the others are still applied.
            if (m_CameraIpAddress != null && !m_CameraIpAddress.IsOutOfBoundsError)
            {
                // The cast matches the validator type built for this field in Initialize.
                m_Camera.IpAddress = ((TextBoxNetworkAddressValidatorViewModel)m_CameraIpAddress).PlugNetworkAddressValue;
            }

            if (m_CameraRemotePort != null && !m_CameraRemotePort.IsOutOfBoundsError)
            {
                // The validator's text is parsed to an int only after it reports no out-of-bounds
                // error.
                m_Camera.RemotePort = int.Parse(((TextBoxIntegerValidatorViewModel)m_CameraRemotePort).Value);
            }

            if (m_CameraLogin != null && !m_CameraLogin.IsOutOfBoundsError)
            {
                m_Camera.Login = ((PasswordBoxValidatorViewModel)m_CameraLogin).Value;
            }

            if (m_CameraPassword != null && !m_CameraPassword.IsOutOfBoundsError)
            {
                m_Camera.Password = ((PasswordBoxValidatorViewModel)m_CameraPassword).Value;
            }

            // Set Camera
            if (m_InstallationDeviceWithUserParametersVideo != null && m_Camera != null)
            {
                // Writes the camera back at its DeviceIndex whenever device and camera exist, even
                // when no fields were built because the information was hidden.
                m_InstallationDeviceWithUserParametersVideo.SetPlugCamera(m_Camera.DeviceIndex, m_Camera);
            }
        }

        /// <summary>
        /// Cancel
        /// </summary>
        protected override void OnCancelEvent()
        {
            // Closes the edit sessions opened in Initialize with CancelEdit, so none of the edits
            // is written to the camera.
            Parameters.ToList().ForEach(x => { x.CancelEdit(); });
            Codes.ToList().ForEach(x => { x.CancelEdit(); });
        }

        /// <summary>
        ///  Validate
        /// </summary>
        public override void Validate()
        {
            // The && short-circuits, so Codes is tested only when Parameters passes.
            m_ValidationSucceed = TestIsValid(Parameters) && TestIsValid(Codes);
        }

        /// <summary>
        /// Called when [cleanup].
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            Parameters.ToList().ForEach(x =>
            {
                // Unsubscribing stops cleaned-up items from calling back into this view model.
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });

            Codes.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });

            // Clean parameter
            m_CameraIpAddress = null;
            // With the fields null, OnApplyEvent's null checks skip every field copy.
            m_CameraRemotePort = null;
            m_CameraLogin = null;
            m_CameraPassword = null;
        }

        /// <summary>
        /// Sets as printable view model.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // The IsPrinting flag makes repeated calls do nothing after the first.
            if (!IsPrinting)
            {
                if (Parameters != null)
                {
                    Parameters.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            // Each item is disabled before it is switched to printable form, so
                            // the printed view cannot be edited.
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters); 
                        }
                    });
                }

                // Set after the loop, so the guard above prevents a second pass over Parameters.
                IsPrinting = true;
            }
        }
    }
}
