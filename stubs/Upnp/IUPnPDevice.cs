// Stands in for the interfaces of the Windows UPnP COM library (UPNPLib) that the program uses.
using System.Collections;

namespace UPNPLib
{
    /// <summary>
    /// A collection of UPnP devices.
    /// </summary>
    public interface IUPnPDevices : IEnumerable
    {
    }

    /// <summary>
    /// A UPnP device, as read from its description document.
    /// </summary>
    public interface IUPnPDevice
    {
        string Type { get; }
        string FriendlyName { get; }
        string UniqueDeviceName { get; }
        string Description { get; }
        bool HasChildren { get; }
        bool IsRootDevice { get; }
        IUPnPDevices Children { get; }
        string ManufacturerName { get; }
        string ManufacturerURL { get; }
        string ModelName { get; }
        string ModelNumber { get; }
        string ModelURL { get; }
        string PresentationURL { get; }
        string SerialNumber { get; }
        string UPC { get; }
    }

    /// <summary>
    /// Gives the URL of the description document of a device.
    /// </summary>
    public interface IUPnPDeviceDocumentAccess
    {
        string GetDocumentURL();
    }
}
