using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif.OnvifDeviceManagementService
{
    /// <summary>
    /// The operations of the Onvif device management service (devicemgmt.wsdl) which are called.
    /// </summary>
    [ServiceContract(Namespace = "http://www.onvif.org/ver10/device/wsdl")]
    [XmlSerializerFormat]
    public interface Device
    {
        [OperationContract(Action = "http://www.onvif.org/ver10/device/wsdl/GetDeviceInformation", ReplyAction = "*")]
        [return: MessageParameter(Name = "Manufacturer")]
        string GetDeviceInformation(out string Model, out string FirmwareVersion, out string SerialNumber, out string HardwareId);

        /// <summary>
        /// Untyped: the reply's repeated NetworkInterfaces elements are read with an XmlSerializer
        /// by the client (Mono's operation formatter does not read an unwrapped array).
        /// </summary>
        [OperationContract(Action = "http://www.onvif.org/ver10/device/wsdl/GetNetworkInterfaces", ReplyAction = "*")]
        Message GetNetworkInterfaces(Message request);

        [OperationContract(Action = "http://www.onvif.org/ver10/device/wsdl/GetWsdlUrl", ReplyAction = "*")]
        [return: MessageParameter(Name = "WsdlUrl")]
        string GetWsdlUrl();

        [OperationContract(Action = "http://www.onvif.org/ver10/device/wsdl/SystemReboot", ReplyAction = "*")]
        [return: MessageParameter(Name = "Message")]
        string SystemReboot();
    }

    /// <summary>
    /// The interfaces come as repeated NetworkInterfaces elements, with no array wrapper.
    /// </summary>
    [XmlRoot("GetNetworkInterfacesResponse", Namespace = "http://www.onvif.org/ver10/device/wsdl")]
    public class GetNetworkInterfacesResponse
    {
        [XmlElement("NetworkInterfaces")]
        public NetworkInterface[] NetworkInterfaces;
    }

    /// <summary>
    /// A network interface of the device (tt:NetworkInterface).
    /// </summary>
    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class NetworkInterface
    {
        public NetworkInterfaceInfo Info { get; set; }
    }

    /// <summary>
    /// The information of a network interface (tt:NetworkInterfaceInfo).
    /// </summary>
    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class NetworkInterfaceInfo
    {
        public string HwAddress { get; set; }
    }

    /// <summary>
    /// The client of the Onvif device management service.
    /// </summary>
    public class DeviceClient : ClientBase<Device>
    {
        public DeviceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public string GetDeviceInformation(out string Model, out string FirmwareVersion, out string SerialNumber, out string HardwareId)
        {
            return base.Channel.GetDeviceInformation(out Model, out FirmwareVersion, out SerialNumber, out HardwareId);
        }

        public NetworkInterface[] GetNetworkInterfaces()
        {
            Message request = Message.CreateMessage(Endpoint.Binding.MessageVersion, "http://www.onvif.org/ver10/device/wsdl/GetNetworkInterfaces",
                XmlReader.Create(new StringReader("<GetNetworkInterfaces xmlns=\"http://www.onvif.org/ver10/device/wsdl\" />")));
            using (Message reply = base.Channel.GetNetworkInterfaces(request))
            {
                if (reply.IsFault)
                {
                    throw new FaultException(MessageFault.CreateFault(reply, int.MaxValue), reply.Headers.Action);
                }

                return ((GetNetworkInterfacesResponse)new XmlSerializer(typeof(GetNetworkInterfacesResponse)).Deserialize(reply.GetReaderAtBodyContents())).NetworkInterfaces
                    ?? new NetworkInterface[0];
            }
        }

        public string GetWsdlUrl()
        {
            return base.Channel.GetWsdlUrl();
        }

        public string SystemReboot()
        {
            return base.Channel.SystemReboot();
        }
    }
}
