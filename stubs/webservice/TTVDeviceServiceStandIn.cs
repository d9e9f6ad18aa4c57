// Stand-in for the remote-management SOAP web service (the TTVDeviceServiceHost service of 031's
// proxy): SOAP 1.1 document/literal over HTTP on this machine, doing its operations on its own
// store of alarm systems, an XML file (memory zones per serial number, access codes, clock, mode).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace TTVDeviceService.StandIn
{
    /// <summary>
    /// The service: an HttpListener answering the SOAP envelopes the proxy sends.
    /// </summary>
    public class TTVDeviceServiceStandIn : IDisposable
    {
        public const string DEFAULT_PREFIX = "http://127.0.0.1:8731/";

        /// <summary>The universal address FF FF FF as the communicator sends it: the alarm system of the session.</summary>
        private const int UNIVERSAL_ADDRESS = 255255255;

        /// <summary>All (65535) and AllPlug (65533): every zone of the device outside / inside the plug's memory space
        /// (its user parameters, production, factory settings and options, after-sales, video parameters, main firmware),
        /// one after the other.</summary>
        private const int ZONE_ALL = 65535;
        private const int ZONE_ALL_PLUG = 65533;
        private static readonly int[] PLUG_ZONES = { 29, 30, 39, 40, 41, 43, 44 };

        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Service = "http://tempuri.org/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private readonly HttpListener m_Listener = new HttpListener();
        private readonly string m_StorePath;
        private readonly int m_PendingPolls;
        private readonly object m_Sync = new object();
        private readonly Dictionary<string, string> m_Sessions = new Dictionary<string, string>();
        private readonly Dictionary<string, Operation> m_Operations = new Dictionary<string, Operation>();
        private Thread m_Thread;

        /// <param name="prefix">HttpListener prefix, e.g. http://127.0.0.1:8731/.</param>
        /// <param name="storePath">Store file, created with one alarm system on first use.</param>
        /// <param name="pendingPolls">GetPendingRequest answers Pending this many times before the outcome.</param>
        public TTVDeviceServiceStandIn(string prefix, string storePath, int pendingPolls)
        {
            m_Listener.Prefixes.Add(prefix);
            m_StorePath = storePath;
            m_PendingPolls = pendingPolls;
        }

        public void Start()
        {
            lock (m_Sync)
            {
                LoadStore().Save(m_StorePath);
            }
            m_Listener.Start();
            m_Thread = new Thread(Listen) { IsBackground = true, Name = "TTVDeviceService stand-in" };
            m_Thread.Start();
        }

        public void Dispose()
        {
            if (m_Listener.IsListening)
            {
                m_Listener.Stop();
            }
            m_Listener.Close();
        }

        #region Store

        /// <summary>
        /// The store as an XML document; a missing file gives the default store.
        /// </summary>
        private XDocument LoadStore()
        {
            if (File.Exists(m_StorePath))
            {
                return XDocument.Load(m_StorePath);
            }

            // The address number of a device is its 3-byte Inova address, three decimal digits a
            // byte: 12 AB 34 gives 18171052.
            const int address = 18171052;
            var system = new XElement("AlarmSystem",
                new XAttribute("SerialNumber", "TTV12AB34"),
                new XAttribute("Address", address.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("InstallerPinCode", "1234"),
                new XAttribute("MasterPinCode", "0000"),
                new XAttribute("MonitoringPinCode", "5678"),
                new XAttribute("Connected", "true"),
                new XAttribute("DateOffset", "0"),
                new XAttribute("Mode", "100"),
                new XAttribute("Anomaly", "000000"),
                new XAttribute("LastCommand", ""),
                new XAttribute("CommandCount", "0"));
            system.Add(DefaultZone(4, address, 128, 0x0103, 0x10, 4, 0x30, 4));  // UserParameters
            system.Add(DefaultZone(5, address, 64, 0x0107));                      // AfterSalesService
            system.Add(DefaultZone(16, address, 1020, 0x0106));                   // EventLog
            byte[] accessCodes = DefaultArea(17, 512, 0x0105);                    // AccessCodes: master, installer, monitoring, video
            Encoding.ASCII.GetBytes("000000123411567822444444").CopyTo(accessCodes, 16);
            system.Add(Zone(17, address, accessCodes));
            system.Add(DefaultZone(26, address, 640, 0x0101));                    // Status
            byte[] learning = DefaultArea(33, 6000, 0x0100, 984, 0x12, 985, 0xAB, 986, 0x34);   // Learning: alarm system InovaId
            Fill(learning, 987, 1391, 0xFF);                                      // no device learned
            system.Add(Zone(33, address, learning));
            system.Add(DefaultZone(35, address, 64, 0x0102, 0x10, 1, 0x11, 3, 0x12, 5));         // FactoryOptions
            system.Add(DefaultZone(32, address, 64, 0x0001, 0x10, 0x12, 0x11, 0xAB, 0x12, 0x34)); // Production: InovaId
            system.Add(DefaultZone(42, address, 512, 0x0104));                    // AutomaticOnOff
            system.Add(DefaultZone(18, address, 64, 0x0109));                     // parameters protections
            system.Add(DefaultZone(34, address, 1020, 0x0108));                   // EventLogDebug
            system.Add(DefaultZone(48, address, 420, 0x0000));                    // Stack
            byte[] handBadge = DefaultArea(49, 9018, 0x0000);                     // HandBadge: index, 1000 slots of 9 bytes
            Fill(handBadge, 18, handBadge.Length, 0xFF);                          // every slot empty
            system.Add(Zone(49, address, handBadge));
            return new XDocument(new XComment(" TTVDeviceService stand-in store (see stubs/webservice/README.md) "),
                                 new XElement("TTVStore", system));
        }

        /// <summary>
        /// A memory area as the program decodes it: 16-byte header (type, size, descriptor), then
        /// the content, with the given (offset, value) pairs set.
        /// </summary>
        private static XElement DefaultZone(int type, int address, int size, int descriptor, params int[] values)
        {
            return Zone(type, address, DefaultArea(type, size, descriptor, values));
        }

        private static byte[] DefaultArea(int type, int size, int descriptor, params int[] values)
        {
            var area = new byte[size];
            area[0x01] = (byte)type;
            area[0x02] = (byte)(size >> 16);
            area[0x03] = (byte)(size >> 8);
            area[0x04] = (byte)size;
            area[0x08] = 0x01;
            area[0x09] = 0x01;
            area[0x0A] = 0x01;
            area[0x0B] = (byte)(descriptor >> 8);
            area[0x0C] = (byte)descriptor;
            for (int i = 0; i + 1 < values.Length; i += 2)
            {
                area[values[i]] = (byte)values[i + 1];
            }
            return area;
        }

        private static void Fill(byte[] area, int from, int to, byte value)
        {
            for (int i = from; i < to; i++)
            {
                area[i] = value;
            }
        }

        private static XElement Zone(int type, int address, byte[] data)
        {
            return new XElement("Zone",
                new XAttribute("Type", type.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("Address", address.ToString(CultureInfo.InvariantCulture)),
                BitConverter.ToString(data).Replace("-", string.Empty));
        }

        private static XElement FindZone(XElement system, int type, int address)
        {
            return system.Elements("Zone").FirstOrDefault(z => (int)z.Attribute("Type") == type && (int)z.Attribute("Address") == address);
        }

        private static byte[] ZoneData(XElement zone)
        {
            string hex = zone.Value.Trim();
            var data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return data;
        }

        private static XElement FindSystem(XDocument store, string serialNumber)
        {
            return store.Root.Elements("AlarmSystem").FirstOrDefault(s => (string)s.Attribute("SerialNumber") == serialNumber);
        }

        #endregion

        #region HTTP / SOAP

        private void Listen()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_Listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    Answer(context);
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine("TTVDeviceService stand-in: " + exception);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            XElement response;
            int status = 200;
            try
            {
                XDocument request;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    request = XDocument.Parse(reader.ReadToEnd());
                }
                XElement call = request.Root.Element(Soap + "Body").Elements().First();
                XElement result;
                lock (m_Sync)
                {
                    result = Dispatch(call.Name.LocalName, call);
                }
                response = new XElement(Service + call.Name.LocalName + "Response", result);
            }
            catch (SoapFault fault)
            {
                status = 500;
                response = new XElement(Soap + "Fault",
                    new XElement("faultcode", new XAttribute(XNamespace.Xmlns + "a", Service.NamespaceName), "a:" + fault.Code),
                    new XElement("faultstring", fault.Message));
            }

            var envelope = new XDocument(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", Soap.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "i", Xsi.NamespaceName),
                new XElement(Soap + "Body", response)));
            byte[] body = Encoding.UTF8.GetBytes(envelope.Declaration + envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.OutputStream.Close();
        }

        private XElement Dispatch(string operation, XElement call)
        {
            XDocument store = LoadStore();
            switch (operation)
            {
                case "Authenticate":
                    return Authenticate(store, call.Elements().FirstOrDefault(e => e.Name.LocalName == "credential"));

                case "Disconnect":
                    SessionSystem(store, call);
                    m_Sessions.Remove(Parameter(call, "sessionId"));
                    return null;

                case "Ping":
                    SessionSystem(store, call);
                    return null;

                case "GetInfos":
                {
                    XElement system = SessionSystem(store, call);
                    DateTime date = DateTime.Now.AddSeconds((double)system.Attribute("DateOffset"));
                    return Result("GetInfos",
                        new XElement(Service + "TtvDateTime",
                            new XElement(Service + "StdDateTime", XmlConvert.ToString(date, XmlDateTimeSerializationMode.Unspecified))));
                }

                case "SetDate":
                {
                    XElement system = SessionSystem(store, call);
                    DateTime date = XmlConvert.ToDateTime(RequiredParameter(call, "date"), XmlDateTimeSerializationMode.Local);
                    system.SetAttributeValue("DateOffset", (date - DateTime.Now).TotalSeconds.ToString("R", CultureInfo.InvariantCulture));
                    store.Save(m_StorePath);
                    return null;
                }

                case "GetBlock":
                case "SetBlock":
                    return Block(store, call, operation == "SetBlock");

                case "GetPendingRequest":
                    return PendingRequest(store, call);

                case "SendCommand":
                    return SendCommand(store, call);

                default:
                    throw new SoapFault("NOT_IMPLEMENTED", "Unknown operation " + operation + ".");
            }
        }

        private static XElement Result(string operation, params object[] content)
        {
            return new XElement(Service + operation + "Result", content);
        }

        private static string Parameter(XElement call, string name)
        {
            XElement element = call.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            if (element == null || (bool?)element.Attribute(Xsi + "nil") == true)
            {
                return null;
            }
            return element.Value;
        }

        private static string RequiredParameter(XElement call, string name)
        {
            string value = Parameter(call, name);
            if (value == null)
            {
                throw new SoapFault("BAD_PARAMETER", "The parameter '" + name + "' is missing.");
            }
            return value;
        }

        private static int IntParameter(XElement call, string name)
        {
            int value;
            if (!int.TryParse(RequiredParameter(call, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                throw new SoapFault("BAD_PARAMETER", "The parameter '" + name + "' is not a number.");
            }
            return value;
        }

        #endregion

        #region Operations

        private XElement Authenticate(XDocument store, XElement credential)
        {
            string pinCode = credential == null ? null : Parameter(credential, "PinCode");
            string serialNumber = credential == null ? null : Parameter(credential, "SerialNumber");
            if (string.IsNullOrEmpty(pinCode) || string.IsNullOrEmpty(serialNumber))
            {
                throw new SoapFault("BAD_PARAMETER", "The credential is incomplete.");
            }

            XElement system = FindSystem(store, serialNumber);
            if (system == null)
            {
                throw new SoapFault("TT_NOT_FOUND", "No alarm system has the serial number " + serialNumber + ".");
            }
            if (!(bool)system.Attribute("Connected"))
            {
                throw new SoapFault("TT_DISCONNECTED", "The alarm system is not connected to the service.");
            }
            if (m_Sessions.ContainsValue(serialNumber))
            {
                throw new SoapFault("SESSION_ALREADY_OPENED", "A session is already open on the alarm system.");
            }

            string userType;
            if (pinCode == (string)system.Attribute("InstallerPinCode"))
            {
                userType = "Installer";
            }
            else if (pinCode == (string)system.Attribute("MonitoringPinCode"))
            {
                userType = "MonitoringOperator";
            }
            else if (pinCode == (string)system.Attribute("MasterPinCode"))
            {
                userType = "Master";
            }
            else
            {
                throw new SoapFault("BAD_PIN_CODE", "The access code is wrong.");
            }

            string sessionId = Guid.NewGuid().ToString("N");
            m_Sessions[sessionId] = serialNumber;
            return Result("Authenticate", new XElement(Service + "SessionId", sessionId), new XElement(Service + "UserType", userType));
        }

        /// <summary>
        /// The alarm system of the session named by the call.
        /// </summary>
        private XElement SessionSystem(XDocument store, XElement call)
        {
            string sessionId = Parameter(call, "sessionId");
            string serialNumber;
            if (sessionId == null || !m_Sessions.TryGetValue(sessionId, out serialNumber))
            {
                throw new SoapFault("INVALID_SESSION_ID", "The session is unknown.");
            }

            XElement system = FindSystem(store, serialNumber);
            if (system == null || !(bool)system.Attribute("Connected"))
            {
                m_Sessions.Remove(sessionId);
                throw new SoapFault("TT_DISCONNECTED", "The alarm system is not connected to the service.");
            }
            return system;
        }

        /// <summary>
        /// GetBlock and SetBlock start an operation whose outcome GetPendingRequest gives. A write
        /// is stored at once.
        /// </summary>
        private XElement Block(XDocument store, XElement call, bool isWrite)
        {
            XElement system = SessionSystem(store, call);
            var operation = new Operation
            {
                SessionId = Parameter(call, "sessionId"),
                ZoneType = IntParameter(call, "zoneType"),
                Address = SystemAddress(system, IntParameter(call, "address")),
                IsWrite = isWrite,
                PollsLeft = m_PendingPolls
            };

            if (isWrite)
            {
                byte[] data;
                try
                {
                    data = Convert.FromBase64String(RequiredParameter(call, "data"));
                }
                catch (FormatException)
                {
                    throw new SoapFault("BAD_PARAMETER", "The data is not base 64.");
                }
                if (data.Length == 0)
                {
                    throw new SoapFault("BAD_PARAMETER", "The data is empty.");
                }
                XElement zone = FindZone(system, operation.ZoneType, operation.Address);
                if (zone != null)
                {
                    zone.Remove();
                }
                system.Add(Zone(operation.ZoneType, operation.Address, data));
                store.Save(m_StorePath);
            }

            string operationId = Guid.NewGuid().ToString("N");
            m_Operations[operationId] = operation;
            return Result(isWrite ? "SetBlock" : "GetBlock", operationId);
        }

        private XElement PendingRequest(XDocument store, XElement call)
        {
            XElement system = SessionSystem(store, call);
            string operationId = Parameter(call, "operationId");
            Operation operation;
            if (operationId == null || !m_Operations.TryGetValue(operationId, out operation) || operation.SessionId != Parameter(call, "sessionId"))
            {
                throw new SoapFault("TRANSACTION_NOT_FOUND", "The operation is unknown.");
            }

            if (operation.PollsLeft > 0)
            {
                operation.PollsLeft--;
                return Result("GetPendingRequest", new XElement(Service + "Status", "Pending"), new XElement(Service + "Data", new XAttribute(Xsi + "nil", true)));
            }

            m_Operations.Remove(operationId);
            if (operation.IsWrite)
            {
                return Result("GetPendingRequest", new XElement(Service + "Status", "Success"), new XElement(Service + "Data", new XAttribute(Xsi + "nil", true)));
            }

            XElement[] zones = operation.ZoneType == ZONE_ALL || operation.ZoneType == ZONE_ALL_PLUG
                ? system.Elements("Zone").Where(z => (int)z.Attribute("Address") == operation.Address
                    && PLUG_ZONES.Contains((int)z.Attribute("Type")) == (operation.ZoneType == ZONE_ALL_PLUG)).ToArray()
                : new[] { FindZone(system, operation.ZoneType, operation.Address) }.Where(z => z != null).ToArray();
            if (zones.Length == 0)
            {
                return Result("GetPendingRequest", new XElement(Service + "Status", "Failed"), new XElement(Service + "Data", new XAttribute(Xsi + "nil", true)));
            }
            return Result("GetPendingRequest", new XElement(Service + "Status", "Success"), new XElement(Service + "Data", Convert.ToBase64String(zones.SelectMany(ZoneData).ToArray())));
        }

        /// <summary>
        /// The address a block operation works at: the universal address is the alarm system's own.
        /// </summary>
        private static int SystemAddress(XElement system, int address)
        {
            return address == UNIVERSAL_ADDRESS ? (int?)system.Attribute("Address") ?? address : address;
        }

        /// <summary>
        /// Runs the command on the alarm system and answers its mode, anomalies and command state.
        /// </summary>
        private XElement SendCommand(XDocument store, XElement call)
        {
            XElement system = SessionSystem(store, call);
            string command;
            try
            {
                command = Encoding.ASCII.GetString(Convert.FromBase64String(RequiredParameter(call, "command")));
            }
            catch (FormatException)
            {
                throw new SoapFault("BAD_PARAMETER", "The command is not base 64.");
            }
            if (command.Length == 0)
            {
                throw new SoapFault("COMMAND_FAILED", "The command is empty.");
            }

            string mode = ModeAfterCommand(command);
            if (mode != null)
            {
                system.SetAttributeValue("Mode", mode);
            }
            system.SetAttributeValue("LastCommand", command);
            system.SetAttributeValue("CommandCount", ((int)system.Attribute("CommandCount") + 1).ToString(CultureInfo.InvariantCulture));
            store.Save(m_StorePath);

            return Result("SendCommand",
                new XElement(Service + "string", (string)system.Attribute("Mode")),
                new XElement(Service + "string", (string)system.Attribute("Anomaly")),
                new XElement(Service + "string", "CMD_OK"));
        }

        /// <summary>
        /// The mode the alarm system takes on the system commands (see 007 SystemCommandService);
        /// null when the command leaves it.
        /// </summary>
        private static string ModeAfterCommand(string command)
        {
            switch (command)
            {
                case "#21##": return "900";
                case "#23##": return "9FF";
                case "#2##": return "000";
                case "#3##": return "100";
                case "#25##": return "7FF";
                case "#27##": return "8FF";
                case "#33##": return "6FF";
                default: return null;
            }
        }

        #endregion

        private class Operation
        {
            public string SessionId;
            public int ZoneType;
            public int Address;
            public bool IsWrite;
            public int PollsLeft;
        }

        private class SoapFault : Exception
        {
            public SoapFault(string code, string message) : base(message)
            {
                Code = code;
            }

            public string Code { get; private set; }
        }
    }
}
