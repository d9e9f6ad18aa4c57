using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Braroren.Security.TwinLoad.Communication.Concrete.Upnp;

namespace Braroren.Security.TwinLoad.Communication.Generic.Discoverer.Upnp
{
    /// <summary>
    /// The class <see cref="UpnpDiscoverer"/> implements a discoverer using the UPnP protocol.
    /// </summary>
    class UpnpDiscoverer : ADiscoverer, IDisposable
    {
        #region fields/properties

        /// <summary>
        /// The UpnpDiscoveryManager that allows launching of the discovery.
        /// </summary>
        private UpnpDiscoveryManager m_UpnpDiscoveryManager;

        /// <summary>
        /// The UpnpDiscoveryManager that allows launching of the discovery.
        /// </summary>
        private UpnpDiscoveryManager UpnpDiscoveryManager
        {
            // The manager is created on first use. Dispose releases it only if it was ever
            // created.
            get { return m_UpnpDiscoveryManager ?? (m_UpnpDiscoveryManager = new UpnpDiscoveryManager()); }
        }

        /// <summary>
        /// Defines the type of protocol that used by the discoverer.
        /// </summary>
        public override DiscovererType Type
        {
            get { return DiscovererType.UPnP; }
        }  
        #endregion

        // Disposed of.
        private bool m_Disposed;

        #region methods

        /// <summary>
        /// Launches the discoverer.
        /// </summary>
        /// <param name="discoveryAction">The <see cref="DiscoverAction"/> that contains specific treatment to realize.</param>
        protected override void LaunchDiscoverer(object discoveryAction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - LaunchDiscoverer called.");
            }

            // A parameter of any other type also yields null here and is reported as a null
            // argument.
            UpnpDiscoverAction action = discoveryAction as UpnpDiscoverAction;
            if (action == null)
            {
                string message = GetType().Name + " - Method LaunchDiscoverer - The parameter 'discoveryAction' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("discoveryAction", "The parameter 'discoveryAction' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - LaunchDiscoverer Action.");
                m_Logger.Info("Action [ {Id : " + action.Id + "}, {UpnpType : " + action.UpnpTypes + "}, {UpnpSecondaryDeviceType : " + action.UpnpSecondaryDeviceType + "}.");
            }

            // Any exception is turned into a reported end of discovery, so none ends the worker
            // thread.
            try
            {
                LaunchesUpnpDeviceDiscovery(action);
            }
            catch (ArgumentNullException saex)
            {
                string message = GetType().Name + " - Method LaunchDiscoverer - An argument null exception occurs: " + saex.Message;
                m_Logger.Error(message, saex);
                SetDiscoveryOver(action, saex.Message);
            }
            catch (Concrete.Upnp.UpnpException upnpEx)
            {
                string message = GetType().Name + " - Method LaunchDiscoverer - An UPnP exception occurs.";
                m_Logger.Error(message, upnpEx);
                SetDiscoveryOver(action, upnpEx.Message);
            }
            catch (Exception ex)
            {
                string message = GetType().Name + " - Method LaunchDiscoverer - An exception occurs.";
                m_Logger.Error(message, ex);
                SetDiscoveryOver(action, ex.Message);
            }
        }

        /// <summary>
        /// Create a <see cref="DiscoverAction"/> with the given parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>A <see cref="DiscoverAction"/>.</returns>
        protected override DiscoverAction CreateDiscoverAction(Dictionary<string, object> parameters)
        {
            // Each parameter group is read from the same dictionary. The action carries the types,
            // the secondary device type and the service list used by the whole discovery.
            return new UpnpDiscoverAction(GetUpnpTypes(parameters), GetUpnpSecondaryDeviceType(parameters), GetUpnpServices(parameters));
        }

        /// <summary>
        /// Close the discoverer.
        /// </summary>
        protected override void CloseDiscoverer()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - CloseDiscoverer called.");
            }
        }

        /// <summary>
        /// Realizes a UPnP device discovery.
        /// </summary>
        /// <param name="action">The UPnP Discover Action.</param>
        /// <exception cref="ArgumentNullException">
        /// The argument 'action' can't be null.
        /// </exception>
        private void LaunchesUpnpDeviceDiscovery(UpnpDiscoverAction action)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - LaunchesUpnpDeviceDiscovery called.");
            }

            if (action == null)
            {
                string message = GetType().Name + " - Method LaunchesUpnpDeviceDiscovery - The parameter 'action' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("action", "The parameter 'action' is null");
            }

            try
            {
                IList<DiscoveredDevice> discoveredDevices = new List<DiscoveredDevice>();

                foreach (string upnpType in action.UpnpTypes)
                {
                    IList<UpnpDevice> upnpDeviceDiscovered = UpnpDiscoveryManager.LaunchesUpnpDeviceDiscovery(upnpType, action.UpnpSecondaryDeviceType, action.Services);
                    // A null result from the manager is treated as no devices for that type.
                    if (upnpDeviceDiscovered != null)
                    {
                        foreach (UpnpDevice upnpDevice in upnpDeviceDiscovered)
                        {
                            DiscoveredDevice convertedDevice = ConvertUpnpDeviceToDiscoveredDevice(upnpDevice, upnpType, action.UpnpSecondaryDeviceType, action.Services);
                            // A device returned for several types is kept only once, and the first
                            // conversion wins. The order of UpnpTypes therefore decides which
                            // control URL and profile are kept for that device.
                            if (convertedDevice != null && !discoveredDevices.Any(x => x.Uuid.Equals(convertedDevice.Uuid)))
                            {
                                discoveredDevices.Add(convertedDevice);
                            }
                        }
                    }
                }

                // The results are stored before completion is signalled. A null message means
                // success.
                action.DiscoveredDevices = discoveredDevices;
                SetDiscoveryOver(action, null);
            }
            catch (Concrete.Upnp.UpnpException upnpEx)
            {
                string message = GetType().Name + " - Method LaunchesUpnpDeviceDiscovery - An UPnP exception occurs.";
                m_Logger.Error(message, upnpEx);
                // UPnP failures are reported through SetDiscoveryOver instead of being raised. The
                // device list is then left unset.
                SetDiscoveryOver(action, upnpEx.Message);
            }
        }

        /// <summary>
        /// Converts a UPnP device into a discovered device.
        /// </summary>
        /// <param name="upnpDevice">The UPnP device.</param>
        /// <param name="upnpType">The researched UPnP device type.</param>
        /// <param name="upnpSecondaryDeviceType">The researched UPnP secondary device type.</param>
        /// <param name="services">The researched services.</param>
        /// <returns>A discovered devie. Null otherwise.</returns>
        private static DiscoveredDevice ConvertUpnpDeviceToDiscoveredDevice(UpnpDevice upnpDevice, string upnpType, string upnpSecondaryDeviceType, IList<string> services)
        {
            DiscoveredDevice discoveredDevice = null;

            if (upnpDevice != null)
            {
                string ipAddress = ExtractContactAddressFromPresentationURL(upnpDevice.PresentationURL);
                // This default stands for "no control URL and profile 0".
                Tuple<string, byte> controlUrlAndProfile = new Tuple<string, byte>(string.Empty, 0);

                // A device without a usable presentation host is not converted. The null result is
                // skipped by the caller.
                if (!string.IsNullOrEmpty(ipAddress))
                {
                    // This is a case-sensitive substring test, so a full type such as
                    // "urn:schemas-upnp-org:device:InternetGatewayDevice:1" matches. Non-gateway
                    // devices keep the empty control URL and profile 0.
                    if (services != null && upnpType.Contains(IGD_ENABLED_DEVICE_TYPE))
                    {
                        // Si la connexion au port de présentation échoue, alors le port 80 est utilisé.

                        // 1. Extraction à partir du device IGD du control URL et du profil du service demandé.
                        controlUrlAndProfile = ExtractControlUrlAndProfileFromIgdDevice(upnpDevice, upnpSecondaryDeviceType, services);

                        // 2. Ouverture d'un socket en TCP avec le VNR concernant le port utilisé dans son URL de presentation.
                        string accurateIpAddress = OpenSocketToDeviceAndGetLocalIpAddress(ipAddress, upnpDevice.DevicePresentationPort);

                        if (string.IsNullOrEmpty(accurateIpAddress))
                        {
                            // If the presentation port refuses the connection or gives no address,
                            // port 80 is tried as a second chance.
                            accurateIpAddress = OpenSocketToDeviceAndGetLocalIpAddress(ipAddress, IGD_ENABLED_DEVICE_DEFAULT_PORT);
                        }

                        // 3. Extraction du champ IP de l'EndPoint distant du socket.
                        if (!string.IsNullOrEmpty(accurateIpAddress))
                        {
                            // If both connections fail, the host taken from the presentation URL
                            // is kept unchanged.
                            ipAddress = accurateIpAddress;
                        }
                    }

                    discoveredDevice = new DiscoveredDevice(
                        upnpDevice.UniqueDeviceName,
                        ipAddress,
                        upnpDevice.DevicePresentationPort,
                        upnpDevice.FriendlyName,
                        upnpDevice.ManufacturerName,
                        upnpDevice.ModelNumber,
                        upnpDevice.SerialNumber,
                        DiscovererType.UPnP,
                        controlUrlAndProfile.Item1,
                        controlUrlAndProfile.Item2
                        );
                }                
            }
            return discoveredDevice;
        }

        /// <summary>
        /// Extracts the contact address from the given presentation URL.
        /// </summary>
        /// <param name="presentationURL">The presentation URL.</param>
        /// <returns>The contact address.</returns>
        private static string ExtractContactAddressFromPresentationURL(string presentationURL)
        {
            string contactAddress = string.Empty;

            if (!string.IsNullOrEmpty(presentationURL))
            {
                // A malformed or relative URL is not parsed and leaves the address empty.
                Uri url;
                if (Uri.TryCreate(presentationURL, UriKind.Absolute, out url))
                {
                    contactAddress = url.Host;
                }
            }

            // An empty result is returned for a null or empty URL.
            return contactAddress;
        }

        /// <summary>
        /// Extracts the control URL from the given IGD device.
        /// </summary>
        /// <param name="igdDevice">The IDG device to parse.</param>
        /// <param name="services">The services to founds.</param>
        /// <param name="upnpSecondaryDeviceType">The researched UPnP secondary device type.</param>
        /// <returns>The control URL found.</returns>
        private static Tuple<string, byte> ExtractControlUrlAndProfileFromIgdDevice(UpnpDevice igdDevice, string upnpSecondaryDeviceType, IList<string> services)
        {
            Tuple<string, byte> controlUrlAndProfile = new Tuple<string, byte>(string.Empty, 0);

            if (igdDevice != null && services != null && !string.IsNullOrEmpty(upnpSecondaryDeviceType))
            {
                // 1. Recherche du device qui a le type donné dans son arbre.
                UpnpDevice secondaryDevice = ExploreIgdDeviceForChildren(igdDevice, upnpSecondaryDeviceType).FirstOrDefault();

                // 2. Parcours de ses services pour voir s'il y en a qui est demandé par le client. 
                //    Si c'est le cas, extraction du controlUrl associé.
                if (secondaryDevice != null)
                {
                    foreach (UpnpService service in secondaryDevice.Services)
                    {
                        // Profiles are numbered with a byte index into the requested services.
                        for (byte i = 0; i < services.Count; i++)
                        {
                            if (services[i].Equals(service.ServiceType))
                            {
                                // Every service is compared with every requested entry and nothing
                                // stops at a hit, so the last match overwrites earlier ones. The
                                // profile is the index of the match in the services list. Because
                                // 0 is both the first profile and the default, callers must use an
                                // empty control URL to tell "not found" apart.
                                controlUrlAndProfile = new Tuple<string, byte>(service.ControlUrl, i);
                            }
                        }
                    }
                }
            }

            return controlUrlAndProfile;
        }

        /// <summary>
        /// Explore the given IDG device for finding children for it.
        /// </summary>
        /// <param name="igdDevice">The UPnP IDG device to explore.</param>
        /// <param name="researchedChildType">The researched children type to found.</param>
        /// <returns>The device found.</returns>
        private static IList<UpnpDevice> ExploreIgdDeviceForChildren(UpnpDevice igdDevice, string researchedChildType)
        {
            IList<UpnpDevice> matchingDevices = new List<UpnpDevice>();

            if (igdDevice.Children.Count > 0)
            {
                // Children are searched recursively first, so results are in post-order.
                matchingDevices = igdDevice.Children.SelectMany(child => ExploreIgdDeviceForChildren(child, researchedChildType)).ToList();
            }

            if (igdDevice.Type.Equals(researchedChildType))
            {
                matchingDevices.Add(igdDevice);
            }

            return matchingDevices;
        }

        /// <summary>
        /// Open a socket with the given contact address and the given port.
        /// </summary>
        /// <param name="contactAddress">The contact address.</param>
        /// <param name="port">The port to use for opening the socket.</param>
        /// <returns>The accurate IP address.</returns>
        private static string OpenSocketToDeviceAndGetLocalIpAddress(string contactAddress, int port)
        {
            string ipAddress = string.Empty;
            if (!string.IsNullOrEmpty(contactAddress))
            {
                try
                {
                    // The constructor resolves the name and connects synchronously, so discovery
                    // blocks here until the connection succeeds or fails.
                    using (TcpClient tcpSocket = new TcpClient(contactAddress, port))
                    {
                        // The remote endpoint holds the address the socket actually reached, so a
                        // host name in the presentation URL is replaced by a numeric IP address.
                        if (tcpSocket.Client.IsBound)
                        {
                            if (tcpSocket.Client.RemoteEndPoint is System.Net.IPEndPoint)
                            {
                                ipAddress = ((System.Net.IPEndPoint)tcpSocket.Client.RemoteEndPoint).Address.ToString();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string message = "UpnpDiscoverer - Method OpenSocketToDeviceAndGetAddress - Loading the TCP client for " + contactAddress + " at port " + port + " threw an exception: " + ex.Message;
                    m_Logger.Error(message);
                }
            }

            return ipAddress;
        }
        #endregion

        #region constants
        /// <summary>
        /// The device type of the UPnP device that contains the port mapping services.
        /// </summary>
        private const string IGD_ENABLED_DEVICE_TYPE = "InternetGatewayDevice";

        /// <summary>
        /// The port used by an UPnP IGD device.
        /// </summary>
        private const int IGD_ENABLED_DEVICE_DEFAULT_PORT = 80;
        #endregion
        
        #region IDisposable

        /// <summary>
        /// Disposes of the class <see cref="UpnpDiscoverer"/> instance. 
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Virtual method to dispose of this class.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to dispose both managed and unmanaged resources, 
        /// <c>false</c> to dispose only unmanaged resources.
        /// </param>
        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    // Managed member.                    
                    if (m_UpnpDiscoveryManager != null)
                    {
                        m_UpnpDiscoveryManager.Dispose();
                    }
                }
            }
            // The flag is set on every call, so later Dispose calls do nothing.
            m_Disposed = true;
        }
        #endregion
    }
}
