/*
 * Keeps an in-memory cache of device event logs for one installation at a time, keyed by the Inova
 * address string. LoadEventLog and ConsultEventLog both run one private loader. In load mode it
 * may first read the area from a connected device and store it in the database for emitters. It
 * then reads the database copy for emitters and runs the chosen area through the memory area
 * factory to get the cached, versioned copy. GetEventLog only reads that cache and never loads
 * anything. The cache and the selected installation are dropped on an installation change, a
 * disconnect, a configuration cleanup, and Dispose.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using log4net;

    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;

    public class EventLogService : IEventLogService
    {
        /// <summary>
        /// A refCode equal to this value skips the device catalog lookup, so the emitter or
        /// receiver decision rests on the device type alone.
        /// </summary>
        private const int DEVICE_TYPE_HAS_NO_MEMORY_AREAS = 0;

        private ICommunicationService m_CommunicationService;
        private IConfigurationService m_ConfigurationService;
        private IDeviceService m_DeviceService;
        private IMemoryAreaFactoryService m_MemoryAreaFactoryService;
        private IDeviceFactoryService m_DeviceFactoryService;
        private IDeviceCatalogService m_DeviceCatalogService;

        /// <summary>
        /// Versioned event logs per Inova address, valid only for m_InstallationSelected; keys are
        /// the exact strings passed to the loader, so GetEventLog must be given the same string.
        /// </summary>
        private IDictionary<string, MemoryAreaBo> m_EventLogLoaded = new Dictionary<string, MemoryAreaBo>();
        /// <summary>
        /// Installation whose logs are in the cache; compared by Id on every load, and a different
        /// Id clears the cache first.
        /// </summary>
        private InstallationBo m_InstallationSelected;
        /// <summary>
        /// Backing flag for IsBusy; only the private loader changes it, through the property.
        /// </summary>
        private bool m_IsBusy;
        private bool m_Disposed;

        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

        public bool IsBusy
        {
            get
            {
                return m_IsBusy;
            }
            private set
            {
                // Notifies only on a real transition, so setting true twice in a row raises
                // IsBusyChanged once.
                if (m_IsBusy == value)
                {
                    return;
                }

                m_IsBusy = value;
                FireIsBusyChanged();
            }
        }

        /// <summary>
        /// Raised without arguments after IsBusy flips, synchronously on the thread running the
        /// load; handlers read IsBusy for the new value.
        /// </summary>
        public event Action IsBusyChanged;

        /// <summary>
        /// Create an instance of EventLogService from the specified parameters.
        /// </summary>
        /// <param name="communicationService">The communication service.</param>
        /// <param name="configurationService">The configuration service.</param>
        /// <param name="memoryAreaFactoryService">The memory area factory service.</param>
        /// <param name="deviceService">The device service.</param>
        /// <param name="deviceFactoryService">The device factory service.</param>
        /// <param name="deviceCatalogService">The device catalog service.</param>
        public EventLogService(ICommunicationService communicationService, IConfigurationService configurationService, IMemoryAreaFactoryService memoryAreaFactoryService, IDeviceService deviceService, IDeviceFactoryService deviceFactoryService, IDeviceCatalogService deviceCatalogService)
        {
            // Every dependency is checked before any is stored, so a failed construction leaves no
            // event subscriptions behind.
            if (communicationService == null)
            {
                String message = this.GetType().Name + " - Constructor 'EventLogService' - The parameter 'communicationService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            if (configurationService == null)
            {
                String message = this.GetType().Name + " - Constructor 'EventLogService' - The parameter 'configurationService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            if (memoryAreaFactoryService == null)
            {
                String message = this.GetType().Name + " - Constructor 'EventLogService' - The parameter 'memoryAreaFactoryService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("memoryAreaFactoryService", "The parameter 'memoryAreaFactoryService' is null");
            }
            if (deviceService == null)
            {
                String message = this.GetType().Name + " - Constructor 'EventLogService' - The parameter 'deviceService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("deviceService", "The parameter 'deviceService' is null");
            }
            if (deviceFactoryService == null)
            {
                String message = this.GetType().Name + " - Constructor 'EventLogService' - The parameter 'deviceFactoryService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("deviceFactoryService", "The parameter 'deviceFactoryService' is null");
            }
            if (deviceCatalogService == null)
            {
                String message = this.GetType().Name + " - Constructor 'EventLogService' - The parameter 'deviceCatalogService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("deviceCatalogService", "The parameter 'deviceCatalogService' is null");
            }

            m_CommunicationService = communicationService;
            if (m_CommunicationService != null)
            {
                // A disconnect of the link empties the cache through Cleanup; Dispose removes this
                // handler again.
                m_CommunicationService.Disconnecting += OnCommunicationServiceDisconnecting;
            }
            m_ConfigurationService = configurationService;
            if (m_ConfigurationService != null)
            {
                // A cleanup signalled by the configuration service also empties the cache.
                m_ConfigurationService.IsCleanup += OnConfigurationServiceIsCleanup;
            }

            m_MemoryAreaFactoryService = memoryAreaFactoryService;
            m_DeviceService = deviceService;
            m_DeviceFactoryService = deviceFactoryService;
            m_DeviceCatalogService = deviceCatalogService;
        }

        /// <summary>
        /// Return the eventLog corresponding to an address.
        /// </summary>
        /// <param name="addressInova">The Inova address of the device.</param>
        /// <returns>Return a memory area of the eventLog or null.</returns>
        public MemoryAreaBo GetEventLog(String addressInova)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventLog called.");
            }

            // Null or empty addresses and addresses never loaded yield null; a cached entry is
            // returned as it stands, whatever its Loaded flag.
            if(!String.IsNullOrEmpty(addressInova) && m_EventLogLoaded != null && m_EventLogLoaded.ContainsKey(addressInova))
            {
                return m_EventLogLoaded[addressInova];
            }

            return null;
        }

        /// <summary>
        /// Load an eventLog from a device corresponding to an address.
        /// </summary>
        /// <param name="currentInstallation">The current Installation of the eventLog.</param>
        /// <param name="type">The Type of the device.</param>
        /// <param name="addressInova">The Inova address of the device.</param>
        /// <param name="refCode">The reference code of the device.</param>
        public void LoadEventLog(InstallationBo currentInstallation, TypeDevice type, String addressInova, int refCode)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - LoadEventLog called.");
            }

            // true: read from the device when connected, then use the database copy.
            LoadEventLog(currentInstallation, type, addressInova, refCode, true);
        }

        /// <summary>
        /// Consult an eventLog corresponding to an address.
        /// </summary>
        /// <param name="currentInstallation">The current Installation of the eventLog.</param>
        /// <param name="type">The Type of the device.</param>
        /// <param name="addressInova">The Inova address of the device.</param>
        /// <param name="refCode">The reference code of the device.</param>
        public void ConsultEventLog(InstallationBo currentInstallation, TypeDevice type, String addressInova, int refCode)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - ConsultEventLog called.");
            }

            // false: the device is never contacted and only the database copy is used, so for a
            // receiver nothing gets cached.
            LoadEventLog(currentInstallation, type, addressInova, refCode, false);
        }

        /// <summary>
        /// Load an eventLog corresponding to an address.
        /// </summary>
        /// <param name="currentInstallation">The current Installation of the eventLog.</param>
        /// <param name="type">The Type of the device.</param>
        /// <param name="addressInova">The Inova address of the device.</param>
        /// <param name="refCode">The reference code of the device.</param>
        /// <param name="loadWithCommunication">The boolean which defines if the module load memory from database or device with a communication.</param>
        private void LoadEventLog(InstallationBo currentInstallation, TypeDevice type, String addressInova, int refCode, bool loadWithCommunication)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - LoadEventLog called.");
            }

            if (currentInstallation == null)
            {
                String message = this.GetType().Name + " - Method LoadEventLog - The parameter 'currentInstallation' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("currentInstallation", "The parameter 'currentInstallation' is null");
            }
            // Only null is rejected; an empty string passes, and for an emitter it can reach the
            // database lookup, where Substring(1, -1) throws ArgumentOutOfRangeException.
            if (addressInova == null)
            {
                String message = this.GetType().Name + " - Method LoadEventLog - The parameter 'addressInova' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            // The first load, or a load for another installation, drops every cached log before
            // the new installation is recorded, so the cache never mixes installations.
            if (m_InstallationSelected == null || m_InstallationSelected.Id != currentInstallation.Id)
            {
                Cleanup();
                m_InstallationSelected = currentInstallation;
            }

            String key = addressInova;

            // Set only after the argument checks; the finally below resets it even when a wrapped
            // exception escapes.
            IsBusy = true;
            try
            {

            MemoryAreaBo eventLog = null;

            // Logs already loaded are not read again; a fresh read needs Cleanup or an entry whose
            // Loaded is false. Otherwise the method returns with the cache unchanged.
            if (!m_EventLogLoaded.ContainsKey(key) || !m_EventLogLoaded[key].Loaded)
            {
                // Default role from the device type: isEmitter starts as the negation of
                // EnumHelperTypeDevice.IsEmettorOnly(type).
                bool isEmitter = !EnumHelperTypeDevice.IsEmettorOnly(type);

                // A product found in the catalog overrides that default: anything but RECEIVER
                // counts as an emitter. For example, refCode 0 skips the lookup, and a refCode for
                // which GetProduct returns null keeps the default.
                if (refCode != EventLogService.DEVICE_TYPE_HAS_NO_MEMORY_AREAS)
                {
                    ProductXmlBo product = m_DeviceCatalogService.GetProduct(refCode);
                    if (product != null)
                    {
                        isEmitter = product.ProductType != TypeProduct.RECEIVER;
                    }
                }

                if (loadWithCommunication)
                {
                    //Loads the eventLog from device.
                    if (m_CommunicationService.State == CommunicationState.Connected)
                    {
                        try
                        {
                            // Converts the address string into the byte reference passed to the
                            // configuration service.
                            byte[] addressReference = m_CommunicationService.ConvertToAddressReference(key);

                            byte[] bytesMemoryArea;

                            if (isEmitter)
                            {
                                bytesMemoryArea = m_ConfigurationService.LoadMemoryAreaByCommunication(addressReference, TypeMemoryArea.EventLog);
                            }
                            else //Must build the version of the eventLog
                            {
                                // For a receiver no area is read; a 16-byte buffer is built
                                // locally, with the EventLog type value set at offset 1 and
                                // written again through SetBytesFromNumber with 2 and 3, so the
                                // factory has a header to version.
                                bytesMemoryArea = new byte[16];
                                
                                MemoryAreaUtils.SetBytes(bytesMemoryArea, 1, new byte[] { (byte)TypeMemoryArea.EventLog });
                                MemoryAreaUtils.SetBytesFromNumber(bytesMemoryArea, 2, 3, (int)TypeMemoryArea.EventLog);
                            }

                            // Raw bytes are wrapped and versioned for the device type; each
                            // exception listed below is logged and rethrown as
                            // EventLogServiceException with the original as inner exception.
                            eventLog = m_MemoryAreaFactoryService.GetVersionedMemoryArea(type, new MemoryAreaBo(bytesMemoryArea), TypeMemoryArea.EventLog, true);
                        }
                        catch (ArgumentNullException anEx)
                        {
                            String message = this.GetType().Name + " - Method LoadEventLog - An argument null exception occurs: " + anEx.Message;
                            m_Logger.Error(message);
                            throw new EventLogServiceException(message, anEx);
                        }
                        catch (MemoryAreaOutOfBoundsException moobEx)
                        {
                            String message = this.GetType().Name + " - Method LoadEventLog - A memory area out of bounds exception occurs.";
                            m_Logger.Error(message);
                            throw new EventLogServiceException(message, moobEx);
                        }
                        catch (MemoryAreaException maEx)
                        {
                            String message = this.GetType().Name + " - Method LoadEventLog - A memory area exception occurs.";
                            m_Logger.Error(message);
                            throw new EventLogServiceException(message, maEx);
                        }
                        catch (MemoryAreaFactoryServiceException mafsEx)
                        {
                            String message = this.GetType().Name + " - Method LoadEventLog - A memory area factory service exception occurs.";
                            m_Logger.Error(message);
                            throw new EventLogServiceException(message, mafsEx);
                        }

                        // Only emitter logs are stored. The boolean result is ignored, because
                        // SaveMemoryAreaInDatabase logs the failures it catches and returns false
                        // instead of throwing.
                        if (eventLog != null && isEmitter)
                        {
                            //Saves the eventLog in data base.
                            SaveMemoryAreaInDatabase(type, addressInova, eventLog);
                        }
                    }
                }

                //Loads the eventLog from data base.
                if (m_InstallationSelected != null)
                {
                    try
                    {
                        // For emitters the database copy replaces whatever came from the device,
                        // so after LoadEventLog the cached log is the one just saved and read
                        // back; for receivers eventLog keeps the locally built area.
                        if (isEmitter)
                        {
                            // With no matching device or no event log block in the database,
                            // eventLog becomes null here even if the device read worked, and
                            // nothing is cached.
                            eventLog = LoadEventLogsByDatabase(m_InstallationSelected.Id, type, addressInova);
                        }
                    }
                    catch (DeviceServiceException dsEx)
                    {
                        String message = this.GetType().Name + " - Method LoadEventLog - A device service exception occurs.";
                        m_Logger.Error(message);
                        throw new EventLogServiceException(message, dsEx);
                    }
                }

                // A null result leaves the cache as it was, including any earlier entry whose
                // Loaded is false.
                if (eventLog != null)
                {
                    MemoryAreaBo versionedEventLog = null;
                    //Builds the eventLog with the device version.
                    try
                    {
                        // Second versioning pass on the area finally chosen, forwarding
                        // loadWithCommunication as the factory's last argument; failures are
                        // wrapped the same way as those of the device read.
                        versionedEventLog = m_MemoryAreaFactoryService.GetVersionedMemoryArea(type, eventLog, TypeMemoryArea.EventLog, loadWithCommunication);
                    }
                    catch (MemoryAreaOutOfBoundsException moobEx)
                    {
                        String message = this.GetType().Name + " - Method LoadEventLog - A memory area out of bounds exception occurs.";
                        m_Logger.Error(message);
                        throw new EventLogServiceException(message, moobEx);
                    }
                    catch (MemoryAreaException maEx)
                    {
                        String message = this.GetType().Name + " - Method LoadEventLog - A memory area exception occurs.";
                        m_Logger.Error(message);
                        throw new EventLogServiceException(message, maEx);
                    }
                    catch (MemoryAreaFactoryServiceException mafsEx)
                    {
                        String message = this.GetType().Name + " - Method LoadEventLog - A memory area factory service exception occurs.";
                        m_Logger.Error(message);
                        throw new EventLogServiceException(message, mafsEx);
                    }

                    // Remove comes before Add because Dictionary.Add throws ArgumentException on
                    // an existing key, which happens when a cached entry had Loaded false.
                    if (m_EventLogLoaded.ContainsKey(addressInova))
                    {
                        m_EventLogLoaded.Remove(addressInova);
                    }
                    m_EventLogLoaded.Add(addressInova, versionedEventLog);
                }
            }

            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Gets the memory area of the eventLog from database.
        /// </summary>
        /// <param name="installationId">The current installation id.</param>
        /// <param name="deviceType">The type of the device.</param>
        /// <param name="addressInova">The Inova address of the device.</param>
        /// <returns>Returns the loaded memory area of eventLog or null.</returns>
        private MemoryAreaBo LoadEventLogsByDatabase(Guid installationId, TypeDevice deviceType, String addressInova)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - LoadEventLogsByDatabase called.");
            }

            if (m_DeviceService != null)
            {
                // Matching ignores the first character of the address and accepts any stored
                // address ending with the rest, so "A0123" matches "B0123" and also "X90123". The
                // first match in the order returned by the device service wins.
                DeviceBo device = m_DeviceService.FindByInstallationIdAndTypeDevices(installationId, new List<TypeDevice>() { deviceType }).FirstOrDefault(d => d != null && d.AddressInova.EndsWith(addressInova.Substring(1, addressInova.Length - 1)));

                if (device != null && device.MemoryBlocks != null)
                {
                    // Returns the first non-null memory block whose header type is EventLog, in
                    // the order of the dictionary's values; a device without one gives null.
                    return device.MemoryBlocks.Values.FirstOrDefault(x => x != null && x.Header.Type == TypeMemoryArea.EventLog);
                }
            }

            return null;
        }

        /// <summary>
        /// Saves an eventLog in database.
        /// </summary>
        /// <param name="type">The type of the device.</param>
        /// <param name="addressInova">The Inova address of the device.</param>
        /// <param name="unversionedMemoryArea">The memory area to save.</param>
        /// <returns>Returns true if the memory area has been saved, false otherwise.</returns>
        private bool SaveMemoryAreaInDatabase(TypeDevice type, String addressInova, MemoryAreaBo unversionedMemoryArea)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - SaveMemoryAreaInDatabase called.");
            }

            if (unversionedMemoryArea == null)
            {
                String message = this.GetType().Name + " - Method SaveMemoryAreaInDatabase - The parameter 'unversionedMemoryArea' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("unversionedMemoryArea", "The parameter 'unversionedMemoryArea' is null");
            }

            bool ret = false;

            // Without a selected installation nothing is saved and false is returned; the loader
            // always sets one before calling here.
            if(m_DeviceService != null && m_InstallationSelected != null)
            {
                try
                {
                    // Uses the same suffix matching as LoadEventLogsByDatabase, so an existing
                    // device with a matching address and type receives the area instead of a
                    // second device being created.
                    DeviceBo currentDevice = LoadDevicesByDatabase(m_InstallationSelected.Id, new List<TypeDevice>() { type }, addressInova).FirstOrDefault();
                    
                    if (currentDevice != null)
                    {
                        // For an existing device, the area is written through Set as a one-element
                        // list.
                        m_DeviceService.Set(currentDevice, new List<MemoryAreaBo> { unversionedMemoryArea });
                        ret = true;
                    }
                    else
                    {
                        // For a new device, the factory builds it from this single area, keyed by
                        // its header type and using its header descriptor, stamped with the
                        // current local time. It is then tied to the selected installation before
                        // Add.
                        DeviceBo newDevice = m_DeviceFactoryService.GetVersionedDevice(new Dictionary<TypeMemoryArea, MemoryAreaBo>() { { unversionedMemoryArea.Header.Type, unversionedMemoryArea } }, unversionedMemoryArea.Header.Descriptor, addressInova, type, -1, null, true, DateTime.Now);
                        newDevice.InstallationId = m_InstallationSelected.Id;

                        m_DeviceService.Add(newDevice);
                        ret = true;
                    }
                }
                catch (ArgumentNullException ane)
                {
                    // Each listed failure is logged with its exception and turned into false;
                    // exception types not listed propagate to the loader.
                    String message = this.GetType().Name + " - Method SaveMemoryAreaInDatabase - An argument null exception occurs: " + ane.Message;
                    m_Logger.Error(message, ane);
                    ret = false;
                }
                catch (DeviceServiceException dse)
                {
                    String message = this.GetType().Name + " - Method SaveMemoryAreaInDatabase - A device service exception occurs.";
                    m_Logger.Error(message, dse);
                    ret = false;
                }
                catch (MemoryAreaException mae)
                {
                    String message = this.GetType().Name + " - Method SaveMemoryAreaInDatabase - A MemoryArea exception occurs.";
                    m_Logger.Error(message, mae);
                    ret = false;
                }
                catch(DeviceException de)
                {
                    String message = this.GetType().Name + " - Method SaveMemoryAreaInDatabase - A device exception occurs.";
                    m_Logger.Error(message, de);
                    ret = false;
                }
                catch (DeviceFactoryServiceException dfse)
                {
                    String message = this.GetType().Name + " - Method SaveMemoryAreaInDatabase - A device factory service exception occurs.";
                    m_Logger.Error(message, dfse);
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the devices of a specific types and address of an installation from database.
        /// </summary>
        /// <param name="installationId">The current installation id.</param>
        /// <param name="deviceTypes">The list of types of the device.</param>
        /// <param name="addressInova">The Inova address of the device.</param>
        /// <returns>Returns the list of devices.</returns>
        private IEnumerable<DeviceBo> LoadDevicesByDatabase(Guid installationId, IList<TypeDevice> deviceTypes, String addressInova)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - LoadDevicesByDatabase called.");
            }

            if (m_DeviceService != null)
            {
                // ToList evaluates the filter here, before returning. The null branch is reached
                // only when m_DeviceService is null, which the constructor rules out.
                return m_DeviceService.FindByInstallationIdAndTypeDevices(installationId, deviceTypes).Where(d => d != null && d.AddressInova.EndsWith(addressInova.Substring(1, addressInova.Length - 1))).ToList();
            }

            return null;
        }

        /// <summary>
        /// Also called on an installation switch, a disconnect, a configuration cleanup and
        /// Dispose. Afterwards GetEventLog returns null for every address until the next load.
        /// </summary>
        public void Cleanup()
        {
            m_InstallationSelected = null;
            if (m_EventLogLoaded != null)
            {
                m_EventLogLoaded.Clear();
            }
        }

        /// <summary>
        /// Cached logs are dropped as soon as the communication service reports it is
        /// disconnecting.
        /// </summary>
        private void OnCommunicationServiceDisconnecting()
        {
            Cleanup();
        }

        /// <summary>
        /// A configuration cleanup invalidates the cached logs as well.
        /// </summary>
        private void OnConfigurationServiceIsCleanup()
        {
            Cleanup();
        }

        private void FireIsBusyChanged()
        {
            // Skips raising when no handler is attached.
            if(IsBusyChanged != null)
            {
                IsBusyChanged();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Impletents dispose on the current instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the data contained in the current instance.
        /// </summary>
        /// <param name="disposing">Indicates if the dispose must be done.</param>
        private void Dispose(bool disposing)
        {
            // Unsubscribing stops both services from calling Cleanup on a disposed instance and
            // from keeping it reachable through their handler lists. A second call does nothing
            // because m_Disposed is already set.
            if (!m_Disposed)
            {            
                if (disposing)
                {
                    // Dispose resources used by the current instance.
                    if (m_CommunicationService != null)
                    {
                        m_CommunicationService.Disconnecting -= OnCommunicationServiceDisconnecting;
                    }

                    if (m_ConfigurationService != null)
                    {
                        m_ConfigurationService.IsCleanup -= OnConfigurationServiceIsCleanup;
                    }

                    Cleanup();
                }
            }
            m_Disposed = true;
        }

        #endregion
    }
}
