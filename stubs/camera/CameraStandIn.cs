// Stands in for an ONVIF IP camera and a UPnP internet gateway device (IGD) on 127.0.0.1: the
// WS-Discovery probe responder, the ONVIF device service, the camera's CGI (settings, still images)
// and the SSDP responder with the gateway's description document, for the discovery and camera jobs
// of the program.
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Net;
using System.Threading;

namespace StandIns.Camera
{
    /// <summary>
    /// One camera and one gateway on 127.0.0.1. Ports and credentials come from the appSettings of
    /// the process (see the keys below); the HTTP port can be changed before Start.
    /// </summary>
    public class CameraStandIn : IDisposable
    {
        private HttpListener m_HttpListener;
        private Thread m_HttpThread;
        private WsDiscoveryResponder m_WsDiscoveryResponder;
        private IgdGateway m_Gateway;
        private OnvifDeviceService m_DeviceService;
        private CameraCgi m_Cgi;

        public CameraStandIn()
        {
            // Same keys as the client side: the port of the address the program searches is the
            // one listened on, on 127.0.0.1.
            WsDiscoveryPort = PortOf(Setting("OnvifDiscoveryAddress", "soap.udp://239.255.255.250:3702"));
            SsdpPort = PortOf("udp://" + Setting("UpnpSsdpAddress", "239.255.255.250:1900"));
            HttpPort = int.Parse(Setting("CameraStandInHttpPort", "8080"));
            Login = Setting("CameraStandInLogin", "admin");
            Password = Setting("CameraStandInPassword", "admin");
            Scopes = Setting("CameraStandInScopes",
                "onvif://www.onvif.org/type/video_encoder onvif://www.onvif.org/type/Network_Video_Transmitter onvif://www.onvif.org/name/Sony onvif://www.onvif.org/location/standin")
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            Manufacturer = "Sony";
            Model = "SNC-STANDIN";
            FirmwareVersion = "1.0.0";
            SerialNumber = "SN0000001";
            HardwareId = "STANDIN-CAM-0001";
            HardwareAddress = "00:0A:0B:0C:0D:0E";
            EndpointUuid = "urn:uuid:5e0d7f40-7c2b-4a8e-9f31-0a0b0c0d0e0f";
            Settings = new ConcurrentDictionary<string, string>();
            Settings["ImageSize1"] = "1280,720";
            Settings["ImageSize2"] = "640,480";
        }

        public int WsDiscoveryPort { get; private set; }
        public int SsdpPort { get; private set; }
        public int HttpPort { get; set; }
        public string Login { get; private set; }
        public string Password { get; private set; }
        public string[] Scopes { get; private set; }
        public string Manufacturer { get; private set; }
        public string Model { get; private set; }
        public string FirmwareVersion { get; private set; }
        public string SerialNumber { get; private set; }
        public string HardwareId { get; private set; }
        public string HardwareAddress { get; private set; }
        public string EndpointUuid { get; private set; }

        /// <summary>
        /// The camera's settings, as camera.cgi sets them (ImageSize1 / ImageSize2: "width,height"
        /// of the still images of channels 1 / 2).
        /// </summary>
        public ConcurrentDictionary<string, string> Settings { get; private set; }

        /// <summary>
        /// The address of the camera's device service.
        /// </summary>
        public string DeviceServiceUrl
        {
            get { return "http://127.0.0.1:" + HttpPort + OnvifDeviceService.PATH; }
        }

        /// <summary>
        /// Starts listening (UDP for WS-Discovery and SSDP, HTTP for the device service, the CGI and
        /// the gateway's documents).
        /// </summary>
        public void Start()
        {
            m_DeviceService = new OnvifDeviceService(this);
            m_Cgi = new CameraCgi(this);
            m_Gateway = new IgdGateway(SsdpPort, HttpPort);

            m_HttpListener = new HttpListener();
            m_HttpListener.Prefixes.Add("http://127.0.0.1:" + HttpPort + "/");
            m_HttpListener.Start();
            m_HttpThread = new Thread(ServeHttp) { IsBackground = true, Name = "Camera stand-in HTTP" };
            m_HttpThread.Start();

            m_WsDiscoveryResponder = new WsDiscoveryResponder(this);
            m_WsDiscoveryResponder.Start();
            m_Gateway.Start();
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void Stop()
        {
            if (m_WsDiscoveryResponder != null) m_WsDiscoveryResponder.Stop();
            if (m_Gateway != null) m_Gateway.Stop();
            if (m_HttpListener != null) m_HttpListener.Close();
            if (m_HttpThread != null) m_HttpThread.Join(2000);
            m_WsDiscoveryResponder = null;
            m_Gateway = null;
            m_HttpListener = null;
            m_HttpThread = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private void ServeHttp()
        {
            HttpListener listener = m_HttpListener;
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (path == OnvifDeviceService.PATH && context.Request.HttpMethod == "POST")
                {
                    m_DeviceService.Handle(context);
                }
                else if (!m_Cgi.Handle(context) && !m_Gateway.Handle(context))
                {
                    context.Response.StatusCode = 404;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Camera stand-in: " + e);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }

        private static string Setting(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        private static int PortOf(string address)
        {
            return new Uri(address).Port;
        }
    }
}
