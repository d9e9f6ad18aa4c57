/*
 * Holds one camera's settings for a plug: device index, name, credentials, maker and reference,
 * UUID, network address and port. It also holds three streaming URL and type pairs and a serial
 * number. Only the network address is required at construction; every other property is stored as
 * passed and can be changed later. Instances compare by value across all properties, and the hash
 * code is built from the same set.
 */
using System;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug
{
    public class PlugCamera
    {
        /// <summary>
        /// Static log4net logger shared by all instances. In this class it is used only to record
        /// the null ipAddress error before throwing.
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        /// <summary>
        /// Settable only from inside the class, so after construction the index can be changed only
        /// by creating a new camera.
        /// </summary>
        public int DeviceIndex { get; private set; }

        public int DeviceNumber
        {
            // Computed on each read, not stored: a DeviceIndex of 0 gives DeviceNumber 1, and an
            // index of 3 gives 4.
            get { return DeviceIndex + 1; }
        }

        public string Name { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string Manufacturer { get; set; }

        public string Reference { get; set; }

        /// <summary>
        /// Format 36 caractères (hexadécimal ASCII) – 32 caractères + 4 "-" : 8-4-4-4-12 caractères
        /// </summary>
        public string Uuid { get; set; }

        /// <summary>
        /// The only argument the constructor refuses when null. Equals and GetHashCode call methods
        /// on it directly.
        /// </summary>
        public PlugNetworkAddress IpAddress { get; set; }

        public int RemotePort { get; set; }

        public string StillImageUrl { get; set; }

        /// <summary>
        /// Byte code paired with StillImageUrl. The short constructor leaves it at 0.
        /// </summary>
        public byte StillImageStreamingType { get; set; }

        /// <summary>
        /// Set to string.Empty by the short constructor, together with the low definition URL and
        /// the serial number.
        /// </summary>
        public string HighDefinitionStreamingUrl { get; set; }

        public byte HighDefinitionStreamingType { get; set; }

        public string LowDefinitionStreamingUrl { get; set; }

        public byte LowDefinitionStreamingType { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Chains to the full constructor with all three streaming types set to 0. Both streaming
        /// URLs and SerialNumber are set to string.Empty.
        /// </summary>
        public PlugCamera(int deviceIndex, string name, string login, string password, string manufacturer, string reference, string uuid, PlugNetworkAddress ipAddress, int remotePort, string stillImageUrl)
            : this(deviceIndex, name, login, password, manufacturer, reference, uuid, ipAddress, remotePort, stillImageUrl, 0, string.Empty, 0, string.Empty, 0, string.Empty)
        {
        }

        /// <summary>
        /// Logs and throws ArgumentNullException for a null ipAddress. Any other argument,
        /// including null strings and negative ports or indexes, is accepted unchanged.
        /// </summary>
        public PlugCamera(int deviceIndex, string name, string login, string password, string manufacturer, string reference, string uuid, PlugNetworkAddress ipAddress, int remotePort, string stillImageUrl, byte stillImageStreamingType, string highDefinitionStreamingUrl, byte highDefinitionStreamingType, string lowDefinitionStreamingUrl, byte lowDefinitionStreamingType, string serialNumber)
        {
            if (ipAddress == null)
            {
                // Error management
                string errorMessage = GetType().Name + " - " + "Constructor PlugCamera - The parameter 'ipAddress' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("ipAddress", "The parameter 'ipAddress' is null");
            }

            // Assignments start only after the null check, so a rejected call never returns an
            // object.
            DeviceIndex = deviceIndex;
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
            SerialNumber = serialNumber;
        }

        /// <summary>
        /// A non-PlugCamera argument, and null, both become null through 'as'. The typed overload
        /// then returns false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            PlugCamera camera = obj as PlugCamera;
            return Equals(camera);
        }

        /// <summary>
        /// Each property is compared in turn. Strings use static string.Equals, which is ordinal
        /// and treats two nulls as equal. Numbers and bytes are compared by value, and IpAddress
        /// uses its own Equals. The first mismatch falls through to the final false.
        /// </summary>
        public bool Equals(PlugCamera camera)
        {
            if (camera == null)
            {
                return false;
            }

            if (DeviceIndex.Equals(camera.DeviceIndex))
            {
                // DeviceNumber is derived from DeviceIndex, so once the indexes match this test
                // also passes.
                if (DeviceNumber.Equals(camera.DeviceNumber))
                {
                    if (string.Equals(Name, camera.Name))
                    {
                        if (string.Equals(Login, camera.Login))
                        {
                            if (string.Equals(Password, camera.Password))
                            {
                                if (string.Equals(Manufacturer, camera.Manufacturer))
                                {
                                    if (string.Equals(Reference, camera.Reference))
                                    {
                                        if (string.Equals(Uuid, camera.Uuid))
                                        {
                                            // Calls Equals on this camera's address, which the
                                            // constructor set to a non-null value.
                                            if (IpAddress.Equals(camera.IpAddress))
                                            {
                                                if (RemotePort.Equals(camera.RemotePort))
                                                {
                                                    if (string.Equals(StillImageUrl, camera.StillImageUrl))
                                                    {
                                                        if (StillImageStreamingType.Equals(camera.StillImageStreamingType))
                                                        {
                                                            if (string.Equals(HighDefinitionStreamingUrl, camera.HighDefinitionStreamingUrl))
                                                            {
                                                                if (HighDefinitionStreamingType.Equals(camera.HighDefinitionStreamingType))
                                                                {
                                                                    if (string.Equals(LowDefinitionStreamingUrl, camera.LowDefinitionStreamingUrl))
                                                                    {
                                                                        if (LowDefinitionStreamingType.Equals(camera.LowDefinitionStreamingType))
                                                                        {
                                                                            if (SerialNumber.Equals(camera.SerialNumber))
                                                                            {
                                                                                return true;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same properties that Equals compares. Unchecked lets the multiplication wrap
        /// instead of throwing in a checked build. Only the index is multiplied by 397; every later
        /// hash is XORed in.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = DeviceIndex.GetHashCode();
                // Example: DeviceIndex 2 gives 2, times 397 is 794, and XOR with DeviceNumber 3
                // gives 793.
                result = (result * 397) ^ DeviceNumber.GetHashCode();
                result = result ^ Name.GetHashCode();
                result = result ^ Login.GetHashCode();
                result = result ^ Password.GetHashCode();
                result = result ^ Manufacturer.GetHashCode();
                result = result ^ Reference.GetHashCode();
                result = result ^ Uuid.GetHashCode();
                result = result ^ IpAddress.GetHashCode();
                result = result ^ RemotePort.GetHashCode();
                result = result ^ StillImageUrl.GetHashCode();
                result = result ^ StillImageStreamingType.GetHashCode();
                result = result ^ HighDefinitionStreamingUrl.GetHashCode();
                result = result ^ HighDefinitionStreamingType.GetHashCode();
                result = result ^ LowDefinitionStreamingUrl.GetHashCode();
                result = result ^ LowDefinitionStreamingType.GetHashCode();
                result = result ^ SerialNumber.GetHashCode();

                return result;
            }
        }
    }
}
