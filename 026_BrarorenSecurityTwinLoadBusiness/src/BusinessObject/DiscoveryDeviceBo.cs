/*
 * Describes one device found by discovery: its Uuid, contact address and port, descriptive fields,
 * the DiscoveryType, a control URL and an optional UpnpIgdProfile. All values are set by the
 * constructor. The only later change is ReplaceUuidBySerialNumber.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    public class DiscoveryDeviceBo
    {
        public string Uuid { get; private set; }
        public string ContactAddress { get; private set; }
        public int ContactPort { get; private set; }
        public string Name { get; private set; }
        public string Manufacturer { get; private set; }
        public string Reference { get; private set; }
        public string SerialNumber { get; private set; }
        public DiscoveryType DiscoveryType { get; private set; }
        public string ControlUrl { get; private set; }
        public UpnpIgdProfile? Profile { get; private set; }

        public DiscoveryDeviceBo(string uuid, string contactAddress, int contactPort, string name, string manufacturer, string reference, string serialNumber, 
            DiscoveryType discoveryType, string controlUrl, UpnpIgdProfile? profile)
        {
	        Uuid = uuid;
	        ContactAddress = contactAddress;
	        ContactPort = contactPort;
	        Name = name;
	        Manufacturer = manufacturer;
	        Reference = reference;
	        SerialNumber = serialNumber;
	        DiscoveryType = discoveryType;
	        ControlUrl = controlUrl;
	        Profile = profile;
        }

        /// <summary>
        /// Afterwards Uuid equals SerialNumber, even when SerialNumber is null or empty, and the
        /// previous Uuid is not kept.
        /// </summary>
        public void ReplaceUuidBySerialNumber()
        {
	        Uuid = SerialNumber;
        }

        /// <summary>
        /// ControlUrl is not part of the text, and a missing Profile prints as "null".
        /// </summary>
        public override string ToString()
        {
	        return "[ {Uuid : " + Uuid + "}, {ContactAddress : " + ContactAddress 
		        + "}, {ContactPort : " + ContactPort + "}, {Name : " + Name 
		        + "}, {Manufacturer : " + Manufacturer + "}, {Reference : " + Reference 
		        + "}, {SerialNumber : " + SerialNumber + "}, {DiscoveryType : " + DiscoveryType 
		        + "}, {Profile : " + (Profile.HasValue ? Profile.ToString() : "null") + "} ]";
        }
    }
}
