namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesImpl
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Serialization;

    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
    using log4net;

    /// <summary>
    /// Implementation of the IDeviceCatalogService interface: reads the device catalog
    /// (DeviceCatalog.xml) and the cameras catalog (CamerasCatalog.xml) beside this assembly.
    /// </summary>
    public class DeviceCatalogService : IDeviceCatalogService
    {
        /// <summary>
        /// The file name of the device catalog.
        /// </summary>
        public const string DEVICE_CATALOG_FILENAME = "DeviceCatalog.xml";

        /// <summary>
        /// The file name of the cameras catalog.
        /// </summary>
        public const string CAMERAS_CATALOG_FILENAME = "CamerasCatalog.xml";

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.DeviceServices.DeviceServicesImpl");

        /// <summary>
        /// Guards the loading of the catalogs.
        /// </summary>
        private readonly object m_Lock = new object();

        /// <summary>
        /// The device catalog, read on first use.
        /// </summary>
        private DeviceCatalogXmlBo m_DeviceCatalog;

        /// <summary>
        /// The cameras catalog, read on first use.
        /// </summary>
        private CamerasCatalogXmlBo m_CamerasCatalog;

        /// <summary>
        ///   <see langword="true" /> if the object is already disposed.
        /// </summary>
        private bool m_Disposed;

        /// <summary>
        /// Gets the product of the specified coded reference.
        /// </summary>
        /// <param name="codedReference">The coded reference of the product.</param>
        /// <returns>The product, or null if the catalog holds none with this reference.</returns>
        public ProductXmlBo GetProduct(int codedReference)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetProduct called.");
            }

            DeviceCatalogXmlBo catalog = this.GetDeviceCatalog();

            return catalog.Items == null ? null : catalog.Items.FirstOrDefault(p => p.RefCode == codedReference);
        }

        /// <summary>
        /// Gets the camera of the specified manufacturer and reference.
        /// </summary>
        /// <param name="manufacturer">The manufacturer of the camera.</param>
        /// <param name="reference">The reference of the camera.</param>
        /// <returns>The camera, or null if the catalog holds none.</returns>
        public CameraXmlBo GetCameraByManufacturer(string manufacturer, string reference)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetCameraByManufacturer called.");
            }

            CamerasCatalogXmlBo catalog = this.GetCamerasCatalog();

            return catalog.Items == null ? null : catalog.Items.FirstOrDefault(c => c.Manufacturer == manufacturer && c.Reference == reference);
        }

        /// <summary>
        /// Gets the camera of the specified manufacturer display name and reference.
        /// </summary>
        /// <param name="manufacturerDisplayName">The display name of the manufacturer of the camera.</param>
        /// <param name="reference">The reference of the camera.</param>
        /// <returns>The camera, or null if the catalog holds none.</returns>
        public CameraXmlBo GetCameraByManufacturerDisplayName(string manufacturerDisplayName, string reference)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetCameraByManufacturerDisplayName called.");
            }

            CamerasCatalogXmlBo catalog = this.GetCamerasCatalog();

            return catalog.Items == null ? null : catalog.Items.FirstOrDefault(c => c.ManufacturerDisplayName == manufacturerDisplayName && c.Reference == reference);
        }

        /// <summary>
        /// Gets the path of a catalog file: beside this assembly.
        /// </summary>
        /// <param name="fileName">The file name of the catalog.</param>
        /// <returns>The path of the catalog file.</returns>
        internal static string GetCatalogPath(string fileName)
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty, fileName);
        }

        /// <summary>
        /// Reads a catalog file.
        /// </summary>
        /// <typeparam name="T">The type of the catalog.</typeparam>
        /// <param name="fileName">The file name of the catalog.</param>
        /// <returns>The catalog.</returns>
        internal static T ReadCatalog<T>(string fileName)
        {
            string path = GetCatalogPath(fileName);

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("DeviceCatalogService - ReadCatalog reads " + path);
            }

            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Gets the device catalog, read on the first call.
        /// </summary>
        /// <returns>The device catalog.</returns>
        private DeviceCatalogXmlBo GetDeviceCatalog()
        {
            lock (m_Lock)
            {
                if (m_DeviceCatalog == null)
                {
                    m_DeviceCatalog = ReadCatalog<DeviceCatalogXmlBo>(DEVICE_CATALOG_FILENAME);
                }

                return m_DeviceCatalog;
            }
        }

        /// <summary>
        /// Gets the cameras catalog, read on the first call.
        /// </summary>
        /// <returns>The cameras catalog.</returns>
        private CamerasCatalogXmlBo GetCamerasCatalog()
        {
            lock (m_Lock)
            {
                if (m_CamerasCatalog == null)
                {
                    m_CamerasCatalog = ReadCatalog<CamerasCatalogXmlBo>(CAMERAS_CATALOG_FILENAME);
                }

                return m_CamerasCatalog;
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="DeviceCatalogService" /> is reclaimed by garbage collection.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the ressources.
        /// </summary>
        /// <param name="disposing"><See langword="true" /> if the object must be disposed.</param>
        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                m_DeviceCatalog = null;
                m_CamerasCatalog = null;
            }

            m_Disposed = true;
        }
    }
}
