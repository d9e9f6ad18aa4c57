// Stands in for a UPnP internet gateway device (IGD v1) on 127.0.0.1: an SSDP responder answering
// M-SEARCH, its description document (WANDevice / WANConnectionDevice / WANIPConnection) and its
// presentation page over HTTP.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace StandIns.Camera
{
    internal class IgdGateway : UdpResponder
    {
        public const string DESCRIPTION_PATH = "/igd/description.xml";

        private const string ROOT_TYPE = "urn:schemas-upnp-org:device:InternetGatewayDevice:1";
        private const string WAN_DEVICE_TYPE = "urn:schemas-upnp-org:device:WANDevice:1";
        private const string WAN_CONNECTION_DEVICE_TYPE = "urn:schemas-upnp-org:device:WANConnectionDevice:1";
        private const string WAN_IP_CONNECTION_TYPE = "urn:schemas-upnp-org:service:WANIPConnection:1";
        private const string ROOT_UDN = "uuid:3f1c2a10-5b6d-4e7f-8a9b-000000000001";
        private const string WAN_DEVICE_UDN = "uuid:3f1c2a10-5b6d-4e7f-8a9b-000000000002";
        private const string WAN_CONNECTION_DEVICE_UDN = "uuid:3f1c2a10-5b6d-4e7f-8a9b-000000000003";

        private static readonly XNamespace Device = "urn:schemas-upnp-org:device-1-0";

        private readonly int m_HttpPort;

        public IgdGateway(int ssdpPort, int httpPort)
            : base(ssdpPort, "Gateway stand-in SSDP")
        {
            m_HttpPort = httpPort;
        }

        private string BaseUrl
        {
            get { return "http://127.0.0.1:" + m_HttpPort; }
        }

        /// <summary>
        /// Serves the description document and the presentation page; false for any other path.
        /// </summary>
        public bool Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string body;
            if (path == DESCRIPTION_PATH)
            {
                context.Response.ContentType = "text/xml; charset=\"utf-8\"";
                body = "<?xml version=\"1.0\"?>" + Description().ToString(SaveOptions.DisableFormatting);
            }
            else if (path == "/")
            {
                context.Response.ContentType = "text/html; charset=utf-8";
                body = "<html><body>Gateway stand-in</body></html>";
            }
            else
            {
                // The SCPDURL, controlURL and eventSubURL listed in the description end up here
                // and get no answer from this class. A real gateway serves its service description
                // at those URLs and takes SOAP control requests there.
                return false;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            return true;
        }

        /// <summary>
        /// The SSDP answer to an M-SEARCH for one of the gateway's targets; null for anything else.
        /// </summary>
        protected override byte[] Answer(byte[] datagram)
        {
            string request = Encoding.ASCII.GetString(datagram);
            string searchTarget = request.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Where(l => l.StartsWith("ST:", StringComparison.OrdinalIgnoreCase))
                .Select(l => l.Substring(3).Trim()).FirstOrDefault();
            if (!request.StartsWith("M-SEARCH", StringComparison.OrdinalIgnoreCase) || !Targets().Contains(searchTarget))
            {
                return null;
            }

            // A search for ssdp:all gets a single answer whose ST echoes ssdp:all and whose USN is
            // the root UDN followed by "::ssdp:all". A UPnP device instead sends one answer for
            // each of its devices and service types, and each of those answers carries its own ST.
            string usn = searchTarget.StartsWith("uuid:") ? searchTarget : ROOT_UDN + "::" + searchTarget;
            return Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nCACHE-CONTROL: max-age=1800\r\nEXT:\r\nLOCATION: " + BaseUrl + DESCRIPTION_PATH
                + "\r\nSERVER: StandIn/1.0 UPnP/1.0 Gateway/1.0\r\nST: " + searchTarget + "\r\nUSN: " + usn + "\r\n\r\n");
        }

        /// <summary>
        /// The search targets the gateway answers.
        /// </summary>
        private static string[] Targets()
        {
            return new[]
            {
                "ssdp:all", "upnp:rootdevice", ROOT_TYPE, WAN_DEVICE_TYPE, WAN_CONNECTION_DEVICE_TYPE, WAN_IP_CONNECTION_TYPE,
                ROOT_UDN, WAN_DEVICE_UDN, WAN_CONNECTION_DEVICE_UDN
            };
        }

        private XElement Description()
        {
            return new XElement(Device + "root",
                new XElement(Device + "specVersion", new XElement(Device + "major", 1), new XElement(Device + "minor", 0)),
                new XElement(Device + "device",
                    new XElement(Device + "deviceType", ROOT_TYPE),
                    new XElement(Device + "friendlyName", "Gateway stand-in"),
                    new XElement(Device + "manufacturer", "StandIn"),
                    new XElement(Device + "manufacturerURL", BaseUrl + "/"),
                    new XElement(Device + "modelDescription", "Internet gateway stand-in"),
                    new XElement(Device + "modelName", "IGD stand-in"),
                    new XElement(Device + "modelNumber", "1"),
                    new XElement(Device + "serialNumber", "GW0000001"),
                    new XElement(Device + "UDN", ROOT_UDN),
                    new XElement(Device + "deviceList",
                        new XElement(Device + "device",
                            new XElement(Device + "deviceType", WAN_DEVICE_TYPE),
                            new XElement(Device + "friendlyName", "WANDevice"),
                            new XElement(Device + "UDN", WAN_DEVICE_UDN),
                            new XElement(Device + "deviceList",
                                new XElement(Device + "device",
                                    new XElement(Device + "deviceType", WAN_CONNECTION_DEVICE_TYPE),
                                    new XElement(Device + "friendlyName", "WANConnectionDevice"),
                                    new XElement(Device + "UDN", WAN_CONNECTION_DEVICE_UDN),
                                    new XElement(Device + "serviceList",
                                        new XElement(Device + "service",
                                            new XElement(Device + "serviceType", WAN_IP_CONNECTION_TYPE),
                                            new XElement(Device + "serviceId", "urn:upnp-org:serviceId:WANIPConn1"),
                                            new XElement(Device + "SCPDURL", "/igd/WANIPConnection.xml"),
                                            new XElement(Device + "controlURL", "/igd/control/WANIPConn1"),
                                            new XElement(Device + "eventSubURL", "/igd/event/WANIPConn1"))))))),
                    new XElement(Device + "presentationURL", BaseUrl + "/")));
        }
    }
}
