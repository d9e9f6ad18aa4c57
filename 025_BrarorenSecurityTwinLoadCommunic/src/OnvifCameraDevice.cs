namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif
{
    /// <summary>
    /// Represents an Onvif Camera Device.
    /// </summary>
    public class OnvifCameraDevice
    {
        /// <summary>
        /// Gets/sets a value which represents the UUID of the Onvif Camera Device.
        /// </summary>
        public string Uuid { get; private set; }

        /// <summary>
        /// Gets/sets a value which represents the IP address of the Onvif Camera Device.
        /// </summary>
        public string IpAddress { get; private set; }

        /// <summary>
        /// Gets/sets a value which represents the Port of the Onvif Camera Device.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Gets / sets a value which represents the name of the Onvif Camera Device manufacturer.
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        /// Gets/sets a value which represents the reference of the Onvif Camera Device.
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// Gets/sets a value which represents the serial number of the Onvif Camera Device.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Instanciates an Onvif Camera Device.
        /// </summary>
        /// <param name="uuid">The UUID of the Onvif Camera Device.</param>
        /// <param name="ipAddress">The IP Address of the camera.</param>
        /// <param name="port">The Port of the camera.</param>
        /// <param name="manufacturer">The Onvif Camera Device manufacturer.</param>
        /// <param name="reference">The Onvif Camera Device reference.</param>
        /// <param name="serialNumber">The Onvif Camera Device serial number.</param>
        public OnvifCameraDevice(string uuid, string ipAddress, int port, string manufacturer, string reference, string serialNumber)
        {
            // Uuid, IpAddress and Port can be set only here and stay fixed for the life of the
            // object, while the manufacturer, reference and serial number stay writable.
            this.Uuid = uuid;
            this.IpAddress = ipAddress;
            this.Port = port;
            // No value is checked, so null strings and any port number, including zero or negative
            // ones, are stored as given.
            this.Manufacturer = manufacturer;
            this.Reference = reference;
            this.SerialNumber = serialNumber;
        }
    }
}
