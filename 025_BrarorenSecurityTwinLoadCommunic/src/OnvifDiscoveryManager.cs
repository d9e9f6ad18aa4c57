/*
 * Finds ONVIF devices on the network through WS-Discovery and turns each matching endpoint into an
 * OnvifCameraDevice by querying that device's service. The constructor builds one DiscoveryClient,
 * which sends the probe. Endpoints whose scopes contain the requested manufacturer scope are then
 * queried in parallel through the shared OnvifServiceDeviceManager, which also serves hardware
 * address lookups. Errors during discovery are logged and rethrown as OnvifException. A failing
 * single device or hardware lookup is only logged and yields null or an empty string. Dispose
 * closes the discovery client that every later search would reuse.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Discovery;
using System.Threading.Tasks;
using System.Xml;
using Braroren.Security.TwinLoad.Communication.Concrete.Onvif.CustomCredentials;
using log4net;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif
{
    public class OnvifDiscoveryManager : IDisposable
    {
        #region Ctor

        public OnvifDiscoveryManager()
        {
            // One UDP discovery client using WS-Discovery April 2005 is reused for every search
            // and closed only in Dispose. The address is the WS-Discovery multicast one unless the
            // appSetting OnvifDiscoveryAddress gives another.
            m_DiscoveryClient = new DiscoveryClient(new UdpDiscoveryEndpoint(DiscoveryVersion.WSDiscoveryApril2005,
                new Uri(System.Configuration.ConfigurationManager.AppSettings["OnvifDiscoveryAddress"] ?? "soap.udp://239.255.255.250:3702")));
            // One device manager instance is used by every parallel per-device query and by
            // GetDeviceHardwareId.
            m_OnvifServiceDeviceManager = new OnvifServiceDeviceManager();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Launches discovery of onvif devices by defining the <paramref name="discoveryDuration"/> and
        /// the maximum of devices discoverable and according to the <paramref name="contractType"/>.
        /// </summary>
        /// <param name="discoveryDuration">Defines the duration of the discovery.</param>
        /// <param name="maximumDevicesNumber">Defines the maximum devices number discoverable.</param>
        /// <param name="contractType">Defines the type of contract used to discover devices (for example 'NetworkVideoTransmitter').</param>
        /// <param name="manufacturerScope">Defines the scope of the manufacturer of the device (for example 'onvif')</param>
        /// <returns>The list of discovered devices like <see cref="OnvifCameraDevice"/>.</returns>
        public IList<OnvifCameraDevice> LaunchesOnvifDeviceDiscovery(TimeSpan discoveryDuration, Int32 maximumDevicesNumber, 
            XmlQualifiedName contractType, Uri manufacturerScope)
        {
            if (m_Logger.IsInfoEnabled) 
            {
                m_Logger.Info(String.Format("{0} - LaunchesOnvifDeviceDiscovery called.", GetType().Name));
            }

            // Both arguments are checked before any network traffic, so a null argument never
            // costs a discovery round.
            if (contractType == null)
            {
                String message = String.Format("{0} - Method LaunchesOnvifDeviceDiscovery - The parameter 'contractType' is nully.", GetType().Name);
                m_Logger.Error(message);
                throw new ArgumentNullException("contractType", "The parameter 'contractType' is null");
            }

            if (manufacturerScope == null)
            {
                String message = String.Format("{0} - Method LaunchesOnvifDeviceDiscovery - The parameter 'manufacturerScope' is nully.", GetType().Name);
                m_Logger.Error(message);
                throw new ArgumentNullException("manufacturerScope", "The parameter 'manufacturerScope' is null");
            }

            // Duration bounds how long Find waits for probe matches, and MaxResults lets it return
            // early. For example, with MaxResults 10 and Duration 5 seconds, Find returns after
            // the tenth answer even if the 5 seconds have not elapsed.
            FindCriteria findCriteria = new FindCriteria
            {
                Duration = discoveryDuration,
                MaxResults = maximumDevicesNumber
            };

            // The probe carries this contract type, so only devices advertising it answer.
            findCriteria.ContractTypeNames.Add(contractType);

            // A ConcurrentBag is used because the Parallel.ForEach bodies add devices from several
            // threads, so the result order is not that of the response.
            ConcurrentBag<OnvifCameraDevice> onvifCameraDevices = new ConcurrentBag<OnvifCameraDevice>();

            try
            {
                // Find blocks the caller until Duration elapses or MaxResults endpoints have
                // answered.
                FindResponse findResponse = m_DiscoveryClient.Find(findCriteria);

                // An empty response skips the parallel step, and the method returns an empty list.
                if (findResponse != null && findResponse.Endpoints.Count > 0)
                {
                    // Instead of a 'foreach' statement we use the 'Parallel.ForEach' to launch 
                    // the task of collecting information for each camera in a new thread.

                    Parallel.ForEach(findResponse.Endpoints.Where(x => x.Scopes
                        .Contains(manufacturerScope)).ToList(), (discoveredDevice) =>
                        {
                            // Only the first listen URI of each endpoint is queried.
                            // GetDeviceInformation logs its own errors and returns null, so one
                            // failing camera does not stop the others. An exception thrown inside
                            // the loop body reaches the general catch below as an
                            // AggregateException from Parallel.ForEach.
                            OnvifCameraDevice onvifCameraDevice = GetDeviceInformation(discoveredDevice.ListenUris[0]);

                            // Null means querying this device failed; it is left out of the
                            // result.
                            if (onvifCameraDevice != null)
                            {
                                onvifCameraDevices.Add(onvifCameraDevice);
                            }
                        });
                }
            }
            catch (TimeoutException timeoutException)
            {
                // Each catch logs and rethrows as OnvifException with the original as inner
                // exception. FaultException derives from CommunicationException, so its catch has
                // to stay above the CommunicationException one to be reached.
                String message = String.Format("{0} - Method LaunchesOnvifDeviceDiscovery - A timeout exception occurs: {1}", 
                    GetType().Name, timeoutException.Message);

                m_Logger.Error(message);
                throw new OnvifException(message, timeoutException);
            }
            catch (FaultException faultException)
            {
                String message = String.Format("{0} - Method LaunchesOnvifDeviceDiscovery - A fault exception occurs: {1}", 
                    GetType().Name, faultException.Message);

                m_Logger.Error(message);
                throw new OnvifException(message, faultException);
            }
            catch (CommunicationException communicationException)
            {
                String message = String.Format("{0} - Method LaunchesOnvifDeviceDiscovery - A communication exception occurs: {1}", 
                    GetType().Name, communicationException.Message);

                m_Logger.Error(message);
                throw new OnvifException(message, communicationException);
            }
            catch (WebException webException)
            {
                String message = String.Format("{0} - Method LaunchesOnvifDeviceDiscovery - A web exception occurs: {1}", 
                    GetType().Name, webException.Message);

                m_Logger.Error(message);
                throw new OnvifException(message, webException);
            }
            catch (Exception exception)
            {
                // Also receives any AggregateException raised by Parallel.ForEach.
                String message = String.Format("{0} - Method LaunchesOnvifDeviceDiscovery - An exception occurs: {1}", 
                    GetType().Name, exception.Message);

                m_Logger.Error(message);
                throw new OnvifException(message, exception);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format("{0} - LaunchesOnvifDeviceDiscovery returns " + 
                    "{1} OnvifCameraDevice.", GetType().Name, onvifCameraDevices.Count.ToString(CultureInfo.InvariantCulture)));
            }

            // Copies the bag into a new list that the caller owns.
            return onvifCameraDevices.ToList();
        }

        /// <summary>
        /// Getting information of a device (ONVIF camera for instance) by request 
        /// the device with its ip address (<paramref name="deviceUri"/>).
        /// If the device is supported by Onvif via the web service, then
        /// the method returns an instance of <see cref="OnvifCameraDevice"/>.
        /// </summary>
        /// <param name="deviceUri"></param>
        /// <returns>An instance of <see cref="OnvifCameraDevice"/></returns>
        private OnvifCameraDevice GetDeviceInformation(Uri deviceUri)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format("{0} - GetDeviceInformation called.", GetType().Name));
            }

            // This check runs outside the try, so a null URI propagates instead of being turned
            // into a null result.
            if (deviceUri == null)
            {
                String message = String.Format("{0} - Method GetDeviceInformation - The parameter 'deviceUri' is null.", GetType().Name);
                m_Logger.Error(message);
                throw new ArgumentNullException("deviceUri", "The parameter 'deviceUri' is null");
            }

            OnvifCameraDevice onvifCameraDevice = null;

            try
            {
                // Discovery queries use empty credentials. The returned array is read by position:
                // index 0 is the serial number, 1 the firmware, 3 the name and 4 the model.
                String[] deviceInfos = m_OnvifServiceDeviceManager.GetDeviceInformation(deviceUri, OnvifDeviceCredentials.EmptyCredentials);

                String serialNumber = deviceInfos[0];
                String firmware = deviceInfos[1];

                String name = deviceInfos[3];
                String model = deviceInfos[4];

                onvifCameraDevice = new OnvifCameraDevice(model.ToLower(), deviceUri.Host, deviceUri.Port, serialNumber, firmware, name);
            }
            catch (Exception exception)
            {
                // Any failure, including an array shorter than five entries, is logged and the
                // method returns null.
                String message = String.Format("{0} - Method GetDeviceInformation - An exception for request [{1}] occurs: {2}",
                    GetType().Name, deviceUri, exception.Message);

                m_Logger.Error(message);
            }

            return onvifCameraDevice;
        }

        /// <summary>
        /// Gets the Hardware Address with <paramref name="ipAddress"/> using ONVIF services.
        /// </summary>
        /// <param name="ipAddress">The IP address of the ONVIF device.</param>
        /// <param name="login">The Login of the ONVIF device.</param>
        /// <param name="password">The Password of the ONVIF device.</param>
        /// <returns>The Hardware Address like 00:00:50:80:15:26.</returns>
        public String GetDeviceHardwareId(String ipAddress, String login, String password)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format("{0} - GetDeviceHardwareId called.", GetType().Name));
            }

            // An empty address is rejected like a null one.
            if (String.IsNullOrEmpty(ipAddress))
            {
                String message = String.Format("{0} - Method GetDeviceHardwareId - The parameter 'ipAddress' is null or empty.", GetType().Name);
                m_Logger.Error(message);
                throw new ArgumentNullException("ipAddress", "The parameter 'ipAddress' is null or empty");
            }

            if (login == null)
            {
                String message = String.Format("{0} - Method GetDeviceHardwareId - The parameter 'login' is null.", GetType().Name);
                m_Logger.Error(message);
                throw new ArgumentNullException("login", "The parameter 'login' is null");
            }

            if (password == null)
            {
                String message = String.Format("{0} - Method GetDeviceHardwareId - The parameter 'password' is null.", GetType().Name);
                m_Logger.Error(message);
                throw new ArgumentNullException("password", "The parameter 'password' is null");
            }

            String hardwareAddress = String.Empty;

            try
            {
                Uri uri = new Uri(String.Format("http://{0}", ipAddress));

                // Unlike discovery, this lookup uses the caller's login and password.
                hardwareAddress = m_OnvifServiceDeviceManager.GetHardwareAddress(uri, new OnvifDeviceCredentials(login, password));
            }
            catch (Exception exception)
            {
                // The failure is only logged, and the result stays the empty string.
                String message = String.Format("{0} - Method GetDeviceHardwareId - An exception for request [{1}] occurs: {2}",
                    GetType().Name, ipAddress, exception.Message);

                m_Logger.Error(message);
            }

            // The address is lower-cased, so "00:0F:7C:AB:12:34" becomes "00:0f:7c:ab:12:34".
            return hardwareAddress.ToLower();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the first call closes the client; later calls find m_Disposed set and do nothing.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            if (m_Disposed == false)
            {
                if (disposing && (m_DiscoveryClient != null))
                {
                    m_DiscoveryClient.Close();
                }
            }

            m_Disposed = true;
        }

        #endregion

        #region Members

        private DiscoveryClient m_DiscoveryClient;
        private OnvifServiceDeviceManager m_OnvifServiceDeviceManager;
        private Boolean m_Disposed;

        /// <summary>
        /// A static named logger shared by all instances and derived types.
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Communication.Concrete.Onvif");

        #endregion
    }
}
