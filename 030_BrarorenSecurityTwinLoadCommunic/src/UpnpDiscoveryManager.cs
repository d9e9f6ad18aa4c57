/*
 * Finds UPnP devices through the native UPnP device finder and turns each match into a UpnpDevice
 * tree that carries its services. LaunchesUpnpDeviceDiscovery searches by type and loads each kept
 * device's description document from its URL. ConvertNativeUPnPDeviceToGenericUpnpDevice then
 * walks the native child devices recursively, reading every device's services out of that one
 * document. When service types are requested, ExploreUpnpDeviceForChildren flattens the converted
 * tree, and a device is kept only if a selected node in that tree offers one of them. The finder
 * is created in the constructor and released by Dispose, so discovery must not run after Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Braroren.Security.TwinLoad.Communication.Concrete.Upnp;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Upnp
{
    public class UpnpDiscoveryManager : IDisposable
    {
        /// <summary>
        /// Port given to a device when its description document URL could not be built, so no port
        /// can be read from it.
        /// </summary>
        private const int DEFAULT_DEVICE_PRESENTATION_PORT = 80;
        /// <summary>
        /// Static, so all instances write to the same named logger.
        /// </summary>
        protected static readonly log4net.ILog m_Logger =
            log4net.LogManager.GetLogger("Security.TwinLoad.Communication.Concrete.Upnp");

        /// <summary>
        /// Created once per instance and used by every discovery call; set to null by Dispose.
        /// </summary>
        private UPNPLib.UPnPDeviceFinder m_UPnPFinder;
        private bool m_Disposed;

        public UpnpDiscoveryManager()
        {
            // A failure here is logged and rethrown, so no instance exists without a finder.
            try
            {
                m_UPnPFinder = new UPNPLib.UPnPDeviceFinder();
            }
            catch (Exception ex)
            {
                string exceptionMessage = GetType().Name + " - Constructor UpnpDiscoveryManager unable to instantiate UPnPDeviceFinderClass, UPnP.dll might be missing: " + ex.Message;
                m_Logger.Error(exceptionMessage, ex);
                throw;
            }
        }

        public IList<UpnpDevice> LaunchesUpnpDeviceDiscovery(string upnpType, string upnpSecondaryDeviceType, IList<string> services)
        {
            // The IsInfoEnabled check skips building the message string when info logging is off.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - LaunchesUpnpDeviceDiscovery called.");

            // Convert the UPnPDevice to generic UpnpDevice
            IList<UpnpDevice> devices = new List<UpnpDevice>();
            // The result is filtered again by exact type below, so only devices whose Type equals
            // upnpType or the secondary type are converted.
            UPNPLib.IUPnPDevices discoveredDevices = m_UPnPFinder.FindByType(upnpType, 0);
            foreach (UPNPLib.IUPnPDevice nativeDevice in discoveredDevices)
            {
                // If a UPnP subdevice type is present, the 2 devices type must be checked
                bool subDeviceTypeCheck = !string.IsNullOrEmpty(upnpSecondaryDeviceType) && nativeDevice.Type.Equals(upnpSecondaryDeviceType);
                if (nativeDevice.Type.Equals(upnpType) | subDeviceTypeCheck) // "|" intended and NOT the bitwise operator
                {
                    // Retrive device native description document
                    Uri nativeDeviceDescriptionDocumentUrl = null;
                    XDocument nativeDeviceDescriptionDocument = null;
                    // A failure anywhere in this block is only logged, and the device is still
                    // converted. If the URL was built but loading failed, the document stays null
                    // and the device gets no services. If the URL itself failed, the port also
                    // falls back to the default.
                    try
                    {
                        nativeDeviceDescriptionDocumentUrl = new Uri(((UPNPLib.IUPnPDeviceDocumentAccess)nativeDevice).GetDocumentURL());
                        // DTDs are ignored instead of processed, and whitespace nodes are dropped
                        // while the document is read.
                        XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, IgnoreWhitespace = true };
                        using (XmlReader reader = XmlReader.Create(nativeDeviceDescriptionDocumentUrl.ToString(), readerSettings))
                        {
                            nativeDeviceDescriptionDocument = XDocument.Load(reader);
                        }
                    }
                    catch (Exception ex)
                    {
                        string exceptionMessage = string.Concat(GetType().Name, " - Method LaunchesUpnpDeviceDiscovery - Loading the UPnP device description document ( ", nativeDeviceDescriptionDocumentUrl, " ) for name ", nativeDevice.FriendlyName, " threw an exception: ", ex.Message);
                        m_Logger.Error(exceptionMessage);
                    }

                    UpnpDevice device = ConvertNativeUPnPDeviceToGenericUpnpDevice(nativeDevice, nativeDeviceDescriptionDocumentUrl, nativeDeviceDescriptionDocument);

                    // With no requested services, every device of a matching type is returned.
                    // Otherwise a device is returned only if some node chosen by
                    // ExploreUpnpDeviceForChildren offers a requested service type.
                    if (services != null && services.Count > 0)
                    {                        
                        // Explore the device for services and underdevices with other services
                        IList<UpnpDevice> subDevices = ExploreUpnpDeviceForChildren(device, upnpSecondaryDeviceType);
                        foreach (UpnpDevice subDevice in subDevices)
                        {
                            // Look for researched services in the current device subdevices
                            bool deviceHasResearchedService = subDevice.Services.Any(s => services.Contains(s.ServiceType));
                            if (deviceHasResearchedService)
                            {
                                // The break adds each device at most once, even when several of
                                // its subdevices match.
                                devices.Add(device);
                                break;
                            }
                        }
                    }
                    else
                    {
                        devices.Add(device);
                    }
                }
            }

            // The count is formatted with the invariant culture, so the log text does not depend
            // on the machine's locale.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - LaunchesUpnpDeviceDiscovery returns " + devices.Count.ToString(System.Globalization.CultureInfo.InvariantCulture) + " UpnpDevice.");
            return devices;
        }

        private IList<UpnpService> ExploreNativeUPnPDeviceDescriptionDocumentForServices(string deviceType, XDocument nativeDeviceDescriptionDocument)
        {
            IList<UpnpService> services = new List<UpnpService>();

            // A null type or a document that failed to load yields an empty list, not null.
            if (deviceType != null && nativeDeviceDescriptionDocument != null)
            {
                try
                {
                    // Element names are built in the root's namespace. Without it, the lookups
                    // would find nothing in a namespaced document.
                    XNamespace ns = nativeDeviceDescriptionDocument.Root != null ? nativeDeviceDescriptionDocument.Root.Name.Namespace : XNamespace.None;
                    // Takes the first deviceType element anywhere in the document whose text
                    // equals the type. That element's parent is then treated as the device
                    // element.
                    XElement xdeviceType = nativeDeviceDescriptionDocument.Descendants(ns + "deviceType").FirstOrDefault(a => a.Value == deviceType);
                    if (xdeviceType != null && xdeviceType.Parent != null)
                    {
                        // Only the serviceList directly under that device element is read, so
                        // services of nested devices are not collected here.
                        XElement xserviceList = xdeviceType.Parent.Element(ns + "serviceList");

                        if (xserviceList != null)
                        {
                            foreach (var item in xserviceList.Descendants(ns + "service"))
                            {
                                XElement serviceType = item.Descendants(ns + "serviceType").FirstOrDefault();
                                XElement serviceId = item.Descendants(ns + "serviceId").FirstOrDefault();
                                XElement controlUrl = item.Descendants(ns + "controlURL").FirstOrDefault();
                                XElement eventSubUrl = item.Descendants(ns + "eventSubURL").FirstOrDefault();
                                XElement scdpUrl = item.Descendants(ns + "SCPDURL").FirstOrDefault();
                                
                                // Any missing element becomes an empty string, so UpnpService
                                // never receives null.
                                string submittedServiceId = serviceId == null ? string.Empty : serviceId.Value;
                                string submittedServiceType = serviceType == null ? string.Empty : serviceType.Value;
                                string submittedControlUrl = controlUrl == null ? string.Empty : controlUrl.Value;
                                string submittedEventSubUrl = eventSubUrl == null ? string.Empty : eventSubUrl.Value;
                                string submittedScdpUrl = scdpUrl == null ? string.Empty : scdpUrl.Value;

                                UpnpService service = new UpnpService(submittedServiceId, submittedServiceType, submittedControlUrl, submittedEventSubUrl, submittedScdpUrl);
                                services.Add(service);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Nothing is rethrown, so the caller receives the services added before the
                    // failure.
                    string exceptionMessage = GetType().Name + " - Method ExploreNativeUPnPDeviceDescriptionDocumentForServices - Reading the services threw an exception: " + ex.Message;
                    m_Logger.Error(exceptionMessage);
                }
            }

            return services;
        }

        /// <summary>
        /// Allows to explore a device for its children.
        /// </summary>
        /// <param name="upnpDevice">UPnP device to explore</param>
        /// <param name="researchedChildType">UPnP device type researched.</param>
        /// <returns>Expecting, or all sub devices.</returns>
        private IList<UpnpDevice> ExploreUpnpDeviceForChildren(UpnpDevice upnpDevice, string researchedChildType)
        {
            // Returns the selected nodes in post-order, with children before their parent. For
            // example, a root of type A with one child of type B and a requested type of B returns
            // just the child. With an empty requested type, it returns the child followed by the
            // root.
            IList<UpnpDevice> subDevices = new List<UpnpDevice>();

            // Explore children
            if (upnpDevice.Children.Count > 0)
            {
                // The list from the recursion replaces the empty list, and the current device may
                // still be appended to it below.
                subDevices = upnpDevice.Children.SelectMany(child => ExploreUpnpDeviceForChildren(child, researchedChildType)).ToList();
            }

            if (string.IsNullOrEmpty(researchedChildType) || upnpDevice.Type.Equals(researchedChildType))
            {
                subDevices.Add(upnpDevice);
            }

            return subDevices;
        }

        // Convert the UPnPDevice to generic UpnpDevice
        private UpnpDevice ConvertNativeUPnPDeviceToGenericUpnpDevice(UPNPLib.IUPnPDevice nativeDevice, Uri nativeDeviceDescriptionDocumentUrl, XDocument nativeDeviceDescriptionDocument)
        {
            // A null native device gives null, and the recursive loop below skips such children.
            UpnpDevice device = null;
            if (nativeDevice != null)
            {
                IList<UpnpDevice> deviceChildren = new List<UpnpDevice>();

                // Explore device children
                if (nativeDevice.HasChildren)
                {
                    foreach (UPNPLib.IUPnPDevice child in nativeDevice.Children)
                    {
                        // Children share the parent's document URL and document, so their services
                        // are looked up by type in that same document.
                        UpnpDevice convertedChild = ConvertNativeUPnPDeviceToGenericUpnpDevice(child, nativeDeviceDescriptionDocumentUrl, nativeDeviceDescriptionDocument);
                        if (convertedChild != null)
                        {
                            deviceChildren.Add(convertedChild);
                        }
                    }
                }

                // Explore native description document for services
                IList<UpnpService> deviceServices = ExploreNativeUPnPDeviceDescriptionDocumentForServices(nativeDevice.Type, nativeDeviceDescriptionDocument);

                // create generic device
                device = new UpnpDevice(
                    nativeDevice.UniqueDeviceName,
                    nativeDevice.Description,
                    nativeDevice.FriendlyName,
                    nativeDevice.HasChildren,
                    nativeDevice.IsRootDevice,
                    nativeDevice.ManufacturerName,
                    nativeDevice.ManufacturerURL,
                    nativeDevice.ModelName,
                    nativeDevice.ModelNumber,
                    nativeDevice.ModelURL,
                    nativeDevice.PresentationURL,
                    nativeDevice.SerialNumber,
                    nativeDevice.Type,
                    nativeDevice.UPC,
                    deviceServices,
                    deviceChildren,
                    nativeDeviceDescriptionDocumentUrl != null ? nativeDeviceDescriptionDocumentUrl.Port : DEFAULT_DEVICE_PRESENTATION_PORT
                    );
            }
            // The port comes from the description URL. A URL with port 49152 gives 49152, and with
            // no URL the port is 80.
            return device;
        }

        #region IDisposable Membres

        public void Dispose()
        {
            // Releases the finder reference; m_Disposed makes further calls do nothing.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        private void Dispose(bool disposing)
        {
            // Only the first call with disposing true drops the finder reference.
            if (!m_Disposed)
            {
                if (disposing)
                {
                    m_UPnPFinder = null;
                }

            }
            // Set in both paths, so even a call with disposing false marks the instance as
            // disposed.
            m_Disposed = true;
        }

        #endregion
    }
}
