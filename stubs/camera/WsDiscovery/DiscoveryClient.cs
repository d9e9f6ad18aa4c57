// Stands in for the WS-Discovery client of WCF (System.ServiceModel.Discovery: DiscoveryClient over a
// UdpDiscoveryEndpoint), whose Mono build cannot receive the answers to a Probe: sends a Probe over
// UDP and gathers the ProbeMatches that answer it until the search duration ends.
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace System.ServiceModel.Discovery
{
    /// <summary>
    /// A version of WS-Discovery, with its namespaces.
    /// </summary>
    public sealed class DiscoveryVersion
    {
        /// <summary>
        /// The April 2005 version is the only one offered here. The DiscoveryVersion of WCF also
        /// has WSDiscovery11 and WSDiscoveryCD1.
        /// </summary>
        public static readonly DiscoveryVersion WSDiscoveryApril2005 = new DiscoveryVersion(
            "http://schemas.xmlsoap.org/ws/2005/04/discovery", "http://schemas.xmlsoap.org/ws/2004/08/addressing", "urn:schemas-xmlsoap-org:ws:2005:04:discovery");

        private DiscoveryVersion(string discoveryNamespace, string addressingNamespace, string adhocAddress)
        {
            Namespace = discoveryNamespace;
            AddressingNamespace = addressingNamespace;
            AdhocAddress = adhocAddress;
        }

        internal string Namespace { get; private set; }
        internal string AddressingNamespace { get; private set; }
        internal string AdhocAddress { get; private set; }
    }

    /// <summary>
    /// The UDP address (soap.udp://host:port) a Probe is sent to.
    /// </summary>
    public class UdpDiscoveryEndpoint
    {
        public UdpDiscoveryEndpoint(DiscoveryVersion discoveryVersion, Uri multicastAddress)
        {
            DiscoveryVersion = discoveryVersion;
            MulticastAddress = multicastAddress;
        }

        public DiscoveryVersion DiscoveryVersion { get; private set; }
        public Uri MulticastAddress { get; private set; }
    }

    /// <summary>
    /// What is searched: the contract types, how long and how many answers at most.
    /// </summary>
    public class FindCriteria
    {
        /// <summary>
        /// Unlike the FindCriteria of WCF, this one has no Scopes or ScopeMatchBy, so a Probe built
        /// from it carries only Types.
        /// </summary>
        public FindCriteria()
        {
            ContractTypeNames = new Collection<XmlQualifiedName>();
            Duration = TimeSpan.FromSeconds(20);
            MaxResults = int.MaxValue;
        }

        public Collection<XmlQualifiedName> ContractTypeNames { get; private set; }
        public TimeSpan Duration { get; set; }
        public int MaxResults { get; set; }
    }

    /// <summary>
    /// The endpoints that answered a search.
    /// </summary>
    public class FindResponse
    {
        public FindResponse()
        {
            Endpoints = new Collection<EndpointDiscoveryMetadata>();
        }

        public Collection<EndpointDiscoveryMetadata> Endpoints { get; private set; }
    }

    /// <summary>
    /// One endpoint of a ProbeMatch: its scopes and the addresses it listens at (XAddrs).
    /// </summary>
    public class EndpointDiscoveryMetadata
    {
        public EndpointDiscoveryMetadata()
        {
            Scopes = new Collection<Uri>();
            ListenUris = new Collection<Uri>();
        }

        /// <summary>
        /// Address is an internal string here. WCF exposes it as a public EndpointAddress and also
        /// fills ContractTypeNames and Version, which this class lacks.
        /// </summary>
        internal string Address { get; set; }
        public Collection<Uri> Scopes { get; private set; }
        public Collection<Uri> ListenUris { get; private set; }
    }

    /// <summary>
    /// Searches endpoints with WS-Discovery (ad hoc mode, over UDP).
    /// </summary>
    public sealed class DiscoveryClient
    {
        private readonly UdpDiscoveryEndpoint m_Endpoint;

        public DiscoveryClient(UdpDiscoveryEndpoint discoveryEndpoint)
        {
            m_Endpoint = discoveryEndpoint;
        }

        /// <summary>
        /// Sends a Probe and returns once the duration has elapsed or MaxResults endpoints have
        /// answered.
        /// </summary>
        public FindResponse Find(FindCriteria criteria)
        {
            FindResponse response = new FindResponse();
            string messageId = "urn:uuid:" + Guid.NewGuid();
            IPEndPoint target = new IPEndPoint(Dns.GetHostAddresses(m_Endpoint.MulticastAddress.Host)[0], m_Endpoint.MulticastAddress.Port);

            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
            {
                byte[] probe = CreateProbe(messageId, criteria);
                udp.Send(probe, probe.Length, target);

                DateTime end = DateTime.UtcNow + criteria.Duration;
                for (TimeSpan left = end - DateTime.UtcNow; left > TimeSpan.Zero && response.Endpoints.Count < criteria.MaxResults; left = end - DateTime.UtcNow)
                {
                    udp.Client.ReceiveTimeout = Math.Max(1, (int)left.TotalMilliseconds);
                    IPEndPoint from = null;
                    byte[] datagram;
                    try
                    {
                        datagram = udp.Receive(ref from);
                    }
                    catch (SocketException e)
                    {
                        // An ICMP "port unreachable" (Windows reports it here) does not end the search.
                        if (e.SocketErrorCode == SocketError.ConnectionReset) continue;
                        break;
                    }

                    ReadProbeMatches(datagram, messageId, criteria, response);
                }
            }

            return response;
        }

        /// <summary>
        /// Close does nothing, because each Find disposes its own socket before it returns. In WCF,
        /// Close shuts the client's channel.
        /// </summary>
        public void Close()
        {
        }

        private byte[] CreateProbe(string messageId, FindCriteria criteria)
        {
            XNamespace soap = "http://www.w3.org/2003/05/soap-envelope";
            XNamespace addressing = m_Endpoint.DiscoveryVersion.AddressingNamespace;
            XNamespace discovery = m_Endpoint.DiscoveryVersion.Namespace;

            XElement types = new XElement(discovery + "Types");
            for (int i = 0; i < criteria.ContractTypeNames.Count; i++)
            {
                types.Add(new XAttribute(XNamespace.Xmlns + ("p" + i), criteria.ContractTypeNames[i].Namespace));
            }
            types.Value = string.Join(" ", criteria.ContractTypeNames.Select((t, i) => "p" + i + ":" + t.Name));

            XElement envelope = new XElement(soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", soap),
                new XAttribute(XNamespace.Xmlns + "a", addressing),
                new XAttribute(XNamespace.Xmlns + "d", discovery),
                new XElement(soap + "Header",
                    new XElement(addressing + "Action", new XAttribute(soap + "mustUnderstand", "1"), discovery.NamespaceName + "/Probe"),
                    new XElement(addressing + "MessageID", messageId),
                    new XElement(addressing + "To", new XAttribute(soap + "mustUnderstand", "1"), m_Endpoint.DiscoveryVersion.AdhocAddress)),
                new XElement(soap + "Body",
                    new XElement(discovery + "Probe", criteria.ContractTypeNames.Count > 0 ? types : null)));

            return Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>
        /// Adds the endpoints of a ProbeMatches answering the Probe; other datagrams are ignored.
        /// </summary>
        private void ReadProbeMatches(byte[] datagram, string messageId, FindCriteria criteria, FindResponse response)
        {
            XNamespace addressing = m_Endpoint.DiscoveryVersion.AddressingNamespace;
            XNamespace discovery = m_Endpoint.DiscoveryVersion.Namespace;
            XDocument message;
            try
            {
                message = XDocument.Load(new MemoryStream(datagram));
            }
            catch (XmlException)
            {
                return;
            }

            if ((string)message.Descendants(addressing + "RelatesTo").FirstOrDefault() != messageId)
            {
                return;
            }

            foreach (XElement match in message.Descendants(discovery + "ProbeMatch"))
            {
                EndpointDiscoveryMetadata endpoint = new EndpointDiscoveryMetadata
                {
                    Address = (string)match.Descendants(addressing + "Address").FirstOrDefault()
                };
                foreach (Uri scope in Split(match.Element(discovery + "Scopes")))
                {
                    endpoint.Scopes.Add(scope);
                }
                foreach (Uri listenUri in Split(match.Element(discovery + "XAddrs")))
                {
                    endpoint.ListenUris.Add(listenUri);
                }

                if (response.Endpoints.Count < criteria.MaxResults && !response.Endpoints.Any(e => e.Address == endpoint.Address))
                {
                    response.Endpoints.Add(endpoint);
                }
            }
        }

        private static Uri[] Split(XElement list)
        {
            return list == null
                ? new Uri[0]
                : list.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(s => Uri.TryCreate(s, UriKind.Absolute, out _)).Select(s => new Uri(s)).ToArray();
        }
    }
}
