/*
 * Stores and reads history records by converting between HISTORY entities and HistoryDO objects on
 * the database context held by DAOBase. The public methods share one pattern: log the call, reject
 * bad arguments before any database work, then act on the lazily fetched Table and commit writes
 * with Context.SaveChanges. The six-field mapping sits in the two private converters, and Update
 * repeats five of those fields, so schema changes touch all three places. Listed failures in the
 * database step are logged and rethrown as HistoryDAOException with the cause attached. A null
 * Context leaves Table null, so writes return without effect and finds return null.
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
    /// Has no state of its own apart from the cached table set; Context and m_Logger are inherited
    /// from DAOBase.
    /// </summary>
    public class HistoryDAO : DAOBase, IHistoryDAO
    {
        #region Fields

        /// <summary>
        /// Filled on the first read of Table while Context is non-null, then kept for the life of
        /// this instance.
        /// </summary>
        private System.Data.Objects.IObjectSet<HISTORY> m_Table;

        /// <summary>
        /// Get the database table associated.
        /// </summary>
        private System.Data.Objects.IObjectSet<HISTORY> Table
        {
            // Asks Context for the HISTORY set at most once per instance. A null Context makes
            // this return null on every read, and each public method then skips its database work.
            get
            {
                // Initialize the table if it is null.
                if (Context != null && m_Table == null)
                {
                    m_Table = Context.GetTable<HISTORY>();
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
        public HistoryDAO(IDatabaseContext context)
            : base(context)
        {
        }

        #endregion

        #region IHistoryDAO

        #region IDAO<HistoryDO> Members

        /// <summary>
        /// Creates one history row from dataObject and commits it immediately. The Id comes from
        /// the caller through the converter, so this method never generates a key.
        /// </summary>
        public void Insert(HistoryDO dataObject)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - Insert called."); }

            // Check parameters.
            if (dataObject == null)
            {
                string message = GetType().Name + " - Method Insert - The parameter 'dataObject' is null.";
                m_Logger.Error(message);
                // Raised before the try, so this reaches the caller as ArgumentNullException
                // rather than HistoryDAOException.
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            if (Table != null)
            {
                // Ensure the database context succeed to open a new connection.
                HISTORY entity = null;
                try
                {
                    // The null case was rejected above, so this always yields a populated HISTORY.
                    entity = ConvertDOToEntity(dataObject);
                    Table.AddObject(entity);
                    // The row is written only here. If this throws, the entity has already been
                    // added to the set by the previous line.
                    Context.SaveChanges();
                }
                catch (ArgumentNullException exception)
                {
                    // This clause has to come before the ArgumentException clause, since
                    // ArgumentNullException is a subclass of it and C# refuses a catch that an
                    // earlier clause already covers.
                    string message = GetType().Name + " - Method Insert - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (ArgumentException exception)
                {
                    string message = GetType().Name + " - Method Insert - An argument exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (System.Data.ConstraintException exception)
                {
                    string message = GetType().Name + " - Method Insert - A constraint exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (InvalidOperationException exception)
                {
                    // Exception types that none of these clauses name pass through to the caller
                    // unchanged.
                    string message = GetType().Name + " - Method Insert - An invalid operation exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (DatabaseContextException exception)
                {
                    // This message does not include exception.Message; the cause is available only
                    // as the inner exception.
                    string message = GetType().Name + " - Method Insert - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
            }
            return;
        }

        /// <summary>
        /// Materialises the whole table with ToList and converts each row, with no filter or
        /// ordering. The result is an empty list for an empty table and null when Table is null.
        /// </summary>
        public IList<HistoryDO> FindAll()
        {
            IList<HistoryDO> dataObjects = null;

            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - FindAll called."); }

            if (Table != null)
            {
                // Ensure the database context succeed to open a new connection.
                try
                {
                    // Each HISTORY becomes one HistoryDO through ConvertEntityToDO, in the order
                    // ToList returned the rows.
                    dataObjects = Table.ToList().
                        ConvertAll(new Converter<HISTORY, HistoryDO>(delegate(HISTORY entity)
                        {
                            return ConvertEntityToDO(entity);
                        }));
                }
                catch (ArgumentNullException exception)
                {
                    string message = GetType().Name + " - Method FindAll - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
            }

            // Logs 0 both for a null result and for an empty list.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - FindAll returns " + (dataObjects != null ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") + " HistoryDO."); }

            return dataObjects;
        }

        /// <summary>
        /// Picks the rows whose Id is listed in ids. Unknown ids add nothing, and duplicate ids do
        /// not duplicate rows: {A, A, X} with only A stored returns one object. The code applies no
        /// ordering.
        /// </summary>
        public IList<HistoryDO> FindByIds(IList<Guid> ids)
        {
            IList<HistoryDO> dataObjects = null;

            // The messages here say FindBy, not FindByIds, which matters when searching the logs.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - FindBy called."); }

            // Check parameters.
            if (ids == null)
            {
                string message = GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("ids", "The parameter 'ids' is null");
            }
            // Only an empty list fails this test. The resulting ArgumentException is thrown
            // outside the try and is not wrapped.
            if (ids.Count <= 0)
            {
                string message = GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }

            if (Table != null)
            {
                // Ensure the database context succeed to open a new connection.
                List<HISTORY> entities = null;
                try
                {
                    // Because the set is queryable, the query provider evaluates the Contains
                    // filter, not in-memory code. If the provider cannot translate it,
                    // NotSupportedException is raised and wrapped below.
                    entities = Table.Where(entity => ids.Contains(entity.Id)).ToList();
                    if (entities != null)
                    {
                        dataObjects = entities.ConvertAll(delegate(HISTORY entity)
                        {
                            return ConvertEntityToDO(entity);
                        });
                    }
                }
                catch (NotSupportedException exception)
                {
                    string message = GetType().Name + " - Method FindBy - A not supported exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (System.Reflection.AmbiguousMatchException exception)
                {
                    string message = GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (ArgumentNullException exception)
                {
                    string message = GetType().Name + " - Method FindBy - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
            }

            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - FindBy returns " + (dataObjects != null ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") + " HistoryDO."); }
            return dataObjects;
        }

        /// <summary>
        /// Overwrites an existing history row. The tracked HISTORY matching dataObject is looked
        /// up, InstallationId, Description, Type, AccessType and Date are copied onto it, and the
        /// change is committed. Id is left as it was.
        /// </summary>
        public void Update(HistoryDO dataObject)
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
                object entity = null;
                try
                {
                    entity = ConvertDOToEntity(dataObject);
                    // The lookup is given the data object, and the found entity comes back through
                    // the out parameter.
                    if (Context.TryGetObject<HISTORY>(dataObject, out entity))
                    {
                        // A fresh conversion serves only as a source of values; it is never
                        // attached to the set.
                        HISTORY newEntity = ConvertDOToEntity(dataObject);
                        HISTORY history = entity as HISTORY;
                        // When the found object is not a HISTORY, nothing is copied, yet
                        // SaveChanges below still runs.
                        if (history != null)
                        {
                            history.InstallationId = newEntity.InstallationId;
                            history.Description = newEntity.Description;
                            history.Type = newEntity.Type;
                            history.AccessType = newEntity.AccessType;
                            history.Date = newEntity.Date;
                        }

                        Context.SaveChanges();
                    }
                    else
                    {
                        // Updating a row that does not exist is reported as an error, not skipped.
                        string message = GetType().Name + " - Method Update - The data object does not exist.";
                        m_Logger.Error(message);
                        throw new HistoryDAOException(message);
                    }
                }
                catch (ArgumentNullException exception)
                {
                    string message = GetType().Name + " - Method Update - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (ArgumentException exception)
                {
                    string message = GetType().Name + " - Method Update - An argument exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (System.Data.ConstraintException exception)
                {
                    string message = GetType().Name + " - Method Update - A constraint exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (InvalidOperationException exception)
                {
                    string message = GetType().Name + " - Method Update - An invalid operation exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
            }
            return;
        }

        /// <summary>
        /// Deletes the history row that matches dataObject. The existing entity from TryGetObject
        /// is removed from the set and committed. When no match is found, HistoryDAOException is
        /// thrown instead of returning quietly.
        /// </summary>
        public void Delete(HistoryDO dataObject)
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
                    if (Context.TryGetObject<HISTORY>(dataObject, out entity))
                    {
                        Table.DeleteObject(entity as HISTORY);
                        // The delete takes effect in the database only when this commit succeeds.
                        Context.SaveChanges();
                    }
                    else
                    {
                        string message = GetType().Name + " - Method Delete - The data object does not exist.";
                        m_Logger.Error(message);
                        throw new HistoryDAOException(message);
                    }
                }
                catch (ArgumentNullException exception)
                {
                    string message = GetType().Name + " - Method Delete - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (ArgumentException exception)
                {
                    string message = GetType().Name + " - Method Delete - An argument exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (DatabaseContextException exception)
                {
                    string message = GetType().Name + " - Method Delete - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
                catch (InvalidOperationException exception)
                {
                    string message = GetType().Name + " - Method Delete - An invalid operation exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new HistoryDAOException(message, exception);
                }
            }
            return;
        }

        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Builds a HistoryDO from all six columns; a null entity yields null.
        /// </summary>
        private static HistoryDO ConvertEntityToDO(HISTORY entity)
        {
            if (entity != null)
                return new HistoryDO(entity.Id,
                    entity.InstallationId,
                    entity.Description,
                    entity.Type,
                    entity.AccessType,
                    entity.Date);
            return null;
        }

        /// <summary>
        /// Produces an unattached HISTORY that carries every field of the data object, including
        /// Id; null in gives null out.
        /// </summary>
        private static HISTORY ConvertDOToEntity(HistoryDO dataObject)
        {
            return dataObject != null ? new HISTORY
                {
                    Id = dataObject.Id,
                    InstallationId = dataObject.InstallationId,
                    Description = dataObject.Description,
                    Type = dataObject.Type,
                    AccessType = dataObject.AccessType,
                    Date = dataObject.Date,
                } : null;
        }

        #endregion
    }
}
