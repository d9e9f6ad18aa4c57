using System;

namespace Braroren.Security.TwinLoad.Communication.Generic.Discoverer
{
    /// <summary>
    /// Represents a discovered device.
    /// </summary>
    public class DiscoveredDevice
    {
        /// <summary>
        /// Returns the uuid of the discovered device.
        /// </summary>
        public String Uuid { get; private set; }

        /// <summary>
        /// Returns the contact address of the discovered device.
        /// </summary>
        public String ContactAddress { get; private set; }

        /// <summary>
        /// Returns the contact port of the discovered device.
        /// </summary>
        public int ContactPort { get; private set; }

        /// <summary>
        /// Returns the name of the discovered device.
        /// </summary>
        public String Name { get; private set; }

        /// <summary>
        /// Returns the Manufacturer of the discovered device.
        /// </summary>
        public String Manufacturer { get; private set; }

        /// <summary>
        /// Returns the reference of the discovered device.
        /// </summary>
        public String Reference { get; private set; }

        /// <summary>
        /// Returns the serial number of the discovered device.
        /// </summary>
        public String SerialNumber { get; private set; }

        /// <summary>
        /// Returns the defice discovered type.
        /// </summary>
        public DiscovererType DiscoveredType { get; private set; }

        /// <summary>
        /// Returns the Control Url.
        /// </summary>
        public String ControlUrl { get; private set; }

        /// <summary>
        /// Returns the profile.
        /// </summary>
        public Byte Profile { get; private set; }

        /// <summary>
        /// Initialize a new instance of <see cref="DiscoveredDevice"/> in according with the specified.
        /// </summary>
        /// <param name="uuid">Uuid of the device.</param>
        /// <param name="contactAddress">Contacat address of the device.</param>
        /// <param name="contactPort">Contact port of the device.</param>
        /// <param name="name">Name of the device.</param>
        /// <param name="serialNumber">Serial number of the device.</param>
        /// <param name="manufacturer">Manufacturer of the device.</param>
        /// <param name="reference">reference of the device.</param>
        /// <param name="discoveredType">The type of dicovery.</param>
        /// <param name="controlUrl">The control Url of the device.</param>
        /// <param name="profile">The profile of the device.</param>
        public DiscoveredDevice(String uuid, String contactAddress, int contactPort, String name,
            String manufacturer, String reference, String serialNumber, DiscovererType discoveredType,
            String controlUrl, Byte profile)
        {
            // Values are stored as given with no checks, so any of the strings may be null.
            Uuid = uuid;
            ContactAddress = contactAddress;
            ContactPort = contactPort;
            Name = name;
            Manufacturer = manufacturer;
            Reference = reference;
            SerialNumber = serialNumber;
            DiscoveredType = discoveredType;
            ControlUrl = controlUrl;
            // The shorter constructor passes 0 here, so 0 means no profile was given.
            Profile = profile;
        }

        /// <summary>
        /// Initialize a new instance of <see cref="DiscoveredDevice"/> in according with the specified.
        /// </summary>
        /// <param name="uuid">Uuid of the device.</param>
        /// <param name="contactAddress">Contacat address of the device.</param>
        /// <param name="contactPort">Contact port of the device.</param>
        /// <param name="serialNumber">Serial number of the device.</param>
        /// <param name="manufacturer">Manufacturer of the device.</param>
        /// <param name="reference">reference of the device.</param>
        /// <param name="discoveredType">The type of dicovery.</param>
        public DiscoveredDevice(String uuid, String contactAddress, int contactPort, String manufacturer,
            String reference, String serialNumber, DiscovererType discoveredType)
            : this (uuid, contactAddress, contactPort, String.Empty, manufacturer, reference, serialNumber,
            discoveredType, String.Empty, 0)
        {
        }
    }
}
