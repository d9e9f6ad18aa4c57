/// <summary>
/// Types of UPnP Devices which are known
/// </summary>
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    /// <summary>
    /// Device and service type strings used in UPnP discovery; matching is by exact string, so
    /// version suffixes such as ":1" must stay as written.
    /// </summary>
    public class UpnpType
    {
        //D√©vice UPnP vide
        public const string NO_DEVICE = "";
        /// <summary> 
        /// UPnP root device type 
        /// </summary>
        public const string ROOT_DEVICE = "upnp:rootdevice";
        /// <summary> 
        /// Enabled UPnP device
        /// </summary>
        public const string BASIC_DEVICE = "urn:schemas-upnp-org:device:Basic:1";
        /// <summary> 
        /// Braroren Plug device type 
        /// </summary>
        public const string BRAROREN_PLUG_DEVICE = "urn:schemas-braroren-org:device:Plug:1";
        /// <summary> 
        /// IGD Enabled UPnP device 
        /// </summary>
        public const string IGD1_ENABLED_DEVICE = "urn:schemas-upnp-org:device:InternetGatewayDevice:1";
        /// <summary>
        /// Version 2 of the gateway type is a separate string, so matching either gateway version
        /// needs both constants.
        /// </summary>
        public const string IGD2_ENABLED_DEVICE = "urn:schemas-upnp-org:device:InternetGatewayDevice:2";
        /// <summary>
        /// IGD WAN Connection device URI 
        /// </summary>
        public const string WAN_CONNECTION_DEVICE = "urn:schemas-upnp-org:device:WANConnectionDevice:1";
        /// <summary>
        /// IGD WAN Connection IP service URI 
        /// </summary>
        public const string WAN_CONNECTION_IP_SERVICE = "urn:schemas-upnp-org:service:WANIPConnection:1";
        /// <summary>
        /// IGD WAN Connection PPP service URI 
        /// </summary>
        public const string WAN_CONNECTION_PPP_SERVICE = "urn:schemas-upnp-org:service:WANPPPConnection:1";
    }
}
