using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Camera;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Events;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Models
{
    /// <summary>Class CameraModel - Data Model</summary>
    public class CameraModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>The hardware address separator.</summary>
        private const char HARDWARE_ADDRESS_SEPARATOR = '|';

        /// <summary>The hardware address.</summary>
        private string m_HardwareAddress;

        /// <summary>The unique identifier.</summary>
        private string m_Uuid;

        /// <summary>The name.</summary>
        private string m_Name;

        /// <summary>The displayed name.</summary>
        private string m_DisplayName;

        /// <summary>The IP address.</summary>
        private PlugNetworkAddress m_IpAddress;

        /// <summary>The remote port.</summary>
        private int m_RemotePort;

        /// <summary>The manufacturer.</summary>
        private string m_Manufacturer;

        /// <summary>The reference.</summary>
        private string m_Reference;

        /// <summary>Indicates if the camera is checked (used in the cameras list of detector association view).</summary>
        private bool m_IsChecked;

        /// <summary>Indicates if the camera is enabled (used in the cameras list view).</summary>
        private bool m_IsEnabled;

        /// <summary>Indicates if the camera is saved in database or not.</summary>
        private bool m_IsSaved;

        /// <summary>Configuration state of the camera.</summary>
        private CameraConfigurationState m_ConfigurationState;

        /// <summary>The camera associated detectors.</summary>
        private int m_CameraAssociatedDetectors;

        #endregion

        #region Properties

        /// <summary>Gets or sets the name.</summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                if (value != m_Name)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => this.Name);
                }
            }
        }

        /// <summary>Gets or sets the displayed name.</summary>
        public string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
            set
            {
                if (value != m_DisplayName)
                {
                    m_DisplayName = value;
                    RaisePropertyChanged(() => this.DisplayName);
                }
            }
        }

        /// <summary>Gets or sets the login.</summary>
        public string Login { get; set; }

        /// <summary>Gets or sets the password.</summary>
        public string Password { get; set; }

        /// <summary>Gets or sets the manufacturer.</summary>
        public string Manufacturer
        {
            get
            {
                return m_Manufacturer;
            }
            set
            {
                if (value != m_Manufacturer)
                {
                    m_Manufacturer = value;
                    RaisePropertyChanged(() => this.Manufacturer);
                }
            }
        }

        /// <summary>Gets or sets the reference.</summary>
        public string Reference
        {
            get
            {
                return m_Reference;
            }
            set
            {
                if (value != m_Reference)
                {
                    m_Reference = value;
                    RaisePropertyChanged(() => this.Reference);
                }
            }
        }

        /// <summary>Gets or sets the hardware address (MAC) and used as UUID.</summary>
        public string HardwareAddress
        {
            get
            {
                return m_HardwareAddress;
            }
            set
            {
                if (value != m_HardwareAddress)
                {
                    m_HardwareAddress = value;
                    RaisePropertyChanged(() => this.HardwareAddress);
                }
            }
        }

        /// <summary>Gets or sets the UUID.</summary>
        public string Uuid
        {
            get
            {
                return m_Uuid;
            }
            set
            {
                if (value != m_Uuid)
                {
                    m_Uuid = value;
                    RaisePropertyChanged(() => this.Uuid);
                }
            }
        }

        /// <summary>Gets the splitted UUID members.</summary>
        public IList<string> SplitUuidMembers
        {
            get
            {
                // Splits the UUID on '|'. It throws if Uuid is null, and a UUID with no '|' gives
                // a single element.
                return this.Uuid.Split(HARDWARE_ADDRESS_SEPARATOR);
            }
        }

        /// <summary>Gets or sets the IP address.</summary>
        public PlugNetworkAddress IpAddress
        {
            get
            {
                return m_IpAddress;
            }
            set
            {
                // This calls Equals on the current value, so m_IpAddress must not be null when
                // PlugNetworkAddress is a reference type.
                if (m_IpAddress.Equals(value) == false)
                {
                    m_IpAddress = value;
                    RaisePropertyChanged(() => this.IpAddress);
                }
            }
        }
        /// <summary>Gets or sets the remote port.</summary>
        public int RemotePort
        {
            get
            {
                return m_RemotePort;
            }
            set
            {
                if (value != m_RemotePort)
                {
                    m_RemotePort = value;
                    RaisePropertyChanged(() => this.RemotePort);
                }
            }
        }

        /// <summary>Gets or sets the camera still image url.</summary>
        public string StillImageUrl { get; set; }

        /// <summary>Gets or sets the camera  still image streaming type from ONVIF.</summary>
        public byte StillImageStreamingType { get; private set; }

        /// <summary>Gets or sets the camera high definition streaming url.</summary>
        public string HighDefinitionStreamingUrl { get; private set; }

        /// <summary>Gets or sets the camera high definition streaming type from ONVIF.</summary>
        public byte HighDefinitionStreamingType { get; private set; }

        /// <summary>Gets or sets the camera low definition streaming url.</summary>
        public string LowDefinitionStreamingUrl { get; private set; }

        /// <summary>Gets or sets the camera low definition streaming type from ONVIF.</summary>
        public byte LowDefinitionStreamingType { get; private set; }

        /// <summary>Gets or sets the camera serial number.</summary>
        public string SerialNumber { get; private set; }

        /// <summary>Gets or sets a value indicating whether this instance is selected.</summary>
        public bool IsChecked
        {
            get
            {
                return m_IsChecked;
            }
            set
            {
                if (value.Equals(m_IsChecked) == false)
                {
                    m_IsChecked = value;
                    RaisePropertyChanged(() => this.IsChecked);

                    if (this.ValueChanged != null)
                    {
                        // Because the field is already updated, !m_IsChecked is the previous
                        // value. For a bool this is the old state.
                        this.ValueChanged(this, !m_IsChecked, value);
                    }
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether this instance is enabled.</summary>
        public bool IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                if (value.Equals(m_IsEnabled) == false)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => this.IsEnabled);

                    if (this.ValueChanged != null)
                    {
                        // As with IsChecked, the old value is inferred by negating the new one.
                        // IsEnabled changes reach the same ValueChanged subscribers.
                        this.ValueChanged(this, !m_IsEnabled, value);
                    }
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether this instance is saved in database or not.</summary>
        public bool IsSaved
        {
            get
            {
                return m_IsSaved;
            }
            set
            {
                if (value.Equals(m_IsSaved) == false)
                {
                    m_IsSaved = value;
                    RaisePropertyChanged(() => this.IsSaved);
                }
            }
        }

        /// <summary>Gets a value indicating whether this camera is configurated.</summary>
        public bool IsConfigurated
        {
            get
            {
                return this.ConfigurationState == CameraConfigurationState.Configurated;
            }
        }

        /// <summary>Gets or sets the configuration state.</summary>
        public CameraConfigurationState ConfigurationState
        {
            get
            {
                return m_ConfigurationState;
            }
            set
            {
                if (value.Equals(m_ConfigurationState) == false)
                {
                    m_ConfigurationState = value;
                    RaisePropertyChanged(() => this.ConfigurationState);
                    // IsConfigurated is derived from ConfigurationState, so it is raised together
                    // with it to keep bindings in step.
                    RaisePropertyChanged(() => this.IsConfigurated);
                }
            }
        }

        /// <summary>Gets or sets the camera associated detectors (used in the set up view).</summary>
        public int CameraAssociatedDetectors
        {
            get
            {
                return m_CameraAssociatedDetectors;
            }
            set
            {
                if (value != m_CameraAssociatedDetectors)
                {
                    m_CameraAssociatedDetectors = value;
                    RaisePropertyChanged(() => this.CameraAssociatedDetectors);
                }
            }
        }

        /// <summary>Gets or sets the installation id.</summary>
        public Guid InstallationId { get; set; }

        /// <summary>Gets or sets the snapshot.</summary>
        public BitmapImage Snapshot { get; set; }

        /// <summary>Gets or sets the xml settings.</summary>
        public string ImageSettings { get; set; }

        /// <summary>Gets or sets the value changed delegate.</summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        #endregion

        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="CameraModel" /> class.</summary>
        /// <param name="name">The name.</param>
        /// <param name="manufacturer">The manufacturer.</param>
        /// <param name="reference">The reference.</param>
        /// <param name="uuid">The UUID.</param>
        /// <param name="ipAddress">The IP address.</param>
        /// <param name="remotePort">The remote port.</param>
        /// <param name="stillImageUrl">The URL of the still image URI.</param>
        /// <param name="isSaved">Indicates if the camera is saved in database or not.</param>
        /// <param name="installationId">The installation id.</param>
        public CameraModel(string name, string manufacturer, string reference, string uuid, PlugNetworkAddress ipAddress, int remotePort, string stillImageUrl, bool isSaved, Guid installationId)
            : this(name, string.Empty, string.Empty, manufacturer, reference, uuid, ipAddress, remotePort, stillImageUrl, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, isSaved, installationId)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="CameraModel" /> class.</summary>
        /// <param name="name">The name.</param>
        /// <param name="login">The login.</param>
        /// <param name="password">The password.</param>
        /// <param name="manufacturer">The manufacturer.</param>
        /// <param name="reference">The reference.</param>
        /// <param name="uuid">The UUID.</param>
        /// <param name="ipAddress">The IP address.</param>
        /// <param name="remotePort">The remote port.</param>
        /// <param name="stillImageUrl">The still image url.</param>
        /// <param name="stillImageStreamingType">The still image streaming type.</param>
        /// <param name="highDefinitionStreamingUrl">The high definition streaming url.</param>
        /// <param name="highDefinitionStreamingType">The high definition streaming type.</param>
        /// <param name="lowDefinitionStreamingUrl">The low definition streaming url.</param>
        /// <param name="lowDefinitionStreamingType">The low definition streaming type.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="cameraAssociatedDetectors">The camera associated detectors.</param>
        /// <param name="isSaved">Indicates if the camera is saved in database or not.</param>
        /// <param name="installationId">The installation id.</param>
        public CameraModel(string name, string login, string password, string manufacturer, string reference, string uuid, PlugNetworkAddress ipAddress, int remotePort, string stillImageUrl, byte stillImageStreamingType, string highDefinitionStreamingUrl, byte highDefinitionStreamingType, string lowDefinitionStreamingUrl, byte lowDefinitionStreamingType, string serialNumber, int cameraAssociatedDetectors, bool isSaved, Guid installationId)
        {
            m_Name = name;
            // The display name starts out equal to the raw name. The association view may later
            // replace it with a generated unique name.
            m_DisplayName = name;
            this.Login = login;
            this.Password = password;
            m_Manufacturer = manufacturer;
            m_Reference = reference;
            m_Uuid = uuid;
            m_IpAddress = ipAddress;
            m_RemotePort = remotePort;
            this.StillImageUrl = stillImageUrl;
            this.StillImageStreamingType = stillImageStreamingType;
            this.HighDefinitionStreamingUrl = highDefinitionStreamingUrl;
            this.HighDefinitionStreamingType = highDefinitionStreamingType;
            this.LowDefinitionStreamingUrl = lowDefinitionStreamingUrl;
            this.LowDefinitionStreamingType = lowDefinitionStreamingType;
            this.SerialNumber = serialNumber;
            this.IsSaved = isSaved;
            this.CameraAssociatedDetectors = cameraAssociatedDetectors;
            this.InstallationId = installationId;

            // Image settings always start empty, and the copy constructor does not carry them
            // over. Snapshot, ValueChanged, IsChecked, IsEnabled and ConfigurationState are not
            // copied either.
            this.ImageSettings = string.Empty;
        }

        /// <summary>Initializes a new instance of the <see cref="CameraModel" /> class.</summary>
        /// <param name="cameraModel">The camera model.</param>
        public CameraModel(CameraModel cameraModel)
            : this(cameraModel.Name, cameraModel.Login, cameraModel.Password, cameraModel.Manufacturer, cameraModel.Reference, cameraModel.Uuid, cameraModel.IpAddress, cameraModel.RemotePort, cameraModel.StillImageUrl, cameraModel.StillImageStreamingType, cameraModel.HighDefinitionStreamingUrl, cameraModel.HighDefinitionStreamingType, cameraModel.LowDefinitionStreamingUrl, cameraModel.LowDefinitionStreamingType, cameraModel.SerialNumber, cameraModel.CameraAssociatedDetectors, cameraModel.IsSaved, cameraModel.InstallationId)
        {
        }

        #endregion

        #region Public methods

        /// <summary>Navigate event.</summary>
        public void NavigateToConfigurationView()
        {
            // Only cameras saved in the database can be opened for configuration. For unsaved
            // cameras the call does nothing.
            if (this.IsSaved == true)
            {
                // The integer 11 selects the navigation target for a camera, and 5 is used for a
                // detector. Keep these in step with the subscriber of
                // DeviceNavigationRequestEvent.
                this.EventAggregator.GetEvent<DeviceNavigationRequestEvent>().Publish(new Tuple<int, string>(11, m_Uuid));
            }
        }

        #endregion
    }
}
