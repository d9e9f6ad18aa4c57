// Stands in for UPnPDeviceFinder of the Windows UPnP COM library (UPNPLib): an SSDP M-SEARCH over
// UDP, then the description document of each device that answers, fetched over HTTP.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace UPNPLib
{
    /// <summary>
    /// Finds UPnP devices by type.
    /// </summary>
    public class UPnPDeviceFinder
    {
        /// <summary>
        /// The SSDP multicast address, unless the appSetting UpnpSsdpAddress gives another (host:port).
        /// </summary>
        private const string DEFAULT_SSDP_ADDRESS = "239.255.255.250:1900";

        /// <summary>
        /// How long answers to a search are awaited.
        /// </summary>
        private const int SEARCH_SECONDS = 3;

        /// <summary>
        /// Searches synchronously the devices (root or embedded) of the given type.
        /// </summary>
        /// <param name="bstrTypeURI">The device type, e.g. urn:schemas-upnp-org:device:InternetGatewayDevice:1.</param>
        /// <param name="dwFlags">Unused (0).</param>
        /// <returns>The devices found, none if nothing answers.</returns>
        public IUPnPDevices FindByType(string bstrTypeURI, int dwFlags)
        {
            string address = ConfigurationManager.AppSettings["UpnpSsdpAddress"] ?? DEFAULT_SSDP_ADDRESS;
            string[] hostAndPort = address.Split(':');
            IPEndPoint target = new IPEndPoint(IPAddress.Parse(hostAndPort[0]), int.Parse(hostAndPort[1]));

            List<string> locations = new List<string>();
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
            {
                byte[] request = Encoding.ASCII.GetBytes("M-SEARCH * HTTP/1.1\r\nHOST: " + address + "\r\nMAN: \"ssdp:discover\"\r\nMX: "
                    + (SEARCH_SECONDS - 1) + "\r\nST: " + bstrTypeURI + "\r\n\r\n");
                udp.Send(request, request.Length, target);

                DateTime end = DateTime.UtcNow.AddSeconds(SEARCH_SECONDS);
                for (TimeSpan left = end - DateTime.UtcNow; left > TimeSpan.Zero; left = end - DateTime.UtcNow)
                {
                    udp.Client.ReceiveTimeout = Math.Max(1, (int)left.TotalMilliseconds);
                    IPEndPoint from = null;
                    byte[] answer;
                    try
                    {
                        answer = udp.Receive(ref from);
                    }
                    catch (SocketException e)
                    {
                        // An ICMP "port unreachable" (Windows reports it here) does not end the search.
                        if (e.SocketErrorCode == SocketError.ConnectionReset) continue;
                        break;
                    }

                    string location = GetHeader(Encoding.ASCII.GetString(answer), "LOCATION");
                    if (!string.IsNullOrEmpty(location) && !locations.Contains(location))
                    {
                        locations.Add(location);
                    }
                }
            }

            List<IUPnPDevice> devices = new List<IUPnPDevice>();
            foreach (string location in locations)
            {
                UPnPDevice root = ReadDescription(location);
                if (root == null) continue;

                foreach (UPnPDevice device in root.SelfAndDescendants().Where(d => d.Type == bstrTypeURI))
                {
                    if (!devices.Any(d => d.UniqueDeviceName == device.UniqueDeviceName))
                    {
                        devices.Add(device);
                    }
                }
            }

            return new UPnPDevices(devices);
        }

        /// <summary>
        /// Returns the value of a header of an SSDP answer, null if it has none.
        /// </summary>
        private static string GetHeader(string answer, string name)
        {
            foreach (string line in answer.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = line.IndexOf(':');
                if (colon > 0 && string.Equals(line.Substring(0, colon).Trim(), name, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(colon + 1).Trim();
                }
            }

            return null;
        }

        /// <summary>
        /// Reads the description document at the location; null if it cannot be read.
        /// </summary>
        private static UPnPDevice ReadDescription(string location)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(location);
                request.Timeout = 5000;
                using (WebResponse response = request.GetResponse())
                using (XmlReader reader = XmlReader.Create(response.GetResponseStream(), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                {
                    XElement root = XDocument.Load(reader).Root;
                    XNamespace ns = root.Name.Namespace;
                    string urlBase = (string)root.Element(ns + "URLBase");
                    Uri baseUrl = new Uri(string.IsNullOrEmpty(urlBase) ? location : urlBase);
                    XElement device = root.Element(ns + "device");
                    return device == null ? null : new UPnPDevice(device, location, baseUrl, true);
                }
            }
            catch (Exception)
            {
                // A device whose description cannot be read is not found.
                return null;
            }
        }
    }
}
