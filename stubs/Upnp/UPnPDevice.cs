// Stands in for the device objects of the Windows UPnP COM library (UPNPLib): a device read from
// the description document (XML) fetched over HTTP at the location an SSDP answer gives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace UPNPLib
{
    internal class UPnPDevices : IUPnPDevices
    {
        private readonly List<IUPnPDevice> m_Devices;

        public UPnPDevices(IEnumerable<IUPnPDevice> devices)
        {
            m_Devices = devices.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return m_Devices.GetEnumerator();
        }
    }

    internal class UPnPDevice : IUPnPDevice, IUPnPDeviceDocumentAccess
    {
        private readonly string m_DocumentUrl;
        private readonly List<UPnPDevice> m_Children;

        /// <summary>
        /// Builds the device from its &lt;device&gt; element; embedded devices become children.
        /// </summary>
        /// <param name="device">The device element of the description document.</param>
        /// <param name="documentUrl">The URL the description document was read from.</param>
        /// <param name="baseUrl">The URL relative URLs of the document are resolved against.</param>
        /// <param name="isRoot">True for the root device of the document.</param>
        public UPnPDevice(XElement device, string documentUrl, Uri baseUrl, bool isRoot)
        {
            XNamespace ns = device.Name.Namespace;
            Func<string, string> value = name => (string)device.Element(ns + name);

            m_DocumentUrl = documentUrl;
            IsRootDevice = isRoot;
            Type = value("deviceType");
            FriendlyName = value("friendlyName");
            UniqueDeviceName = value("UDN");
            Description = value("modelDescription");
            ManufacturerName = value("manufacturer");
            ManufacturerURL = value("manufacturerURL");
            ModelName = value("modelName");
            ModelNumber = value("modelNumber");
            ModelURL = value("modelURL");
            SerialNumber = value("serialNumber");
            UPC = value("UPC");
            string presentationUrl = value("presentationURL");
            PresentationURL = string.IsNullOrEmpty(presentationUrl) ? presentationUrl : new Uri(baseUrl, presentationUrl).ToString();

            XElement deviceList = device.Element(ns + "deviceList");
            m_Children = deviceList == null
                ? new List<UPnPDevice>()
                : deviceList.Elements(ns + "device").Select(d => new UPnPDevice(d, documentUrl, baseUrl, false)).ToList();
        }

        public string Type { get; private set; }
        public string FriendlyName { get; private set; }
        public string UniqueDeviceName { get; private set; }
        public string Description { get; private set; }
        public bool IsRootDevice { get; private set; }
        public string ManufacturerName { get; private set; }
        public string ManufacturerURL { get; private set; }
        public string ModelName { get; private set; }
        public string ModelNumber { get; private set; }
        public string ModelURL { get; private set; }
        public string PresentationURL { get; private set; }
        public string SerialNumber { get; private set; }
        public string UPC { get; private set; }

        public bool HasChildren
        {
            get { return m_Children.Count > 0; }
        }

        public IUPnPDevices Children
        {
            get { return new UPnPDevices(m_Children); }
        }

        public string GetDocumentURL()
        {
            return m_DocumentUrl;
        }

        /// <summary>
        /// This device and all its embedded devices, the device first.
        /// </summary>
        public IEnumerable<UPnPDevice> SelfAndDescendants()
        {
            return new[] { this }.Concat(m_Children.SelectMany(c => c.SelfAndDescendants()));
        }
    }
}
