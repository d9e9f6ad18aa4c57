/*
 * Converts between ReportDO data objects and REPORT entities and reads and writes them through the
 * base class's database context. Insert converts a data object, adds it to the table and saves.
 * FindAll and FindByIds load entities and convert each one back. Update and Delete first look up
 * the existing entity through the context, then copy fields onto it or remove it, then save. The
 * table set is fetched lazily from Context and cached in m_Table; when no table can be obtained,
 * Insert, Update and Delete do nothing and both finders return null. Library exceptions are logged
 * and rethrown as ReportDAOException with the original as inner exception, but argument checks run
 * first and throw plain ArgumentNullException or ArgumentException.
 */
namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
    using System;
    using System.Collections.Generic;
    using System.Data.Objects;
    using System.Linq;

    using Braroren.Security.TwinLoad.Data.DAO;
    using Braroren.Security.TwinLoad.Data.DAO.DataObject;
    using Braroren.Security.TwinLoad.Data.DAO.Exception;

    using Braroren.Security.TwinLoad.Data.Entity;

    /// <summary>
    /// Data Access for the table REPORT.
    /// </summary>
    public class ReportDAO : DAOBase, IReportDAO
    {
        #region Attributes

        /// <summary>
        /// Database record for the table REPORT 
        /// </summary>
        private IObjectSet<REPORT> m_Table = null;

        /// <summary>
        /// Database record for the table REPORT.
        /// </summary>
        private IObjectSet<REPORT> Table
        {
            get
            {
                // The set is fetched only once a context exists and nothing is cached yet. While
                // Context is null this getter returns null on every call, and it tries again on
                // the next access.
                if (Context != null && m_Table == null)
                {
                    // Caching means every operation on this instance works against the same object
                    // set, so the context is asked for the table at most once.
                    m_Table = Context.GetTable<REPORT>();
                }

                return m_Table;
            }
        }

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">The database context</param>
        public ReportDAO(IDatabaseContext context)
            : base(context)
        {
        }

        #endregion Constructors

        #region Methods

        #region IReportDAO implementation

        /// <summary>
        /// Insert DataObject
        /// </summary>
        /// <param name="dataObject">The data object to insert</param>
        /// <exception cref="ReportDAOException">If an error occurs during insert</exception>
        public void Insert(ReportDO dataObject)
        {
            // The IsInfoEnabled check skips building the message string when Info logging is off.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - Insert called.");

            // This check sits outside the try block, so a null argument reaches the caller as a
            // plain ArgumentNullException rather than wrapped in ReportDAOException.
            if (dataObject == null)
            {
                String message = GetType().Name + " - Method Insert - The parameter 'dataObject' is null.";
                m_Logger.Error(message);

                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            // When Table is null (no context), Insert returns without saving anything and without
            // signalling the caller.
            if (Table != null)
            {
                REPORT entity = null;
                try
                {
                    entity = ConvertDOToEntity(dataObject);
                    // AddObject only stages the new entity in the context; nothing is written
                    // until SaveChanges on the next line runs.
                    Table.AddObject(entity);
                    Context.SaveChanges();
                }
                catch (ArgumentNullException e)
                {
                    // This handler comes before the ArgumentException one because
                    // ArgumentNullException derives from ArgumentException. In the reverse order,
                    // C# rejects the later catch clause as unreachable.
                    String message = GetType().Name + " - Method Insert - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (ArgumentException e)
                {
                    String message = GetType().Name + " - Method Insert - An argument exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (System.Data.ConstraintException e)
                {
                    String message = GetType().Name + " - Method Insert - A constraint exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (InvalidOperationException e)
                {
                    String message = GetType().Name + " - Method Insert - An invalid operation exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (DAO.Exception.DatabaseContextException e)
                {
                    // Unlike the other handlers, this message omits e.Message; the details stay
                    // available through the inner exception.
                    String message = GetType().Name + " - Method Insert - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
            }
        }

        /// <summary>
        /// Return all DataObjects
        /// </summary>
        /// <returns>All DataObjects</returns>
        /// <exception cref="ReportDAOException">If an error occurs during find all</exception>
        public IList<ReportDO> FindAll()
        {
            // The result stays null when Table is null, so callers can receive null rather than an
            // empty list.
            IList<ReportDO> reports = null;
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindAll called.");

            if (Table != null)
            {
                try
                {
                    // ToList runs the query and loads every row of the table into memory, and
                    // ConvertAll then maps each entity to a new ReportDO in the same order.
                    reports = Table.ToList().ConvertAll(s => ConvertEntityToDO(s));
                }
                catch (ArgumentNullException e)
                {
                    String message = GetType().Name + " - Method FindAll - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
            }

            // Both a null result and an empty list are logged as 0.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindAll returns " + (reports != null ? reports.Count.ToString(System.Globalization.CultureInfo.InvariantCulture) : "0") + " ReportDO.");

            return reports;
        }

        /// <summary>
        /// Return all DataObjects by its ids
        /// </summary>
        /// <param name="ids">A list of identifiers</param>
        /// <returns>A list of DataObject</returns>
        /// <exception cref="ReportDAOException">If an error occurs during finding by ids</exception>
        public IList<ReportDO> FindByIds(IList<Guid> ids)
        {
            // As in FindAll, this stays null when no table is available.
            IList<ReportDO> reports = null;

            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindBy called.");

            // The null and empty checks run before the try block, so they reach the caller as
            // plain argument exceptions, not as ReportDAOException.
            if (ids == null)
            {
                String message = GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
                m_Logger.Error(message);

                throw new ArgumentNullException("ids", "The parameter 'ids' is null");
            }

            // An empty list is rejected rather than answered with an empty result. Count cannot be
            // negative, so this condition fires only for zero.
            if (ids.Count <= 0)
            {
                String message = GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";
                m_Logger.Error(message);

                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }

            if (Table != null)
            {
                List<REPORT> list = null;

                try
                {
                    // The ids.Contains call sits inside the Where expression, so the query
                    // provider has to translate it; a translation failure is caught below as
                    // NotSupportedException. Because Where filters entities, duplicate ids do not
                    // duplicate results. For example, ids {A, A, B} with only A stored yield one
                    // ReportDO.
                    list = Table.Where(entity => ids.Contains(entity.Id)).ToList();
                    if (list != null)
                    {
                        reports = list.ConvertAll(s => ConvertEntityToDO(s));
                    }
                }
                catch (NotSupportedException e)
                {
                    String message = GetType().Name + " - Method FindBy - A not supported exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (System.Reflection.AmbiguousMatchException e)
                {
                    String message = GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (ArgumentNullException e)
                {
                    String message = GetType().Name + " - Method FindBy - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
            }

            // The count is logged the same way as in FindAll.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindBy returns " + (reports != null ? reports.Count.ToString(System.Globalization.CultureInfo.InvariantCulture) : "0") + " ReportDO.");

            return reports;
        }

        /// <summary>
        /// Update the data object
        /// </summary>
        /// <remarks>The id attribute of the data object must be initalized.</remarks>
        /// <param name="dataObject">The data object to update</param>
        /// <exception cref="ReportDAOException">If an error occurs during update</exception>
        public void Update(ReportDO dataObject)
        {
            // The id of dataObject selects which stored record is changed.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - Update called.");

            // This check runs outside the try block, so it surfaces as ArgumentNullException.
            if (dataObject == null)
            {
                String message = GetType().Name + " - Method Update - The parameter 'dataObject' is null.";
                m_Logger.Error(message);

                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            if (Table != null)
            {
                object originalEntity = null;
                try
                {
                    originalEntity = ConvertDOToEntity(dataObject);

                    // The lookup result decides the path. When an object is found, the new values
                    // are copied onto the object the context returned, and SaveChanges writes
                    // them. When nothing is found, ReportDAOException is thrown and nothing is
                    // saved.
                    if (Context.TryGetObject<REPORT>(dataObject, out originalEntity))
                    {
                        // This second conversion only serves as a carrier for the new field
                        // values; it is never added to the table.
                        REPORT entity = ConvertDOToEntity(dataObject);

                        REPORT originalReport = originalEntity as REPORT;
                        // If the looked-up object is not a REPORT, no fields are copied, but
                        // SaveChanges on the next path still runs.
                        if (originalReport != null)
                        {
                            // Id is not copied, since it identifies the record; only these five
                            // columns change. For example, an update with a new Description and
                            // the same Id rewrites Description, plus any other of the five fields
                            // that differ, on that existing row.
                            originalReport.InstallationId = entity.InstallationId;
                            originalReport.Description = entity.Description;
                            originalReport.Content = entity.Content;
                            originalReport.Type = entity.Type;
                            originalReport.Date = entity.Date;
                        }

                        // SaveChanges persists the property changes made on the looked-up object.
                        Context.SaveChanges();
                    }
                    else
                    {
                        String message = GetType().Name + " - Method Update - The data object does not exist.";
                        m_Logger.Error(message);
                        throw new ReportDAOException(message);
                    }
                }
                catch (ArgumentNullException e)
                {
                    String message = GetType().Name + " - Method Update - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (ArgumentException e)
                {
                    String message = GetType().Name + " - Method Update - An argument exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (System.Data.ConstraintException e)
                {
                    String message = GetType().Name + " - Method Update - A constraint exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (InvalidOperationException e)
                {
                    String message = GetType().Name + " - Method Update - An invalid operation exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
            }
        }

        /// <summary>
        /// Delete the data object
        /// </summary>
        /// <remarks>The id attribute of the data object must be initalized.</remarks>
        /// <param name="dataObject">The data object to delete</param>
        /// <exception cref="ReportDAOException">If an error occurs during delete</exception>
        public void Delete(ReportDO dataObject)
        {
            // Delete also relies on the data object's id to find the stored record.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - Delete called.");

            // As in Insert and Update, a null argument is rejected before the try block and is not
            // wrapped.
            if (dataObject == null)
            {
                String message = GetType().Name + " - Method Delete - The parameter 'dataObject' is null.";
                m_Logger.Error(message);

                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            if (Table != null)
            {
                object originalEntity = null;
                try
                {
                    originalEntity = ConvertDOToEntity(dataObject);

                    // Only an object returned by this lookup is deleted; when the lookup fails,
                    // ReportDAOException is thrown and nothing is removed.
                    if (Context.TryGetObject<REPORT>(dataObject, out originalEntity))
                    {
                        // DeleteObject only marks the entity for deletion; the row is removed when
                        // SaveChanges on the next line runs.
                        Table.DeleteObject(originalEntity as REPORT);
                        Context.SaveChanges();
                    }
                    else
                    {
                        String message = GetType().Name + " - Method Delete - The data object does not exist.";
                        m_Logger.Error(message);
                        throw new ReportDAOException(message);
                    }
                }
                catch (ArgumentNullException e)
                {
                    // This handler also precedes the ArgumentException handler because of the
                    // inheritance between the two exception types.
                    String message = GetType().Name + " - Method Delete - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (ArgumentException e)
                {
                    String message = GetType().Name + " - Method Delete - An argument exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (Braroren.Security.TwinLoad.Data.DAO.Exception.DatabaseContextException e)
                {
                    // As in Insert, the message for this case leaves out e.Message, and the
                    // original exception travels as the inner exception.
                    String message = GetType().Name + " - Method Delete - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
                catch (InvalidOperationException e)
                {
                    String message = GetType().Name + " - Method Delete - An invalid operation exception occurs: " + e.Message;
                    m_Logger.Error(message);
                    throw new ReportDAOException(message, e);
                }
            }
        }

        #endregion IReport implementation

        #region Utilities

        /// <summary>
        /// Convert an entity to a data object
        /// </summary>
        /// <param name="entity">The entity</param>
        /// <returns>The corresponding data object</returns>
        private static ReportDO ConvertEntityToDO(REPORT entity)
        {
            // A null entity maps to null rather than throwing.
            if (entity != null)
            {
                // The arguments follow ReportDO's constructor order: Id, InstallationId,
                // Description, Content, Type, Date. Reordering fields here would silently swap
                // values of the same type.
                return new ReportDO(entity.Id, entity.InstallationId, entity.Description, entity.Content, entity.Type, entity.Date);
            }

            return null;
        }

        /// <summary>
        /// Convert a Report data object to entity
        /// </summary>
        /// <param name="dataObject">The data object</param>
        /// <returns>The corresponding entity</returns>
        private static REPORT ConvertDOToEntity(ReportDO dataObject)
        {
            // This builds a new REPORT that copies all six fields including Id, or returns null
            // for a null data object. Insert adds this object to the table, while Update uses it
            // only as a source of values.
            return dataObject != null ? new REPORT
                {
                    Id = dataObject.Id,
                    InstallationId = dataObject.InstallationId,
                    Description = dataObject.Description, 
                    Content = dataObject.Content, 
                    Type = dataObject.Type, 
                    Date = dataObject.Date
                } : null;
        }

        #endregion

        #endregion Methods
    }
}
