/*
 * Moves installation records between InstallationDO data objects and the INSTALLATION entity set
 * of the database context given to the constructor, offering insert, several lookups, update and
 * delete. Each public method logs its call through log4net, and the methods that take arguments
 * check them before any database work; those argument exceptions reach the caller unwrapped.
 * Database work goes through the lazily fetched Table; a listed set of exceptions is logged and
 * rethrown as InstallationDAOException with the original kept as inner exception. Reads map
 * entities with ConvertEntityToDO, and writes build entities with ConvertDOToEntity and commit
 * with one Context.SaveChanges per call. With a null context, Table stays null: writes return
 * without effect and finders return null.
 */
namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
    #region Namespace using directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;

    using Braroren.Security.TwinLoad.Data.DAO;
    using Braroren.Security.TwinLoad.Data.DAO.DataObject;
    using Braroren.Security.TwinLoad.Data.DAO.Exception;

    using log4net;

    using EntityObject = Braroren.Security.TwinLoad.Data.Entity.INSTALLATION;

    #endregion

    /// <summary>
    /// Class to represent the Installation data access objects.
    /// </summary>
    /// <created>01/08/2008 12:00:00</created>
    public class InstallationDAO : DAOBase, IInstallationDAO
    {
        #region Private properties

        /// <summary>
        /// Gets the object set table of Entity Framework.
        /// </summary>
        /// <value>The object set table of Entity Framework.</value>
        /// <remarks>We don't use the constructor here, because we want use it as lazy read.</remarks>
        private System.Data.Objects.IObjectSet<EntityObject> Table
        {
            get
            {
                // The set is fetched once, on the first read that finds a context, and cached in
                // m_Table for later calls; a read while Context is null caches nothing and returns
                // null, so a later read tries the fetch again.
                if (Context != null && m_Table == null)
                {
                    // GetTable is asked for the INSTALLATION entity type through the alias, so
                    // every query and change below runs against that set.
                    m_Table =
                        Context.GetTable<EntityObject>();
                }

                // A null here is the signal every public method checks before touching the
                // database; they then skip their work instead of throwing.
                return m_Table;
            }
        }
        
        /// <summary>
        /// Gets or sets the type used for the table.
        /// </summary>
        /// <value>The object set entities.</value>
        private System.Data.Objects.IObjectSet<EntityObject> m_Table;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationDAO"/> class.
        /// </summary>
        /// <param name="context">The database context to initialize with.</param>
        /// <created>22.09.2008 09:42:28</created>
        public InstallationDAO(IDatabaseContext context)
            : base(context) { }

        #endregion

        #region IInstallationDAO

        /// <summary>
        /// Inserts a data object into the database.
        /// </summary>
        /// <param name="dataObject">Data object to parse.</param>
        /// <created>25.09.2008 07:51:46</created>
        public new void Insert(InstallationDO dataObject)
        {
            // The message string is only built when Info logging is enabled, so the concatenation
            // costs nothing otherwise.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Insert called.");
            }

            // The null check sits before the try block, so this ArgumentNullException reaches the
            // caller as is rather than being wrapped in InstallationDAOException by the catch
            // below.
            if (ReferenceEquals(dataObject, null))
            {
                // The error is logged before throwing, so the log holds the failure even if the
                // caller swallows the exception.
                string errorMessage = GetType().Name + " - Method Insert - The parameter 'dataObject' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            // Without a table, Insert returns without saving and without any error, so the caller
            // cannot tell it from a successful insert.
            if (Table != null)
            {
                EntityObject entity = null;

                try
                {
                    // ConvertDOToEntity copies the Id from the data object instead of generating
                    // one, so the caller supplies the key of the new row.
                    entity = ConvertDOToEntity(dataObject);
                    // AddObject only stages the entity in the context; nothing reaches the
                    // database until SaveChanges on the next line.
                    Table.AddObject(entity);
                    // A failure during the save of a type not listed in the catch clauses below
                    // propagates unwrapped.
                    Context.SaveChanges();
                }
                catch (ArgumentNullException exception)
                {
                    // ArgumentNullException must be caught before ArgumentException because it
                    // derives from it; with the order reversed this clause would be unreachable
                    // and the compiler rejects it.
                    string errorMessage = GetType().Name + " - Method Insert - An argument null exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (ArgumentException exception)
                {
                    // Handles the remaining ArgumentException cases; the original message is
                    // appended and the exception kept as inner exception, as in the other
                    // branches.
                    string errorMessage = GetType().Name + " - Method Insert - An argument exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (ConstraintException exception)
                {
                    string errorMessage = GetType().Name + " - Method Insert - A constraint exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (System.InvalidOperationException exception)
                {
                    // System.InvalidOperationException is written out in full, presumably to avoid
                    // a clash with a same-named type from the imported namespaces; the handling
                    // matches the other branches.
                    string errorMessage =
                        GetType().Name + " - Method Insert - An invalid operation exception occurs: " +
                        exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (DatabaseContextException exception)
                {
                    // Unlike the other branches, this message leaves out the inner exception's
                    // text; the details are only reachable through the wrapped exception.
                    string errorMessage = GetType().Name + " - Method Insert - A database context exception occurs.";
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
            }
        }

        /// <summary>
        /// Finds all entries from the database.
        /// </summary>
        /// <returns>A list of data objects.</returns>
        /// <created>25.09.2008 10:25:06</created>
        public new IList<InstallationDO> FindAll()
        {
            // Stays null when Table is null, so the caller then receives null; a table with no
            // rows gives an empty list instead.
            IList<InstallationDO> dataObjects = null;

            // Same guarded Info logging as Insert.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindAll called.");
            }

            if (Table != null)
            {
                try
                {
                    // ToList runs the query and loads every row into memory; ConvertAll then maps
                    // each entity through ConvertEntityToDO in the same order.
                    dataObjects = Table.ToList().ConvertAll(ConvertEntityToDO);
                }
                catch (ArgumentNullException exception)
                {
                    // Only ArgumentNullException is wrapped here; any other failure of the query
                    // propagates unwrapped.
                    string errorMessage = GetType().Name + " - Method FindAll - An argument null exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
            }

            // A null result is logged as 0, the same as an empty list, so this log line does not
            // tell the two apart.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindAll returns " +
                    (dataObjects != null ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") + " InstallationDO.");
            }

            // Returns null when there is no table, otherwise a list with one data object per row.
            return dataObjects;
        }

        /// <summary>
        /// Finds data objects by ids.
        /// </summary>
        /// <param name="ids">A list with ids to find.</param>
        /// <returns>A list of data objects.</returns>
        /// <created>25.09.2008 08:30:13</created>
        public IList<InstallationDO> FindByIds(IList<Guid> ids)
        {
            // Stays null when Table is null; the caller must handle a null return as well as an
            // empty list.
            IList<InstallationDO> dataObjects = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByIds called.");
            }

            // Null and empty input are both rejected before the try block, so these argument
            // exceptions are not wrapped.
            if (ReferenceEquals(ids, null))
            {
                string errorMessage = GetType().Name + " - Method FindByIds - The parameter 'ids' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("ids", "The parameter 'ids' is null");
            }

            // Count is never negative, so this test fires only for an empty list; an empty list is
            // an error here, not an empty result.
            if (ids.Count <= 0)
            {
                string errorMessage = GetType().Name + " - Method FindByIds - The parameter 'ids' is empty.";
                m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }

            // Without a table the method skips the query and returns null.
            if (Table != null)
            {
                List<EntityObject> entities = null;

                try
                {
                    // Contains on the captured ids list is handed to the query provider as a
                    // membership test on Id, so only matching rows are loaded; ids without a row
                    // are simply absent, and ids {A, B, A} with only A stored give one result, not
                    // two.
                    entities = Table.Where(entity => ids.Contains(entity.Id)).ToList();

                    if (entities != null)
                    {
                        // Each loaded entity is mapped through ConvertEntityToDO; ToList already
                        // fixed the rows, so no further query runs here.
                        dataObjects = entities.ConvertAll(ConvertEntityToDO);
                    }
                }
                catch (NotSupportedException exception)
                {
                    // NotSupportedException is what the query provider raises when it cannot
                    // translate the expression; it is logged and wrapped like the other listed
                    // types.
                    string errorMessage = GetType().Name + " - Method FindByIds - A not supported exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (AmbiguousMatchException exception)
                {
                    // AmbiguousMatchException comes from System.Reflection; it is wrapped the same
                    // way as the other listed types.
                    string errorMessage =
                        GetType().Name + " - Method FindByIds - An ambiguous match exception occurs: " +
                        exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (ArgumentNullException exception)
                {
                    // An ArgumentNullException raised inside the query is wrapped, unlike the null
                    // check on ids above, which reaches the caller directly.
                    string errorMessage = GetType().Name + " - Method FindByIds - An argument null exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }

            }

            // As in FindAll, null and an empty result both log as 0.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByIds returns " +
                    (dataObjects != null ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") +
                    " InstallationDO.");
            }

            // Returns null only when there is no table; otherwise a list that is empty when no id
            // matched.
            return dataObjects;
        }

        /// <summary>
        /// Finds a data object by a local serial number.
        /// </summary>
        /// <param name="localSerialNumbers">A list of local serial numbers to find.</param>
        /// <returns>A list of data objects.</returns>
        /// <created>26.09.2008 07:10:56</created>
        public IList<InstallationDO> FindByLocalSerialNumbers(IList<string> localSerialNumbers)
        {
            List<InstallationDO> dataObjects = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByLocalSerialNumbers called.");
            }

            // Same validation order as FindByIds: null first, then empty, both before the try
            // block and both unwrapped.
            if (ReferenceEquals(localSerialNumbers, null))
            {
                string errorMessage = GetType().Name +
                                      " - Method FindByLocalSerialNumbers - The parameter 'localSerialNumbers' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("localSerialNumbers", "The parameter 'localSerialNumbers' is null");
            }

            if (localSerialNumbers.Count <= 0)
            {
                string errorMessage = GetType().Name +
                                      " - Method FindByLocalSerialNumbers - The parameter 'localSerialNumbers' is empty.";
                m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'localSerialNumbers' is empty", "localSerialNumbers");
            }

            // Without a table the method skips the query and returns null.
            if (Table != null)
            {
                List<EntityObject> entities = null;

                try
                {
                    // Each entry must equal the whole stored LocalSerialNumber; the comparison
                    // runs in the database, so case and similar details follow its rules, and
                    // "SN-01" finds "SN-01" but not "SN-010".
                    entities = Table.Where(entity => localSerialNumbers.Contains(entity.LocalSerialNumber)).ToList();

                    if (entities != null)
                    {
                        // Conversion matches FindByIds; the result list is a List<InstallationDO>
                        // returned through the IList interface.
                        dataObjects = entities.ConvertAll(ConvertEntityToDO);
                    }
                }
                catch (NotSupportedException exception)
                {
                    // The catch clauses repeat those of FindByIds, with only the method name in
                    // the message changed.
                    string errorMessage = GetType().Name + " - Method FindByLocalSerialNumbers - A not supported exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (AmbiguousMatchException exception)
                {
                    string errorMessage =
                        GetType().Name + " - Method FindByLocalSerialNumbers - An ambiguous match exception occurs: " +
                        exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (ArgumentNullException exception)
                {
                    string errorMessage = GetType().Name + " - Method FindByLocalSerialNumbers - An argument null exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }

            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByLocalSerialNumbers returns " +
                    (dataObjects != null ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") +
                    " InstallationDO.");
            }

            // Returns null only when there is no table; otherwise a possibly empty list.
            return dataObjects;
        }

        /// <summary>
        /// Finds a data object by a remote serial number.
        /// </summary>
        /// <param name="remoteSerialNumbers">A list of remote serial numbers to find.</param>
        /// <returns>A list of data objects.</returns>
        /// <created>26.09.2008 07:29:56</created>
        public IList<InstallationDO> FindByRemoteSerialNumbers(IList<string> remoteSerialNumbers)
        {
            List<InstallationDO> dataObjects = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByRemoteSerialNumbers called.");
            }

            // Same null and empty checks as the other finders; both reach the caller unwrapped.
            if (ReferenceEquals(remoteSerialNumbers, null))
            {
                string errorMessage = GetType().Name +
                                      " - Method FindByRemoteSerialNumbers - The parameter 'remoteSerialNumbers' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("remoteSerialNumbers", "The parameter 'remoteSerialNumbers' is null");
            }

            if (remoteSerialNumbers.Count <= 0)
            {
                string errorMessage = GetType().Name +
                                      " - Method FindByRemoteSerialNumbers - The parameter 'remoteSerialNumbers' is empty.";
                m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'remoteSerialNumbers' is empty", "remoteSerialNumbers");
            }

            // Without a table the method skips the query and returns null.
            if (Table != null)
            {
                List<EntityObject> entities = null;

                try
                {
                    // Exact match on RemoteSerialNumber, evaluated in the database; a row matched
                    // by several equal entries appears once in the result.
                    entities = Table.Where(entity => remoteSerialNumbers.Contains(entity.RemoteSerialNumber)).ToList();

                    if (entities != null)
                    {
                        dataObjects = entities.ConvertAll(ConvertEntityToDO);
                    }
                }
                catch (NotSupportedException exception)
                {
                    // The catch clauses repeat those of the other finders, naming this method in
                    // the message.
                    string errorMessage = GetType().Name + " - Method FindByRemoteSerialNumbers - A not supported exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (AmbiguousMatchException exception)
                {
                    string errorMessage =
                        GetType().Name + " - Method FindByRemoteSerialNumbers - An ambiguous match exception occurs: " +
                        exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (ArgumentNullException exception)
                {
                    string errorMessage = GetType().Name + " - Method FindByRemoteSerialNumbers - An argument null exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }

            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByRemoteSerialNumbers returns " +
                    (dataObjects != null ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") +
                    " InstallationDO.");
            }

            // Returns null only when there is no table; otherwise a possibly empty list.
            return dataObjects;
        }

        /// <summary>
        /// Finds data objects whose local serial number ends with one of the partial serial numbers.
        /// </summary>
        /// <param name="partialSerialNumbers">A list of partial serial numbers to find.</param>
        /// <returns>A list of data objects.</returns>
        /// <created>26.09.2008 07:42:07</created>
        public IList<InstallationDO> FindByPartialLocalSerialNumbers(IList<string> partialSerialNumbers)
        {
            IList<InstallationDO> dataObjects = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByPartialLocalSerialNumbersPartialLocalSerialNumbers called.");
            }

            // Null and empty checks come before the try block, as in the other finders, so these
            // exceptions are not wrapped.
            if (ReferenceEquals(partialSerialNumbers, null))
            {
                string errorMessage = GetType().Name +
                                      " - Method FindBy - The parameter 'partialSerialNumbers' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("partialSerialNumbers", "The parameter 'partialSerialNumbers' is null");
            }

            if (partialSerialNumbers.Count <= 0)
            {
                string errorMessage = GetType().Name +
                                      " - Method FindByPartialLocalSerialNumbers - The parameter 'partialSerialNumbers' is empty.";
                m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'partialSerialNumbers' is empty", "partialSerialNumbers");
            }

            // Without a table the method skips both passes and returns null.
            if (Table != null)
            {
                List<EntityObject> entities = null;

                try
                {
                    // First pass: the substring filter is handed to the query provider, so rows
                    // are kept whose LocalSerialNumber contains any entry anywhere; a provider
                    // that cannot translate this expression raises NotSupportedException, which is
                    // caught below.
                    entities = Table.Where(e => partialSerialNumbers.Any(s => e.LocalSerialNumber.Contains(s))).ToList();

                    // The entities loaded by the first pass are refined here in memory rather than
                    // by a second database query.
                    if (entities != null)
                    {
                        // Second pass in memory keeps only entities whose LocalSerialNumber ends
                        // with some entry, using .NET culture-sensitive string comparison rather
                        // than the database's. With entry "123", "AB123" is kept, while "A1234"
                        // passed the first pass but is dropped here.
                        entities = entities.Where(
                            e => partialSerialNumbers.Any(s => e.LocalSerialNumber.EndsWith(s))).ToList();

                        // Only the entities that survive both passes are mapped to data objects.
                        dataObjects = entities.ConvertAll(ConvertEntityToDO);
                    }
                }
                catch (NotSupportedException exception)
                {
                    // The catch clauses match those of the other finders; exceptions from the
                    // in-memory pass of these types are wrapped too.
                    string errorMessage = GetType().Name + " - Method FindByPartialLocalSerialNumbers - A not supported exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (AmbiguousMatchException exception)
                {
                    string errorMessage =
                        GetType().Name + " - Method FindByPartialLocalSerialNumbers - An ambiguous match exception occurs: " +
                        exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (ArgumentNullException exception)
                {
                    string errorMessage = GetType().Name + " - Method FindByPartialLocalSerialNumbers - An argument null exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }

            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByPartialLocalSerialNumbers returns " +
                    (dataObjects != null ? dataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") +
                    " InstallationDO.");
            }

            // Returns null only when there is no table; otherwise the rows ending with an entry,
            // possibly none.
            return dataObjects;
        }

        /// <summary>
        /// Updates a data object in the database.
        /// </summary>
        /// <param name="dataObject">Data object to parse.</param>
        /// <created>25.09.2008 07:53:01</created>
        public new void Update(InstallationDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Update called.");
            }

            // Null input is rejected before the try block and reaches the caller unwrapped.
            if (ReferenceEquals(dataObject, null))
            {
                string errorMessage = GetType().Name + " - Method Update - The parameter 'dataObject' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            // Without a table, Update returns without saving and without any error.
            if (Table != null)
            {
                // Declared as object because the out parameter of TryGetObject below is typed
                // object.
                object entity = null;

                try
                {
                    entity = ConvertDOToEntity(dataObject);

                    // The context looks up an existing object for the data object; when it finds
                    // none, the else branch throws and nothing is saved.
                    if (Context.TryGetObject<EntityObject>(dataObject, out entity))
                    {
                        // This second converted entity only supplies the values to copy; it is
                        // never added to or attached to the context.
                        EntityObject from = ConvertDOToEntity(dataObject);

                        // Is done in this way. Because TryGetObject return false if the data object doesn't
                        // contain an EntityKey. And Update() throw an exception, if the entity is not original.
                        EntityObject to = entity as EntityObject;

                        // If the found object is not an INSTALLATION entity, no property is
                        // copied, yet SaveChanges below still runs.
                        if (!ReferenceEquals(to, null))
                        {
                            // All listed columns are overwritten with the data object's values,
                            // null values included, so a partly filled data object clears fields;
                            // Id is not copied and keeps identifying the stored row.
                            to.DeviceId = from.DeviceId;
                            to.Name = from.Name;
                            to.Description = from.Description;
                            to.LocalSerialNumber = from.LocalSerialNumber;
                            to.LocalCodeVideo = from.LocalCodeVideo;
                            to.RemoteSerialNumber = from.RemoteSerialNumber;
                            to.RemoteCodeVideo = from.RemoteCodeVideo;
                            to.AccessCode = from.AccessCode;
                            to.DisplayAccessCode = from.DisplayAccessCode;
                            to.AccessType = from.AccessType;
                            to.DateReminder = from.DateReminder;
                            to.ReminderNote = from.ReminderNote;
                            to.DateLastConnection = from.DateLastConnection;
                        }

                        // SaveChanges writes the copied values of the object found above.
                        Context.SaveChanges();
                    }
                    else
                    {
                        
                        // A missing object is reported as InstallationDAOException without an
                        // inner exception, after being logged.
                        string errorMessage = GetType().Name + " - Method Update - The data object does not exist.";
                        m_Logger.Error(errorMessage);
                        throw new InstallationDAOException(errorMessage);
                    }
                }
                catch (ArgumentNullException exception)
                {
                    // The catch clauses follow the same scheme as Insert; ArgumentNullException
                    // again comes before ArgumentException because it derives from it.
                    string errorMessage = GetType().Name + " - Method Update - An argument null exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (ArgumentException exception)
                {
                    string errorMessage = GetType().Name + " - Method Update - An argument exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (ConstraintException exception)
                {
                    string errorMessage = GetType().Name + " - Method Update - A constraint exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (System.InvalidOperationException exception)
                {
                    // Wrapped like the other listed types; any type not listed, including
                    // DatabaseContextException, which Insert and Delete do catch, propagates
                    // unwrapped here.
                    string errorMessage =
                        GetType().Name + " - Method Update - An invalid operation exception occurs: " +
                        exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
            }
        }

        /// <summary>
        /// Deletes a data object from the database.
        /// </summary>
        /// <param name="dataObject">Data object to parse.</param>
        /// <created>25.09.2008 07:57:25</created>
        public new void Delete(InstallationDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Delete called.");
            }

            // Null input is rejected before the try block and reaches the caller unwrapped.
            if (ReferenceEquals(dataObject, null))
            {
                string errorMessage = GetType().Name + " - Method Delete - The parameter 'dataObject' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            // Without a table, Delete returns without deleting and without any error.
            if (Table != null)
            {
                object entity = null;

                try
                {
                    entity = ConvertDOToEntity(dataObject);

                    // Only an object the context finds for the data object is deleted, so a data
                    // object that matches no stored object gives an error rather than a silent
                    // no-op.
                    if (Context.TryGetObject<EntityObject>(dataObject, out entity))
                    {
                        // DeleteObject marks the found object for deletion; the row goes away only
                        // when SaveChanges on the next line succeeds.
                        Table.DeleteObject(entity as EntityObject);
                        Context.SaveChanges();
                    }
                    else
                    {
                        // Logged and thrown without an inner exception, like the not-found case in
                        // Update.
                        string errorMessage = GetType().Name + " - Method Delete - The data object does not exist.";
                        m_Logger.Error(errorMessage);
                        throw new InstallationDAOException(errorMessage);
                    }
                }
                catch (ArgumentNullException exception)
                {
                    string errorMessage = GetType().Name + " - Method Delete - An argument null exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (ArgumentException exception)
                {
                    string errorMessage = GetType().Name + " - Method Delete - An argument exception occurs: " +
                                          exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch(DatabaseContextException exception)
                {
                    // As in Insert, the inner exception's message is left out of this text and is
                    // only reachable through the wrapped exception.
                    string errorMessage = GetType().Name + " - Method Delete - A database context exception occurs.";
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
                catch (System.InvalidOperationException exception)
                {
                    string errorMessage =
                        GetType().Name + " - Method Delete - An invalid operation exception occurs: " +
                        exception.Message;
                    m_Logger.Error(errorMessage);
                    throw new InstallationDAOException(errorMessage, exception);
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Converts a entity to a data object.
        /// </summary>
        /// <param name="entity">The entity to convert.</param>
        /// <returns>The converted data object.</returns>
        /// <created>24.09.2008 09:19:10</created>
        private static InstallationDO ConvertEntityToDO(EntityObject entity)
        {
            // ConvertAll passes entities one by one; a null entity yields a null element in the
            // resulting list instead of an exception.
            if (!ReferenceEquals(entity, null))
            {
                // The arguments are positional and several share the string type, so their order
                // must match the InstallationDO constructor's parameters exactly, or values land
                // silently in the wrong properties.
                return new InstallationDO(entity.Id,
                                          entity.DeviceId,
                                          entity.Name,
                                          entity.Description,
                                          entity.LocalSerialNumber,
                                          entity.LocalCodeVideo,
                                          entity.RemoteSerialNumber,
                                          entity.RemoteCodeVideo,
                                          entity.AccessCode,
                                          entity.DisplayAccessCode,
                                          entity.AccessType,
                                          entity.DateReminder,
                                          entity.ReminderNote,
                                          entity.DateLastConnection);
            }

            // Only reached for a null entity.
            return null;
        }

        /// <summary>
        /// Converts a data object to a entity.
        /// </summary>
        /// <param name="dataObject">The data object to convert.</param>
        /// <returns>The converted entity.</returns>
        /// <created>24.09.2008 09:21:20</created>
        private static EntityObject ConvertDOToEntity(InstallationDO dataObject)
        {
            // Copies all fourteen properties, Id included, into a new entity that the context does
            // not track yet; null input gives null, although Insert, Update and Delete all check
            // for null before calling this.
            return
                !ReferenceEquals(dataObject, null)
                    ? new EntityObject
                          {
                              Id = dataObject.Id,
                              DeviceId = dataObject.DeviceId,
                              Name = dataObject.Name,
                              Description = dataObject.Description,
                              LocalSerialNumber = dataObject.LocalSerialNumber,
                              LocalCodeVideo = dataObject.LocalCodeVideo,
                              RemoteSerialNumber = dataObject.RemoteSerialNumber,
                              RemoteCodeVideo = dataObject.RemoteCodeVideo,
                              AccessCode = dataObject.AccessCode,
                              DisplayAccessCode = dataObject.DisplayAccessCode,
                              AccessType = dataObject.AccessType,
                              DateReminder = dataObject.DateReminder,
                              ReminderNote = dataObject.ReminderNote,
                              DateLastConnection = dataObject.DateLastConnection
                          }
                    : null;
        }
        
        #endregion
    }
}
