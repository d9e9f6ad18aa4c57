// Stands in for the WS-Discovery (April 2005) side of an ONVIF camera: answers a Probe sent to
// 127.0.0.1 with a ProbeMatches naming the camera's types, scopes and device service address.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace StandIns.Camera
{
    internal class WsDiscoveryResponder : UdpResponder
    {
        private static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        private static readonly XNamespace Addressing = "http://schemas.xmlsoap.org/ws/2004/08/addressing";
        private static readonly XNamespace Discovery = "http://schemas.xmlsoap.org/ws/2005/04/discovery";
        private static readonly XNamespace NetworkWsdl = "http://www.onvif.org/ver10/network/wsdl";
        private static readonly XNamespace DeviceWsdl = "http://www.onvif.org/ver10/device/wsdl";

        /// <summary>
        /// The types the camera offers.
        /// </summary>
        private static readonly XName[] Types = { NetworkWsdl + "NetworkVideoTransmitter", DeviceWsdl + "Device" };

        private readonly CameraStandIn m_Camera;
        private int m_MessageNumber;

        public WsDiscoveryResponder(CameraStandIn camera)
            : base(camera.WsDiscoveryPort, "Camera stand-in WS-Discovery")
        {
            m_Camera = camera;
        }

        /// <summary>
        /// The ProbeMatches for a matching Probe; null for any other message.
        /// </summary>
        protected override byte[] Answer(byte[] datagram)
        {
            XDocument request = XDocument.Load(new MemoryStream(datagram));
            XElement probe = request.Descendants(Discovery + "Probe").FirstOrDefault();
            if (probe == null)
            {
                return null;
            }

            // Every type asked must be one of the camera's.
            XElement types = probe.Element(Discovery + "Types");
            if (types != null && !ParseQNames(types).All(t => Types.Contains(t)))
            {
                return null;
            }

            // Every scope asked must be one of the camera's, or a path prefix of one.
            XElement scopes = probe.Element(Discovery + "Scopes");
            // The MatchBy attribute of Scopes is ignored, so every scope is matched either exactly
            // or as a path prefix. WS-Discovery lets the Probe choose the rule, such as strcmp0
            // for exact comparison only.
            if (scopes != null && !scopes.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .All(s => m_Camera.Scopes.Any(c => c == s || c.StartsWith(s.TrimEnd('/') + "/"))))
            {
                return null;
            }

            string messageId = (string)request.Descendants(Addressing + "MessageID").FirstOrDefault();
            XElement answer = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XAttribute(XNamespace.Xmlns + "a", Addressing),
                new XAttribute(XNamespace.Xmlns + "d", Discovery),
                new XAttribute(XNamespace.Xmlns + "dn", NetworkWsdl),
                new XAttribute(XNamespace.Xmlns + "tds", DeviceWsdl),
                new XElement(Soap + "Header",
                    new XElement(Addressing + "MessageID", "urn:uuid:" + Guid.NewGuid()),
                    new XElement(Addressing + "RelatesTo", messageId),
                    new XElement(Addressing + "To", "http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous"),
                    new XElement(Addressing + "Action", "http://schemas.xmlsoap.org/ws/2005/04/discovery/ProbeMatches"),
                    new XElement(Discovery + "AppSequence", new XAttribute("InstanceId", 1), new XAttribute("MessageNumber", Interlocked.Increment(ref m_MessageNumber)))),
                new XElement(Soap + "Body",
                    new XElement(Discovery + "ProbeMatches",
                        new XElement(Discovery + "ProbeMatch",
                            new XElement(Addressing + "EndpointReference", new XElement(Addressing + "Address", m_Camera.EndpointUuid)),
                            new XElement(Discovery + "Types", "dn:NetworkVideoTransmitter tds:Device"),
                            new XElement(Discovery + "Scopes", string.Join(" ", m_Camera.Scopes)),
                            new XElement(Discovery + "XAddrs", m_Camera.DeviceServiceUrl),
                            new XElement(Discovery + "MetadataVersion", 1)))));

            return Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + answer.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>
        /// Reads a list of qualified names, written "prefix:name", "name" or "{namespace}name".
        /// </summary>
        private static XName[] ParseQNames(XElement element)
        {
            return element.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(text =>
            {
                // Braced "{namespace}name" text is accepted here along with prefixed and bare
                // names. WS-Discovery Types hold xs:QName values, which have no such form.
                if (text.StartsWith("{"))
                {
                    return XName.Get(text);
                }

                int colon = text.IndexOf(':');
                XNamespace ns = colon < 0 ? element.GetDefaultNamespace() : element.GetNamespaceOfPrefix(text.Substring(0, colon)) ?? XNamespace.None;
                return ns + text.Substring(colon + 1);
            }).ToArray();
        }
    }
}
