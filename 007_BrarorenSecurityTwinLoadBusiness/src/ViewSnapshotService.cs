using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Globalization;
using System.Collections.Generic;
using System.Configuration;
using log4net;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    /// <summary>
    /// This class defines the view snapshot service, used to manage the data necessary to view the snapshots on Hmi.
    /// </summary>
    public class ViewSnapshotService : IViewSnapshotService
    {
        #region Private Fields

        /// <summary>
        /// The singleton logger instance
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

        /// <summary>
        /// The base path
        /// </summary>
        private string m_BasePath;
        
        /// <summary>
        /// The communication service
        /// </summary>
        private readonly ICommunicationService m_CommunicationService;
        
        /// <summary>
        /// The memory area factory service
        /// </summary>
        private readonly IMemoryAreaFactoryService m_MemoryAreaFactoryService;
        
        /// <summary>
        /// The configuration service
        /// </summary>
        private readonly IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The Carir lens catalog service
        /// </summary>
        private readonly ICarirLensCatalogService m_CarirLensCatalogService;

        /// <summary>
        /// The indicator of Carir snapshot saving
        /// </summary>
        private bool? m_SavingCarirSnapshot;
        
        /// <summary>
        /// The snapshot loaded - Item1: Memory Area; Item2: Source
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Memory Area's are Disposable: Are disposed by using 'Cleanup' method")]
        private readonly IDictionary<string, Tuple<MemoryAreaBo, string>> m_SnapshotLoaded = new Dictionary<string, Tuple<MemoryAreaBo, string>>();

        /// <summary>
        /// Indicates that this instance has already been disposed.
        /// </summary>
        /// <since>2.4.0</since>
        private bool m_Disposed;

        #endregion Private Fields

        #region Private Properties

        /// <summary>
        /// Gets a value indicating whether [save carir snapshot].
        /// </summary>
        /// <since>2.3.0</since>
        private bool SavingCarirSnapshot
        {
            get
            {
                // The setting is read lazily, once per instance. A missing or empty value means
                // false. Text that is not a boolean makes Convert.ToBoolean throw FormatException,
                // which leaves the value unset, so the next read throws again.
                if (!m_SavingCarirSnapshot.HasValue)
                {
                    var savingContentAction = ConfigurationManager.AppSettings["SavingContentAction"];
                    m_SavingCarirSnapshot = !string.IsNullOrEmpty(savingContentAction) && Convert.ToBoolean(savingContentAction);
                }
                return m_SavingCarirSnapshot.Value;
            }
        }
        #endregion Private Properties

        #region Constructor / Destructor
        /// <summary>
        /// Constructs a new instance of the <see cref="ViewSnapshotService"/> class.
        /// </summary>
        /// <param name="communicationService">The communication service.</param>
        /// <param name="memoryAreaFactoryService">The memory area service factory.</param>
        /// <param name="configurationService">The configuration service.</param>
        /// <param name="carirLensCatalogService">The CARIR lens catalog service.</param>
        /// <since>2.1.0</since>
        public ViewSnapshotService(ICommunicationService communicationService,
            IMemoryAreaFactoryService memoryAreaFactoryService,
            IConfigurationService configurationService,
            ICarirLensCatalogService carirLensCatalogService)
        {
            // Throws ArgumentNullException if one the service is null.
            if (communicationService == null)
            {
                string msg = GetType().Name + " - Constructor 'ViewSnapshotService' - The parameter 'communicationService' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            if (memoryAreaFactoryService == null)
            {
                string msg = GetType().Name + " - Constructor 'ViewSnapshotService' - The parameter 'memoryAreaFactoryService' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("memoryAreaFactoryService", "The parameter 'memoryAreaFactoryService' is null");
            }
            if (configurationService == null)
            {
                string msg = GetType().Name + " - Constructor 'ViewSnapshotService' - The parameter 'configurationService' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            // Capture the communication service.
            m_CommunicationService = communicationService;
            
            // Capture the memory area factory service.
            m_MemoryAreaFactoryService = memoryAreaFactoryService;
            
            // Capture the configuration service.
            m_ConfigurationService = configurationService;
            if (m_ConfigurationService != null)
            {
                // This handler is detached in Dispose, so configuration cleanups stop reaching a
                // disposed instance.
                m_ConfigurationService.IsCleanup += OnConfigurationServiceIsCleanup;
            }

            if (carirLensCatalogService == null)
            {
                string msg = GetType().Name + " - Constructor 'ViewSnapshotService' - The parameter 'carirLensCatalogService' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("carirLensCatalogService", "The parameter 'carirLensCatalogService' is null");
            }
            
            // Capture the CARIR lens catalog service.
            m_CarirLensCatalogService = carirLensCatalogService;
        }

        #endregion Constructor Destructor

        #region Private Methods

        /// <summary>
        /// Gets the CARIR snapshot stream source path on disk
        /// </summary>
        /// <param name="addressInova">The address inova.</param>
        /// <returns>The stream source</returns>
        /// <since>2.1.0</since>
        public string GetDetectorCarirSnapshot(string addressInova)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "GetDetectorCarirSnapshot called.");
            }
            string result = null;

            // A null, empty or uncached address returns null without reading the device.
            // LoadDetectorCarirSnapshot must fill the cache first.
            if (!string.IsNullOrEmpty(addressInova))
            {
                // If the addressInova is not null/empty and the cache of snapshot contains the addressInova
                if (m_SnapshotLoaded != null && m_SnapshotLoaded.ContainsKey(addressInova))
                {
                    // Return the result from cache
                    result = m_SnapshotLoaded[addressInova].Item2;
                    // If the result is null, retrieve from memory area
                    if (result == null)
                    {
                        // If the memory area is not null
                        if (m_SnapshotLoaded[addressInova].Item1 != null)
                        {
                            result = GetStreamSource(m_SnapshotLoaded[addressInova].Item1, addressInova);
                            // Update the cache of snapshot by adding the new result
                            m_SnapshotLoaded[addressInova] = new Tuple<MemoryAreaBo, string>(m_SnapshotLoaded[addressInova].Item1, result);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the Carir snapshot then fill the cache of snapshots which contains the memory area and the stream source
        /// </summary>
        /// <param name="addressInova">The address inova of the device.</param>
        /// <param name="refresh">If true, forces the memory area refresh from Carir device; otherwise false.</param>
        /// <since>2.1.0</since>
        public void LoadDetectorCarirSnapshot(string addressInova, bool refresh)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "LoadDetectorCarirSnapshot called.");
            }

            // Only null is rejected. An empty address goes through, but GetStreamSource returns
            // null for it, so that entry never gets a file path.
            if (addressInova == null)
            {
                string msg = GetType().Name + " - Method LoadDetectorCarirSnapshot - The parameter 'addressInova' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }
            var key = addressInova;

            MemoryAreaBo memoryArea = null;

            // If the cache of snapshot does not contain the memory area of current key as well as the flag Loaded, or force refresh
            if (!m_SnapshotLoaded.ContainsKey(key) || m_SnapshotLoaded[key].Item1 == null || !m_SnapshotLoaded[key].Item1.Loaded || refresh)
            {
                // If the communication state is Disconnected or Connected, load the snapshot from carir device
                if (m_CommunicationService.State == CommunicationState.Disconnected ||
                    m_CommunicationService.State == CommunicationState.Connected)
                {
                    try
                    {
                        // Retrieve the refresh memory area
                        byte[] addressReference = m_CommunicationService.ConvertToAddressReference(key);                      
                        var bodyMemoryArea = m_ConfigurationService.LoadMemoryAreaByCommunication(addressReference, TypeMemoryArea.CarirSnapshot);
                        
                        // Version the memory area with useful data (for example the external reference)
                        memoryArea = m_MemoryAreaFactoryService.GetVersionedMemoryArea(TypeDevice.Detector, new MemoryAreaBo(bodyMemoryArea), TypeMemoryArea.CarirSnapshot, true);
                    }
                    catch (ArgumentNullException ex)
                    {
                        var msg = GetType().Name + " - Method LoadDetectorCarirSnapshot - An argument null exception occurs: " + ex.Message;
                        m_Logger.Error(msg);
                        throw new ViewSnapshotServiceException(msg, ex);
                    }
                    catch (MemoryAreaOutOfBoundsException ex)
                    {
                        var msg = GetType().Name + " - Method LoadDetectorCarirSnapshot - A memory area out of bounds exception occurs.";
                        m_Logger.Error(msg);
                        throw new ViewSnapshotServiceException(msg, ex);
                    }
                    catch (MemoryAreaException ex)
                    {
                        var msg = GetType().Name + " - Method LoadDetectorCarirSnapshot - A memory area exception occurs.";
                        m_Logger.Error(msg);
                        throw new ViewSnapshotServiceException(msg, ex);
                    }
                    catch (MemoryAreaFactoryServiceException ex)
                    {
                        var msg = GetType().Name + " - Method LoadDetectorCarirSnapshot - A memory area factory service exception occurs.";
                        m_Logger.Error(msg);
                        throw new ViewSnapshotServiceException(msg, ex);
                    }
                }

                // The existing entry is replaced only when a new area was obtained. If writing the
                // file fails, the entry is stored with a null path, and GetDetectorCarirSnapshot
                // retries the write later.
                if (memoryArea != null)
                {
                    // Purge the old snapshot
                    if (m_SnapshotLoaded.ContainsKey(addressInova))
                    {
                        m_SnapshotLoaded.Remove(addressInova);
                    }
                    m_SnapshotLoaded.Add(addressInova, new Tuple<MemoryAreaBo, string>(memoryArea, GetStreamSource(memoryArea, addressInova)));
                }
            }
        }

        /// <summary>
        /// Get the Carir lenses bundle present in Carir lenses catalog file.
        /// </summary>
        /// <param name="lensChoice">The lens choice.</param>
        public IList<CarirLensBundleBo> GetDetectorCarirLenses(CarirLensChoice lensChoice)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "GetDetectorCarirLenses called.");
            }

            // This list is returned empty only if the catalog yields no bundles. A wrapped failure
            // throws instead.
            IList<CarirLensBundleBo> carirLensBundleBos = new List<CarirLensBundleBo>();

            try
            {
                // The enum value is passed to the catalog as a byte, and each bundle is mapped one
                // to one. Only CarirLensCatalogServiceException is wrapped; any other exception
                // propagates.
                carirLensBundleBos =
                    m_CarirLensCatalogService.GetCarirLensBundles((byte)lensChoice).Select(bundleXmlBo =>
                                                                                           {
                                                                                               return ConvertCarirLensBundle(bundleXmlBo);
                                                                                           }).ToList();
            }
            catch (CarirLensCatalogServiceException ex)
            {
                string msg = GetType().Name + " - Method GetDetectorCarirLenses - A CARIR lens catalog service exception occurs.";
                m_Logger.Error(msg);
                throw new ViewSnapshotServiceException(msg, ex);
            }

            return carirLensBundleBos;
        }

        /// <summary>
        /// Gets the Carir snapshot stream source path on disk
        /// </summary>
        /// <param name="memoryArea">The Carir snapshot memory area.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <returns>The stream source</returns>
        /// <since>2.1.0</since>
        private string GetStreamSource(MemoryAreaBo memoryArea, string addressInova)
        {
            string result = null;

            if (memoryArea != null && !string.IsNullOrEmpty(addressInova))
            {
                try
                {
                    result = SaveMemoryAreaToFile(memoryArea, addressInova);
                }
                catch (Exception ex)
                {
                    var msg = GetType().Name + " - Method GetStreamSource - An exception occurs: " + ex.Message;
                    m_Logger.Error(msg, ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the base path of current assembly.
        /// </summary>
        /// <returns>The base path</returns>
        /// <since>2.1.0</since>
        private string GetBasePath()
        {
            // The directory of the executing assembly is resolved once and cached. If Location is
            // empty, nothing is cached, the lookup is retried on every call, and null is returned.
            if (string.IsNullOrEmpty(m_BasePath))
            {
                var currentAssemblyPath = Assembly.GetExecutingAssembly().Location;
                if (!string.IsNullOrEmpty(currentAssemblyPath))
                {
                    var directory = new FileInfo(currentAssemblyPath);
                    if (directory.Directory != null)
                    {
                        m_BasePath = directory.Directory.FullName;
                    }
                }
            }
            return m_BasePath;
        }

        /// <summary>
        /// Save the content of the memory area in file under the base path
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <returns>The absolute name of the file</returns>
        /// <since>2.1.0</since>
        private string SaveMemoryAreaToFile(MemoryAreaBo memoryArea, string addressInova)
        {
            // The suffix is built from the trimmed address with hyphens removed. Example: "
            // 01-A2-3F " gives "_01A23F.mp4".
            string addressHex = string.Format("_{0}.{1}", addressInova.Trim().Replace("-", string.Empty), "mp4");
            // The name starts with a local time stamp to the second. The invariant culture keeps
            // the digits culture-independent, so a name looks like "yyyyMMddHHmmss_01A23F.mp4".
            string fileName = DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + addressHex;
            // The path is joined with a backslash, so it assumes a Windows path layout.
            var streamSource = String.Format("{0}\\{1}", GetBasePath(), fileName);

            // Delete old files
            Directory.GetFiles(GetBasePath(), "*" + addressHex).ToList().ForEach(File.Delete);

            // Persist the file
            var body = memoryArea.Body;
            // A null body is written as an empty file, so a path is still returned.
            File.WriteAllBytes(streamSource, body ?? new byte[0]);

            return streamSource;
        }

        /// <summary>
        /// Convert a carir lens bundle bo from xml format to entity.
        /// </summary>
        /// <param name="bundleXmlBo">The bundle xml bo.</param>
        /// <returns>The converted carir lens bundle bo</returns>
        /// <since>2.5.1</since>
        private CarirLensBundleBo ConvertCarirLensBundle(CarirLensesCatalogLensBundleXmlBo bundleXmlBo)
        {
            return new CarirLensBundleBo
            {
                Id = bundleXmlBo.Id,
                BundleName = bundleXmlBo.BundleName,
                Point1Absciss = bundleXmlBo.Point1Absciss,
                Point1Ordinate = bundleXmlBo.Point1Ordinate,
                Point2Absciss = bundleXmlBo.Point2Absciss,
                Point2Ordinate = bundleXmlBo.Point2Ordinate
            };
        }

        /// <summary>
        /// Releases all resources used by this service instance as composite service.
        /// </summary>
        /// <since>2.1.0</since>
        private void Cleanup()
        {
            if (m_SnapshotLoaded != null)
            {
                // Clearing drops every cached memory area and path. Files already written stay on
                // disk until the next save for the same address deletes them.
                m_SnapshotLoaded.Clear();
            }
        }

        #endregion Private Methods

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this service instance.
        /// </summary>
        /// <since>2.1.0</since>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed ressources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged ressources; false to releases only unmanaged ressources.</param>
        /// <since>2.1.0</since>
        private void Dispose(bool disposing)
        {
            // Dispose is idempotent. The handler is detached before the cache is cleared.
            if (!m_Disposed)
            {
                if (disposing)
                {
                    // Free up managed resources: Detach all events, empty all caches, misc...
                    if (m_ConfigurationService != null)
                    {
                        m_ConfigurationService.IsCleanup -= OnConfigurationServiceIsCleanup;
                    }
                    Cleanup();
                }

                m_Disposed = true;
            }
        }

        /// <summary>
        /// Releases all resources used by this service instance when configuration service is cleanup.
        /// </summary>
        /// <since>2.1.0</since>
        private void OnConfigurationServiceIsCleanup()
        {
            Cleanup();
        }

        #endregion IDisposable Members

    }
}
