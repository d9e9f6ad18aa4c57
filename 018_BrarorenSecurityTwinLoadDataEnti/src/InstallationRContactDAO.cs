/*
 * Maps rows of the INSTALLATIONRCONTACT object set to and from InstallationRContactDO values. Each
 * row pairs an Id with an InstallationId and a ContactId. Every public method reaches the set
 * through the lazy Table property, which fetches it from the shared database context and caches
 * it; when that property yields null, writes do nothing and lookups return null. Writes convert
 * the data object to an entity, change the set or an existing entity, and then call
 * Context.SaveChanges, so each call is saved on its own. Lookups query the set and convert each
 * entity back, and the framework exceptions that are caught are logged and rethrown wrapped in
 * InstallationRContactDAOException, with the original kept as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using Braroren.Security.TwinLoad.Data.Entity;

namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
    /// <summary>
    /// Holds no state of its own besides the cached object set; the context and m_Logger come from
    /// DAOBase through the constructor, so an instance stays tied to the context it was built with.
    /// </summary>
    public class InstallationRContactDAO
        : DAOBase,
          IInstallationRContactDAO
    {
        #region Private members

        ///<summary>
        /// The object set which provides objects needed for this data object access class.
        ///</summary>
        private System.Data.Objects.IObjectSet<INSTALLATIONRCONTACT> m_Table;

        /// <summary>
        /// InstallationRContact table
        /// </summary>
        private System.Data.Objects.IObjectSet<INSTALLATIONRCONTACT> Table
        {
            // Resolves the set lazily, so constructing the DAO does not touch the context.
            get
            {
                // The set is fetched only when a context exists and nothing is cached yet. With a
                // null context the getter returns null on every access, and callers treat that
                // null as the table being unavailable and skip their work.
                if ((Context != null) && (m_Table == null))
                {
                    // Stored after the first fetch, so every later access of this instance reuses
                    // the same set.
                    m_Table = Context.GetTable<INSTALLATIONRCONTACT>();
                }

                return m_Table;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationRContactDAO"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public InstallationRContactDAO(IDatabaseContext context)
            : base(context)
        {
        }
        #endregion

        #region Public methods

        ///<summary>
        /// Inserts the specified data object.
        ///</summary>
        ///<param name="dataObject">The data object to insert.</param>
        public void Insert(InstallationRContactDO dataObject)
        {
            // Checking IsInfoEnabled first avoids building the message string when info logging is
            // off.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Insert called.");
            }

            // Verify if the data object is null
            if (dataObject == null)
            {
                // A null argument is rejected before any table access, so it fails even without a
                // context. Because this is outside the try block, the caller gets a plain
                // ArgumentNullException, not the wrapped DAO exception.
                var message = this.GetType().Name + " - Method Insert - The parameter 'dataObject' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            // The table is available
            if (Table != null)
            {
                INSTALLATIONRCONTACT entity = null;

                // ConvertDOToEntity copies Id, InstallationId and ContactId unchanged, so the
                // caller supplies the primary key of the new row; the entity is then added to the
                // set and saved in the same call.
                try
                {
                    // Convert the data object into an entity
                    entity = ConvertDOToEntity(dataObject);

                    // Add it to the data set
                    Table.AddObject(entity);

                    // Saves right away, so a successful Insert return means the save call has
                    // already completed.
                    Context.SaveChanges();
                }
                catch (ArgumentNullException ane)
                {
                    // ArgumentNullException is caught before ArgumentException because it derives
                    // from it; C# requires the more derived catch first, and this order lets the
                    // log line name the narrower kind.
                    var message = this.GetType().Name + " - Method Insert - An argument null exception occurs: " + ane.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ane);
                }
                catch (ArgumentException are)
                {
                    var message = this.GetType().Name + " - Method Insert - An argument exception occurs: " + are.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, are);
                }
                catch (ConstraintException ce)
                {
                    // Each handler logs, then wraps the original exception, so callers only need
                    // to catch InstallationRContactDAOException for these cases.
                    var message = this.GetType().Name + " - Method Insert - A constraint exception occurs: " + ce.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ce);
                }
                catch (InvalidOperationException ioe)
                {
                    var message = this.GetType().Name + " - Method Insert - An invalid operation exception occurs: " + ioe.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ioe);
                }
                catch (DatabaseContextException dce)
                {
                    // This message does not include the inner message; the details remain
                    // available on the wrapped exception.
                    var message = this.GetType().Name + " - Method Insert - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, dce);
                }
            }
        }

        ///<summary>
        /// Finds all data objects.
        ///</summary>
        ///<returns>The list of data objects.</returns>
        public IList<InstallationRContactDO> FindAll()
        {
            // Stays null when the table is unavailable, so callers must handle null as well as an
            // empty list.
            IList<InstallationRContactDO> dataObjectList = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindAll called.");
            }

            // The table is available
            if (Table != null)
            {
                // Table.ToList() loads the whole set into memory before conversion; ConvertAll
                // keeps order and count, so three stored rows become three data objects in the
                // same order.
                try
                {
                    // Find all the data
                    dataObjectList = Table.ToList().ConvertAll<InstallationRContactDO>(
                                                         delegate(INSTALLATIONRCONTACT entity)
                                                            {
                                                                // ConvertEntityToDO maps a null entity to null
                                                                // instead of skipping it, so the list length always
                                                                // equals the number of loaded entities.
                                                                return ConvertEntityToDO(entity);
                                                            });
                }
                 catch (ArgumentNullException ane)
                {
                    var message = this.GetType().Name + " - Method FindAll - An argument null exception occurs: " + ane.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ane);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                // A null result is logged as a count of 0, the same as an empty list, although the
                // method returns null in that case.
                m_Logger.Info(this.GetType().Name + " - FindAll returns " + ((dataObjectList != null) ? dataObjectList.Count.ToString(CultureInfo.InvariantCulture) : "0") + " InstallationRContactDO.");
            }

            return dataObjectList;
        }

        ///<summary>
        /// Finds data objects using given primary keys.
        ///</summary>
        ///<param name="ids">The Ids.</param>
        ///<returns>The list of data objects.</returns>
        public IList<InstallationRContactDO> FindByIds(IList<Guid> ids)
        {
            // Remains null if the table is unavailable; otherwise the method returns a list,
            // possibly empty.
            IList<InstallationRContactDO> dataObjectList = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindBy called.");
            }

            // Verify if the ids list is null
            if (ids == null)
            {
                // Null and empty lists are both rejected before querying, and these argument
                // exceptions reach the caller unwrapped.
                var message = this.GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("ids", "The parameter 'ids' is null");
            }

            // Verify if the ids list is empty
            if (ids.Count <= 0)
            {
                // An empty id list is treated as a caller error rather than answered with an empty
                // result.
                var message = this.GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }

            // Table is available
            if (Table != null)
            {
                List<INSTALLATIONRCONTACT> entityList = null;

                try
                {
                    // Keeps rows whose Id appears in ids. For example, ids {A, B, B} against
                    // stored rows A and C returns one object: each row is tested once, so repeated
                    // ids add nothing, and ids without a row are simply absent. The query provider
                    // behind the set evaluates the Contains filter; a NotSupportedException from
                    // it is wrapped below.
                    entityList = Table.Where(entity => ids.Contains(entity.Id)).ToList();

                    if (entityList != null)
                    {
                        // Conversion keeps the order in which the query returned the entities.
                        dataObjectList = entityList.ConvertAll<InstallationRContactDO>(
                                                    delegate(INSTALLATIONRCONTACT entity)
                                                            {
                                                                return ConvertEntityToDO(entity);
                                                            });
                    }
                }
                catch (NotSupportedException nse)
                {
                    // The messages here name the method FindBy, so log searches for this lookup
                    // should use that text.
                    var message = this.GetType().Name + " - Method FindBy - A not supported exception occurs: " + nse.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, nse);
                }
                catch (System.Reflection.AmbiguousMatchException ame)
                {
                    var message = this.GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + ame.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ame);
                }
                catch (ArgumentNullException ane)
                {
                    var message = this.GetType().Name + " - Method FindBy - An argument null exception occurs: " + ane.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ane);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindBy returns " + ((dataObjectList != null) ? dataObjectList.Count.ToString(CultureInfo.InvariantCulture) : "0") + " InstallationRContactDO.");
            }

            return dataObjectList;
        }

        ///<summary>
        /// Updates the specified data object.
        ///</summary>
        ///<param name="dataObject">The data object to update.</param>
        public void Update(InstallationRContactDO dataObject)
        {
            // Update changes an existing row in place; it never creates one.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Update called.");
            }

            // Verify if the data object is null
            if (dataObject == null)
            {
                var message = this.GetType().Name + " - Method Update - The parameter 'dataObject' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            // Table is available
            if (Table != null)
            {
                // Declared as object because it is passed as the out argument of TryGetObject,
                // whose out parameter must match this type exactly; the converted entity assigned
                // first is replaced by that call.
                object entity = null;

                // The data object itself is handed to TryGetObject for the lookup; only when that
                // call returns true is the out value treated as the stored entity.
                try
                {
                    // Convert the data object into an entity
                    entity = ConvertDOToEntity(dataObject);

                    // Verify if the entity exists
                    if (Context.TryGetObject<INSTALLATIONRCONTACT>(dataObject, out entity))
                    {
                        // A separate entity is built from the data object only to read the new
                        // field values from it.
                        INSTALLATIONRCONTACT tmp = ConvertDOToEntity(dataObject);

                        // If the out value is not an INSTALLATIONRCONTACT, the as cast yields
                        // null, no fields are copied, and SaveChanges still runs.
                        INSTALLATIONRCONTACT data = entity as INSTALLATIONRCONTACT;

                        if (data != null)
                        {
                            // Only InstallationId and ContactId are copied; Id stays as stored. A
                            // row {X, A, C} updated with a data object {X, B, C} becomes {X, B,
                            // C}.
                            data.InstallationId = tmp.InstallationId;
                            data.ContactId = tmp.ContactId;
                        }
                     
                        // The entity came from the lookup rather than from AddObject, so only the
                        // changed fields need saving.
                        Context.SaveChanges();
                    }
                    else
                    {
                        // A missing row is reported as InstallationRContactDAOException without an
                        // inner exception.
                        var message = this.GetType().Name + " - Method Update - The data object does not exist.";
                        m_Logger.Error(message);
                        throw new InstallationRContactDAOException(message);
                    }
                }
                catch (ArgumentNullException ane)
                {
                    var message = this.GetType().Name + " - Method Update - An argument null exception occurs: " + ane.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ane);
                }
                catch (ArgumentException are)
                {
                    var message = this.GetType().Name + " - Method Update - An argument exception occurs: " + are.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, are);
                }
                catch (ConstraintException ce)
                {
                    var message = this.GetType().Name + " - Method Update - A constraint exception occurs: " + ce.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ce);

                }
                catch (InvalidOperationException ioe)
                {
                    var message = this.GetType().Name + " - Method Update - An invalid operation exception occurs: " + ioe.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ioe);
                }
            }
        }
        ///<summary>
        /// Deletes the specified data object.
        ///</summary>
        ///<param name="dataObject">The data object to delete.</param>
        public void Delete(InstallationRContactDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Delete called.");
            }

            // Verify if the data object is null
            if (dataObject == null)
            {
                var message = this.GetType().Name + " - Method Delete - The parameter 'dataObject' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            // Ensure table is not null
            if (Table != null)
            {
                // Typed object for the same reason as in Update: it receives the out value of
                // TryGetObject, which replaces the converted entity.
                object entity = null;

                try
                {
                    // Convert the data object into an entity
                    entity = ConvertDOToEntity(dataObject);

                    // The row to delete is found from the data object; only the out value from
                    // this lookup is passed to DeleteObject, not a new entity.
                    if (Context.TryGetObject<INSTALLATIONRCONTACT>(dataObject, out entity))
                    {
                        // The as cast gives DeleteObject the typed entity it needs; the deletion
                        // is only written by the SaveChanges call below.
                        Table.DeleteObject(entity as INSTALLATIONRCONTACT);

                        Context.SaveChanges();
                    }
                    else
                    {
                        // Deleting a row that cannot be found raises
                        // InstallationRContactDAOException, so a second delete of the same object
                        // does not pass silently.
                        var message = this.GetType().Name + " - Method Delete - The data object does not exist.";
                        m_Logger.Error(message);
                        throw new InstallationRContactDAOException(message);
                    }
                }
                catch (ArgumentNullException ane)
                {
                    var message = this.GetType().Name + " - Method Delete - An argument null exception occurs: " + ane.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ane);
                }
                catch (ArgumentException are)
                {
                    var message = this.GetType().Name + " - Method Delete - An argument exception occurs: " + are.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, are);
                }
                catch (DatabaseContextException dce)
                {
                    var message = this.GetType().Name + " - Method Delete - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, dce);
                }
                catch (InvalidOperationException ioe)
                {
                    var message = this.GetType().Name + " - Method Delete - An invalid operation exception occurs: " + ioe.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ioe);
                }
            }
        }

        /// <summary>
        /// Find the InstallationRContact for the installation Ids
        /// </summary>
        /// <param name="installationIds">list of installation Ids</param>
        /// <returns>list of client managers</returns>
        public IList<InstallationRContactDO> FindByInstallationIds(IList<Guid> installationIds)
        {
            // Null when the table is unavailable; otherwise a list of every link row for the given
            // installations.
            IList<InstallationRContactDO> dataObjectList = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindByInstallationIds called.");
            }

            // Verify if the ids list is null
            if (installationIds == null)
            {
                // Same checks as FindByIds: a null or empty list raises an argument exception
                // before the set is touched, outside the try block.
                var message = this.GetType().Name + " - Method FindByInstallationIds - The parameter 'installationIds' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installationIds", "The parameter 'installationIds' is null");
            }

            // Verify if the ids list is empty
            if (installationIds.Count <= 0)
            {
                var message = this.GetType().Name + " - Method FindByInstallationIds - The parameter 'installationIds' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'installationIds' is empty", "installationIds");
            }

            // Table is available
            if (Table != null)
            {
                List<INSTALLATIONRCONTACT> entityList = null;

                try
                {
                    // Filters on InstallationId, so one installation can yield several rows. With
                    // ids {A} and rows (A, C1), (A, C2), (B, C1), two objects are returned.
                    entityList = Table.Where(entity => installationIds.Contains(entity.InstallationId)).ToList();

                    if (entityList != null)
                    {
                        // Conversion keeps the query order and produces one data object per
                        // matching row.
                        dataObjectList = entityList.ConvertAll<InstallationRContactDO>(
                                                    delegate(INSTALLATIONRCONTACT entity)
                                                            {
                                                                return ConvertEntityToDO(entity);
                                                            });
                    }
                }
                catch (NotSupportedException nse)
                {
                    // Wrapped like the other handlers; an AmbiguousMatchException or
                    // ArgumentNullException raised while querying is wrapped the same way.
                    var message = this.GetType().Name + " - Method FindByInstallationIds - A not supported exception occurs: " + nse.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, nse);
                }
                catch (System.Reflection.AmbiguousMatchException ame)
                {
                    var message = this.GetType().Name + " - Method FindByInstallationIds - An ambiguous match exception occurs: " + ame.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ame);
                }
                catch (ArgumentNullException ane)
                {
                    var message = this.GetType().Name + " - Method FindByInstallationIds - An argument null exception occurs: " + ane.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ane);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindByInstallationIds returns " + ((dataObjectList != null) ? dataObjectList.Count.ToString(CultureInfo.InvariantCulture) : "0") + " InstallationRContactDO.");
            }

            return dataObjectList;
        }

        /// <summary>
        /// Find the InstallationRContact for the Client Manager Ids
        /// </summary>
        /// <param name="clientsIds">list of client Manager Ids</param>
        /// <returns>list of Client Managers</returns>
        public IList<InstallationRContactDO> FindByClientIds(IList<Guid> clientsIds)
        {
            // Null when the table is unavailable; otherwise the matching rows, possibly none.
            IList<InstallationRContactDO> dataObjectList = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindByClientIds called.");
            }

            // Verify if the ids list is null
            if (clientsIds == null)
            {
                // A null or empty list raises an argument exception before the set is touched,
                // outside the try block.
                var message = this.GetType().Name + " - Method FindByClientIds - The parameter 'clientsIds' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("clientsIds", "The parameter 'clientsIds' is null");
            }

            // Verify if the ids list is empty
            if (clientsIds.Count <= 0)
            {
                var message = this.GetType().Name + " - Method FindByClientIds - The parameter 'clientsIds' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'clientsIds' is empty", "clientsIds");
            }

            // Table is available
            if (Table != null)
            {
                try
                {
                    // The ids in clientsIds are compared with ContactId, so the result holds every
                    // installation link of the listed contacts. With ids {C1} and rows (A, C1),
                    // (B, C1), (B, C2), two objects are returned.
                    List<INSTALLATIONRCONTACT> entityList = Table.Where(entity => clientsIds.Contains(entity.ContactId)).ToList();

                    if (entityList != null)
                    {
                        // One data object per matching row, in query order.
                        dataObjectList = entityList.ConvertAll<InstallationRContactDO>(
                                                    delegate(INSTALLATIONRCONTACT entity)
                                                            {
                                                                return ConvertEntityToDO(entity);
                                                            });
                    }
                }
                catch (NotSupportedException nse)
                {
                    var message = this.GetType().Name + " - Method FindByClientIds - A not supported exception occurs: " + nse.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, nse);
                }
                catch (System.Reflection.AmbiguousMatchException ame)
                {
                    var message = this.GetType().Name + " - Method FindByClientIds - An ambiguous match exception occurs: " + ame.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ame);
                }
                catch (ArgumentNullException ane)
                {
                    var message = this.GetType().Name + " - Method FindByClientIds - An argument null exception occurs: " + ane.Message;
                    m_Logger.Error(message);
                    throw new InstallationRContactDAOException(message, ane);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                // As in the other lookups, a null result is logged with a count of 0.
                m_Logger.Info(this.GetType().Name + " - FindByClientIds returns " + ((dataObjectList != null) ? dataObjectList.Count.ToString(CultureInfo.InvariantCulture) : "0") + " InstallationRContactDO.");
            }

            return dataObjectList;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Convert entity into data object.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>The converted entity.</returns>
        private static InstallationRContactDO ConvertEntityToDO(INSTALLATIONRCONTACT entity)
        {
            // Copies the three columns into a new data object; a null entity maps to null rather
            // than throwing.
            return (entity != null) ? new InstallationRContactDO(entity.Id,
                                                                 entity.InstallationId,
                                                                 entity.ContactId)
                                    : null;
        }

        /// <summary>
        /// Convert data object into entity.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        /// <returns>The converted entity.</returns>
        private static INSTALLATIONRCONTACT ConvertDOToEntity(InstallationRContactDO dataObject)
        {
            // Builds a new entity that is not yet attached to the set; Insert adds it, while
            // Update and Delete only build one before the lookup replaces or reads from it. A null
            // data object maps to null.
            return (dataObject != null) ?
                       new INSTALLATIONRCONTACT() 
                           { Id = dataObject.Id, 
                             InstallationId = dataObject.InstallationId, 
                             ContactId = dataObject.ContactId }
                :
                null;
        }
        #endregion
    }
}
