using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;
using Braroren.Security.TwinLoad.Communication.Concrete.Onvif.Notification;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif.CustomCredentials
{
    /// <summary>
    /// Endpoint behavior which adds a WS-Security UsernameToken (password digest) to every request
    /// sent by the client.
    /// </summary>
    public class PasswordDigestBehavior : IEndpointBehavior
    {
        private readonly OnvifDeviceCredentials m_Credentials;

        /// <summary>
        /// Instanciates the behavior with the credentials put in the UsernameToken.
        /// </summary>
        /// <param name="credentials">The Onvif device credentials.</param>
        public PasswordDigestBehavior(OnvifDeviceCredentials credentials)
        {
            m_Credentials = credentials;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new PasswordDigestMessageInspector(m_Credentials));
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }

    /// <summary>
    /// Message inspector which adds the wsse:Security header, with a new UsernameToken, to each
    /// request.
    /// </summary>
    public class PasswordDigestMessageInspector : IClientMessageInspector
    {
        private readonly OnvifDeviceCredentials m_Credentials;

        public PasswordDigestMessageInspector(OnvifDeviceCredentials credentials)
        {
            m_Credentials = credentials;
        }

        public object BeforeSendRequest(ref Message request, System.ServiceModel.IClientChannel channel)
        {
            // A new token (nonce and creation time) for every request.
            XmlElement usernameToken = new UsernameToken.UsernameToken(m_Credentials).WriteXml();
            request.Headers.Add(new SecurityHeader(usernameToken));
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        /// <summary>
        /// The wsse:Security header holding the UsernameToken element.
        /// </summary>
        private class SecurityHeader : MessageHeader
        {
            private readonly XmlElement m_UsernameToken;

            public SecurityHeader(XmlElement usernameToken)
            {
                m_UsernameToken = usernameToken;
            }

            public override string Name
            {
                get { return "Security"; }
            }

            public override string Namespace
            {
                get { return XmlNamespace.WSSE_LATEST; }
            }

            protected override void OnWriteStartHeader(XmlDictionaryWriter writer, MessageVersion messageVersion)
            {
                writer.WriteStartElement("wsse", Name, Namespace);
            }

            protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
            {
                m_UsernameToken.WriteTo(writer);
            }
        }
    }
}
