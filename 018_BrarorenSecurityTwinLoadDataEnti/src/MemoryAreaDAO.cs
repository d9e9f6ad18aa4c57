/*
 * Maps MemoryAreaDO data objects to and from MEMORYAREA entities and reads and writes them through
 * the object set of an IDatabaseContext. The Table property fetches that set from the context on
 * first use and caches it. Every operation does nothing when Table is null, so a null context
 * makes writes silently no-op and finds return null. Writes convert the data object to an entity,
 * act on the set or on the context's tracked instance, then call Context.SaveChanges. Finds load
 * entities and convert each back to a data object. Framework exceptions caught inside the
 * operations are logged and rethrown wrapped in MemoryAreaDAOException, while a null argument is
 * rejected with a plain ArgumentNullException before any database work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using Braroren.Security.TwinLoad.Data.Entity;

namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
    /// <summary>
    /// Data access object for memory areas; the context and m_Logger come from DAOBase, and the
    /// interface fixes the public operation set.
    /// </summary>
    public class MemoryAreaDAO : DAOBase, IMemoryAreaDAO
    {
        /// <summary>
        /// Cached object set; stays null until Table is read with a non-null Context.
        /// </summary>
        private IObjectSet<MEMORYAREA> m_Table;

        /// <summary>
        /// Table of entities of the context
        /// </summary>
        private IObjectSet<MEMORYAREA> Table
        {
            get
            {
                // Fetches the set only once; while Context is null the field stays null and every
                // read returns null.
                if (Context != null && m_Table == null)
                {
                    m_Table = Context.GetTable<MEMORYAREA>();
                }
                return m_Table;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaDAO"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public MemoryAreaDAO(IDatabaseContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Insert the new instance of a data object in the persistence system.
        /// Throws an exception if the method failed.
        /// </summary>
        /// <param name="dataObject">Data object to insert.</param>
        public void Insert(MemoryAreaDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Insert called.");
            }
            // Checked before the try block so this ArgumentNullException reaches the caller as is,
            // not wrapped.
            if (dataObject == null)
            {
                string sError = GetType().Name + " - Method Insert - The parameter 'dataObject' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            // With no table there is nothing to insert into; the method returns without saving or
            // raising anything.
            if (Table != null)
            {
                MEMORYAREA entity = null;
                try
                {
                    // The entity is a new, untracked instance whose Id is copied from the data
                    // object, so the caller decides the key.
                    entity = ConvertDOToEntity(dataObject);
                    Table.AddObject(entity);
                    // Nothing reaches the database until this call; AddObject alone only stages
                    // the entity in the context.
                    Context.SaveChanges();
                }
                catch (ArgumentNullException e)
                {
                    // Caught before ArgumentException because it derives from it; C# rejects a
                    // catch for a base type placed ahead of one for a derived type.
                    string sError = GetType().Name + " - Method Insert - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (ArgumentException e)
                {
                    string sError = GetType().Name + " - Method Insert - An argument exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (ConstraintException e)
                {
                    string sError = GetType().Name + " - Method Insert - A constraint exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (InvalidOperationException e)
                {
                    string sError = GetType().Name + " - Method Insert - An invalid operation exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (DatabaseContextException e)
                {
                    // The message omits e.Message; the original details stay available through the
                    // inner exception.
                    string sError = GetType().Name + " - Method Insert - A database context exception occurs.";
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
            }
        }

        /// <summary>
        /// Gets all data objects in the database.
        /// Throws MemoryAreaDAOException if the method failed.
        /// </summary>
        public IList<MemoryAreaDO> FindAll()
        {
            // Stays null when there is no table, so callers get null rather than an empty list in
            // that case.
            IList<MemoryAreaDO> resultDataObjectList = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindAll called.");
            }

            if (Table != null)
            {
                try
                {
                    // Loads every row into memory with ToList, then ConvertAll maps each entity to
                    // a new data object in the same order.
                    resultDataObjectList = Table.ToList().ConvertAll(
                        delegate(MEMORYAREA s)
                        {
                            return ConvertEntityToDO(s);
                        }
                    );
                }
                catch (ArgumentNullException e)
                {
                    string sError = GetType().Name + " - Method FindAll - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                // A null result is logged as 0 so the count text never dereferences null.
                m_Logger.Info(GetType().Name + " - FindAll returns " + (resultDataObjectList!=null?resultDataObjectList.Count.ToString(CultureInfo.InvariantCulture) : "0") + " MemoryAreaDO.");
            }
            return resultDataObjectList;
        }

        /// <summary>
        /// Gets data objects matching ids.
        /// Throws MemoryAreaDAOException if the method failed.
        /// </summary>
        /// <param name="ids">Ids of searched entities.</param>
        public IList<MemoryAreaDO> FindByIds(IList<Guid> ids)
        {
            IList<MemoryAreaDO> resultDataObjectList = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindBy called.");
            }

            // Both argument checks run before the try block, so their exceptions are not wrapped.
            if (ids == null)
            {
                string sError = GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("ids", "The parameter 'ids' is null");
            }
            // Count cannot be negative, so this only rejects an empty list; an empty list would
            // otherwise produce a query that matches nothing.
            if (ids.Count <= 0)
            {
                string sError = GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";
                m_Logger.Error(sError);
                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }

            if (Table != null)
            {
                List<MEMORYAREA> resultList = null;
                try
                {
                    // The Contains call inside the lambda is handed to the query provider rather
                    // than run in memory. Example: if ids holds A, B and B again and only A and C
                    // are stored, one data object for A comes back. Duplicate ids never duplicate
                    // rows because the filter is over table rows.
                    resultList = Table.Where(entity => ids.Contains(entity.Id)).ToList();
                    if (resultList != null)
                    {
                        resultDataObjectList = resultList.ConvertAll(
                            delegate(MEMORYAREA s)
                            {
                                return ConvertEntityToDO(s);
                            }
                        );
                    }
                }
                catch (NotSupportedException e)
                {
                    // Raised when the query provider cannot translate the expression; wrapped like
                    // the other failures.
                    string sError = GetType().Name + " - Method FindBy - A not supported exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (AmbiguousMatchException e)
                {
                    string sError = GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (ArgumentNullException e)
                {
                    string sError = GetType().Name + " - Method FindBy - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindBy returns " + (resultDataObjectList != null ? resultDataObjectList.Count.ToString(CultureInfo.InvariantCulture) : "0") + " MemoryAreaDO.");
            }
            return resultDataObjectList;
        }

        /// <summary>
        /// Gets data objects matching the device id.
        /// Throws MemoryAreaDAOException if the method failed.
        /// </summary>
        /// <param name="deviceId">Id of device.</param>
        public IList<MemoryAreaDO> FindByDeviceId(Guid deviceId)
        {
            // Null only when there is no table; a device with no memory areas yields an empty list
            // because ToList returns an empty list.
            IList<MemoryAreaDO> resultDataObjectList = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindBy called.");
            }
            
            // No argument check is needed since Guid is a value type; Guid.Empty is queried like
            // any other id.
            if (Table != null)
            {
                List<MEMORYAREA> resultList = null;
                try
                {
                    // Only rows whose DeviceId equals the given id are loaded; the rest of the
                    // table is not materialized.
                    resultList = Table.Where(entity => entity.DeviceId == deviceId).ToList();
                    if (resultList != null)
                    {
                        resultDataObjectList = resultList.ConvertAll(
                            delegate(MEMORYAREA s)
                            {
                                return ConvertEntityToDO(s);
                            }
                        );
                    }
                }
                catch (NotSupportedException e)
                {
                    string sError = GetType().Name + " - Method FindBy - A not supported exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (AmbiguousMatchException e)
                {
                    string sError = GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (ArgumentNullException e)
                {
                    string sError = GetType().Name + " - Method FindBy - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                // Same null-to-0 count logging as the other finds.
                m_Logger.Info(GetType().Name + " - FindBy returns " + (resultDataObjectList != null ? resultDataObjectList.Count.ToString(CultureInfo.InvariantCulture) : "0") + " MemoryAreaDO.");
            }
            return resultDataObjectList;
        }

        /// <summary>
        /// Updates the data object in the database.
        /// Throw MemoryAreaDAOException if the method failed.
        /// </summary>
        /// <param name="dataObject">Data object to update.</param>
        public void Update(MemoryAreaDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Update called.");
            }

            // Rejected before the try block, so the caller sees an unwrapped
            // ArgumentNullException.
            if (dataObject == null)
            {
                string sError = GetType().Name + " - Method Update - The parameter 'dataObject' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            if (Table != null)
            {
                object existingEntity = null;
                try
                {
                    existingEntity = ConvertDOToEntity(dataObject);
                    // The lookup receives the data object itself and, on success, replaces
                    // existingEntity through the out parameter. When it reports no match, the
                    // update is refused with a MemoryAreaDAOException instead of inserting a new
                    // row.
                    if (Context.TryGetObject<MEMORYAREA>(dataObject, out existingEntity))
                    {
                        // Get copy of the entity corresponding to the data object
                        MEMORYAREA entity = ConvertDOToEntity(dataObject);

                        // The as cast yields null if the found object is not a MEMORYAREA; the
                        // field copy is then skipped but SaveChanges still runs.
                        MEMORYAREA existingTypedEntity = existingEntity as MEMORYAREA;
                        // Id is not copied, so the tracked entity keeps its key; every other field
                        // is overwritten with the data object's value, nulls included, so a
                        // partially filled data object clears fields.
                        if (existingTypedEntity != null)
                        {
                            // Set the update fields
                            existingTypedEntity.DeviceId = entity.DeviceId;
                            existingTypedEntity.Type = entity.Type;
                            existingTypedEntity.ReadWrite = entity.ReadWrite;
                            existingTypedEntity.Structure = entity.Structure;
                            existingTypedEntity.Version = entity.Version;
                            existingTypedEntity.Descriptor = entity.Descriptor;
                            existingTypedEntity.Content = entity.Content; 
                            existingTypedEntity.DateLastLogin = entity.DateLastLogin;
                        }
                        // The edits were made on the instance the context returned, not on the
                        // fresh copy from ConvertDOToEntity, and this call writes those edits to
                        // the database.
                        Context.SaveChanges();
                    }
                    else
                    {
                        string sError = GetType().Name + " - Method Update - The data object does not exist.";
                        m_Logger.Error(sError);
                        // Thrown inside the try block; it is the intended result for a missing
                        // object.
                        throw new MemoryAreaDAOException(sError);
                    }
                }
                catch (ArgumentNullException e)
                {
                    string sError = GetType().Name + " - Method Update - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (ArgumentException e)
                {
                    string sError = GetType().Name + " - Method Update - An argument exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (ConstraintException e)
                {
                    string sError = GetType().Name + " - Method Update - A constraint exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (InvalidOperationException e)
                {
                    string sError = GetType().Name + " - Method Update - An invalid operation exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
            }
        }

        /// <summary>
        /// Deletes a data object in the database.
        /// Throw MemoryAreaDAOException if the method failed.
        /// </summary>
        /// <param name="dataObject">Data object to delete.</param>
        public void Delete(MemoryAreaDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Delete called.");
            }

            // Checked before the try block, so the null case is not wrapped.
            if (dataObject == null)
            {
                string sError = GetType().Name + " - Method Delete - The parameter 'dataObject' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            if (Table != null)
            {
                object existingEntity = null;
                try
                {
                    existingEntity = ConvertDOToEntity(dataObject);
                    // Same lookup as Update: the data object is matched against the context, and a
                    // miss raises MemoryAreaDAOException rather than deleting nothing silently.
                    if (Context.TryGetObject<MEMORYAREA>(dataObject, out existingEntity))
                    {
                        // Deletes the instance obtained from the context rather than a converted
                        // copy; the deletion is only written by the following SaveChanges.
                        Table.DeleteObject(existingEntity as MEMORYAREA);
                        Context.SaveChanges();
                    }
                    else
                    {
                        string sError = GetType().Name + " - Method Delete - The data object does not exist.";
                        m_Logger.Error(sError);
                        throw new MemoryAreaDAOException(sError);
                    }
                }
                catch (ArgumentNullException e)
                {
                    string sError = GetType().Name + " - Method Delete - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (ArgumentException e)
                {
                    string sError = GetType().Name + " - Method Delete - An argument exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (DatabaseContextException e)
                {
                    // Like Insert, the message leaves out the inner text, which remains on the
                    // wrapped exception.
                    string sError = GetType().Name + " - Method Delete - A database context exception occurs.";
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
                catch (InvalidOperationException e)
                {
                    string sError = GetType().Name + " - Method Delete - An invalid operation exception occurs: " + e.Message;
                    m_Logger.Error(sError);
                    throw new MemoryAreaDAOException(sError, e);
                }
            }
        }

        /// <summary>
        /// Converts entity to DO
        /// </summary>
        /// <param name="entity">Entity to convert</param>
        /// <returns>The corresponding DO</returns>
        private static MemoryAreaDO ConvertEntityToDO(MEMORYAREA entity)
        {
            // A null entity maps to null, so a conversion pass keeps nulls in place instead of
            // failing.
            if (entity != null)
            {
                // Arguments are positional, so their order has to follow the MemoryAreaDO
                // constructor: Id, DeviceId, Type, ReadWrite, Structure, Version, Descriptor,
                // Content, DateLastLogin.
                return new MemoryAreaDO(entity.Id, entity.DeviceId, entity.Type, entity.ReadWrite, entity.Structure, entity.Version, entity.Descriptor, entity.Content, entity.DateLastLogin);
            }
            return null;
        }

        /// <summary>
        /// Converts DO to entity
        /// </summary>
        /// <param name="dataObject">DO to convert.</param>
        /// <returns>The corresponding Entity.</returns>
        private static MEMORYAREA ConvertDOToEntity(MemoryAreaDO dataObject)
        {
            // Each call builds a new, detached entity copying all nine fields including Id; null
            // in gives null out.
            return dataObject != null ? new MEMORYAREA
                {
                    Id = dataObject.Id,
                    DeviceId = dataObject.DeviceId,
                    Type = dataObject.Type,
                    ReadWrite = dataObject.ReadWrite,
                    Structure = dataObject.Structure,
                    Version = dataObject.Version,
                    Descriptor = dataObject.Descriptor,
                    Content = dataObject.Content,
                    DateLastLogin = dataObject.DateLastLogin
                } : null;
        }
    }
}
