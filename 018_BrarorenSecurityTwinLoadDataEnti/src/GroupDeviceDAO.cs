/*
 * Moves group-device records between GROUPDEVICE entities and GroupDeviceDO objects, and offers
 * insert, list, lookup by ids, update and delete over them. Each public method logs its call,
 * checks its argument, then works on the lazily fetched Table; the write methods also commit
 * through Context.SaveChanges. The field mapping lives in the two private converters, and Update
 * repeats the list of copied fields, so a new column has to be added in all three places. Listed
 * exceptions from the database step are logged and rethrown as GroupDeviceDAOException, with the
 * original as the inner exception. With a null Context, Table stays null and every method skips
 * its database work.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using Braroren.Security.TwinLoad.Data.Entity;
using log4net;

namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
    /// <summary>
    /// Context and m_Logger come from DAOBase. The cached table set ties each instance to the
    /// context given to its constructor.
    /// </summary>
    public class GroupDeviceDAO : DAOBase, IGroupDeviceDAO
    {
        #region Fields

        /// <summary>
        /// Stays null until Table is first read while Context is non-null, and is then reused by
        /// every later call on this instance.
        /// </summary>
        private System.Data.Objects.IObjectSet<GROUPDEVICE> m_Table;

        /// <summary>
        /// Get the database table associated.
        /// </summary>
        private System.Data.Objects.IObjectSet<GROUPDEVICE> Table
        {
            // The set is fetched at most once per instance. While Context is null this getter
            // returns null on every read, and each public method treats that as nothing to do.
            get
            {
                // Initialize the table if it is null.
                if (Context != null && m_Table == null)
                {
                    m_Table = Context.GetTable<GROUPDEVICE>();
                }
                return m_Table;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create a new instance of the class.
        /// </summary>
        /// <param name="context">
        /// The database context.
        /// </param>
        public GroupDeviceDAO(IDatabaseContext context)
            : base(context)
        {
        }

        #endregion

        #region IGroupDeviceDAO

        #region IDAO<GroupDeviceDO> Members

        /// <summary>
        /// Adds one new row. The data object becomes a fresh GROUPDEVICE, which is attached to the
        /// set and committed at once, so each call costs one SaveChanges. The Id is copied from the
        /// data object, so the caller supplies the key.
        /// </summary>
        public void Insert(GroupDeviceDO dataObject)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - Insert called."); }

            // Check parameters.
            if (dataObject == null)
            {
                string message = GetType().Name + " - Method Insert - The parameter 'dataObject' is null.";
                m_Logger.Error(message);
                // Thrown before the try, so the caller gets a plain ArgumentNullException and not
                // a GroupDeviceDAOException.
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            if (Table != null)
            {
                // Ensure the database context succeed to open a new connection.
                GROUPDEVICE entity = null;
                try
                {
                    // dataObject was checked above, so the converter takes its non-null branch and
                    // returns a real entity here.
                    entity = ConvertDOToEntity(dataObject);
                    Table.AddObject(entity);
                    // Nothing is written until this call. If it throws, AddObject has already run,
                    // so the entity is attached to the set even though the insert failed.
                    Context.SaveChanges();
                }
                catch (ArgumentNullException exception)
                {
                    // This clause must stay ahead of the ArgumentException one, because
                    // ArgumentNullException derives from ArgumentException and C# rejects a catch
                    // that an earlier catch already covers.
                    string message = GetType().Name + " - Method Insert - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (ArgumentException exception)
                {
                    string message = GetType().Name + " - Method Insert - An argument exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (System.Data.ConstraintException exception)
                {
                    // Any exception type not named in these clauses reaches the caller unwrapped.
                    string message = GetType().Name + " - Method Insert - A constraint exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (InvalidOperationException exception)
                {
                    string message = GetType().Name + " - Method Insert - An invalid operation exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (DatabaseContextException exception)
                {
                    // Unlike the other clauses, this message leaves out exception.Message; the
                    // details are kept only in the inner exception.
                    string message = GetType().Name + " - Method Insert - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
            }
            return;
        }

        /// <summary>
        /// Loads every row into memory with ToList before converting, so the cost grows with the
        /// table and no filter or order is applied. An empty table gives an empty list, while a
        /// null Table gives null, so callers must handle both.
        /// </summary>
        public IList<GroupDeviceDO> FindAll()
        {
            IList<GroupDeviceDO> dataObjects = null;

            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - FindAll called."); }

            if (Table != null)
            {
                // Ensure the database context succeed to open a new connection.
                try
                {
                    // ConvertAll returns one data object per entity, in the order ToList produced
                    // them; each is built by ConvertEntityToDO.
                    dataObjects = Table.ToList().
                        ConvertAll(new Converter<GROUPDEVICE, GroupDeviceDO>(delegate(GROUPDEVICE entity)
                        {
                            return ConvertEntityToDO(entity);
                        }));
                }
                catch (ArgumentNullException exception)
                {
                    string message = GetType().Name + " - Method FindAll - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
            }

            // A null result is logged as 0, so the log cannot tell an empty table from a missing
            // context.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - FindAll returns " + (dataObjects != null ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") + " GroupDeviceDO."); }

            return dataObjects;
        }

        /// <summary>
        /// Returns the stored rows whose Id appears in ids. Ids that have no row are skipped
        /// without error, and a repeated id still matches its row only once. Example: ids {A, B, A,
        /// X} with only rows A and B stored gives two objects. No order is applied, so the result
        /// need not follow the order of ids.
        /// </summary>
        public IList<GroupDeviceDO> FindByIds(IList<Guid> ids)
        {
            IList<GroupDeviceDO> dataObjects = null;

            // The log and error texts name this method FindBy, so search the logs for that name
            // and not for FindByIds.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - FindBy called."); }

            // Check parameters.
            if (ids == null)
            {
                string message = GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("ids", "The parameter 'ids' is null");
            }
            // Count cannot be negative, so this rejects only an empty list. Like the null check,
            // it runs before the try, so the ArgumentException is not wrapped.
            if (ids.Count <= 0)
            {
                string message = GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }

            if (Table != null)
            {
                // Ensure the database context succeed to open a new connection.
                List<GROUPDEVICE> entities = null;
                try
                {
                    // Where is applied to the queryable set, so the Contains test is handed to the
                    // query provider instead of running in memory. A provider that cannot
                    // translate it throws NotSupportedException, which is caught below.
                    entities = Table.Where(entity => ids.Contains(entity.Id)).ToList();
                    if (entities != null)
                    {
                        dataObjects = entities.ConvertAll(delegate(GROUPDEVICE entity)
                        {
                            return ConvertEntityToDO(entity);
                        });
                    }
                }
                catch (NotSupportedException exception)
                {
                    string message = GetType().Name + " - Method FindBy - A not supported exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (System.Reflection.AmbiguousMatchException exception)
                {
                    string message = GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (ArgumentNullException exception)
                {
                    string message = GetType().Name + " - Method FindBy - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
            }

            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - FindBy returns " + (dataObjects != null ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") + " GroupDeviceDO."); }
            return dataObjects;
        }

        /// <summary>
        /// Changes an existing row in place. TryGetObject finds the entity that matches dataObject,
        /// then DeviceId, Rank, DisplayName and Description are copied onto it and committed. Id is
        /// never copied, so Update cannot change a row's key.
        /// </summary>
        public void Update(GroupDeviceDO dataObject)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - Update called."); }

            // Check parameters.
            if (dataObject == null)
            {
                string message = GetType().Name + " - Method Update - The parameter 'dataObject' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            if (Table != null)
            {
                // Ensure the database context succeed to open a new connection.
                object entity = null;
                try
                {
                    if (Context.TryGetObject<GROUPDEVICE>(dataObject, out entity))
                    {
                        // The converted entity is used only as a source of field values; it is
                        // never added to the set.
                        GROUPDEVICE newEntity = ConvertDOToEntity(dataObject);
                        GROUPDEVICE groupDevice = entity as GROUPDEVICE;
                        // If the object found is not a GROUPDEVICE, no field is copied, but
                        // SaveChanges still runs.
                        if (groupDevice != null)
                        {
                            groupDevice.DeviceId = newEntity.DeviceId;
                            groupDevice.Rank = newEntity.Rank;
                            groupDevice.DisplayName = newEntity.DisplayName;
                            groupDevice.Description = newEntity.Description;
                        }

                        Context.SaveChanges();
                    }
                    else
                    {
                        // A missing row is an error here rather than a silent no-op, so the row
                        // must be inserted before it can be updated.
                        string message = GetType().Name + " - Method Update - The data object does not exist.";
                        m_Logger.Error(message);
                        throw new GroupDeviceDAOException(message);
                    }
                }
                catch (ArgumentNullException exception)
                {
                    string message = GetType().Name + " - Method Update - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (ArgumentException exception)
                {
                    string message = GetType().Name + " - Method Update - An argument exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (System.Data.ConstraintException exception)
                {
                    string message = GetType().Name + " - Method Update - A constraint exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (InvalidOperationException exception)
                {
                    string message = GetType().Name + " - Method Update - An invalid operation exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
            }
            return;
        }

        /// <summary>
        /// Removes the row that matches dataObject. TryGetObject supplies the existing entity,
        /// which is then deleted from the set and committed. A row that cannot be found raises
        /// GroupDeviceDAOException rather than being ignored.
        /// </summary>
        public void Delete(GroupDeviceDO dataObject)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - Delete called."); }

            // Check parameters.
            if (dataObject == null)
            {
                string message = GetType().Name + " - Method Delete - The parameter 'dataObject' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            if (Table != null)
            {
                // Ensure the database context succeed to open a new connection.
                object entity = null;
                try
                {
                    entity = ConvertDOToEntity(dataObject);
                    // The lookup receives the data object itself, and the entity it finds is
                    // returned through the out parameter.
                    if (Context.TryGetObject<GROUPDEVICE>(dataObject, out entity))
                    {
                        Table.DeleteObject(entity as GROUPDEVICE);
                        // The removal reaches the database only on this commit.
                        Context.SaveChanges();
                    }
                    else
                    {
                        string message = GetType().Name + " - Method Delete - The data object does not exist.";
                        m_Logger.Error(message);
                        throw new GroupDeviceDAOException(message);
                    }
                }
                catch (ArgumentNullException exception)
                {
                    string message = GetType().Name + " - Method Delete - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (ArgumentException exception)
                {
                    string message = GetType().Name + " - Method Delete - An argument exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (DatabaseContextException exception)
                {
                    string message = GetType().Name + " - Method Delete - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
                catch (InvalidOperationException exception)
                {
                    string message = GetType().Name + " - Method Delete - An invalid operation exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new GroupDeviceDAOException(message, exception);
                }
            }
            return;
        }

        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Copies the five columns into a new data object; a null entity gives null instead of
        /// throwing.
        /// </summary>
        private static GroupDeviceDO ConvertEntityToDO(GROUPDEVICE entity)
        {
            if (entity != null)
                return new GroupDeviceDO(entity.Id,
                    entity.DeviceId,
                    entity.Rank,
                    entity.DisplayName,
                    entity.Description);
            return null;
        }

        /// <summary>
        /// Builds a detached GROUPDEVICE with the same five values, Id included; a null argument
        /// gives null.
        /// </summary>
        private static GROUPDEVICE ConvertDOToEntity(GroupDeviceDO dataObject)
        {
            return dataObject != null ? new GROUPDEVICE
                {
                    Id = dataObject.Id,
                    DeviceId = dataObject.DeviceId,
                    Rank = dataObject.Rank,
                    DisplayName = dataObject.DisplayName,
                    Description = dataObject.Description,
                } : null;
        }

        #endregion
    }
}
