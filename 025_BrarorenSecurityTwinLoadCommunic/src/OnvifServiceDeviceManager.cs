using System;
using Braroren.Security.TwinLoad.Communication.Concrete.Onvif.CustomCredentials;
using Braroren.Security.TwinLoad.Communication.Concrete.Onvif.OnvifDeviceManagementService;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif
{
    /// <summary>
    /// Stateless apart from the shared logger: every public call builds a fresh client, so
    /// instances hold no connection and calls do not share one.
    /// </summary>
    public class OnvifServiceDeviceManager : AOnvifServiceManager
    {
        /// <summary>
        /// Appended to the scheme, host and port of the caller's URI, so any path the caller gives
        /// is replaced by this one.
        /// </summary>
        private const string SERVICE_NAMESPACE = "/onvif/device_service";

        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <param name="deviceUri">The Onvif device URI.</param>
        /// <param name="deviceCredentials">The Onvif device credentials.</param>
        /// <returns>The device information.</returns>
        /// <exception cref="ArgumentNullException">
        /// deviceUri is null.
        /// or
        /// deviceCredentials is null.
        /// </exception>
        /// <exception cref="OnvifException">
        /// Occurs when a TimeOut Exception is createds.
        /// or
        /// Occurs when a Fault Exception is createds.
        /// or
        /// Occurs when a Communication Exception is createds.
        /// or
        /// Occurs when a Web Exception is createds.
        /// or
        /// Occurs when an Exception is createds.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">deviceUri is null.
        /// or
        /// deviceCredentials is null.</exception>
        public string[] GetDeviceInformation(Uri deviceUri, OnvifDeviceCredentials deviceCredentials)
        {
            // Occurs when the device URI is null.
            if (deviceUri == null) 
            {
                string error = this.GetType().Name + " - Method GetDeviceInformation - The parameter 'deviceUri' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("deviceUri", "The parameter 'deviceUri' is null");
            }

            // Occurs when the device credentials is null.
            if (deviceCredentials == null)
            {
                string error = this.GetType().Name + " - Method GetDeviceInformation - The parameter 'deviceCredentials' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("deviceCredentials", "The parameter 'deviceCredentials' is null");
            }

            // The slots follow the order of the generated call: slot 0 takes the return value and
            // slots 1 to 4 the out parameters in the order they are declared. Callers read by
            // index, so that order must not change.
            string[] deviceInformations = new string[5];

            // Gets information of the device.
            try
            {
                DeviceClient client = CreateDeviceClient(deviceUri, deviceCredentials);
                // Out arguments to array elements are written straight into the array; if the call
                // throws, the array is dropped and an OnvifException is raised instead.
                deviceInformations[0] = client.GetDeviceInformation(out deviceInformations[1], out deviceInformations[2], out deviceInformations[3], out deviceInformations[4]);
            }
            catch (TimeoutException ex)
            {
                string error = this.GetType().Name + " - Method GetDeviceInformation - A timeout exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (FaultException ex)
            {
                string error = this.GetType().Name + " - Method GetDeviceInformation - A fault exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (CommunicationException ex)
            {
                string error = this.GetType().Name + " - Method GetDeviceInformation - A communication exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (WebException ex)
            {
                string error = this.GetType().Name + " - Method GetDeviceInformation - A web exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (Exception ex)
            {
                string error = this.GetType().Name + " - Method GetDeviceInformation - An exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }

            return deviceInformations;
        }

        /// <summary>
        /// Gets the hardware address of the specified Onvif device.
        /// </summary>
        /// <param name="deviceUri">The Onvif device URI.</param>
        /// <param name="deviceCredentials">The Onvif device credentials.</param>
        /// <returns>The hardware address of the specified Onvif device.</returns>
        /// <exception cref="ArgumentNullException">
        /// deviceUri is null.
        /// or
        /// deviceCredentials is null.
        /// </exception>
        /// <exception cref="OnvifException">
        /// Occurs when a TimeOut Exception is createds.
        /// or
        /// Occurs when a Fault Exception is createds.
        /// or
        /// Occurs when a Communication Exception is createds.
        /// or
        /// Occurs when a Web Exception is createds.
        /// or
        /// Occurs when an Exception is createds.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">deviceUri is null.
        /// or
        /// deviceCredentials is null.</exception>
        public string GetHardwareAddress(Uri deviceUri, OnvifDeviceCredentials deviceCredentials)
        {
            // Occurs when the device URI is null.
            if (deviceUri == null)
            {
                string error = this.GetType().Name + " - Method GetHardwareAddress - The parameter 'deviceUri' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("deviceUri", "The parameter 'deviceUri' is null");
            }

            // Occurs when the device credentials is null.
            if (deviceCredentials == null)
            {
                string error = this.GetType().Name + " - Method GetHardwareAddress - The parameter 'deviceCredentials' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("deviceCredentials", "The parameter 'deviceCredentials' is null");
            }

            string hardwareAddress = string.Empty;

            // Gets information of the device.
            try
            {
                NetworkInterface[] networkInterfaces = CreateDeviceClient(deviceUri, deviceCredentials).GetNetworkInterfaces();

                // With no interfaces the result is the empty string, not null or an exception;
                // with several, only the first one's hardware address is returned. A null Info on
                // that entry would be reported as OnvifException.
                if (networkInterfaces.Length >= 1)
                    hardwareAddress = networkInterfaces[0].Info.HwAddress;
            }
            catch (TimeoutException ex)
            {
                string error = this.GetType().Name + " - Method GetHardwareAddress - A timeout exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (FaultException ex)
            {
                string error = this.GetType().Name + " - Method GetHardwareAddress - A fault exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (CommunicationException ex)
            {
                string error = this.GetType().Name + " - Method GetHardwareAddress - A communication exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (WebException ex)
            {
                string error = this.GetType().Name + " - Method GetHardwareAddress - A web exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (Exception ex)
            {
                string error = this.GetType().Name + " - Method GetHardwareAddress - An exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }

            return hardwareAddress;
        }

        /// <summary>
        /// Gets list of WSDL URL.
        /// </summary>
        /// <param name="deviceUri">The Onvif device URI.</param>
        /// <param name="deviceCredentials">The Onvif device credentials.</param>
        /// <returns>The list of WSDL URL.</returns>
        /// <exception cref="ArgumentNullException">
        /// deviceUri is null.
        /// or
        /// deviceCredentials is null.
        /// </exception>
        /// <exception cref="OnvifException">
        /// Occurs when a TimeOut Exception is createds.
        /// or
        /// Occurs when a Fault Exception is createds.
        /// or
        /// Occurs when a Communication Exception is createds.
        /// or
        /// Occurs when a Web Exception is createds.
        /// or
        /// Occurs when an Exception is createds.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">deviceUri is null.
        /// or
        /// deviceCredentials is null.</exception>
        public IList<string> GetWsdlUrls(Uri deviceUri, OnvifDeviceCredentials deviceCredentials)
        {
            IList<string> wsdlUrls;

            // Occurs when the device URI is null.
            if (deviceUri == null) 
            {
                string error = this.GetType().Name + " - Method GetWsdlUrls - The parameter 'deviceUri' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("deviceUri", "The parameter 'deviceUri' is null");
            }

            // Occurs when the device credentials is null.
            if (deviceCredentials == null)
            {
                string error = this.GetType().Name + " - Method GetWsdlUrls - The parameter 'deviceCredentials' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("deviceCredentials", "The parameter 'deviceCredentials' is null");
            }

            // Gets list of WSDL URL.
            try
            {
                // The reply is split on single spaces, so a reply with no spaces gives a one-item
                // list, and doubled or trailing spaces produce empty entries. A null reply ends up
                // as an OnvifException, never as an empty list.
                wsdlUrls = CreateDeviceClient(deviceUri, deviceCredentials).GetWsdlUrl().Split(' ').ToList();
            }
            catch (TimeoutException ex)
            {
                string error = this.GetType().Name + " - Method GetWsdlUrls - A timeout exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (FaultException ex)
            {
                string error = this.GetType().Name + " - Method GetWsdlUrls - A fault exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (CommunicationException ex)
            {
                string error = this.GetType().Name + " - Method GetWsdlUrls - A communication exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (WebException ex)
            {
                string error = this.GetType().Name + " - Method GetWsdlUrls - A web exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (Exception ex)
            {
                string error = this.GetType().Name + " - Method GetWsdlUrls - An exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }

            return wsdlUrls;
        }

        /// <summary>
        /// Execute re-boot command for a specified device.
        /// </summary>
        /// <param name="deviceUri">The Onvif device URI.</param>
        /// <param name="deviceCredentials">The Onvif device credentials.</param>
        /// <exception cref="ArgumentNullException">
        /// deviceUri is null.
        /// or
        /// deviceCredentials is null.
        /// </exception>
        /// <exception cref="OnvifException">
        /// Occurs when a TimeOut Exception is createds.
        /// or
        /// Occurs when a Fault Exception is createds.
        /// or
        /// Occurs when a Communication Exception is createds.
        /// or
        /// Occurs when a Web Exception is createds.
        /// or
        /// Occurs when an Exception is createds.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">deviceUri is null.
        /// or
        /// deviceCredentials is null.</exception>
        public void Reboot(Uri deviceUri, OnvifDeviceCredentials deviceCredentials)
        {
            // Occurs when the device URI is null.
            if (deviceUri == null)
            {
                string error = this.GetType().Name + " - Method Reboot - The parameter 'deviceUri' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("deviceUri", "The parameter 'deviceUri' is null");
            }

            // Occurs when the device credentials is null.
            if (deviceCredentials == null)
            {
                string error = this.GetType().Name + " - Method Reboot - The parameter 'deviceCredentials' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("deviceCredentials", "The parameter 'deviceCredentials' is null");
            }

            // Reboots the device.
            try
            {
                // The call returns once the device answers; the device may then drop off the
                // network while it restarts, so later calls can time out for a while.
                CreateDeviceClient(deviceUri, deviceCredentials).SystemReboot();
            }
            catch (TimeoutException ex)
            {
                string error = this.GetType().Name + " - Method Reboot - A timeout exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (FaultException ex)
            {
                string error = this.GetType().Name + " - Method Reboot - A fault exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (CommunicationException ex)
            {
                string error = this.GetType().Name + " - Method Reboot - A communication exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (WebException ex)
            {
                string error = this.GetType().Name + " - Method Reboot - A web exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
            catch (Exception ex)
            {
                string error = this.GetType().Name + " - Method Reboot - An exception for request [" + deviceUri + "] occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }
        }

        /// <summary>
        /// Creates the Onvif Device Client.
        /// </summary>
        /// <param name="deviceUri">The Onvif device URI.</param>
        /// <param name="deviceCredentials">The Onvif device credentials.</param>
        /// <returns>The Onvif Device Client.</returns>
        /// <exception cref="ArgumentNullException">
        /// deviceUri is null.
        /// or
        /// deviceCredentials is null.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">deviceUri is null.
        /// or
        /// deviceCredentials is null.</exception>
        private DeviceClient CreateDeviceClient(Uri deviceUri, OnvifDeviceCredentials deviceCredentials)
        {
            EndpointAddress endpointAddress;
            DeviceClient client;

            // Occurs when the device URI is null.
            if (deviceUri == null)
            {
                string error = this.GetType().Name + " - Method CreateDeviceClient - The parameter 'deviceUri' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("deviceUri", "The parameter 'deviceUri' is null");
            }

            // Occurs when the device credentials is null.
            if (deviceCredentials == null)
            {
                string error = this.GetType().Name + " - Method CreateDeviceClient - The parameter 'deviceCredentials' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("deviceCredentials", "The parameter 'deviceCredentials' is null");
            }

            // The same flag chooses the transport and the URI scheme, so the binding and the
            // address never disagree.
            CustomBinding customBinding = this.CreateOnvifCustomBinding(deviceCredentials.IsSecureConnection);

            // Creates the Onvif Device Client.
            endpointAddress = this.GetEndpointAddress(deviceUri, deviceCredentials.IsSecureConnection, SERVICE_NAMESPACE);
            client = new DeviceClient(customBinding, endpointAddress);

            // Either empty-credentials sentinel means an anonymous request with no digest header.
            // This test depends on how OnvifDeviceCredentials defines Equals; with reference
            // equality, only those two exact instances are treated as empty.
            if (!deviceCredentials.Equals(OnvifDeviceCredentials.EmptyCredentials) && !deviceCredentials.Equals(OnvifDeviceCredentials.EmptySecuredCredentials))
            {
                // Updates the Onvif Device Client with passord digest behavior.
                PasswordDigestBehavior passwordDigestBehavior = new PasswordDigestBehavior(deviceCredentials);
                // The behavior is added before the first call, since WCF reads endpoint behaviors
                // when it opens the channel; adding it afterwards would leave requests unsigned.
                client.Endpoint.Behaviors.Add(passwordDigestBehavior);
            }

            // The client is not opened, closed or disposed here; it is used once by the caller and
            // left for the garbage collector.
            return client;
        }
    }
}
