/*
 * Contract for catalog lookups that return a product by coded reference, or a camera by reference
 * plus a manufacturer key, through the shared device service interface.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract
{
    public interface IDeviceCatalogService : IDeviceService
    {
        ProductXmlBo GetProduct(int codedReference);
        CameraXmlBo GetCameraByManufacturer(string manufacturer, string reference);
        /// <summary>
        /// Same camera lookup, but keyed on the manufacturer's display name instead.
        /// </summary>
        CameraXmlBo GetCameraByManufacturerDisplayName(string manufacturerDisplayName, string reference);
    }
}
