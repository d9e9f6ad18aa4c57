using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Communication.Generic.Discoverer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    /// <summary>
    /// Manage the discovery of the ONVIF cameras and of the UPnP devices (IGD modems, plugs).
    /// One discoverer a kind is kept; a discovery runs on its worker thread and DiscoveryOver
    /// fires on that thread.
    /// </summary>
    public class DiscoveryService : DataServiceBase, IDiscoveryService
    {
        #region Constants.

        // ONVIF discovery: duration of a search (one search a manufacturer) and maximum of devices
        private static readonly TimeSpan ONVIF_DISCOVERY_DURATION = TimeSpan.FromSeconds(5);
        private const int ONVIF_MAXIMUM_DEVICES = 100;

        // ONVIF contract of the cameras: the network video transmitter
        private static readonly XmlQualifiedName ONVIF_CONTRACT_TYPE = new XmlQualifiedName("NetworkVideoTransmitter", "http://www.onvif.org/ver10/network/wsdl");

        // ONVIF scopes of the camera manufacturers
        private static readonly Uri ONVIF_SCOPE_SONY = new Uri("onvif://www.onvif.org/name/Sony");
        private static readonly Uri ONVIF_SCOPE_BRALENIA = new Uri("onvif://www.onvif.org/name/Bralenia");

        // Keys of the discoverer parameters
        private const string KEY_PARAMETER_DISCOVERY_DURATION = "DiscoveryDuration";
        private const string KEY_PARAMETER_MAXIMUM_DEVICES = "MaximumDevices";
        private const string KEY_PARAMETER_CONTRACT_TYPE = "ContractType";
        private const string KEY_PARAMETER_MANUFACTURER_SCOPES = "ManufacturerScopes";
        private const string KEY_PARAMETER_UPNP_TYPE = "UpnpType";
        private const string KEY_PARAMETER_UPNP_SECONDARY_DEVICE_TYPE = "SecondaryDeviceType";
        private const string KEY_PARAMETER_UPNP_SERVICES = "Services";

        #endregion

        #region Events

        /// <summary>
        /// Fires when discovery is over, with the devices found (null when the discovery failed).
        /// </summary>
        public event Action<IList<DiscoveryDeviceBo>, DiscoveryType> DiscoveryOver;

        #endregion

        #region Attributes.

        // The discoverers, created at their first discovery
        private IDiscoverer m_OnvifDiscoverer;
        private IDiscoverer m_UpnpDiscoverer;

        // Lock of the discoverers
        private readonly Object m_DiscoverersLock = new Object();

        // Type of the last discovery launched
        private DiscoveryType m_Type = DiscoveryType.None;

        // Boolean if the object has been already disposed
        private bool m_Disposed = false;

        #endregion

        #region Constructors / Destructor.

        /// <summary>
        /// Constructor.
        /// </summary>
        public DiscoveryService()
        : base()
        {
        }

        #endregion

        #region IDiscoveryService Members

        /// <summary>
        /// Gets the type of the last discovery launched, None before the first one.
        /// </summary>
        public DiscoveryType Type
        {
            get { return m_Type; }
        }

        /// <summary>
        /// Gets the discovery state: Discovering while a discoverer runs.
        /// </summary>
        public DiscoveryState State
        {
            get
            {
                IDiscoverer onvifDiscoverer = m_OnvifDiscoverer;
                IDiscoverer upnpDiscoverer = m_UpnpDiscoverer;

                if ((onvifDiscoverer != null && onvifDiscoverer.State == DiscovererState.Discovering)
                    || (upnpDiscoverer != null && upnpDiscoverer.State == DiscovererState.Discovering))
                {
                    return DiscoveryState.Discovering;
                }
                return DiscoveryState.NotDiscovering;
            }
        }

        /// <summary>
        /// Launch the discovery of onvif sony cameras.
        /// </summary>
        public void LaunchDiscoveryOnvifSonyCameras()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - LaunchDiscoveryOnvifSonyCameras called."); }

            this.LaunchDiscoveryOnvif(new List<Uri> { ONVIF_SCOPE_SONY });
        }

        /// <summary>
        /// Launch the discovery of onvif sony and bralenia cameras.
        /// </summary>
        public void LaunchDiscoveryOnvifSonyAndBraleniaCameras()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - LaunchDiscoveryOnvifSonyAndBraleniaCameras called."); }

            this.LaunchDiscoveryOnvif(new List<Uri> { ONVIF_SCOPE_SONY, ONVIF_SCOPE_BRALENIA });
        }

        /// <summary>
        /// Launch the discovery of IgdEnabled modems: the index of the connection service found
        /// gives the profile (0 WANIPConnection, 1 WANPPPConnection).
        /// </summary>
        public void LaunchDiscoveryIgdEnabledModems()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - LaunchDiscoveryIgdEnabledModems called."); }

            this.LaunchDiscoveryUpnp(new List<string> { UpnpType.IGD1_ENABLED_DEVICE, UpnpType.IGD2_ENABLED_DEVICE },
                                     UpnpType.WAN_CONNECTION_DEVICE,
                                     new List<string> { UpnpType.WAN_CONNECTION_IP_SERVICE, UpnpType.WAN_CONNECTION_PPP_SERVICE });
        }

        /// <summary>
        /// Launch the discovery of bralenia plugs.
        /// </summary>
        public void LaunchDiscoveryBraleniaPlugs()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - LaunchDiscoveryBraleniaPlugs called."); }

            this.LaunchDiscoveryUpnp(new List<string> { UpnpType.BRAROREN_PLUG_DEVICE }, UpnpType.NO_DEVICE, new List<string>());
        }

        /// <summary>
        /// Closes the discoverers: waits for a discovery running, then releases them.
        /// </summary>
        public void Close()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Close called."); }

            lock (m_DiscoverersLock)
            {
                CloseDiscoverer(m_OnvifDiscoverer);
                m_OnvifDiscoverer = null;

                CloseDiscoverer(m_UpnpDiscoverer);
                m_UpnpDiscoverer = null;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Launches an ONVIF discovery of the cameras of the given manufacturer scopes.
        /// </summary>
        private void LaunchDiscoveryOnvif(IList<Uri> manufacturerScopes)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { KEY_PARAMETER_DISCOVERY_DURATION, ONVIF_DISCOVERY_DURATION },
                { KEY_PARAMETER_MAXIMUM_DEVICES, ONVIF_MAXIMUM_DEVICES },
                { KEY_PARAMETER_CONTRACT_TYPE, ONVIF_CONTRACT_TYPE },
                { KEY_PARAMETER_MANUFACTURER_SCOPES, manufacturerScopes }
            };

            lock (m_DiscoverersLock)
            {
                if (m_OnvifDiscoverer == null)
                {
                    m_OnvifDiscoverer = this.CreateDiscoverer(DiscovererType.ONVIF);
                }

                m_Type = DiscoveryType.ONVIF;
                // A discovery already running goes on and this launch is ignored
                m_OnvifDiscoverer.LaunchDiscovery(parameters);
            }
        }

        /// <summary>
        /// Launches an UPnP discovery of the devices of the given types.
        /// </summary>
        private void LaunchDiscoveryUpnp(IList<string> upnpTypes, string secondaryDeviceType, IList<string> services)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { KEY_PARAMETER_UPNP_TYPE, upnpTypes },
                { KEY_PARAMETER_UPNP_SECONDARY_DEVICE_TYPE, secondaryDeviceType },
                { KEY_PARAMETER_UPNP_SERVICES, services }
            };

            lock (m_DiscoverersLock)
            {
                if (m_UpnpDiscoverer == null)
                {
                    m_UpnpDiscoverer = this.CreateDiscoverer(DiscovererType.UPnP);
                }

                m_Type = DiscoveryType.UPnP;
                m_UpnpDiscoverer.LaunchDiscovery(parameters);
            }
        }

        /// <summary>
        /// Creates a discoverer and subscribes to its end of discovery.
        /// </summary>
        private IDiscoverer CreateDiscoverer(DiscovererType discovererType)
        {
            IDiscoverer discoverer = DiscovererFactory.CreateDiscoverer(discovererType);
            if (discovererType == DiscovererType.ONVIF)
            {
                discoverer.DiscoveryOver += OnOnvifDiscoveryOver;
            }
            else
            {
                discoverer.DiscoveryOver += OnUpnpDiscoveryOver;
            }
            return discoverer;
        }

        /// <summary>
        /// Closes and releases a discoverer.
        /// </summary>
        private void CloseDiscoverer(IDiscoverer discoverer)
        {
            if (discoverer != null)
            {
                // Close waits for the discovery running: its end is still reported
                discoverer.Close();
                discoverer.DiscoveryOver -= OnOnvifDiscoveryOver;
                discoverer.DiscoveryOver -= OnUpnpDiscoveryOver;

                IDisposable disposable = discoverer as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Converts a discovered device to its business object; only an UPnP device with a
        /// control URL has a profile.
        /// </summary>
        private static DiscoveryDeviceBo ConvertDiscoveredDevice(DiscoveredDevice device)
        {
            UpnpIgdProfile? profile = null;
            if (device.DiscoveredType == DiscovererType.UPnP && !String.IsNullOrEmpty(device.ControlUrl))
            {
                profile = (UpnpIgdProfile)device.Profile;
            }

            // DiscovererType and DiscoveryType share their values
            return new DiscoveryDeviceBo(device.Uuid, device.ContactAddress, device.ContactPort, device.Name, device.Manufacturer,
                                         device.Reference, device.SerialNumber, (DiscoveryType)(int)device.DiscoveredType, device.ControlUrl, profile);
        }

        #endregion

        #region Events handlers

        /// <summary>
        /// Relays the end of an ONVIF discovery, on the worker thread of the discoverer.
        /// </summary>
        private void OnOnvifDiscoveryOver(DiscoverAction action)
        {
            this.FireDiscoveryOver(action, DiscoveryType.ONVIF);
        }

        /// <summary>
        /// Relays the end of an UPnP discovery, on the worker thread of the discoverer.
        /// </summary>
        private void OnUpnpDiscoveryOver(DiscoverAction action)
        {
            this.FireDiscoveryOver(action, DiscoveryType.UPnP);
        }

        /// <summary>
        /// Fires DiscoveryOver with the devices found, null when the discovery failed.
        /// </summary>
        private void FireDiscoveryOver(DiscoverAction action, DiscoveryType discoveryType)
        {
            IList<DiscoveryDeviceBo> devices = null;

            if (action != null && action.DiscoveredDevices != null)
            {
                devices = action.DiscoveredDevices.Where(device => device != null).Select(ConvertDiscoveredDevice).ToList();
            }

            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - The " + discoveryType + " discovery is over with " + (devices != null ? devices.Count.ToString() : "no") + " devices."); }

            Action<IList<DiscoveryDeviceBo>, DiscoveryType> handler = DiscoveryOver;
            if (handler != null)
            {
                handler(devices, discoveryType);
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose the service.
        /// </summary>
        public void Dispose()
        {
            // Dispose the service
            this.Dispose(true);

            // Remove from GC thread
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the service.
        /// </summary>
        /// <param name="disposing">The boolean to indicate a call from Dispose() method.</param>
        private void Dispose(bool disposing)
        {
            if (!this.m_Disposed)
            {
                if (disposing)
                {
                    this.Close();
                }
            }

            // Change boolean in order to indicate that the instance has been disposed
            this.m_Disposed = true;
        }

        #endregion
    }
}
