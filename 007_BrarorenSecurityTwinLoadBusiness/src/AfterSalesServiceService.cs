/*
 * Loads, caches and returns after-sales diagnostic memory areas for one device, keyed by device
 * type and address. The public Load and Consult calls both go through one private loader, and the
 * only difference is whether the device may be read over the communication link. The loader takes
 * the area types for the device type from a static table and filters them with IsNecessary. When
 * allowed and connected, it reads raw areas from the device and saves them, re-reads them from the
 * device database, and builds versioned objects through the factory before caching them. The cache
 * belongs to one selected installation, and a switch of installation, a communication disconnect
 * or a configuration cleanup empties it through Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    /// <summary>Implementation of <see cref="IAfterSalesServiceService"/>.</summary>
    public class AfterSalesServiceService : IAfterSalesServiceService, ICompositeService, IDisposable
    {
        #region Private constants

        /// <summary>The logger used in this class.</summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

        /// <summary>Memory areas required for each device type.</summary>
        private static readonly IDictionary<TypeDevice, IList<TypeMemoryArea>> m_MemoryAreasToLoad = new Dictionary<TypeDevice, IList<TypeMemoryArea>>()
        {
            {
                TypeDevice.AlarmSystem,
                new List<TypeMemoryArea>()
                {
                    TypeMemoryArea.AfterSalesService,
                    TypeMemoryArea.EventLogDebug,
                    TypeMemoryArea.Stack,
                    TypeMemoryArea.HandBadge
                }
            },
            {
                TypeDevice.HAND_BADGE,
                new List<TypeMemoryArea>()
                {
                    TypeMemoryArea.HandBadge
                }
            },
            {
                TypeDevice.RECEIVER,
                new List<TypeMemoryArea>()
                {
                    TypeMemoryArea.AfterSalesService,
                    TypeMemoryArea.EventLogDebug,
                    TypeMemoryArea.HandBadge
                }
            },
            {
                TypeDevice.TT,
                new List<TypeMemoryArea>()
                {
                    TypeMemoryArea.AfterSalesService,
                    TypeMemoryArea.EventLogDebug,
                    TypeMemoryArea.AfterSalesServicePlug
                }
            },
            {
                TypeDevice.Detector,
                new List<TypeMemoryArea>()
                {
                    TypeMemoryArea.AfterSalesService
                }
            },
            {
                TypeDevice.Alarm,
                new List<TypeMemoryArea>()
                {
                    TypeMemoryArea.AfterSalesService
                }
            },
            {
                TypeDevice.Command,
                new List<TypeMemoryArea>()
                {
                    TypeMemoryArea.AfterSalesService
                }
            },
            {
                TypeDevice.Plug,
                new List<TypeMemoryArea>()
                {
                    TypeMemoryArea.AfterSalesServicePlug
                }
            }
        };

        #endregion

        #region Implementation of IAfterSalesServiceService

        /// <summary>Indicates if service is busy.</summary>
        public bool IsBusy
        {
            get
            {
                return m_IsBusy;
            }
            private set
            {
                // Returning early when the value is unchanged means IsBusyChanged fires only on
                // real transitions, so setting true twice raises it once.
                if (m_IsBusy == value)
                    return;

                // The field is written before the event is raised, so handlers that read IsBusy
                // see the new value.
                m_IsBusy = value;

                FireIsBusyChanged();
            }
        }

        /// <summary>Gets the after-sales service memory areas.</summary>
        /// <param name="typeDevice">The type of the device.</param>
        /// <param name="addressInova">The address inova of the device.</param>
        /// <returns>A list containing the after-sales service memory areas.</returns>
        public IList<MemoryAreaBo> GetAfterSalesServiceMemoryAreas(TypeDevice typeDevice, String addressInova)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - GetAfterSalesService called.");

            // Tuple equality is structural, so this new tuple finds the entry stored by the loader
            // under an equal type and address pair.
            Tuple<TypeDevice, String> tuple = new Tuple<TypeDevice, String>(typeDevice, addressInova);

            // This returns the cached list instance itself, not a copy. It returns null for an
            // empty address, for Unknown, or when nothing has been loaded for this key since the last
            // Cleanup.
            if (!String.IsNullOrEmpty(addressInova)
                && (typeDevice !=  TypeDevice.Unknown)
                && (m_MemoryAreasLoaded != null)
                && (m_MemoryAreasLoaded.ContainsKey(tuple)))
            {
                return m_MemoryAreasLoaded[tuple];
            }
            
            return null;
        }

        /// <summary>Loads the after-sales service memory areas.</summary>
        /// <param name="currentInstallation">The current installation.</param>
        /// <param name="type">The type.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="refCode">The reference code.</param>
        /// <param name="deviceIndex">Index of the device.</param>
        public void LoadAfterSalesServiceMemoryAreas(InstallationBo currentInstallation, TypeDevice type, String addressInova, Int32 refCode, Int32 deviceIndex)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - LoadAfterSalesService called.");

            // Passing true lets the loader read the device over the link when the link is
            // connecting or connected, and otherwise it falls back to the database alone.
            LoadAfterSalesServiceMemoryAreas(currentInstallation, type, addressInova, refCode, deviceIndex, true);
        }

        /// <summary>Consults the after-sales service memory areas.</summary>
        /// <param name="currentInstallation">The current installation.</param>
        /// <param name="type">The type.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="refCode">The reference code.</param>
        /// <param name="deviceIndex">Index of the device.</param>
        public void ConsultAfterSalesServiceMemoryAreas(InstallationBo currentInstallation, TypeDevice type, String addressInova, Int32 refCode, Int32 deviceIndex)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - ConsultAfterSalesService called.");

            // Passing false skips the communication branch entirely and also passes false as the
            // factory's last argument when the cached objects are rebuilt.
            LoadAfterSalesServiceMemoryAreas(currentInstallation, type, addressInova, refCode, deviceIndex, false);
        }

        #endregion

        #region Implementation of ICompositeService

        /// <summary>Cleanups this instance.</summary>
        public void Cleanup()
        {
            // With no selected installation, the next load treats any installation as new and
            // calls Cleanup again, and SaveMemoryAreaInDatabase does nothing until an installation
            // is set.
            m_InstallationSelected = null;

            if (m_MemoryAreasLoaded != null)
            {
                // The dictionary is readonly, so it is emptied rather than replaced. Lists handed
                // out earlier by GetAfterSalesServiceMemoryAreas are dropped from the cache but
                // not cleared.
                m_MemoryAreasLoaded.Clear();
            }
        }

        /// <summary>Event fired when this instance changed its busy state.</summary>
        public event Action IsBusyChanged;

        #endregion

        #region Implementation of IDisposable

        /// <summary>Releases all services link by this instance.</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Releases unmanaged and - optionally - managed resources.</summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources;
        /// <c>false</c> to release only unmanaged resources.
        /// </param>
        private void Dispose(Boolean disposing)
        {
            // This guard makes unsubscribing and Cleanup run at most once, and a second Dispose
            // call does nothing.
            if (!m_Disposed)
            {
                if (disposing)
                {
                    if (m_CommunicationService != null)
                    {
                        // Removing the handler stops the communication service from keeping this
                        // instance alive and from calling Cleanup on it after disposal.
                        m_CommunicationService.Disconnecting -= OnCommunicationServiceDisconnecting;
                    }

                    if (m_ConfigurationService != null)
                    {
                        m_ConfigurationService.IsCleanup -= OnConfigurationServiceIsCleanup;
                    }

                    // Cleanup runs after both handlers are removed, so no event can start a new
                    // cleanup while this one is running.
                    Cleanup();
                }
            }

            m_Disposed = true;
        }

        #endregion

        #region Public constructor

        /// <summary>Initializes a new instance of the <see cref="AfterSalesServiceService"/> class.</summary>
        /// <param name="communicationService">The communication service.</param>
        /// <param name="configurationService">The configuration service.</param>
        /// <param name="memoryAreaFactoryService">The memory area factory service.</param>
        /// <param name="deviceService">The device service.</param>
        /// <param name="deviceFactoryService">The device factory service.</param>
        public AfterSalesServiceService(ICommunicationService communicationService, IConfigurationService configurationService, IMemoryAreaFactoryService memoryAreaFactoryService, IDeviceService deviceService, IDeviceFactoryService deviceFactoryService)
        {
            // Parameter checks.
            if (communicationService == null)
            {
                // Each null dependency is logged and then thrown. The checks follow parameter
                // order, so only the first null argument is reported.
                String message = GetType().Name + " - Constructor 'EventLogService' - The parameter 'communicationService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            if (configurationService == null)
            {
                String message = GetType().Name + " - Constructor 'EventLogService' - The parameter 'configurationService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            if (memoryAreaFactoryService == null)
            {
                String message = GetType().Name + " - Constructor 'EventLogService' - The parameter 'memoryAreaFactoryService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("memoryAreaFactoryService", "The parameter 'memoryAreaFactoryService' is null");
            }
            if (deviceService == null)
            {
                String message = GetType().Name + " - Constructor 'EventLogService' - The parameter 'deviceService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("deviceService", "The parameter 'deviceService' is null");
            }
            if (deviceFactoryService == null)
            {
                String message = GetType().Name + " - Constructor 'EventLogService' - The parameter 'deviceFactoryService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("deviceFactoryService", "The parameter 'deviceFactoryService' is null");
            }
            
            // Private members initialization.
            m_CommunicationService = communicationService;
            if (m_CommunicationService != null)
            {
                // This subscription makes a link disconnect drop all cached areas and the selected
                // installation, and Dispose removes it.
                m_CommunicationService.Disconnecting += OnCommunicationServiceDisconnecting;
            }

            m_ConfigurationService = configurationService;
            if (m_ConfigurationService != null)
            {
                // A configuration cleanup also empties the cache through the same path.
                m_ConfigurationService.IsCleanup += OnConfigurationServiceIsCleanup;
            }
            
            m_MemoryAreaFactoryService = memoryAreaFactoryService;

            m_DeviceService = deviceService;
            m_DeviceFactoryService = deviceFactoryService;
        }

        #endregion

        #region Private methods

        /// <summary>Loads the after-sales service memory areas.</summary>
        /// <param name="currentInstallation">The current installation.</param>
        /// <param name="type">The type of the device.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="refCode">The reference code.</param>
        /// <param name="deviceIndex">Index of the device.</param>
        /// <param name="loadWithCommunication">Indicates whether to load memory areas only in database or with communication service.</param>
        private void LoadAfterSalesServiceMemoryAreas(InstallationBo currentInstallation, TypeDevice type, String addressInova, Int32 refCode, Int32 deviceIndex, Boolean loadWithCommunication)
        {
            // Both public entry points log their own message and then arrive here, so one load
            // produces two info lines.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - LoadAfterSalesService called.");

            // Parameter checks.
            if (currentInstallation == null)
            {
                String message = GetType().Name + " - Method LoadAfterSalesService - The parameter 'currentInstallation' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("currentInstallation", "The parameter 'currentInstallation' is null");
            }
            // Only null is rejected, so an empty address gets through. Results stored under an
            // empty address cannot be read back, because GetAfterSalesServiceMemoryAreas returns
            // null for it.
            if (addressInova == null)
            {
                String message = GetType().Name + " - Method LoadAfterSalesService - The parameter 'addressInova' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
            }

            // Clear service if necessary.
            if ((m_InstallationSelected == null) || (m_InstallationSelected.Id != currentInstallation.Id))
            {
                Cleanup();

                m_InstallationSelected = currentInstallation;
            }

            // Initialize method variables.
            String address = addressInova;

            // Perform the load operation.
            IsBusy = true;
            // The try/finally resets IsBusy even when one of the wrapped exceptions below
            // propagates.
            try
            {

            #region Load Memory Areas

            // This stays null unless a branch below builds a list, and while it is null the cache
            // entry for this device is left untouched.
            IList<MemoryAreaBo> memoryAreas = null;
            // The device type must be a key of m_MemoryAreasToLoad. For any other type, such as
            // Unknown, kvp is the default pair, its Value is null, and the Where call below throws
            // ArgumentNullException outside any catch.
            var kvp = m_MemoryAreasToLoad.FirstOrDefault(x => x.Key == type);
            // IsNecessary removes an area only in one case. For example, an AlarmSystem whose
            // firmware is below the hand badge minimum keeps three areas (AfterSalesService,
            // EventLogDebug, Stack) instead of four, while every other type keeps its full table
            // entry.
            var memoryAreaTypeList = kvp.Value.Where(x => IsNecessary(type, x)).ToList();
            Tuple<TypeDevice, String> tuple = new Tuple<TypeDevice, String>(type, addressInova);

            // A reload happens when nothing is cached, when the cached count differs from the
            // expected count (for example 3 cached while newer firmware now needs 4), or when any
            // cached area is not Loaded. Otherwise the method only toggles IsBusy.
            if ((!m_MemoryAreasLoaded.ContainsKey(tuple))
                || (m_MemoryAreasLoaded[tuple].Count != memoryAreaTypeList.Count)
                || !m_MemoryAreasLoaded[tuple].All(x => x.Loaded))
            {
                // The default comes from whether the type is emitter-only, but the configuration
                // service's per-device answer replaces it. The constructor guarantees that field
                // is set, so its answer is the one that decides.
                Boolean saveMemoryAreasInDb = !EnumHelperTypeDevice.IsEmettorOnly(type);

                if (m_ConfigurationService != null)
                {
                    saveMemoryAreasInDb = m_ConfigurationService.GetDeviceHasMemoryAreas(type, refCode, deviceIndex);
                }

                // Load memory areas by communication service if necessary.
                if (loadWithCommunication
                    && ((m_CommunicationService.State == CommunicationState.Connecting) 
                    || (m_CommunicationService.State == CommunicationState.Connected)))
                {
                    try
                    {
                        // Retrieves the address reference.
                        Byte[] addressReference = m_CommunicationService.ConvertToAddressReference(address);

                        // Load and initialize memory areas if necessary.
                        if (memoryAreaTypeList != null)
                        {
                            memoryAreas = new List<MemoryAreaBo>();

                            foreach (TypeMemoryArea typeMemoryArea in memoryAreaTypeList)
                            {
                                Byte[] rawMemoryAreaVersion;

                                // Devices that store areas have each one read over the link. For
                                // the others a 16-byte buffer is built locally, so the factory
                                // still gets an object carrying this area's type.
                                if (saveMemoryAreasInDb && m_ConfigurationService != null)
                                {
                                    rawMemoryAreaVersion = m_ConfigurationService.LoadMemoryAreaByCommunication(addressReference, typeMemoryArea);
                                }
                                else
                                {
                                    rawMemoryAreaVersion = new Byte[16];

                                    // The area type code goes at offset 1 of the local buffer, and
                                    // the next helper call fills further bytes. The factory then
                                    // reads the type from this buffer.
                                    MemoryAreaUtils.SetBytes(rawMemoryAreaVersion, 1, new Byte[] { (Byte)typeMemoryArea });
                                    MemoryAreaUtils.SetBytesFromNumber(rawMemoryAreaVersion, 2, 3, 16);
                                }

                                // Initialize the memory area business object.
                                MemoryAreaBo memory_area = m_MemoryAreaFactoryService.GetVersionedMemoryArea(
                                    (typeMemoryArea == TypeMemoryArea.HandBadge && type != TypeDevice.AlarmSystem) ? TypeDevice.HAND_BADGE : type, 
                                    new MemoryAreaBo(rawMemoryAreaVersion), 
                                    typeMemoryArea,
                                    true);

                                memoryAreas.Add(memory_area);
                            }
                        }
                    }
                    catch (ArgumentNullException exception)
                    {
                        String message = GetType().Name + " - Method LoadAfterSalesServiceMemoryAreas - An argument null exception occurs: " + exception.Message;
                        m_Logger.Error(message);
                        throw new AfterSalesServiceServiceException(message, exception);
                    }
                    catch (MemoryAreaOutOfBoundsException exception)
                    {
                        String message = GetType().Name + " - Method LoadAfterSalesServiceMemoryAreas - A memory area out of bounds exception occurs.";
                        m_Logger.Error(message);
                        throw new AfterSalesServiceServiceException(message, exception);
                    }
                    catch (MemoryAreaException exception)
                    {
                        String message = GetType().Name + " - Method LoadAfterSalesServiceMemoryAreas - A memory area exception occurs.";
                        m_Logger.Error(message);
                        throw new AfterSalesServiceServiceException(message, exception);
                    }
                    catch (MemoryAreaFactoryServiceException exception)
                    {
                        String message = GetType().Name + " - Method LoadAfterSalesServiceMemoryAreas - A memory area factory service exception occurs.";
                        m_Logger.Error(message);
                        throw new AfterSalesServiceServiceException(message, exception);
                    }

                    // Saving starts only after every read has succeeded. SaveMemoryAreaInDatabase
                    // logs and absorbs its own errors, so a failed save does not stop the load.
                    if ((memoryAreas != null) && saveMemoryAreasInDb)
                    {
                        foreach (var memoryArea in memoryAreas)
                        {
                            SaveMemoryAreaInDatabase(type, addressInova, memoryArea);
                        }
                    }
                }

                // Load memory areas by database service if necessary.
                if (m_InstallationSelected != null)
                {
                    try
                    {
                        if (memoryAreaTypeList != null && saveMemoryAreasInDb)
                        {
                            memoryAreas = new List<MemoryAreaBo>();

                            foreach (TypeMemoryArea typeMemoryArea in memoryAreaTypeList)
                            {
                                // Areas that the database lacks are skipped, so this list can be
                                // shorter than the expected list. The count check above then
                                // forces a retry on the next load.
                                MemoryAreaBo memoryArea = LoadMemoryAreaByDatabase(m_InstallationSelected.Id, type, addressInova, typeMemoryArea);
                                if (memoryArea != null)
                                {
                                    memoryAreas.Add(memoryArea);
                                }
                            }
                        }
                    }
                    catch (DeviceServiceException exception)
                    {
                        String message = GetType().Name + " - Method LoadAfterSalesServiceMemoryAreas - A device service exception occurs.";
                        m_Logger.Error(message);
                        throw new AfterSalesServiceServiceException(message, exception);
                    }
                }

                // Each area is rebuilt through the factory using the type from its header. A null
                // area or null header is passed as HAND_BADGE with the Unknown area type.
                if (memoryAreas != null)
                {
                    // Initialize all the memory areas in ram.
                    IList<MemoryAreaBo> loadedMemoryAreas = new List<MemoryAreaBo>();
                    try
                    {
                        foreach (MemoryAreaBo memoryArea in memoryAreas)
                        {
                            // For the device type argument, HandBadge areas map to HAND_BADGE
                            // unless the device is an AlarmSystem, which matches the mapping used
                            // when reading over the link.
                            MemoryAreaBo loadedMemoryArea = m_MemoryAreaFactoryService.GetVersionedMemoryArea(
                                (memoryArea != null && memoryArea.Header != null && (memoryArea.Header.Type != TypeMemoryArea.HandBadge || type == TypeDevice.AlarmSystem)) ? type : TypeDevice.HAND_BADGE,
                                memoryArea,
                                (memoryArea != null && memoryArea.Header != null) ? memoryArea.Header.Type : TypeMemoryArea.Unknown,
                                loadWithCommunication);

                            // Areas the factory returns as null are dropped, which can again leave
                            // the cached count below the expected count.
                            if (loadedMemoryArea != null)
                            {
                                loadedMemoryAreas.Add(loadedMemoryArea);
                            }
                        }
                    }
                    catch (MemoryAreaOutOfBoundsException exception)
                    {
                        String message = GetType().Name + " - Method LoadAfterSalesServiceMemoryAreas - A memory area out of bounds exception occurs.";
                        m_Logger.Error(message);
                        throw new AfterSalesServiceServiceException(message, exception);
                    }
                    catch (MemoryAreaException exception)
                    {
                        String message = GetType().Name + " - Method LoadAfterSalesServiceMemoryAreas - A memory area exception occurs.";
                        m_Logger.Error(message);
                        throw new AfterSalesServiceServiceException(message, exception);
                    }
                    catch (MemoryAreaFactoryServiceException exception)
                    {
                        String message = GetType().Name + " - Method LoadAfterSalesServiceMemoryAreas - A memory area factory service exception occurs.";
                        m_Logger.Error(message);
                        throw new AfterSalesServiceServiceException(message, exception);
                    }

                    // Any previous entry for this type and address is removed before the new list
                    // is added, because Add would throw on a duplicate key.
                    if (m_MemoryAreasLoaded.ContainsKey(tuple))
                    {
                        m_MemoryAreasLoaded.Remove(tuple);
                    }

                    m_MemoryAreasLoaded.Add(tuple, loadedMemoryAreas);
                }
            }

            #endregion

            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>Loads the memory area from database.</summary>
        /// <param name="installationId">The installation id.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="addressInova">The address inova of the device.</param>
        /// <param name="typeMemoryArea">The type of the memory area.</param>
        /// <returns>
        ///     <list type="bullet">
        ///         <item>The memory area corresponding with the install/address Inova/type of memory area.</item>
        ///         <item>Null otherwise.</item>
        ///     </list>
        /// </returns>
        private MemoryAreaBo LoadMemoryAreaByDatabase(Guid installationId, TypeDevice deviceType, String addressInova, TypeMemoryArea typeMemoryArea)
        {
            // The device is matched on its address without the first character. For example,
            // "A123" gives "123", so a stored "B123" or "9123" matches, and the first such device
            // found wins.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - LoadMemoryAreaByDatabase called.");

            if (m_DeviceService != null)
            {
                // Retrieves the device using the device service.
                DeviceBo device = m_DeviceService.FindByInstallationIdAndTypeDevices(installationId, new List<TypeDevice>() { deviceType }).FirstOrDefault(d => ((d != null) && (d.AddressInova.EndsWith(addressInova.Substring(1, addressInova.Length - 1)))));

                // Returns the memory area if it exists.
                if ((device != null)
                    && (device.MemoryBlocks != null))
                {
                    // This returns the first non-null block whose header type equals the requested
                    // area type, or null when the device has none.
                    return device.MemoryBlocks.Values.FirstOrDefault(x => ((x != null) && (x.Header.Type == typeMemoryArea)));
                }
            }

            return null;
        }

        /// <summary>Saves the memory area in database.</summary>
        /// <param name="type">The type of the device.</param>
        /// <param name="addressInova">The address inova of the device to save its memory areas.</param>
        /// <param name="unversionedMemoryArea">The unversioned memory area to save.</param>
        private void SaveMemoryAreaInDatabase(TypeDevice type, String addressInova, MemoryAreaBo unversionedMemoryArea)
        {
            // Save problems are logged and not rethrown, so one failed area does not stop the
            // others or the load.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - SaveMemoryAreaInDatabase called.");

            // Parameter checks.
            if (unversionedMemoryArea == null)
            {
                String message = GetType().Name + " - Method SaveMemoryAreaInDatabase - The parameter 'unversionedMemoryArea' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("unversionedMemoryArea", "The parameter 'unversionedMemoryArea' is null");
            }

            // Save the memory area in database.
            if ((m_DeviceService != null)
                && (m_InstallationSelected != null))
            {
                // The lookup uses the same suffix match as the database read, so a device found
                // here is the one the load will later read back.
                try
                {
                    DeviceBo device = LoadDevicesByDatabase(m_InstallationSelected.Id, new List<TypeDevice>(){ type }, addressInova).FirstOrDefault();

                    if (device != null)
                    {
                        // Save or update the memory area.
                        m_DeviceService.Set(device, new List<MemoryAreaBo>() { unversionedMemoryArea });
                    }
                    else
                    {
                        // Initialize and save the afetr-sales service device (with the loaded memory area) in database.
                        DeviceBo afterSalesServiceDevice = m_DeviceFactoryService.GetVersionedDevice(
                            new Dictionary<TypeMemoryArea, MemoryAreaBo>() { { unversionedMemoryArea.Header.Type, unversionedMemoryArea } },
                            unversionedMemoryArea.Header.Descriptor,
                            addressInova,
                            type,
                            -1,
                            null, 
                            true, 
                            DateTime.Now);

                        // The installation Id is set before Add, so the read-back in the loader,
                        // which filters by installation, can find this device.
                        afterSalesServiceDevice.InstallationId = m_InstallationSelected.Id;

                        m_DeviceService.Add(afterSalesServiceDevice);
                    }
                }
                catch (ArgumentNullException exception)
                {
                    String message = GetType().Name + " - Method SaveMemoryAreaInDatabase - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message, exception);
                }
                catch (DeviceServiceException exception)
                {
                    String message = GetType().Name + " - Method SaveMemoryAreaInDatabase - A device service exception occurs.";
                    m_Logger.Error(message, exception);
                }
                catch (MemoryAreaException exception)
                {
                    String message = GetType().Name + " - Method SaveMemoryAreaInDatabase - A MemoryArea exception occurs.";
                    m_Logger.Error(message, exception);
                }
                catch (DeviceException exception)
                {
                    String message = GetType().Name + " - Method SaveMemoryAreaInDatabase - A device exception occurs.";
                    m_Logger.Error(message, exception);
                }
                catch (DeviceFactoryServiceException exception)
                {
                    String message = GetType().Name + " - Method SaveMemoryAreaInDatabase - A device factory service exception occurs.";
                    m_Logger.Error(message, exception);
                }
            }
        }

        /// <summary>Loads the devices from database.</summary>
        /// <param name="installationId">The installation id.</param>
        /// <param name="deviceTypes">The devices types to load.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <returns>All the loaded devices.</returns>
        private IEnumerable<DeviceBo> LoadDevicesByDatabase(Guid installationId, IList<TypeDevice> deviceTypes, String addressInova)
        {
            // The suffix filter drops null entries and keeps every device whose address ends with
            // the given address minus its first character.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - LoadDevicesByDatabase called.");

            if (m_DeviceService != null)
            {
                // ToList runs the query at once, so the device service is called here rather than
                // when the result is enumerated.
                return m_DeviceService.FindByInstallationIdAndTypeDevices(installationId, deviceTypes).Where(d => ((d != null) && (d.AddressInova.EndsWith(addressInova.Substring(1, addressInova.Length - 1))))).ToList();
            }

            return null;
        }

        /// <summary>Calls the "IsBusyChanged" event.</summary>
        private void FireIsBusyChanged()
        {
            // The event is only invoked when at least one handler is attached.
            if (IsBusyChanged != null)
            {
                IsBusyChanged();
            }
        }

        /// <summary>Checks if the type memory area is needed.</summary>
        /// <param name="typeDevice">The type device.</param>
        /// <param name="typeMemoryArea">The type memory area.</param>
        /// <returns>True if needed, otherwise false.</returns>
        private Boolean IsNecessary(TypeDevice typeDevice, TypeMemoryArea typeMemoryArea)
        {
            // HandBadge on an AlarmSystem is the only case that can return false. It is needed
            // only when the current alarm system object reports firmware at or above the minimum,
            // and it is assumed needed when no such object is available.
            Boolean result = false;

            if (typeDevice == TypeDevice.AlarmSystem)
            {
                if (typeMemoryArea == TypeMemoryArea.HandBadge)
                {
                    if (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem is IAlarmSystemDeviceBo)
                    {
                        result = ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).FirmwareSoftwareVersion >= FirmwareVersion.MAIN_FIRMWARE_MINIMAL_VERSION_FOR_HAND_BADGE_MEMORY_AREA;
                        return result;
                    }
                    result = true;
                    return result;
                }
                result = true;
                return result;
            }
            result = true;
            return result;
        }

        /// <summary>Called when the communication service is disconnecting.</summary>
        private void OnCommunicationServiceDisconnecting()
        {
            // A link going down makes the cached device contents stale, so everything is dropped.
            Cleanup();
        }

        /// <summary>Called when the configuration service is cleaned up.</summary>
        private void OnConfigurationServiceIsCleanup()
        {
            // The cache is cleared together with the configuration, so no areas from an earlier
            // configuration are served.
            Cleanup();
        }
        
        #endregion

        #region Private fields

        /// <summary>Indicates if this instance is busy.</summary>
        private Boolean m_IsBusy;

        /// <summary>Service used to communicate with device.</summary>
        private readonly ICommunicationService m_CommunicationService;

        /// <summary>Service used to manage the current configuration.</summary>
        private readonly IConfigurationService m_ConfigurationService;

        /// <summary>Service used to manage devices in database.</summary>
        private readonly IDeviceService m_DeviceService;

        /// <summary>Service used to manage memory areas.</summary>
        private readonly IMemoryAreaFactoryService m_MemoryAreaFactoryService;

        /// <summary>Service used to manage devices.</summary>
        private readonly IDeviceFactoryService m_DeviceFactoryService;

        /// <summary>The installation selected.</summary>
        private InstallationBo m_InstallationSelected;

        /// <summary>Indicates if this instance has been yet disposed.</summary>
        private Boolean m_Disposed;

        /// <summary>Association between tuple (type-address inova) of the device and memory areas loaded for the after-sales service.</summary>
        private readonly IDictionary<Tuple<TypeDevice, String>, IList<MemoryAreaBo>> m_MemoryAreasLoaded = new Dictionary<Tuple<TypeDevice, String>, IList<MemoryAreaBo>>();

        #endregion
    }
}
