#region Namespaces

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using CommandDeviceBo = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device.CommandDeviceBo;


#endregion

namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    /// <summary>
    /// The implementation of device services.
    /// </summary>
    public class DeviceService : DataServiceBase, IDeviceService
    {
        #region Fields


        #region Constants


        /// <summary>
        /// The maximum length of the name.
        /// </summary>
        private const int NAME_MAX_LENGTH = 100;

        /// <summary>
        /// The maximum length of the addressInova.
        /// </summary>
        private const int ADDRESS_INOVA_MAX_LENGTH = 6;

        /// <summary>
        /// The maximum length of the description.
        /// </summary>
        private const int DESCRIPTION_MAX_LENGTH = 200;

        /// <summary>
        /// The maximum length of the serial number.
        /// </summary>
        private const int SERIALNUMBER_MAX_LENGTH = 50;

        /// <summary>
        /// The maximum length of the soft version.
        /// </summary>
        private const int SOFT_VERSION_MAX_LENGTH = 20;

        /// <summary>
        /// The maximum length of the stack radio number.
        /// </summary>
        private const int STACK_RADIO_VERSION_MAX_LENGTH = 20;

        /// <summary>
        /// The maximum length of the commercial reference.
        /// </summary>
        private const int COMMERCIAL_REFERENCE_MAX_LENGTH = 50;

        /// <summary>
        /// The maximum length of the coded reference.
        /// </summary>
        private const int CODED_REFERENCE_MAX_LENGTH = 50;


        #endregion


        #region members

        /// <summary>
        /// The device DAO.
        /// </summary>
        private IDeviceDAO m_DeviceDAO;

        /// <summary>
        /// The memory area service.
        /// </summary>
        private IMemoryAreaService m_MemoryAreaService; 

        /// <summary>
        /// Whether this instance has been disposed.
        /// </summary>
        private bool m_Disposed;

        #endregion

        #endregion


        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceService"/> class. 
        /// </summary>
        /// <param name="memoryAreaService">The memory area service.</param>
        /// <param name="deviceDAO">The device DAO.</param>
        /// <exception cref="ArgumentNullException">The parameter 'memoryAreaService' is null.</exception>
        /// <exception cref="ArgumentNullException">The parameter 'deviceDAO' is null.</exception>        
        public DeviceService(IMemoryAreaService memoryAreaService, IDeviceDAO deviceDAO)
        {
            // Verify arguments
            if (memoryAreaService == null)
            {
                string logMessage = GetType().Name + " - Constructor DeviceService - The parameter 'memoryAreaService' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("memoryAreaService", "The parameter 'memoryAreaService' is null");
            }

            // Verify arguments
            if (deviceDAO == null)
            {
                string logMessage = GetType().Name + " - Constructor DeviceService - The parameter 'deviceDAO' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("deviceDAO", "The parameter 'deviceDAO' is null");
            }

            // Both dependencies are checked before either field is set, the memory area service
            // first, so the first missing one decides which ArgumentNullException is thrown.
            this.m_MemoryAreaService = memoryAreaService;
            this.m_DeviceDAO = deviceDAO;
        }



        #endregion

        #region Methods


        #region Add Service

        /// <summary>
        /// Adds a specific device.
        /// </summary>
        /// <param name="device">The device to add.</param>
        /// <param name="commitTransaction">if set to <c>true</c> the transaction is commited in the database.</param>
        /// <param name="updateDateLastLogin">if set to <c>true</c> the date of last login is updated in the database.</param>
        /// <exception cref="ArgumentNullException">The parameter 'device' is null.</exception>
        /// <exception cref="DeviceServiceException">Already existing device.</exception>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device service exception occurs.</exception>
        private void Add(DeviceBo device, bool commitTransaction, bool updateDateLastLogin)
        {
            // The IsInfoEnabled guard keeps the message from being built when info logging is off.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Add called.");
            }

            // Verify arguments
            if (device == null)
            {
                string logMessage = GetType().Name + " - Method Add - The parameter 'device' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("device", "The parameter 'device' is null");
            }

            if (IsDataAccessObjectInstanciated())
            {
                // Runs before an empty Id is replaced below, so a device without an Id is looked
                // up under Guid.Empty. This check sits outside the try block, so its exception
                // reaches the caller unwrapped and no transaction has been opened.
                if (IsAlreadyExisting(device))
                {
                    string logMessage = GetType().Name + " - Method Add - The device is already existing.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException("The device is already existing");
                }

                try
                {
                    // A caller-supplied Id is kept. Only an empty one gets a fresh Guid, and it is
                    // written into the caller's object, so the caller can read the new Id after
                    // the call.
                    if (device.Id == Guid.Empty)
                    {
                        device.Id = Guid.NewGuid();
                    }

                    // Returns true or throws. A formatting failure is a DeviceServiceException
                    // raised inside the try, so the caller receives it wrapped in a second
                    // DeviceServiceException, with the original as the inner exception.
                    if (IsCorrectlyFormatted(device))
                    {
                        // Opening, beginning, the inserts and the commit all run under the lock
                        // from the base class, so calls that share this lock never interleave
                        // their context steps.
                        lock (m_AccessLockDAO)
                        {
                            this.m_DeviceDAO.Context.Open();
                            try
                            {
                            this.m_DeviceDAO.Context.BeginTransaction();

                            // AddFromImport passes false here so the DateLastLogin carried by the
                            // imported device is kept. The same flag is forwarded to each memory
                            // area.
                            if (updateDateLastLogin)
                            {
                                device.DateLastLogin = DateTime.Now;
                            }

                            // The device row is inserted before its memory areas. Each area is
                            // then stamped with the device Id, including a freshly generated one,
                            // so the stored areas point to this device.
                            m_DeviceDAO.Insert(this.ConvertDeviceBoToDeviceDO(device));

                            // A null or empty MemoryBlocks adds the device row alone.
                            if (device.MemoryBlocks != null)
                            {
                                foreach (MemoryAreaBo memoryArea in device.MemoryBlocks.Values)
                                {
                                    memoryArea.DeviceId = device.Id;

                                    // The argument order matches this class's own Add(device,
                                    // commitTransaction, updateDateLastLogin). The commit is left
                                    // to the block below, so the device and its areas are
                                    // committed together.
                                    this.m_MemoryAreaService.Add(memoryArea, false, updateDateLastLogin);
                                }
                            }

                            // With commitTransaction false, the transaction and context stay open
                            // and the caller must commit and close them. Both public overloads
                            // pass true.
                            if (commitTransaction)
                            {
                                this.m_DeviceDAO.Context.CommitTransaction();
                                this.m_DeviceDAO.Context.Close();
                            }
                            }
                            catch
                            {
                                this.CloseContextAfterFailure(m_DeviceDAO.Context);
                                throw;
                            }
                        }
                    }
                }
                catch (DatabaseContextException databaseContextException)
                {
                    string logMessage = GetType().Name + " - Method Add - A database context exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, databaseContextException);
                }
                catch (DeviceDAOException deviceDAOException)
                {
                    string logMessage = GetType().Name + " - Method Add - A device DAO exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, deviceDAOException);
                }
                catch (MemoryAreaServiceException memoryAreaServiceException)
                {
                    string logMessage = GetType().Name + " - Method Add - A memory area service exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, memoryAreaServiceException);
                }
                catch (DeviceServiceException deviceServiceException)
                {
                    string logMessage = GetType().Name + " - Method Add - A device service exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, deviceServiceException);
                }
            }
        }

        /// <summary>
        /// Adds a specific device.
        /// </summary>
        /// <param name="device">The device to add.</param>
        /// <exception cref="ArgumentNullException">The parameter 'device' is null.</exception>
        /// <exception cref="DeviceServiceException">Already existing device.</exception>
        ///  <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device service exception occurs.</exception>
        public void Add(DeviceBo device)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Add called.");
            }

            // Normal add: commits, and stamps the current local time as DateLastLogin on the
            // device and on each memory area.
            this.Add(device, true, true);
        }

        /// <summary>
        /// Adds a device coming from an import
        /// </summary>
        /// <param name="device">The device to add.</param>
        /// <exception cref="ArgumentNullException">The parameter 'device' is null.</exception>
        /// <exception cref="DeviceServiceException">Already existing device.</exception>
        ///  <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device service exception occurs.</exception>
        public void AddFromImport(DeviceBo device)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - AddFromImport called.");
            }

            // Import add: commits but keeps the DateLastLogin already set on the device and its
            // areas.
            this.Add(device, true, false);
        }

        #endregion


        #region Remove Service

        /// <summary>
        /// Removes a specific device.
        /// </summary>
        /// <param name="device">The device to remove.</param>
        /// <param name="commitTransaction">if set to <c>true</c> the transaction is commited in the database.</param>
        /// <exception cref="ArgumentNullException">The parameter 'device' is null.</exception>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device service exception occurs.</exception>
        public void Remove(DeviceBo device, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Remove called.");
            }

            // Verify arguments
            if (device == null)
            {
                string logMessage = GetType().Name + " - Method Remove- The parameter 'device' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("device", "The parameter 'device' is null");
            }

            // A device whose Id is not stored is skipped silently: no exception is thrown and no
            // transaction is opened.
            if (IsDataAccessObjectInstanciated() && IsAlreadyExisting(device))
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        this.m_DeviceDAO.Context.Open();
                        try
                        {
                        this.m_DeviceDAO.Context.BeginTransaction();

                        // MemoryBlocks acts only as a switch. The areas removed are the ones
                        // stored under device.Id, not the ones held in the object, and when
                        // MemoryBlocks is null no area is removed at all. They go before the
                        // device row, so by the time it is deleted no area stored under its Id
                        // remains.
                        if (device.MemoryBlocks != null)
                        {
                            foreach (MemoryAreaBo memoryArea in this.m_MemoryAreaService.FindByDeviceId(device.Id))
                            {
                                this.m_MemoryAreaService.Remove(memoryArea, false);
                            }
                        }

                        // Only the Id-bearing row built from the business object is handed to the
                        // DAO. The object is converted but not validated, so a device that would
                        // fail IsCorrectlyFormatted can still be removed.
                        m_DeviceDAO.Delete(this.ConvertDeviceBoToDeviceDO(device));

                        // With commitTransaction false, the caller owns the open transaction and
                        // context and must commit and close them.
                        if (commitTransaction)
                        {
                            this.m_DeviceDAO.Context.CommitTransaction();
                            this.m_DeviceDAO.Context.Close();
                        }
                        }
                        catch
                        {
                            this.CloseContextAfterFailure(m_DeviceDAO.Context);
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException databaseContextException)
                {
                    string logMessage = GetType().Name + " - Method Remove - A database context exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, databaseContextException);
                }
                catch (DeviceDAOException deviceDAOException)
                {
                    string logMessage = GetType().Name + " - Method Remove - A device DAO exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, deviceDAOException);
                }
                catch (DeviceServiceException deviceServiceException)
                {
                    string logMessage = GetType().Name + " - Method Remove - A device service exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, deviceServiceException);
                }
            }
        }

        /// <summary>
        /// Removes a specific device.
        /// </summary>
        /// <param name="device">The device to remove.</param>
        /// <exception cref="ArgumentNullException">The parameter 'device' is null.</exception>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device service exception occurs.</exception>
        public void Remove(DeviceBo device)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Remove called.");
            }

            // Always commits and closes the context when the removal succeeds.
            this.Remove(device, true);
        }

        #endregion


        #region Find Services By InstallationId and TypeDevice and AddressInova

        /// <summary>
        /// Finds the devices by installation id and entity type device and address inova.
        /// </summary>
        /// <param name="installationId">The installation id.</param>
        /// <param name="type">The device type.</param>
        /// <param name="addressInova">The device address Inova.</param>
        /// <param name="commitTransaction">if set to <c>true</c> the transaction is commited in the database.</param>
        /// <returns>All device business objects who match with the specified installation id and device type and device address inova</returns>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        private IList<DeviceBo> FindByInstallationIdAndTypeDeviceAndAddressInova(Guid installationId, TypeDevice type, string addressInova, bool commitTransaction)
        {
            // Stays null only when the DAO returns null. If the DAO returns no rows, the result is
            // an empty list instead. The info log below reports 0 for both cases.
            List<DeviceBo> devices = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeDeviceAndAddressInova called.");
            }

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        this.m_DeviceDAO.Context.Open();
                        try
                        {
                        this.m_DeviceDAO.Context.BeginTransaction();

                        // The type is stored as a byte, so the same table used on writes converts
                        // it before the query. For example, Detector is queried as 7.
                        IList<DeviceDO> devicesDO = this.m_DeviceDAO.FindByInstallationIdAndTypeDeviceAndAddressInova(installationId, this.ConvertTypeDeviceToByte(type), addressInova);

                        if (devicesDO != null)
                        {
                            devices = new List<DeviceBo>();

                            // Foreach device DO, get memory areas and convert in device business objet
                            foreach (DeviceDO deviceDO in devicesDO)
                            {
                                // One memory-area lookup per device found, all inside this
                                // transaction and under the lock. A null area list gives the
                                // device a null dictionary.
                                IList<MemoryAreaBo> memoryAreas = this.m_MemoryAreaService.FindByDeviceId(deviceDO.Id);
                                devices.Add(this.ConvertDeviceDOToDeviceBo(deviceDO, memoryAreas));
                            }
                        }

                        // With commitTransaction false, the read transaction and context are left
                        // open for the caller. Every public overload passes true.
                        if (commitTransaction)
                        {
                            this.m_DeviceDAO.Context.CommitTransaction();
                            this.m_DeviceDAO.Context.Close();
                        }
                        }
                        catch
                        {
                            this.CloseContextAfterFailure(m_DeviceDAO.Context);
                            throw;
                        }
                    }                    
                }
                catch (DatabaseContextException databaseContextException)
                {
                    string logMessage = GetType().Name + " - Method FindByInstallationIdAndTypeDeviceAndAddressInova - A database context exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, databaseContextException);
                }
                catch (MemoryAreaServiceException memoryAreaServiceException)
                {
                    string logMessage = GetType().Name + " - Method FindByInstallationIdAndTypeDeviceAndAddressInova - A memory area service exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, memoryAreaServiceException);
                }
                catch (DeviceDAOException deviceDAOException)
                {
                    string logMessage = GetType().Name + " - Method FindByInstallationIdAndTypeDeviceAndAddressInova - An device DAO exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, deviceDAOException);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeDeviceAndAddressInova returns " + (devices != null ? devices.Count.ToString(CultureInfo.InvariantCulture) : "0") + " DeviceBo.");
            }

            return devices;
        }

        /// <summary>
        /// Finds the devices by installation id and entity type device.
        /// </summary>
        /// <param name="installationId">The installation id.</param>
        /// <param name="type">The device type.</param>
        /// <returns>All device business objects who match with the specified installation id and device type</returns>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        public IList<DeviceBo> FindByInstallationIdAndTypeDevice(Guid installationId, TypeDevice type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeDevice called.");
            }
            
            // Shares the address-filtered path, passing String.Empty as the address. What that
            // matches is decided by the DAO.
            return this.FindByInstallationIdAndTypeDeviceAndAddressInova(installationId, type, String.Empty, true);
        }

        /// <summary>
        /// Finds the devices by installation id and entity type device and address inova.
        /// </summary>
        /// <param name="installationId">The installation id.</param>
        /// <param name="type">The device type.</param>
        /// <param name="addressInova">The device address Inova.</param>
        /// <returns>All device business objects who match with the specified installation id and device type and device address inova</returns>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        public IList<DeviceBo> FindByInstallationIdAndTypeDeviceAndAddressInova(Guid installationId, TypeDevice type,  string addressInova)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeDeviceAndAddressInova called.");
            }

            // Commits and closes the context after the read.
            return this.FindByInstallationIdAndTypeDeviceAndAddressInova(installationId, type, addressInova, true);
        }

        /// <summary>
        /// Find devices by installation id and entity type device and address inova.
        /// </summary>
        /// <param name="installationId">The installation id.</param>
        /// <param name="types">The device types.</param>
        /// <param name="addressInova">The device address Inova.</param>
        /// <param name="commitTransaction">if set to <c>true</c> the transaction is commited in the database.</param>
        /// <returns>All device business objects who match with the specified installation id and device types and device address inova</returns>
        /// <exception cref="ArgumentNullException">>The parameter 'types' is null.</exception>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        private IList<DeviceBo> FindByInstallationIdAndTypeDevicesAndAddressInova(Guid installationId, IList<TypeDevice> types, string addressInova, bool commitTransaction)
        {
            List<DeviceBo> devices = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeDevicesAndAddressInova called.");
            }

            // Verify arguments
            if (types == null)
            {
                string logMessage = GetType().Name + " - Method FindByInstallationIdAndTypeDevices- The parameter 'types' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("types", "The parameter 'types' is null");
            }

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        this.m_DeviceDAO.Context.Open();
                        try
                        {
                        this.m_DeviceDAO.Context.BeginTransaction();

                        // Each type is converted to its stored byte. An empty list is passed on
                        // unchanged; only null is rejected above.
                        IList<DeviceDO> devicesDO = this.m_DeviceDAO.FindByInstallationIdAndTypeDevicesAndAddressInova(installationId, types.Select(ConvertTypeDeviceToByte).ToList(), addressInova);

                        if (devicesDO != null)
                        {
                            devices = new List<DeviceBo>();

                            // Foreach device DO, get memory areas and convert in device business objet
                            foreach (DeviceDO deviceDO in devicesDO)
                            {
                                // One memory-area lookup per device found, inside this transaction
                                // and under the lock.
                                IList<MemoryAreaBo> memoryAreas = this.m_MemoryAreaService.FindByDeviceId(deviceDO.Id);
                                devices.Add(this.ConvertDeviceDOToDeviceBo(deviceDO, memoryAreas));
                            }
                        }

                        if (commitTransaction)
                        {
                            this.m_DeviceDAO.Context.CommitTransaction();
                            this.m_DeviceDAO.Context.Close();
                        }
                        }
                        catch
                        {
                            this.CloseContextAfterFailure(m_DeviceDAO.Context);
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException databaseContextException)
                {
                    string logMessage = GetType().Name + " - Method FindByInstallationIdAndTypeDevicesAndAddressInova - A database context exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, databaseContextException);
                }
                catch (MemoryAreaServiceException memoryAreaServiceException)
                {
                    string logMessage = GetType().Name + " - Method FindByInstallationIdAndTypeDevicesAndAddressInova - A memory area service exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, memoryAreaServiceException);
                }
                catch (DeviceDAOException deviceDAOException)
                {
                    string logMessage = GetType().Name + " - Method FindByInstallationIdAndTypeDevicesAndAddressInova - An device DAO exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, deviceDAOException);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeDevicesAndAddressInova returns " + (devices != null ? devices.Count.ToString(CultureInfo.InvariantCulture) : "0") + " DeviceBo.");
            }

            return devices;
        }

        /// <summary>
        /// Finds the devices by installation id and entity types device.
        /// </summary>
        /// <param name="installationId">The installation id.</param>
        /// <param name="types">The device types.</param>
        /// <returns>All device business objects who match with the specified installation id and device types</returns>
        /// <exception cref="ArgumentNullException">The parameter 'types' is null.</exception>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        public IList<DeviceBo> FindByInstallationIdAndTypeDevices(Guid installationId, IList<TypeDevice> types)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeDevices called.");
            }

            // Shares the address-filtered path with String.Empty as the address and commits when
            // done.
            return this.FindByInstallationIdAndTypeDevicesAndAddressInova(installationId, types, String.Empty, true);
        }

        /// <summary>
        /// Finds the devices by installation id and entity types device and address inova.
        /// </summary>
        /// <param name="installationId">The installation id.</param>
        /// <param name="types">The device types.</param>
        /// <param name="addressInova">The device address Inova.</param>
        /// <returns>All device business objects who match with the specified installation id and device types and device address inova</returns>
        /// <exception cref="ArgumentNullException">The parameter 'types' is null.</exception>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        public IList<DeviceBo> FindByInstallationIdAndTypeDevicesAndAddressInova(Guid installationId, IList<TypeDevice> types, string addressInova)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeDevicesAndAddressInova called.");
            }

            return this.FindByInstallationIdAndTypeDevicesAndAddressInova(installationId, types, addressInova, true);
        }

        #endregion


        #region Find Services By InstallationId

        /// <summary>
        /// Finds the devices by installation id.
        /// </summary>
        /// <param name="installationId">The installation id.</param>
        /// <param name="commitTransaction">if set to <c>true</c> the transaction is commited in the database.</param>
        /// <returns>All device business objects who match with the specified installation id</returns>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        public IList<DeviceBo> FindByInstallationId(Guid installationId, bool commitTransaction)
        {
            List<DeviceBo> devices = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationId called.");
            }

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        this.m_DeviceDAO.Context.Open();
                        try
                        {
                        this.m_DeviceDAO.Context.BeginTransaction();

                        // No argument check is made; the installation id, Guid.Empty included,
                        // goes straight to the DAO.
                        IList<DeviceDO> devicesDO = this.m_DeviceDAO.FindByInstallationId(installationId);

                        // A null DAO result gives a null return; no rows give an empty list.
                        if (devicesDO != null)
                        {
                            devices = new List<DeviceBo>();

                            // Foreach device DO, get memory areas and convert in device business objet
                            foreach (DeviceDO deviceDO in devicesDO)
                            {
                                // One memory-area lookup per device, inside this transaction and
                                // under the lock.
                                IList<MemoryAreaBo> memoryAreas = this.m_MemoryAreaService.FindByDeviceId(deviceDO.Id);
                                devices.Add(this.ConvertDeviceDOToDeviceBo(deviceDO, memoryAreas));
                            }
                            
                        }

                        if (commitTransaction)
                        {
                            this.m_DeviceDAO.Context.CommitTransaction();
                            this.m_DeviceDAO.Context.Close();
                        }
                        }
                        catch
                        {
                            this.CloseContextAfterFailure(m_DeviceDAO.Context);
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException databaseContextException)
                {
                    string logMessage = GetType().Name + " - Method FindByInstallationId - A database context exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, databaseContextException);
                }
                catch (MemoryAreaServiceException memoryAreaServiceException)
                {
                    string logMessage = GetType().Name + " - Method FindByInstallationId - A memory area service exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, memoryAreaServiceException);
                }
                catch (DeviceDAOException deviceDAOException)
                {
                    string logMessage = GetType().Name + " - Method FindByInstallationId - An device DAO exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, deviceDAOException);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationId returns " + (devices != null ? devices.Count.ToString(CultureInfo.InvariantCulture) : "0") + " DeviceBo.");
            }
            
            return devices;
        }

        /// <summary>
        /// Finds the device by installation id.
        /// </summary>
        /// <param name="installationId">The installation id.</param>
        /// <returns>All device business objects who match with the specified installation id</returns>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        public IList<DeviceBo> FindByInstallationId(Guid installationId)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationId called.");
            }

            // Commits and closes the context after the read.
            return this.FindByInstallationId(installationId, true);
        }

        #endregion


        #region Find Services By CodedReference

        /// <summary>
        /// Finds the device by coded reference.
        /// </summary>
        /// <param name="codedReference">The coded reference.</param>
        /// <param name="commitTransaction">if set to <c>true</c> the transaction is commited in the database.</param>
        /// <returns>All device business objects who match with the coded reference</returns>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        public IList<DeviceBo> FindByCodedReference(string codedReference, bool commitTransaction)
        {
            List<DeviceBo> devices = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByCodedReference called.");
            }

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        this.m_DeviceDAO.Context.Open();
                        try
                        {
                        this.m_DeviceDAO.Context.BeginTransaction();

                        // The coded reference goes to the DAO unchecked, null and empty included.
                        IList<DeviceDO> devicesDO = this.m_DeviceDAO.FindByCodedReference(codedReference);

                        if (devicesDO != null)
                        {
                            devices = new List<DeviceBo>();

                            // Foreach device DO, get memory areas and convert in device business objet
                            foreach (DeviceDO deviceDO in devicesDO)
                            {
                                // One memory-area lookup per device, inside this transaction and
                                // under the lock.
                                IList<MemoryAreaBo> memoryAreas = this.m_MemoryAreaService.FindByDeviceId(deviceDO.Id);
                                devices.Add(this.ConvertDeviceDOToDeviceBo(deviceDO, memoryAreas));
                            }
                        }

                        if (commitTransaction)
                        {
                            this.m_DeviceDAO.Context.CommitTransaction();
                            this.m_DeviceDAO.Context.Close();
                        }
                        }
                        catch
                        {
                            this.CloseContextAfterFailure(m_DeviceDAO.Context);
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException databaseContextException)
                {
                    string logMessage = GetType().Name + " - Method FindByCodedReference - A database context exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, databaseContextException);
                }
                catch (MemoryAreaServiceException memoryAreaServiceException)
                {
                    string logMessage = GetType().Name + " - Method FindByCodedReference - A memory area service exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, memoryAreaServiceException);
                }
                catch (DeviceDAOException deviceDAOException)
                {
                    string logMessage = GetType().Name + " - Method FindByCodedReference - An device DAO exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, deviceDAOException);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByCodedReference returns " + (devices != null ? devices.Count.ToString(CultureInfo.InvariantCulture) : "0") + " DeviceBo.");
            }

            return devices;
        }

        /// <summary>
        /// Finds the device by coded reference.
        /// </summary>
        /// <param name="codedReference">The coded reference.</param>
        /// <returns>All device business objects who match with the coded reference</returns>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        public IList<DeviceBo> FindByCodedReference(string codedReference)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByCodedReference called.");
            }

            // Commits and closes the context after the read.
            return this.FindByCodedReference(codedReference, true);
        }

        #endregion


        #region Set Services

        /// <summary>
        /// Updates a specific device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="commitTransaction">if set to <c>true</c> the transaction is commited in the database.</param>
        /// <param name="memoryAreas">The memory areas.</param>
         /// <exception cref="ArgumentNullException">The parameter 'device' is null.</exception>
        /// <exception cref="DeviceServiceException">Unexisting device.</exception>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        public void Set(DeviceBo device, bool commitTransaction, IList<MemoryAreaBo> memoryAreas)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Set called.");
            }

            // Verify arguments
            if (device == null)
            {
                string logMessage = GetType().Name + " - Method Set - The parameter 'device' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("device", "The parameter 'device' is null");
            }
            // memoryAreas is required even when the device has no MemoryBlocks and the list goes
            // unused. An empty list is accepted and then only the device row is updated.
            if (memoryAreas == null)
            {
                string logMessage = GetType().Name + " - Method Set - The parameter 'memoryAreas' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("memoryAreas", "The parameter 'memoryAreas' is null");
            }

            if (IsDataAccessObjectInstanciated())
            {
                // Checked outside the try block, so this DeviceServiceException reaches the caller
                // unwrapped, before any transaction has been opened.
                if (!this.IsAlreadyExisting(device))
                {
                    string logMessage = GetType().Name + " - Method Set - The device is not existing.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage);    
                }

                try
                {                    
                    if (this.IsCorrectlyFormatted(device))
                    {
                        lock (m_AccessLockDAO)
                        {
                            this.m_DeviceDAO.Context.Open();
                            try
                            {
                            this.m_DeviceDAO.Context.BeginTransaction();

                            // Unlike Add, an update always stamps the current local time, whatever
                            // the device's origin.
                            device.DateLastLogin = DateTime.Now;

                            m_DeviceDAO.Update(this.ConvertDeviceBoToDeviceDO(device));

                            if (device.MemoryBlocks != null)
                            {
                                // The stored areas are read inside the open transaction and
                                // matched to the incoming ones by header type. An incoming area
                                // whose type is already stored takes over the stored Id and is
                                // updated; any other is added as new. Stored areas whose type is
                                // absent from memoryAreas are left untouched. The merge runs only
                                // when device.MemoryBlocks is non-null, but it walks the
                                // memoryAreas argument, not MemoryBlocks.
                                IList<MemoryAreaBo> areas = this.m_MemoryAreaService.FindByDeviceId(device.Id, false);
                                IList<TypeMemoryArea> types = areas.Select(x => x.Header.Type).ToList();

                                foreach (MemoryAreaBo memoryArea in memoryAreas)
                                {
                                    if (types.Contains(memoryArea.Header.Type))
                                    {
                                        // When several stored areas share a type, the first one
                                        // found supplies the Id, and the others are left
                                        // unchanged.
                                        MemoryAreaBo areaBD = areas.FirstOrDefault(x => x.Header.Type == memoryArea.Header.Type);

                                        if (areaBD != null)
                                        {
                                            memoryArea.Id = areaBD.Id;
                                        }

                                        memoryArea.DeviceId = device.Id;

                                        // The area takes the stored Id set above, so the update
                                        // replaces the existing row of that type rather than
                                        // adding a second one.
                                        this.m_MemoryAreaService.Set(memoryArea, false);                                        
                                    }
                                    else
                                    {
                                        memoryArea.DeviceId = device.Id;
                                        // A type not yet stored is added with DateLastLogin
                                        // stamped, and it joins the transaction opened above.
                                        this.m_MemoryAreaService.Add(memoryArea, false, true);                                        
                                    }
                                }
                            }

                            // With commitTransaction false, the caller must commit and close the
                            // transaction and context that are still open.
                            if (commitTransaction)
                            {
                                this.m_DeviceDAO.Context.CommitTransaction();
                                this.m_DeviceDAO.Context.Close();
                            }
                            }
                            catch
                            {
                                this.CloseContextAfterFailure(m_DeviceDAO.Context);
                                throw;
                            }
                        }
                    }
                }
                catch (DatabaseContextException databaseContextException)
                {
                    string logMessage = GetType().Name + " - Method Set - A database context exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, databaseContextException);
                }
                catch (MemoryAreaServiceException memoryAreaServiceException)
                {
                    string logMessage = GetType().Name + " - Method Set - A memory area service exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, memoryAreaServiceException);
                }
                catch (NullReferenceException nullRefException)
                {
                    // A null Header on an incoming or stored area, or a null list from
                    // FindByDeviceId, surfaces here and is wrapped like the other failures, with
                    // its message kept in the log text.
                    string logMessage = GetType().Name + " - Method Set - A null reference exception occurs: " + nullRefException.Message;
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, nullRefException);
                }
                catch (DeviceDAOException deviceDAOException)
                {
                    string logMessage = GetType().Name + " - Method Set - An device DAO exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, deviceDAOException);
                }
                catch (DeviceServiceException deviceServiceException)
                {
                    string logMessage = GetType().Name + " - Method Set - An device service exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new DeviceServiceException(logMessage, deviceServiceException);
                }
            }
        }
                
        /// <summary>
        /// Updates a specific device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <exception cref="ArgumentNullException">The parameter 'device' is null.</exception>
        /// <exception cref="DeviceServiceException">Unexisting device.</exception>
        /// <exception cref="DeviceServiceException">A database context exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A device DAO exception occurs.</exception>
        /// <exception cref="DeviceServiceException">A memory area service exception occurs.</exception>
        public void Set(DeviceBo device, IList<MemoryAreaBo> memoryAreas)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Set called.");
            }

            // Always commits; memoryAreas is still required, even when empty.
            this.Set(device, true, memoryAreas);
        }

        #endregion



        #region Private Services


        /// <summary>
        /// Determines whether data access object is instanciated.
        /// </summary>        
        /// <returns>True if data access object is instanciated else false</returns>
        private bool IsDataAccessObjectInstanciated()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsDataAccessObjectInstanciated called.");
            }
            
            // This never returns false; a missing DAO throws instead. Callers invoke it outside
            // their try blocks, so this exception reaches their caller unwrapped. The constructor
            // already rejects a null DAO.
            if (m_DeviceDAO == null)
            {
                string logMessage = GetType().Name + " - Method IsDataAccessObjectInstanciated - The data access object isn't correctly instanciated.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException("The data access object isn't correctly instanciated.");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted returns true.");
            }
            
            return true;
        }


        /// <summary>
        /// Determines whether device is already existing.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>True if device matches with another else false</returns>
        /// <exception cref="ArgumentNullException">The parameter 'device' is null.</exception>
        private bool IsAlreadyExisting(DeviceBo device)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsAlreadyExisting called.");
            }

            if (device == null)
            {
                string logMessage = GetType().Name + " - Method IsAlreadyExisting - The parameter 'device' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("device", "The parameter 'device' is null");
            }

            // Existence means at least one stored row under the device Id. The address, coded
            // reference and other fields are not compared, so two devices with the same address
            // but different Ids both count as new. A null result counts as not existing.
            IList<DeviceDO> devicesDO = this.m_DeviceDAO.FindByIds(new List<Guid> { device.Id });

            bool result = (devicesDO != null && devicesDO.Count > 0);

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted returns " + result);
            }

            return result;
        }

        /// <summary>
        /// Determines whether device is correctly formatted.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>True if device is correctly formatted else false</returns>
        /// <exception cref="ArgumentNullException">The parameter 'device' is null.</exception>
        private bool IsCorrectlyFormatted(DeviceBo device)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted called.");
            }

            // Returns true or throws DeviceServiceException. No path returns false, so the
            // callers' if never skips the write on its own.
            if (device == null)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'device' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("device", "The parameter 'device' is null");
            }
            // Add fills in an empty Id before calling this, so from Add this check never fires.
            if (device.Id == Guid.Empty)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Id' is empty.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.InstallationId == Guid.Empty)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'InstallationId' is empty.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            // Name, Description, SoftVersion, StackRadioVersion and RefCom must be non-null but
            // may be empty. AddressInova, SerialNumber and RefCode must be non-empty. Limits count
            // UTF-16 chars: an AddressInova of "123456" passes the limit of 6, while "1234567"
            // fails. The first failing check decides the message.
            if (device.Name == null)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Name' is null.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.Name.Length > NAME_MAX_LENGTH)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Name' is too long.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (String.IsNullOrEmpty(device.AddressInova))
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'AddressInova' is null or empty.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.AddressInova.Length > ADDRESS_INOVA_MAX_LENGTH)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'AddressInova' is too long.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.Description == null)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Description' is null.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.Description.Length > DESCRIPTION_MAX_LENGTH)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Description' is too long.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
                        if (String.IsNullOrEmpty(device.SerialNumber))
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'SerialNumber' is null or empty.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.SerialNumber.Length > SERIALNUMBER_MAX_LENGTH)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'SerialNumber' is too long.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.SoftVersion == null)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'SoftVersion' is null.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.SoftVersion.Length > SOFT_VERSION_MAX_LENGTH)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'SoftVersion' is too long.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.StackRadioVersion == null)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'StackRadioVersion' is null.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.StackRadioVersion.Length > STACK_RADIO_VERSION_MAX_LENGTH)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'StackRadioVersion' is too long.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.RefCom == null)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'RefCom' is null.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.RefCom.Length > COMMERCIAL_REFERENCE_MAX_LENGTH)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'RefCom' is too long.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (String.IsNullOrEmpty(device.RefCode))
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'RefCode' is null or empty.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            if (device.RefCode.Length > CODED_REFERENCE_MAX_LENGTH)
            {
                string logMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'RefCode' is too long.";
                m_Logger.Error(logMessage);
                throw new DeviceServiceException(logMessage);
            }
            
            return true;
        }

        /// <summary>
        /// Converts a device business object to a device DAO object.
        /// </summary>
        /// <param name="device">The device business object to convert.</param>
        /// <returns>The converted device business object</returns>
        /// <exception cref="ArgumentNullException">The parameter 'device' is null.</exception>
        private DeviceDO ConvertDeviceBoToDeviceDO(DeviceBo device)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - ConvertDeviceBoToDeviceDO called.");
            }

            if (device == null)
            {
                string logMessage = GetType().Name + " - Method ConvertDeviceBoToDeviceDO - The parameter 'device' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("device", "The parameter 'device' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Convert DeviceBo to DeviceDO.");
                // Built only when info logging is on. Dates use the invariant culture, so the log
                // text does not vary with the machine's locale. Every field value, serial number
                // included, is written to the log.
                m_Logger.Info("DeviceBo [ {Id : " + device.Id + "} , {InstallationId : " + device.InstallationId + "} , {Type : " + device.Type + "} , {Name : " + device.Name + "} , {AddressInova : " + device.AddressInova + "} , {Description : " + device.Description + "} , {SerialNumber : " + device.SerialNumber + "} , {SoftVersion : " + device.SoftVersion + "} , {StackRadioVersion : " + device.StackRadioVersion + "} , {DateLastLogin : " + device.DateLastLogin.ToString(CultureInfo.InvariantCulture) + "} , {DateGuarantee : " + (device.DateGarantee.HasValue ? device.DateGarantee.Value.ToString(CultureInfo.InvariantCulture) : "") + "} , {GuaranteeDeclared : " + device.GaranteeDeclared + "} , {RefCom : " + device.RefCom + "} , {RefCode : " + device.RefCode + "}  ].");
            }

            // All fourteen fields are mapped. The type goes through ConvertTypeDeviceToByte, and a
            // missing DateGarantee stays null.
            return new DeviceDO(device.Id, device.InstallationId, this.ConvertTypeDeviceToByte(device.Type), device.Name, device.AddressInova, device.Description, device.SerialNumber, device.SoftVersion, device.StackRadioVersion, device.DateLastLogin, device.DateGarantee, device.GaranteeDeclared, device.RefCom, device.RefCode);
        }

        /// <summary>
        /// Converts a device DAO object to a device business object.
        /// </summary>
        /// <param name="device">The device DAO object to convert.</param>
        /// <param name="memoryAreas">The memory areas list.</param>
        /// <returns>The converted device DAO object</returns>
        /// <exception cref="ArgumentNullException">The parameter 'device' is null.</exception>
        private DeviceBo ConvertDeviceDOToDeviceBo(DeviceDO device, IList<MemoryAreaBo> memoryAreas)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Method ConvertDeviceDOToDeviceBo called.");
            }

            if (device == null)
            {
                string logMessage = GetType().Name + " - Method ConvertDeviceDOToDeviceBo - The parameter 'device' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("device", "The parameter 'device' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Convert DeviceDO to DeviceBO.");
                // The stored type is logged as its raw byte, before conversion, so a code outside
                // 0 to 9 shows here even though it becomes Unknown below.
                m_Logger.Info("DeviceDO [ {Id : " + device.Id + "} , {InstallationId : " + device.InstallationId + "} , {Type : " + device.Type.ToString(CultureInfo.InvariantCulture) + "} , {Name : " + device.Name + "} , {AddressInova : " + device.AddressInova + "} , {Description : " + device.Description + "} , {SerialNumber : " + device.SerialNumber + "} , {SoftVersion : " + device.SoftVersion + "} , {StackRadioVersion : " + device.StackRadioVersion + "} , {DateLastLogin : " + device.DateLastLogin.ToString(CultureInfo.InvariantCulture) + "} , {DateGuarantee : " + (device.DateGuarantee.HasValue ? device.DateGuarantee.Value.ToString(CultureInfo.InvariantCulture) : "") + "} , {GuaranteeDeclared : " + device.GuaranteeDeclared + "} , {RefCom : " + device.RefCom + "} , {RefCode : " + device.RefCode + "}  ].");
            }

            TypeDevice type = this.ConvertByteToTypeDevice(device.Type);

            // Only Id, InstallationId, AddressInova, DateLastLogin and the memory areas reach the
            // constructors below, plus RefCode for the alarm system kind. Name, Description,
            // SerialNumber, SoftVersion, StackRadioVersion, the guarantee fields and RefCom read
            // from the row are not passed on here. Unknown and any code outside 1 to 9 fall to the
            // default and yield null, so the Find methods can return lists that hold null entries.
            switch (type)
            {
                case TypeDevice.AlarmSystem:
                    // Only the alarm system kind receives RefCode. A null memoryAreas gives a null
                    // dictionary rather than an empty one.
                    return new AlarmSystemDeviceBo(device.Id, device.InstallationId, device.AddressInova, device.DateLastLogin, memoryAreas != null ? this.ConvertToDictionary(memoryAreas) : null, device.RefCode);
                case TypeDevice.TT:
                    return new TransmittorDeviceBo(device.Id, device.InstallationId, device.AddressInova, device.DateLastLogin, memoryAreas != null ? this.ConvertToDictionary(memoryAreas) : null);
                case TypeDevice.Alarm:
                    return new AlarmDeviceBo(device.Id, device.InstallationId, device.AddressInova, device.DateLastLogin, memoryAreas != null ? this.ConvertToDictionary(memoryAreas) : null);
                case TypeDevice.Inorec:
                    return new InorecDeviceBo(device.Id, device.InstallationId, device.AddressInova, device.DateLastLogin, memoryAreas != null ? this.ConvertToDictionary(memoryAreas) : null);
                case TypeDevice.Command:
                    return new CommandDeviceBo(device.Id, device.InstallationId, device.AddressInova, device.DateLastLogin, memoryAreas != null ? this.ConvertToDictionary(memoryAreas) : null);
                case TypeDevice.Detector:
                    return new DetectorDeviceBo(device.Id, device.InstallationId, device.AddressInova, device.DateLastLogin, memoryAreas != null ? this.ConvertToDictionary(memoryAreas) : null);
                case TypeDevice.Plug:
                    return new PlugDeviceBo(device.Id, device.InstallationId, device.AddressInova, device.DateLastLogin, memoryAreas != null ? this.ConvertToDictionary(memoryAreas) : null);
                case TypeDevice.Relay:
                    return new RelayDeviceBo(device.Id, device.InstallationId, device.AddressInova, device.DateLastLogin, memoryAreas != null ? this.ConvertToDictionary(memoryAreas) : null);
                case TypeDevice.InputCard:
                    return new InputCardDeviceBo(device.Id, device.InstallationId, device.AddressInova, device.DateLastLogin, memoryAreas != null ? this.ConvertToDictionary(memoryAreas) : null);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Converts a list memory area business objects to dictionary.
        /// </summary>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <returns>The dictionary with memory area businees object</returns>
        /// <exception cref="ArgumentNullException">The parameter 'memoryAreas' is null.</exception>
        private IDictionary<TypeMemoryArea, MemoryAreaBo> ConvertToDictionary(IEnumerable<MemoryAreaBo> memoryAreas)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - ConvertToDictionary called.");
            }

            // Verify arguments
            if (memoryAreas == null)
            {
                string logMessage = GetType().Name + " - Method ConvertToDictionary - The parameter 'memoryAreas' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("memoryAreas", "The parameter 'memoryAreas' is null");
            }

            // Keys the areas by header type, so a device holds at most one area per type. Two
            // areas with the same type make ToDictionary throw ArgumentException, and none of the
            // callers' catch blocks handle that type, so it reaches their caller as is. A null
            // Header throws NullReferenceException. An input that is already a list is used as it
            // is rather than copied.
            return (memoryAreas as IList<MemoryAreaBo> ?? memoryAreas.ToList()).ToDictionary(m => m.Header.Type);
        }

        /// <summary>
        /// Converts a byte to TypeDevice.
        /// </summary>
        /// <param name="type">The device type</param>
        /// <returns>TypeDevice corresponding to the byte</returns>
        private TypeDevice ConvertByteToTypeDevice(byte type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Method ConvertByteToTypeDevice called.");
            }

            // These byte codes are what the database stores, so this switch and
            // ConvertTypeDeviceToByte must stay exact mirrors. For example, Relay is written as 4
            // and 4 is read back as Relay; the pairing is fixed here, not taken from the enum
            // order. Any byte above 9 reads back as Unknown, and Unknown is written as 0, so an
            // unlisted code never round-trips to its original kind.
            switch (type)
            {
                case 0:
                    return TypeDevice.Unknown;
                case 1:
                    return TypeDevice.AlarmSystem;
                case 2:
                    return TypeDevice.TT;
                case 3:
                    return TypeDevice.Alarm;
                case 4:
                    return TypeDevice.Relay;
                case 5:
                    return TypeDevice.Inorec;
                case 6:
                    return TypeDevice.Command;
                case 7:
                    return TypeDevice.Detector;
                case 8:
                    return TypeDevice.Plug;
                case 9:
                    return TypeDevice.InputCard;
                default:
                    return TypeDevice.Unknown;
            }
        }

        /// <summary>
        /// Converts TypeDevice to byte.
        /// </summary>
        /// <param name="type">The device type</param>
        /// <returns>Byte corresponding to the device type</returns>
        private byte ConvertTypeDeviceToByte(TypeDevice type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Method ConvertTypeDeviceToByte called.");
            }

            // Mirror of ConvertByteToTypeDevice. A kind not listed here is stored as 0 and comes
            // back as Unknown. Changing a number here changes the meaning of every row already
            // saved with it, and of every query that filters on it.
            switch (type)
            {
                case TypeDevice.Unknown:
                    return 0;
                case TypeDevice.AlarmSystem:
                    return 1;
                case TypeDevice.TT:
                    return 2;
                case TypeDevice.Alarm:
                    return 3;
                case TypeDevice.Relay:
                    return 4;
                case TypeDevice.Inorec:
                    return 5;
                case TypeDevice.Command:
                    return 6;
                case TypeDevice.Detector:
                    return 7;
                case TypeDevice.Plug:
                    return 8;
                case TypeDevice.InputCard:
                    return 9;
                default:
                    return 0;
            }
        }

        #endregion


        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this <see cref="DeviceService"/> instance.
        /// </summary>
        public void Dispose()
        {
            // GC.SuppressFinalize tells the runtime that no finalizer run is needed for this
            // instance once it has been disposed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        private void Dispose(bool disposing)
        {
            if (!this.m_Disposed)
            {
            }

            this.m_Disposed = true;
        }
        #endregion


        #endregion
    }
}
