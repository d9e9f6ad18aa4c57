using System;
using Braroren.Security.TwinLoad.Communication.Concrete.Onvif.CustomCredentials;
using log4net;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif
{
    /// <summary>
    /// Implements a common Custom Binding Constructs for the Onvif Protocol.
    /// </summary>
    public abstract class AOnvifServiceManager
    {
        /// <summary>
        /// One logger shared by every derived manager; messages carry the concrete type name from
        /// GetType() so callers can tell them apart.
        /// </summary>
        protected static readonly ILog m_Logger = log4net.LogManager.GetLogger("Security.TwinLoad.Communication.Concrete.Onvif");

        // Declares Internal Attribute.
        protected EndpointAddress m_EndpointAddress;                                          
        protected CustomBinding m_OnvifCustomBinding;

        /// <summary>
        /// Creates the Onvif Custom Binding based on a security configuration.
        /// </summary>
        /// <param name="isSecureConnection">true to use an HTTPS transport, false to use an HTTP transport.</param>
        /// <returns>The specific Soap Custom Binding.</returns>
        protected CustomBinding CreateOnvifCustomBinding(bool isSecureConnection)
        {
            // HttpsTransportBindingElement derives from HttpTransportBindingElement, so one
            // variable holds either transport and only the scheme differs.
            HttpTransportBindingElement httpTransportBindingElement;

            // Initializes the previous variable to create the Binding Transport Element.
            if (isSecureConnection)
                httpTransportBindingElement = new HttpsTransportBindingElement();
            else
                httpTransportBindingElement = new HttpTransportBindingElement();

            TextMessageEncodingBindingElement textMessageBindingElement = new TextMessageEncodingBindingElement();
            // SOAP 1.2 envelopes with no WS-Addressing headers; a device that rejects addressing
            // headers or expects SOAP 1.1 would fail with this encoding.
            textMessageBindingElement.MessageVersion = MessageVersion.CreateVersion(EnvelopeVersion.Soap12, AddressingVersion.None);

            // The encoder must come before the transport: a custom binding needs the transport
            // element last, so swapping these two arguments makes channel creation fail.
            return new CustomBinding(textMessageBindingElement, httpTransportBindingElement);
        }

        /// <summary>
        /// Creates the endpoint address.
        /// </summary>
        /// <param name="endpointBaseUri">The endpoint base URI.</param>
        /// <param name="isSecureConnection">true to build the address with HTTPS, false to keep the scheme of the base URI.</param>
        /// <param name="serviceNamespace">The Onvif service namespace.</param>
        /// <returns>The endpoint address.</returns>
        /// <exception cref="ArgumentNullException">
        /// endpointBaseUri is null.
        /// or
        /// serviceNamespace is null.
        /// </exception>
        /// <exception cref="OnvifException">Occurs when an exception is created during the conversion.</exception>
        /// <exception cref="System.ArgumentNullException">endpointBaseUri is null.
        /// or
        /// serviceNamespace is null.</exception>
        protected EndpointAddress GetEndpointAddress(Uri endpointBaseUri, bool isSecureConnection, string serviceNamespace)
        {
            EndpointAddress address;
            Uri convertedBaseUri;

            // Occurs when the endpoint base URI is null.
            if (endpointBaseUri == null)
            {
                string error = this.GetType().Name + " - Method GetEndpointAddress - The parameter 'endpointBaseUri' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("endpointBaseUri", "The parameter 'endpointBaseUri' is null");
            }

            // Occurs when the Service Name Space is null.
            if (serviceNamespace == null)
            {
                string error = this.GetType().Name + " - Method GetEndpointAddress - The parameter 'serviceNamespace' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("serviceNamespace", "The parameter 'serviceNamespace' is null");
            }

            try
            {
                // The converter keeps only scheme, host and port, so any path or query in the
                // caller's URI is dropped before the service path is added.
                convertedBaseUri = this.OnvifUriConverter(endpointBaseUri, isSecureConnection);
                address = new EndpointAddress(convertedBaseUri.OriginalString + serviceNamespace);
            }
            catch (Exception ex)
            {
                string error = this.GetType().Name + " - Method GetEndpointAddress - An exception occurs: " + ex.Message;
                m_Logger.Error(error);
                // Any failure while converting or building the address, such as a malformed
                // result, reaches callers as OnvifException, never as the raw exception.
                throw new OnvifException(error, ex);
            }

            return address;
        }

        /// <summary>
        /// Convert the specified URI : http://192.168.1.102/onvif/device_service => https://192.168.1.102.
        /// </summary>
        /// <param name="address">The specific URI to convert.</param>
        /// <param name="isSecureConnection">true to convert the URI with HTTPS, false to convert the URI with HTTP.</param>
        /// <param name="localPath">The specific service path.</param>
        /// <returns>The converted URI.</returns>
        /// <exception cref="ArgumentNullException">
        /// address is null.
        /// or
        /// localPath is null.
        /// </exception>
        /// <exception cref="OnvifException">Occurs when an exception is created during the conversion.</exception>
        /// <exception cref="System.ArgumentNullException">address is null.
        /// or
        /// localPath is null.</exception>
        protected Uri OnvifUriConverter(Uri address, bool isSecureConnection, string localPath)
        {
            Uri convertedAddress;

            // Occurs when the endpoint base URI is null.
            if (address == null)
            {
                string error = this.GetType().Name + " - Method OnvifUriConverter - The parameter 'address' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("address", "The parameter 'address' is null");
            }

            // Occurs when the Service Name Space is null.
            if (localPath == null)
            {
                string error = this.GetType().Name + " - Method OnvifUriConverter - The parameter 'localPath' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("localPath", "The parameter 'localPath' is null");
            }

            try
            {
                // HTTPS wins if either the base URI already uses it or the caller asks for it, so
                // a secure base is never downgraded to HTTP. The non-short-circuit '|' gives the
                // same result here because both sides are plain bool values.
                if ((address.Scheme == Uri.UriSchemeHttps) | isSecureConnection)
                    convertedAddress = new Uri("https://" + (address.IsDefaultPort ? address.Host : string.Format("{0}:{1}", address.Host, address.Port)) + localPath);
                else
                    convertedAddress = new Uri("http://" + string.Format("{0}:{1}", address.Host, address.Port) + localPath);
            }
            catch(Exception ex)
            {
                string error = this.GetType().Name + " - Method OnvifUriConverter - An exception occurs: " + ex.Message;
                m_Logger.Error(error);
                throw new OnvifException(error, ex);
            }

            return convertedAddress;
        }
    
        /// <summary>
        /// Convert the specified URI: http://192.168.1.102/onvif/device_service => https://192.168.1.102.
        /// </summary>
        /// <param name="address">The specific URI to convert.</param>
        /// <param name="isSecureConnection">true to convert the URI with HTTPS, false to convert the URI with HTTP.</param>
        /// <returns>The converted URI.</returns>
        /// <exception cref="ArgumentNullException">address is null.</exception>
        /// <exception cref="OnvifException">Occurs when an exception is created during the conversion.</exception>
        protected Uri OnvifUriConverter(Uri address, bool isSecureConnection)
        {
            // An empty local path yields only scheme, host and port, which is the form
            // GetEndpointAddress needs before it appends the service path.
            return this.OnvifUriConverter(address, isSecureConnection, string.Empty);
        }
    }
}
