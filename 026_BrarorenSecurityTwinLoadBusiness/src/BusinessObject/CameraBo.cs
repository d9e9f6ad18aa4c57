/*
 * Holds the description of one camera of an installation: its identity, credentials, network
 * endpoint, three stream URLs each paired with a byte streaming type, a snapshot image and image
 * settings. Every property has a public setter, so the constructor only supplies starting values
 * and any caller may change them later.
 */
using log4net;
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    public class CameraBo
    {
        /// <summary>
        /// One logger shared by every CameraBo instance and reachable from subclasses; its name is
        /// a fixed string, not taken from the type.
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject");
        
        public Guid Id { get; set; }
        public Guid InstallationId { get; set; }
        public string Name { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Manufacturer { get; set; }
        public string Reference { get; set; }
        public string Uuid { get; set; }
        public string IpAddress { get; set; }
        public int RemotePort { get; set; }
        public string StillImageUrl { get; set; }
        public byte StillImageStreamingType { get; set; }
        public string HighDefinitionStreamingUrl { get; set; }
        public byte HighDefinitionStreamingType { get; set; }
        public string LowDefinitionStreamingUrl { get; set; }
        public byte LowDefinitionStreamingType { get; set; }
        public byte[] Snapshot { get; set; }
        public string ImageSettings { get; set; }

        /// <summary>
        /// Each argument is stored unchanged with no checks, so null strings, a zero port or a null
        /// snapshot are kept as given; the snapshot array is stored by reference, not copied.
        /// </summary>
        public CameraBo(Guid id, Guid installationId, string name, string login, string password, string manufacturer,
            string reference, string uuid, string ipAddress, int remotePort, string stillImageUrl, byte stillImageStreamingType, 
            string highDefinitionStreamingUrl, byte highDefinitionStreamingType, string lowDefinitionStreamingUrl, byte lowDefinitionStreamingType,
            byte[] snapshot, string imageSettings)
        {
	        Id = id;
	        InstallationId = installationId;
	        Name = name;
	        Login = login;
	        Password = password;
	        Manufacturer = manufacturer;
	        Reference = reference;
	        Uuid = uuid;
	        IpAddress = ipAddress;
	        RemotePort = remotePort;
	        StillImageUrl = stillImageUrl;
	        StillImageStreamingType = stillImageStreamingType;
	        HighDefinitionStreamingUrl = highDefinitionStreamingUrl;
	        HighDefinitionStreamingType = highDefinitionStreamingType;
	        LowDefinitionStreamingUrl = lowDefinitionStreamingUrl;
	        LowDefinitionStreamingType = lowDefinitionStreamingType;
	        Snapshot = snapshot;
	        ImageSettings = imageSettings;
        }
    }
}
