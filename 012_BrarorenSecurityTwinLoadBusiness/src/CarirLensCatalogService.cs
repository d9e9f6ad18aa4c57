namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesImpl
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
    using log4net;

    /// <summary>
    /// Implementation of the ICarirLensCatalogService interface: reads the Carir lenses catalog
    /// (CarirLensesCatalog.xml) beside this assembly.
    /// </summary>
    public class CarirLensCatalogService : ICarirLensCatalogService
    {
        /// <summary>
        /// The file name of the Carir lenses catalog.
        /// </summary>
        public const string CARIR_LENSES_CATALOG_FILENAME = "CarirLensesCatalog.xml";

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.DeviceServices.DeviceServicesImpl");

        /// <summary>
        /// Guards the loading of the catalog.
        /// </summary>
        private readonly object m_Lock = new object();

        /// <summary>
        /// The Carir lenses catalog, read on first use.
        /// </summary>
        private CarirLensesCatalogXmlBo m_Catalog;

        /// <summary>
        ///   <see langword="true" /> if the object is already disposed.
        /// </summary>
        private bool m_Disposed;

        /// <summary>
        /// Gets the workable bundles of the specified lens.
        /// </summary>
        /// <param name="lensId">The identifier of a lens.</param>
        /// <returns>The bundles of the lens; empty if the catalog holds no such lens.</returns>
        /// <exception cref="CarirLensCatalogServiceException">The catalog can not be read.</exception>
        public IList<CarirLensesCatalogLensBundleXmlBo> GetCarirLensBundles(byte lensId)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetCarirLensBundles called.");
            }

            CarirLensesCatalogLensXmlBo lens = null;
            CarirLensesCatalogXmlBo catalog = this.GetCatalog();
            if (catalog.Items != null)
            {
                lens = catalog.Items.FirstOrDefault(l => l.Id == lensId);
            }

            if (lens == null || lens.Items == null)
            {
                return new List<CarirLensesCatalogLensBundleXmlBo>();
            }

            return lens.Items.ToList();
        }

        /// <summary>
        /// Gets the Carir lenses catalog, read on the first call.
        /// </summary>
        /// <returns>The Carir lenses catalog.</returns>
        private CarirLensesCatalogXmlBo GetCatalog()
        {
            lock (m_Lock)
            {
                if (m_Catalog == null)
                {
                    try
                    {
                        m_Catalog = DeviceCatalogService.ReadCatalog<CarirLensesCatalogXmlBo>(CARIR_LENSES_CATALOG_FILENAME);
                    }
                    catch (IOException ioe)
                    {
                        string errorMessage = GetType().Name + " - Method GetCatalog - The catalog file " + CARIR_LENSES_CATALOG_FILENAME + " can not be read.";
                        m_Logger.Error(errorMessage);
                        throw new CarirLensCatalogServiceException(errorMessage, ioe);
                    }
                    catch (UnauthorizedAccessException uae)
                    {
                        string errorMessage = GetType().Name + " - Method GetCatalog - The access to the catalog file " + CARIR_LENSES_CATALOG_FILENAME + " is denied.";
                        m_Logger.Error(errorMessage);
                        throw new CarirLensCatalogServiceException(errorMessage, uae);
                    }
                    catch (InvalidOperationException ioe)
                    {
                        string errorMessage = GetType().Name + " - Method GetCatalog - The catalog file " + CARIR_LENSES_CATALOG_FILENAME + " is not valid.";
                        m_Logger.Error(errorMessage);
                        throw new CarirLensCatalogServiceException(errorMessage, ioe);
                    }
                }

                return m_Catalog;
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="CarirLensCatalogService" /> is reclaimed by garbage collection.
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
                m_Catalog = null;
            }

            m_Disposed = true;
        }
    }
}
