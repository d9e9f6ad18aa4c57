// Stands in for the ONVIF device management service of a camera (SOAP 1.2 over HTTP):
// GetDeviceInformation, GetNetworkInterfaces, GetWsdlUrl and SystemReboot, with the WS-Security
// UsernameToken of a request checked against the camera's own credentials.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace StandIns.Camera
{
    internal class OnvifDeviceService
    {
        public const string PATH = "/onvif/device_service";

        private static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        private static readonly XNamespace Device = "http://www.onvif.org/ver10/device/wsdl";
        private static readonly XNamespace Schema = "http://www.onvif.org/ver10/schema";
        private static readonly XNamespace Error = "http://www.onvif.org/ver10/error";
        private static readonly XNamespace Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private static readonly XNamespace Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private const string PASSWORD_TYPES = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#";

        private readonly CameraStandIn m_Camera;

        public OnvifDeviceService(CameraStandIn camera)
        {
            m_Camera = camera;
        }

        public void Handle(HttpListenerContext context)
        {
            XDocument request;
            using (Stream body = context.Request.InputStream)
            {
                request = XDocument.Load(body);
            }

            XElement operation = request.Root.Element(Soap + "Body").Elements().First();
            XElement token = request.Descendants(Wsse + "UsernameToken").FirstOrDefault();

            // Device information and WSDL URL may be asked without a token; a token given must be
            // right, and the other operations need one.
            bool anonymousAllowed = operation.Name == Device + "GetDeviceInformation" || operation.Name == Device + "GetWsdlUrl";
            XElement answer;
            if (token == null ? !anonymousAllowed : !IsAuthorized(token))
            {
                answer = Fault("Sender", Error + "NotAuthorized", "Sender not Authorized");
            }
            else if (operation.Name == Device + "GetDeviceInformation")
            {
                answer = new XElement(Device + "GetDeviceInformationResponse",
                    new XElement(Device + "Manufacturer", m_Camera.Manufacturer),
                    new XElement(Device + "Model", m_Camera.Model),
                    new XElement(Device + "FirmwareVersion", m_Camera.FirmwareVersion),
                    new XElement(Device + "SerialNumber", m_Camera.SerialNumber),
                    new XElement(Device + "HardwareId", m_Camera.HardwareId));
            }
            else if (operation.Name == Device + "GetNetworkInterfaces")
            {
                // Only one fixed interface, eth0, is reported, with a name, hardware address and
                // MTU but no IPv4 or IPv6 configuration, which a camera would normally include.
                answer = new XElement(Device + "GetNetworkInterfacesResponse",
                    new XElement(Device + "NetworkInterfaces", new XAttribute("token", "eth0"),
                        new XElement(Schema + "Enabled", "true"),
                        new XElement(Schema + "Info",
                            new XElement(Schema + "Name", "eth0"),
                            new XElement(Schema + "HwAddress", m_Camera.HardwareAddress),
                            new XElement(Schema + "MTU", 1500))));
            }
            else if (operation.Name == Device + "GetWsdlUrl")
            {
                answer = new XElement(Device + "GetWsdlUrlResponse",
                    new XElement(Device + "WsdlUrl", "http://www.onvif.org/ver10/device/wsdl/devicemgmt.wsdl"));
            }
            else if (operation.Name == Device + "SystemReboot")
            {
                // Only the reply is produced; nothing is restarted. A camera reboots after sending
                // this answer.
                answer = new XElement(Device + "SystemRebootResponse", new XElement(Device + "Message", "Rebooting"));
            }
            else
            {
                answer = Fault("Receiver", Error + "ActionNotSupported", "Optional Action Not Implemented");
            }

            XElement envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "env", Soap),
                new XAttribute(XNamespace.Xmlns + "tds", Device),
                new XAttribute(XNamespace.Xmlns + "tt", Schema),
                new XAttribute(XNamespace.Xmlns + "ter", Error),
                new XElement(Soap + "Body", answer));

            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = answer.Name == Soap + "Fault" ? 500 : 200;
            context.Response.ContentType = "application/soap+xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Checks the UsernameToken: the login, and the password sent as text or as a digest
        /// (SHA-1 of nonce, creation time and password; Base64 or hexadecimal).
        /// </summary>
        private bool IsAuthorized(XElement token)
        {
            XElement password = token.Element(Wsse + "Password");
            if ((string)token.Element(Wsse + "Username") != m_Camera.Login || password == null)
            {
                return false;
            }

            string type = (string)password.Attribute("Type") ?? PASSWORD_TYPES + "PasswordText";
            if (type == PASSWORD_TYPES + "PasswordText")
            {
                return password.Value == m_Camera.Password;
            }

            byte[] nonce = Convert.FromBase64String((string)token.Element(Wsse + "Nonce") ?? string.Empty);
            byte[] created = Encoding.UTF8.GetBytes((string)token.Element(Wsu + "Created") ?? string.Empty);
            byte[] secret = Encoding.UTF8.GetBytes(m_Camera.Password);
            byte[] digest;
            using (SHA1 sha1 = SHA1.Create())
            {
                digest = sha1.ComputeHash(nonce.Concat(created).Concat(secret).ToArray());
            }

            if (type == PASSWORD_TYPES + "PasswordDigest")
            {
                return password.Value == Convert.ToBase64String(digest);
            }

            return type == PASSWORD_TYPES + "HexBinary"
                && string.Equals(password.Value, string.Concat(digest.Select(b => b.ToString("X2"))), StringComparison.OrdinalIgnoreCase);
        }

        private static XElement Fault(string code, XName subcode, string reason)
        {
            // The prefixes used in the code values are declared on the fault itself.
            return new XElement(Soap + "Fault",
                new XAttribute(XNamespace.Xmlns + "env", Soap),
                new XAttribute(XNamespace.Xmlns + "ter", Error),
                new XElement(Soap + "Code",
                    new XElement(Soap + "Value", "env:" + code),
                    new XElement(Soap + "Subcode", new XElement(Soap + "Value", "ter:" + subcode.LocalName))),
                new XElement(Soap + "Reason",
                    new XElement(Soap + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), reason)));
        }
    }
}
