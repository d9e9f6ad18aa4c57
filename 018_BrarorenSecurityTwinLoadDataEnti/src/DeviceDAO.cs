/*
 * Maps device rows to and from DeviceDO objects and offers insert, update, delete and several
 * filtered reads over them. Each public method logs its call at info level and checks its
 * arguments. It then works through the object set that Table fetches once, and writes are
 * committed with Context.SaveChanges. Reads load the matching DEVICE entities into a list and turn
 * each one into a DeviceDO with ConvertEntityToDO, while writes build entities with
 * ConvertDOToEntity. A chosen set of framework exceptions is logged at error level and rethrown as
 * DeviceDAOException with the original attached; when Context is null, Table is null and the data
 * work is skipped, so reads return null and writes change nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System.Globalization;
using Braroren.Security.TwinLoad.Data.Entity;
using System.Data;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using System.Data.Objects;

namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
    /// <summary>
    /// A class to define a device DAO.
    /// </summary>
    public class DeviceDAO : DAOBase, IDeviceDAO
    {
        /// <summary>
        /// The table.
        /// </summary>
        private IObjectSet<DEVICE> m_Table;

        /// <summary>
        /// Gets the table.
        /// </summary>
        /// <value>The table.</value>
        private IObjectSet<DEVICE> Table
        {
            get
            {
                // The object set is fetched only once per DAO, and only when a context exists.
                // While Context is null this getter keeps returning null, and every caller treats
                // that as nothing to do rather than as an error.
                if ((Context != null) && (m_Table == null))
                {
                    m_Table = Context.GetTable<DEVICE>();
                }

                // Once m_Table is set, the cached set is returned without asking Context again.
                return (m_Table);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDAO"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public DeviceDAO(IDatabaseContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Inserts the specified data object.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        public void Insert(DeviceDO dataObject)
        {
            // The guard means the message string is only formatted when info output is on. Each
            // public method below opens with the same pattern.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - Insert called.",
                    GetType().Name));
            }

            // A null argument is logged and thrown as ArgumentNullException before the try block,
            // so the caller receives it as is and not wrapped in DeviceDAOException.
            if (dataObject == null)
            {
                string message = String.Format(CultureInfo.InvariantCulture,
                    "{0} - Method Insert - The parameter 'dataObject' is null.",
                    GetType().Name);
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject",
                    "The parameter 'dataObject' is null");
            }

            // With no context the method returns without inserting anything and without raising an
            // error.
            if (Table != null)
            {
                DEVICE entityObject = null;

                try
                {
                    // The new DEVICE takes its Id and every other field from the caller's DO.
                    // Because SaveChanges follows AddObject directly, each Insert call is
                    // committed on its own.
                    entityObject = ConvertDOToEntity(dataObject);
                    Table.AddObject(entityObject);
                    Context.SaveChanges();
                }
                catch (ArgumentNullException e)
                {
                    // ArgumentNullException is caught before ArgumentException because it derives
                    // from it, and C# rejects a catch for a derived type placed after its base.
                    // The same order is kept in every method here.
                    string message =
                        String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method Insert - An argument null exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (ArgumentException e)
                {
                    // Other argument errors from the conversion, AddObject or SaveChanges end up
                    // here. They are rethrown as DeviceDAOException with the original as the inner
                    // exception.
                    string message =
                        String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method Insert - An argument exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (ConstraintException e)
                {
                    // A System.Data.ConstraintException is logged and wrapped the same way, so
                    // callers only need to catch DeviceDAOException for these cases.
                    string message =
                        String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method Insert - A constraint exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message); throw new DeviceDAOException(message, e);
                }
                catch (InvalidOperationException e)
                {
                    string message =
                        String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method Insert - An invalid operation exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (DatabaseContextException e)
                {
                    // This message leaves out the inner exception's text. The
                    // DatabaseContextException itself is still attached as the inner exception for
                    // callers to inspect.
                    string message =
                        String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method Insert - A database context exception occurs.",
                        GetType().Name);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
            }
        }

        /// <summary>
        /// Finds all.
        /// </summary>
        /// <returns>The IList.</returns>
        public IList<DeviceDO> FindAll()
        {
            // The list stays null when Table is null, so callers must handle a null result as well
            // as an empty list.
            IList<DeviceDO> dataObjects = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindAll called.",
                    GetType().Name));
            }

            if (Table != null)
            {
                try
                {
                    // ToList reads every DEVICE row into memory with no filter. ConvertAll is the
                    // List method and builds a new list of DeviceDO in the same order.
                    dataObjects = Table.ToList<DEVICE>().ConvertAll<DeviceDO>(
                        delegate(DEVICE s)
                        {
                            return (ConvertEntityToDO(s));
                        });
                }
                catch (ArgumentNullException e)
                {
                    string message =
                        String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindAll - An argument null exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
            }

            // The count falls back to "0" when dataObjects is null, so this log line looks the
            // same for a missing context and for an empty table.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindAll returns {1} DeviceDO.",
                    GetType().Name,
                    ((dataObjects != null) ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0")));
            }

            return (dataObjects);
        }

        /// <summary>
        /// Finds by set of ids
        /// </summary>
        /// <param name="ids">The identifiers.</param>
        /// <returns>The IList.</returns>
        public IList<DeviceDO> FindByIds(IList<Guid> ids)
        {
            IList<DeviceDO> dataObjects = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindBy called.",
                    GetType().Name));
            }

            // Unlike the other finders, this one rejects both a null and an empty id list. Both
            // are thrown directly, before the try, as ArgumentNullException or ArgumentException.
            if (ids == null)
            {
                string message = String.Format(CultureInfo.InvariantCulture,
                    "{0} - Method FindBy - The parameter 'ids' is null.",
                    GetType().Name);
                m_Logger.Error(message);
                throw new ArgumentNullException("ids",
                    "The parameter 'ids' is null");
            }

            // A Count of zero is the only value this test can catch. Such a request is refused
            // outright instead of being sent as a query.
            if (ids.Count <= 0)
            {
                string message = String.Format(CultureInfo.InvariantCulture,
                    "{0} - Method FindBy - The parameter 'ids' is empty.",
                    GetType().Name);
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'ids' is empty",
                    "ids");
            }

            if (Table != null)
            {
                List<DEVICE> entities = null;

                try
                {
                    // ids.Contains sits inside the query over Table, so the id list goes to the
                    // query provider as part of the filter instead of all rows being loaded first.
                    // Each row is tested once, so duplicate ids do not produce duplicate results:
                    // the ids {a, a, b} return at most two devices.
                    entities = (from entity in Table
                                where ids.Contains(entity.Id)
                                select entity).ToList<DEVICE>();
                    if (entities != null)
                    {
                        dataObjects = entities.ConvertAll<DeviceDO>(
                            delegate(DEVICE s)
                            {
                                return (ConvertEntityToDO(s));
                            });
                    }
                }
                catch (NotSupportedException e)
                {
                    // NotSupportedException is what a query provider raises for an expression it
                    // cannot translate. Like the other caught types, it is logged and wrapped in
                    // DeviceDAOException.
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindBy - A not supported exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (System.Reflection.AmbiguousMatchException e)
                {
                    // AmbiguousMatchException is caught and wrapped like the others. Any exception
                    // type not listed in these catch clauses reaches the caller unwrapped.
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindBy - An ambiguous match exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (ArgumentNullException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindBy - An argument null exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindBy returns {1} DeviceDO.",
                    GetType().Name,
                    ((dataObjects != null) ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0")));
            }

            return (dataObjects);
        }

        /// <summary>
        /// Updates the specified data object.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        public void Update(DeviceDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - Update called.",
                    GetType().Name));
            }

            // The same null rule as Insert applies: the ArgumentNullException is thrown directly,
            // outside the try.
            if (dataObject == null)
            {
                string message = String.Format(CultureInfo.InvariantCulture,
                    "{0} - Method Update - The parameter 'dataObject' is null.",
                    GetType().Name);
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject",
                    "The parameter 'dataObject' is null");
            }

            // With no context, Update returns silently and nothing is changed.
            if (Table != null)
            {
                object entity = null;

                try
                {
                    // The converted entity is held only briefly. TryGetObject overwrites entity
                    // through its out parameter with the object the context finds for the DO.
                    entity = ConvertDOToEntity(dataObject);
                    // When no object is found, the else branch throws DeviceDAOException with no
                    // inner exception. It is thrown inside the try, so it passes through unchanged
                    // unless its type falls under one of the catch clauses below.
                    if (Context.TryGetObject<DEVICE>(dataObject, out entity))
                    {
                        // d1 is a detached copy built only to supply the new values. The changes
                        // are made on d2, the object the context already holds, so that
                        // SaveChanges writes them to the stored row.
                        DEVICE d1 = ConvertDOToEntity(dataObject);
                        DEVICE d2 = entity as DEVICE;
                        // If the found object is not a DEVICE, no field is copied, but SaveChanges
                        // still runs.
                        if (d2 != null)
                        {
                            // Every mapped field except Id is copied, so Update never changes the
                            // key of a stored row. A new column must be added here as well as in
                            // both converters.
                            d2.InstallationId = d1.InstallationId;
                            d2.Type = d1.Type;
                            d2.Name = d1.Name;
                            d2.AddressInova = d1.AddressInova;
                            d2.Description = d1.Description;
                            d2.SerialNumber = d1.SerialNumber;
                            d2.SoftVersion = d1.SoftVersion;
                            d2.StackRadioVersion = d1.StackRadioVersion;
                            d2.DateLastLogin = d1.DateLastLogin;
                            d2.DateGarantee = d1.DateGarantee;
                            d2.GaranteeDeclared = d1.GaranteeDeclared;
                            d2.RefCom = d1.RefCom;
                            d2.RefCode = d1.RefCode;
                        }

                        // This is the only save in Update. Nothing is written when the object is
                        // not found, because the else branch throws first.
                        Context.SaveChanges();
                    }
                    else
                    {
                        string message = String.Format(CultureInfo.InvariantCulture,
                            "{0} - Method Update - The data object does not exist.",
                            GetType().Name);
                        m_Logger.Error(message);
                        throw new DeviceDAOException(message);
                    }
                }
                catch (ArgumentNullException e)
                {
                    // Update has no DatabaseContextException clause, unlike Insert and Delete.
                    // That exception type therefore passes out of Update unwrapped.
                    string message =
                        String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method Update - An argument null exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (ArgumentException e)
                {
                    string message =
                        String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method Update - An argument exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (ConstraintException e)
                {
                    string message =
                        String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method Update - A constraint exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (InvalidOperationException e)
                {
                    // An InvalidOperationException raised by the lookup or the save is wrapped
                    // like the other caught types.
                    string message =
                        String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method Update - An invalid operation exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
            }
        }

        /// <summary>
        /// Deletes the specified data object.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        public void Delete(DeviceDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - Delete called.",
                    GetType().Name));
            }

            // A null argument is rejected before any lookup, in the same way as Insert and Update.
            if (dataObject == null)
            {
                string message = String.Format(CultureInfo.InvariantCulture,
                    "{0} - Method Delete - The parameter 'dataObject' is null.",
                    GetType().Name);
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject",
                    "The parameter 'dataObject' is null");
            }

            if (Table != null)
            {
                object entity = null;

                try
                {
                    entity = ConvertDOToEntity(dataObject);
                    // As in Update, the lookup result replaces entity. The object the context
                    // returns, not the converted copy, is the one that gets deleted.
                    if (Context.TryGetObject<DEVICE>(dataObject, out entity))
                    {
                        // DeleteObject marks the found object and SaveChanges removes the row
                        // immediately. Each Delete call is committed on its own.
                        Table.DeleteObject(entity as DEVICE);
                        Context.SaveChanges();
                    }
                    else
                    {
                        // A DO whose object the context cannot find raises DeviceDAOException with
                        // no inner exception, and nothing is deleted.
                        string message = String.Format(CultureInfo.InvariantCulture,
                            "{0} - Method Delete - The data object does not exist.",
                            GetType().Name);
                        m_Logger.Error(message);
                        throw new DeviceDAOException(message);
                    }
                }
                catch (ArgumentNullException e)
                {
                    string message =
                       String.Format(CultureInfo.InvariantCulture,
                       "{0} - Method Delete - An argument null exception occurs: {1}",
                       GetType().Name,
                       e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (ArgumentException e)
                {
                    string message =
                       String.Format(CultureInfo.InvariantCulture,
                       "{0} - Method Delete - An argument exception occurs: {1}",
                       GetType().Name,
                       e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (DatabaseContextException e)
                {
                    // The message omits the inner exception's text, but the
                    // DatabaseContextException stays attached as the inner exception.
                    string message =
                            String.Format(CultureInfo.InvariantCulture,
                            "{0} - Method Delete - A database context exception occurs.",
                            GetType().Name);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (InvalidOperationException e)
                {
                    string message =
                       String.Format(CultureInfo.InvariantCulture,
                       "{0} - Method Delete - An invalid operation exception occurs: {1}",
                       GetType().Name,
                       e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
            }
        }

        /// <summary>
        /// Finds the DeviceDO by the specified installation identifier and type device and address inova.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <param name="type">The type.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <returns>The IList.</returns>
        public IList<DeviceDO> FindByInstallationIdAndTypeDeviceAndAddressInova(Guid installationId, byte type, string addressInova)
        {
            // The result stays null only when there is no context. Otherwise a list is returned,
            // which may be empty.
            IList<DeviceDO> dataObjects = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindByInstallationIdAndTypeDeviceAndAddressInova called.",
                    GetType().Name));
            }

            if (Table != null)
            {
                List<DEVICE> entities = null;
                try
                {
                    // Only the installation and type filters are part of the query over Table. The
                    // address filter runs afterwards, in memory, on the loaded list.
                    entities = (from entity in Table
                                where entity.InstallationId == installationId && entity.Type == type
                                select entity).ToList<DEVICE>();

                    // A null or empty addressInova skips the address filter.
                    // FindByInstallationIdAndTypeDevice relies on this by passing string.Empty.
                    if (!String.IsNullOrEmpty(addressInova))
                    {
                        // The first character of addressInova is dropped, and a device is kept
                        // when its address ends with the rest. For "A0012" the suffix is "0012",
                        // so both "B0012" and "0012" match. A one-character addressInova gives an
                        // empty suffix, and every address ends with the empty string, so all
                        // loaded devices are kept.
                        entities = entities.Where(d => (d != null) && (d.AddressInova.EndsWith(addressInova.Substring(1,addressInova.Length-1)))).ToList<DEVICE>();
                    }

                    if (entities != null)
                    {
                        // Each remaining entity becomes a DeviceDO, and the order of the filtered
                        // list is kept.
                        dataObjects = entities.ConvertAll<DeviceDO>(
                            delegate(DEVICE s)
                            {
                                return (ConvertEntityToDO(s));
                            });
                    }
                }
                catch (NotSupportedException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByInstallationIdAndTypeDeviceAndAddressInova - A not supported exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (System.Reflection.AmbiguousMatchException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByInstallationIdAndTypeDeviceAndAddressInova - An ambiguous match exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (ArgumentNullException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByInstallationIdAndTypeDeviceAndAddressInova - An argument null exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
            }

            // Logs how many devices are left after both the query and the in-memory address
            // filter.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindByInstallationIdAndTypeDeviceAndAddressInova returns {1} DeviceDO.",
                    GetType().Name,
                    ((dataObjects != null) ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0")));
            }

            return (dataObjects);
        }

        /// <summary>
        /// Finds the DeviceDO by the specified installation identifier and type device.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <param name="type">The type.</param>
        /// <returns>The IList.</returns>
        public IList<DeviceDO> FindByInstallationIdAndTypeDevice(Guid installationId, byte type)
        {
            // This method and the one it calls each log their own call, so one request writes two
            // info lines on entry.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindByInstallationIdAndTypeDevice called.",
                    GetType().Name));
            }

            // Passing string.Empty turns off the address filter, so only installation and type
            // select the rows.
            return (FindByInstallationIdAndTypeDeviceAndAddressInova(installationId, type, string.Empty));
        }

        /// <summary>
        /// Finds the DeviceDO by the specified installation id, type devices and address inova.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <param name="types">The types.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <returns>The IList.</returns>
        public IList<DeviceDO> FindByInstallationIdAndTypeDevicesAndAddressInova(Guid installationId, IList<byte> types, string addressInova)
        {
            IList<DeviceDO> dataObjects = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindByInstallationIdAndTypeDevicesAndAddressInova called.",
                    GetType().Name));
            }

            if (Table != null)
            {
                List<DEVICE> entities = null;
                try
                {
                    // types.Contains is placed in the query over Table, so the list of type codes
                    // goes to the query provider. types is not checked first; an empty list
                    // matches no type, and the result is then an empty list.
                    entities = (from entity in Table
                                where entity.InstallationId == installationId && types.Contains(entity.Type)
                                select entity).ToList<DEVICE>();

                    if (!String.IsNullOrEmpty(addressInova))
                    {
                        // The suffix rule is the same as in the single-type finder. For "X7" the
                        // suffix is "7", so any loaded device whose address ends in "7" is kept.
                        entities = entities.Where(d => (d != null) && (d.AddressInova.EndsWith(addressInova.Substring(1, addressInova.Length - 1)))).ToList<DEVICE>();
                    }

                    if (entities != null)
                    {
                        // The conversion runs after the address filter, so only devices that pass
                        // both filters are turned into DeviceDO.
                        dataObjects = entities.ConvertAll<DeviceDO>(
                            delegate(DEVICE s)
                            {
                                return (ConvertEntityToDO(s));
                            });
                    }
                }
                catch (NotSupportedException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByInstallationIdAndTypeDevicesAndAddressInova - A not supported exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (System.Reflection.AmbiguousMatchException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByInstallationIdAndTypeDevicesAndAddressInova - An ambiguous match exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (ArgumentNullException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByInstallationIdAndTypeDevicesAndAddressInova - An argument null exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
            }

            // As in the other finders, a null result is logged with a count of "0".
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindByInstallationIdAndTypeDevicesAndAddressInova returns {1} DeviceDO.",
                    GetType().Name,
                    ((dataObjects != null) ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0")));
            }

            return (dataObjects);
        }

        /// <summary>
        /// Finds the DeviceDO by the specified installation identifier and type devices.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <param name="types">The types.</param>
        /// <returns>The IList.</returns>
        public IList<DeviceDO> FindByInstallationIdAndTypeDevices(Guid installationId, IList<byte> types)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindByInstallationIdAndTypeDevices called.",
                    GetType().Name));
            }

            // Passing string.Empty means only the installation and the type list filter the rows.
            return (FindByInstallationIdAndTypeDevicesAndAddressInova(installationId, types, string.Empty));
        }

        /// <summary>
        /// Finds the DeviceDO by the specified installation identifier.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <returns>The IList.</returns>
        public IList<DeviceDO> FindByInstallationId(Guid installationId)
        {
            IList<DeviceDO> dataObjects = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindByInstallationId called.",
                    GetType().Name));
            }

            if (Table != null)
            {
                List<DEVICE> entities = null;
                try
                {
                    // Only the installation id filters this query; there is no type or address
                    // condition.
                    entities = (from entity in Table
                                where entity.InstallationId == installationId
                                select entity).ToList<DEVICE>();
                    if (entities != null)
                    {
                        // Every device of the installation is converted, in the order the query
                        // returned them.
                        dataObjects = entities.ConvertAll<DeviceDO>(
                            delegate(DEVICE s)
                            {
                                return (ConvertEntityToDO(s));
                            });
                    }
                }
                catch (NotSupportedException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByInstallationId - A not supported exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (System.Reflection.AmbiguousMatchException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByInstallationId - An ambiguous match exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (ArgumentNullException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByInstallationId - An argument null exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
            }

            // A null result from a missing context is logged with a count of "0", the same as an
            // empty installation.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindByInstallationId returns {1} DeviceDO.",
                    GetType().Name,
                    ((dataObjects != null) ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0")));
            }

            return (dataObjects);
        }

        /// <summary>
        /// Finds the DeviceDO by the specified coded reference.
        /// </summary>
        /// <param name="codedReference">The coded reference.</param>
        /// <returns>The IList.</returns>
        public IList<DeviceDO> FindByCodedReference(string codedReference)
        {
            IList<DeviceDO> dataObjects = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindByCodedReference called.",
                    GetType().Name));
            }

            if (Table != null)
            {
                List<DEVICE> entities = null;
                try
                {
                    // A null or empty codedReference skips the query entirely and leaves
                    // dataObjects null. Even with a context present, this finder then returns null
                    // rather than an empty list.
                    if (!String.IsNullOrEmpty(codedReference))
                    {
                        // The RefCode comparison is part of the query over Table, like the other
                        // filters, so only matching rows are loaded.
                        entities = (from entity in Table
                                    where entity.RefCode.Equals(codedReference)
                                    select entity).ToList<DEVICE>();
                        if (entities != null)
                        {
                            dataObjects = entities.ConvertAll<DeviceDO>(
                                delegate(DEVICE s)
                                {
                                    return (ConvertEntityToDO(s));
                                });
                        }
                    }
                }
                catch (NotSupportedException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByCodedReference - A not supported exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (System.Reflection.AmbiguousMatchException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByCodedReference - An ambiguous match exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
                catch (ArgumentNullException e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        "{0} - Method FindByCodedReference - An argument null exception occurs: {1}",
                        GetType().Name,
                        e.Message);
                    m_Logger.Error(message);
                    throw new DeviceDAOException(message, e);
                }
            }

            // The logged count is "0" both for blank input and for a reference that matches
            // nothing.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format(CultureInfo.InvariantCulture,
                    "{0} - FindByCodedReference returns {1} DeviceDO.",
                    GetType().Name,
                    ((dataObjects != null) ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0")));
            }

            return (dataObjects);
        }

        /// <summary>
        /// Converts the entity to DO.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>The device DO.</returns>
        private static DeviceDO ConvertEntityToDO(DEVICE entity)
        {
            // A null entity maps to null instead of throwing. ConvertAll would then put that null
            // into the result list.
            if (entity != null)
            {
                // The arguments are positional and must follow the parameter order of the DeviceDO
                // constructor. Swapping two fields of the same type would still compile and
                // silently mix the values.
                return (new DeviceDO(
                    entity.Id,
                    entity.InstallationId,
                    entity.Type,
                    entity.Name,
                    entity.AddressInova,
                    entity.Description,
                    entity.SerialNumber,
                    entity.SoftVersion,
                    entity.StackRadioVersion,
                    entity.DateLastLogin,
                    entity.DateGarantee,
                    entity.GaranteeDeclared,
                    entity.RefCom,
                    entity.RefCode));
            }

            return (null);
        }

        /// <summary>
        /// Converts the DO to entity.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        /// <returns>The device entity.</returns>
        private static DEVICE ConvertDOToEntity(DeviceDO dataObject)
        {
            // Builds a new, detached DEVICE on each call, or returns null for a null DO. The DO's
            // DateGuarantee and GuaranteeDeclared fill the entity's DateGarantee and
            // GaranteeDeclared. Insert adds this object to the set, while Update uses it only as a
            // source of values.
            return ((dataObject != null) ? new DEVICE()
            {
                Id = dataObject.Id,
                InstallationId = dataObject.InstallationId,
                Type = dataObject.Type,
                Name = dataObject.Name,
                AddressInova = dataObject.AddressInova,
                Description = dataObject.Description,
                SerialNumber = dataObject.SerialNumber,
                SoftVersion = dataObject.SoftVersion,
                StackRadioVersion = dataObject.StackRadioVersion,
                DateLastLogin = dataObject.DateLastLogin,
                DateGarantee = dataObject.DateGuarantee,
                GaranteeDeclared = dataObject.GuaranteeDeclared,
                RefCom = dataObject.RefCom,
                RefCode = dataObject.RefCode
            } : null);
        }
    }
}
