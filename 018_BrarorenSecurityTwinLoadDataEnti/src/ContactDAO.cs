/*
 * Stores and reads contact records of three kinds (installer, client and monitoring operator)
 * through an entity object set obtained from the database context. It maps each kind between its
 * data object class and its entity class. Insert, Update and Delete convert the incoming data
 * object, act on the set or on the object the context finds for it, and then call SaveChanges. The
 * three finders run a query and map each row back through the same dispatching converters. Every
 * public method goes through the lazily cached Table property, and caught exceptions are logged
 * and rethrown as ContactDAOException with the original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

using Braroren.Security.TwinLoad.Data.Entity;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;

namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
    /// <summary>
    /// Class: ContactDAO
    /// </summary>
    public class ContactDAO : DAOBase, IContactDAO
    {
        /// <summary>
        /// Table.
        /// </summary>
        private IObjectSet<Entity.CONTACT> m_Table;
        /// <summary>
        /// Gets the table.
        /// </summary>
        /// <value>The table.</value>
        protected IObjectSet<Entity.CONTACT> Table
        {
            get
            {
                // The set is fetched from the context once and kept in m_Table. While Context is
                // null nothing is cached and null is returned, so a later call tries again.
                if (Context != null
                    && m_Table == null)
                {
                    m_Table = Context.GetTable<Entity.CONTACT>();
                }
                return m_Table;
            }
        }

        /// <summary>
        /// Constructor: ContactDAO
        /// </summary>
        /// <param name="context">Context.</param>
        public ContactDAO(IDatabaseContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Method: Insert
        /// </summary>
        /// <param name="dataObject">Data object.</param>
        public void Insert(ContactDO dataObject)
        {
            // The IsInfoEnabled guard means the message string is built only when info output is
            // on.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Insert called.");
            }
            // A null argument is rejected before the Table check, so it throws
            // ArgumentNullException directly rather than a ContactDAOException, even when there is
            // no context.
            if (dataObject == null)
            {
                string sError = GetType().Name + " - Method Insert - The parameter 'dataObject' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }
            // When Table is null the insert is skipped, and no exception tells the caller that
            // nothing was stored.
            if (Table != null)
            {
                // ConvertDOToEntity picks the concrete entity subtype from the data object's
                // runtime type and carries its Id over, so the key stored is the one the caller
                // supplied.
                Entity.CONTACT dataEntity = null;
                try
                {
                    //Conversion
                    dataEntity = ConvertDOToEntity(dataObject);

                    //Add new object entity in table
                    Table.AddObject(dataEntity);

                    //Submit new object entity in database
                    Context.SaveChanges();
                }
                catch (ArgumentNullException ex)
                {
                    // ArgumentNullException has to be caught before ArgumentException, which it
                    // derives from, because C# rejects a catch clause that an earlier clause
                    // already covers.
                    string sError = GetType().Name + " - Method Insert - An argument null exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (ArgumentException ex)
                {
                    string sError = GetType().Name + " - Method Insert - An argument exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (ConstraintException ex)
                {
                    string sError = GetType().Name + " - Method Insert - A constraint exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (InvalidOperationException ex)
                {
                    string sError = GetType().Name + " - Method Insert - An invalid operation exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (DAO.Exception.DatabaseContextException ex)
                {
                    // Unlike the other handlers, this message leaves out ex.Message, so the detail
                    // survives only as the inner exception.
                    string sError = GetType().Name + " - Method Insert - A database context exception occurs.";
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
            }
        }

        /// <summary>
        /// Method: FindAll
        /// </summary>
        /// <returns>Found list of ContactDO.</returns>
        public IList<ContactDO> FindAll()
        {
            // This stays null when Table is null, so callers can receive null rather than an empty
            // list.
            IList<ContactDO> foundDataObjects = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindAll called.");
            }
            if (Table != null)
            {
                // Table.ToList() reads every contact row into memory before mapping. ConvertAll
                // then sends each row through the dispatching ConvertEntityToDO, which returns
                // null for an entity of none of the three subtypes, so such rows appear as null
                // entries.
                try
                {
                    //Execute Request
                    foundDataObjects = Table
                        .ToList()
                        .ConvertAll(
                            delegate(CONTACT s)
                            {
                                return ConvertEntityToDO(s);
                            });
                }
                catch (ArgumentNullException ex)
                {
                    string sError = GetType().Name + " - Method FindAll - An argument null exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                // The logged count includes any null entries. When the result itself is null the
                // log shows 0, although null is what gets returned.
                m_Logger.Info(GetType().Name + " - FindAll returns " + (foundDataObjects != null ? foundDataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") + " ContactDO.");
            }
            // This is null when there is no context, and an empty list when the table has no rows.
            return foundDataObjects;
        }

        /// <summary>
        /// Method: FindByIds
        /// </summary>
        /// <param name="ids">ID list.</param>
        /// <returns>Found list of ContactDO.</returns>
        public IList<ContactDO> FindByIds(IList<Guid> ids)
        {
            IList<ContactDO> foundDataObjects = null;
            if (m_Logger.IsInfoEnabled)
            {
                // Log lines for this method are tagged FindBy, not FindByIds.
                m_Logger.Info(GetType().Name + " - FindBy called.");
            }
            if (ids == null)
            {
                string sError = GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("ids", "The parameter 'ids' is null");
            }
            // An empty list is refused with ArgumentException instead of producing an empty
            // result, so callers must check the list before calling.
            if (ids.Count <= 0)
            {
                string sError = GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";
                m_Logger.Error(sError);
                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }
            if (Table != null)
            {
                List<CONTACT> entities = null;
                // Contains sits inside the Where expression, so the query provider must translate
                // it into the database query. An expression it cannot translate surfaces as
                // NotSupportedException, which is handled below. Each matching row comes back
                // once, however often its id repeats. Ids with no row are absent, so ids {A, A, B}
                // with only A stored yields one ContactDO.
                try
                {
                    //Request
                    entities = Table.Where(entity =>
                            ids.Contains(entity.Id)
                        ).ToList<CONTACT>();
                    if (entities != null)
                    {
                        foundDataObjects = entities
                            .ConvertAll(
                                delegate(CONTACT s)
                                {
                                    return ConvertEntityToDO(s);
                                });
                    }
                }
                catch (NotSupportedException ex)
                {
                    // Only these three exception types are wrapped; any other exception type
                    // leaves the method unwrapped.
                    string sError =  GetType().Name + " - Method FindBy - A not supported exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (System.Reflection.AmbiguousMatchException ex)
                {
                    string sError = GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (ArgumentNullException ex)
                {
                    string sError = GetType().Name + " - Method FindBy - An argument null exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                // As in FindAll, a null result is logged as 0.
                m_Logger.Info(GetType().Name + " - FindBy returns " + (foundDataObjects != null ? foundDataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") + " ContactDO.");
            }
            return foundDataObjects;
        }

        /// <summary>
        /// Method: FindByGeographicalData
        /// </summary>
        /// <param name="firstName">firstName.</param>
        /// <param name="lastName">lastName.</param>
        /// <param name="address">address.</param>
        /// <param name="postalCode">postalCode.</param>
        /// <param name="city">city.</param>
        /// <param name="country">country.</param>
        /// <returns>Found list of ContactDO.</returns>
        public IList<ContactDO> FindByGeographicalData(string firstName, string lastName, string address, string postalCode, string city, string country)
        {
            IList<ContactDO> foundDataObjects = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByGeographicalData called.");
            }
            // All six fields are required. The null checks run in the order shown, so when several
            // arguments are null only the first of them is reported. An empty string is accepted
            // and matches only a stored value equal to it.
            if (firstName == null)
            {
                string sError = GetType().Name + " - Method FindByGeographicalData - The parameter 'firstName' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("firstName", "The parameter 'firstName' is null");
            }
            if (lastName == null)
            {
                string sError = GetType().Name + " - Method FindByGeographicalData - The parameter 'lastName' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("lastName", "The parameter 'lastName' is null");
            }
            if (address == null)
            {
                string sError = GetType().Name + " - Method FindByGeographicalData - The parameter 'address' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("address", "The parameter 'address' is null");
            }
            if (postalCode == null)
            {
                string sError = GetType().Name + " - Method FindByGeographicalData - The parameter 'postalCode' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("postalCode", "The parameter 'postalCode' is null");
            }
            if (city == null)
            {
                string sError = GetType().Name + " - Method FindByGeographicalData - The parameter 'city' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("city", "The parameter 'city' is null");
            }
            if (country == null)
            {
                string sError = GetType().Name + " - Method FindByGeographicalData - The parameter 'country' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("country", "The parameter 'country' is null");
            }
            if (Table != null)
            {
                List<CONTACT> entities = null;
                // A contact is returned only when all six fields equal the arguments. A row whose
                // other five fields match but whose City differs is skipped. Because null
                // arguments are refused above, a row with any of these six fields null is never
                // found. The comparison is carried out by the query translated from the
                // string.Equals calls.
                try
                {
                    //Request
                    entities = Table.Where(x => (
                            string.Equals(x.FirstName, firstName) &&
                            string.Equals(x.LastName, lastName) &&
                            string.Equals(x.Address, address) &&
                            string.Equals(x.PostalCode, postalCode) &&
                            string.Equals(x.City, city) &&
                            string.Equals(x.Country, country)
                        )
                    ).ToList<CONTACT>();
                    if (entities != null)
                    {
                        foundDataObjects = entities
                            .ConvertAll(
                                delegate(CONTACT s)
                                {
                                    return ConvertEntityToDO(s);
                                });
                    }
                }
                catch (NotSupportedException ex)
                {
                    string sError = GetType().Name + " - Method FindByGeographicalData - A not supported exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (System.Reflection.AmbiguousMatchException ex)
                {
                    string sError = GetType().Name + " - Method FindByGeographicalData - An ambiguous match exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (ArgumentNullException ex)
                {
                    string sError = GetType().Name + " - Method FindByGeographicalData - An argument null exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByGeographicalData returns " + (foundDataObjects != null ? foundDataObjects.Count.ToString(CultureInfo.InvariantCulture) : "0") + " ContactDO.");
            }
            // This is null when there is no context, and an empty list when no row matched.
            return foundDataObjects;
        }

        /// <summary>
        /// Method: Update
        /// </summary>
        /// <param name="dataObject">Data object.</param>
        public void Update(ContactDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Update called.");
            }
            // As in Insert, this check runs before Table is consulted, so a null argument never
            // becomes a ContactDAOException.
            if (dataObject == null)
            {
                string sError = GetType().Name + " - Method Update - The parameter 'dataObject' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }
            if (Table != null)
            {
                // It is declared as object because C# requires an out argument to have the
                // parameter's exact type, and it receives the tracked instance from TryGetObject.
                object dataEntity = null;
                // The tracked entity is looked up from the data object itself. When it is found,
                // its fields are overwritten in place and SaveChanges writes them, so the
                // context's own instance is what gets saved.
                try
                {
                    //Conversion
                    dataEntity = ConvertDOToEntity(dataObject);

                    //Search object in database Context
                    if (Context.TryGetObject<CONTACT>(dataObject, out dataEntity))
                    {
                        // This second conversion gives a detached entity of the data object's
                        // subtype. It serves only as a source of new field values and is never
                        // added to the set.
                        CONTACT modifiedEntity = ConvertDOToEntity(dataObject);
                        // If the found object is not a CONTACT, the cast yields null and the copy
                        // is skipped, but SaveChanges below still runs.
                        CONTACT updatedEntity = dataEntity as CONTACT;
                        if (updatedEntity != null)
                        {
                            //Copy properties of new entity to entity to update
                            updatedEntity.Company = modifiedEntity.Company;
                            updatedEntity.LastName = modifiedEntity.LastName;
                            updatedEntity.FirstName = modifiedEntity.FirstName;
                            updatedEntity.Phone = modifiedEntity.Phone;
                            updatedEntity.Email = modifiedEntity.Email;
                            updatedEntity.Address = modifiedEntity.Address;
                            updatedEntity.ImageContact = modifiedEntity.ImageContact;
                            updatedEntity.City = modifiedEntity.City;
                            updatedEntity.AddressComplement = modifiedEntity.AddressComplement;
                            updatedEntity.Civility = modifiedEntity.Civility;
                            updatedEntity.MobilePhone = modifiedEntity.MobilePhone;
                            updatedEntity.PostalCode = modifiedEntity.PostalCode;
                            updatedEntity.Country = modifiedEntity.Country;
                            updatedEntity.Fax = modifiedEntity.Fax;
                            // Subtype fields are copied when both entities share the subtype;
                            // Id is left alone because it is the key.
                            if (updatedEntity is INSTALLER && modifiedEntity is INSTALLER)
                            {
                                ((INSTALLER)updatedEntity).BralaraSystemNumber = ((INSTALLER)modifiedEntity).BralaraSystemNumber;
                                ((INSTALLER)updatedEntity).Password = ((INSTALLER)modifiedEntity).Password;
                            }
                            // Suppose the stored row is an INSTALLER and the data object is a
                            // ClientDO. The shared fields are copied, but BralaraSystemNumber and
                            // Password keep their stored values and the row stays an INSTALLER.
                            if (updatedEntity is MONITORINGOPERATOR && modifiedEntity is MONITORINGOPERATOR)
                            {
                                ((MONITORINGOPERATOR)updatedEntity).ATSENumber = ((MONITORINGOPERATOR)modifiedEntity).ATSENumber;
                            }
                            // DateLastEdition is taken from the data object as given. Update does
                            // not stamp it itself.
                            updatedEntity.ContactNumber = modifiedEntity.ContactNumber;
                            updatedEntity.DateLastEdition = modifiedEntity.DateLastEdition;
                        }

                        //Submit entity modifications in database
                        Context.SaveChanges();
                    }
                    else
                    {
                        // The not-found case raises ContactDAOException without an inner
                        // exception, unlike the wrapped failures below.
                        string sError = GetType().Name + " - Method Update - The data object does not exist.";
                        m_Logger.Error(sError);
                        throw new DAO.Exception.ContactDAOException(sError);
                    }
                }
                catch (ArgumentNullException ex)
                {
                    string sError = GetType().Name + " - Method Update - An argument null exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (ArgumentException ex)
                {
                    string sError = GetType().Name + " - Method Update - An argument exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (ConstraintException ex)
                {
                    string sError = GetType().Name + " - Method Update - A constraint exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (InvalidOperationException ex)
                {
                    string sError = GetType().Name + " - Method Update - An invalid operation exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
            }
        }

        /// <summary>
        /// Method: Delete
        /// </summary>
        /// <param name="dataObject">Data object.</param>
        public void Delete(ContactDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Delete called.");
            }
            if (dataObject == null)
            {
                string sError = GetType().Name + " - Method Delete - The parameter 'dataObject' is null.";
                m_Logger.Error(sError);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }
            if (Table != null)
            {
                object dataEntity = null;
                // Only the instance that TryGetObject returns for the data object is removed from
                // the set, and SaveChanges then sends the removal to the database.
                try
                {
                    //Conversion
                    dataEntity = ConvertDOToEntity(dataObject);

                    //Search object in database Context
                    if (Context.TryGetObject<CONTACT>(dataObject, out dataEntity))
                    {
                        //Delete object entity selected from table
                        Table.DeleteObject(dataEntity as CONTACT);

                        //Submit deleted object entity in database
                        Context.SaveChanges();
                    }
                    else
                    {
                        // A data object the context cannot resolve is reported as an error rather
                        // than ignored.
                        string sError = GetType().Name + " - Method Delete - The data object does not exist.";
                        m_Logger.Error(sError);
                        throw new DAO.Exception.ContactDAOException(sError);
                    }
                }
                catch (ArgumentNullException ex)
                {
                    string sError = GetType().Name + " - Method Delete - An argument null exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (ArgumentException ex)
                {
                    string sError = GetType().Name + " - Method Delete - An argument exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (DAO.Exception.DatabaseContextException ex)
                {
                    string sError = GetType().Name + " - Method Delete - A database context exception occurs.";
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
                catch (InvalidOperationException ex)
                {
                    string sError = GetType().Name + " - Method Delete - An invalid operation exception occurs: " + ex.Message;
                    m_Logger.Error(sError);
                    throw new DAO.Exception.ContactDAOException(sError, ex);
                }
            }
        }

        #region Conversion Entity to DO
        /// <summary>
        /// Method: convert entity to data object
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <returns>Data object.</returns>
        private static ContactDO ConvertEntityToDO(CONTACT entity)
        {
            // The runtime type is checked in the order INSTALLER, CLIENT, MONITORINGOPERATOR, and
            // the first match wins. Each "as" cast gives the argument a static subtype, so
            // overload resolution picks the subtype-specific overload instead of calling this
            // method again.
            if (entity != null)
            {
                if (entity is INSTALLER)
                {
                    return ConvertEntityToDO(entity as INSTALLER);
                }
                if (entity is CLIENT)
                {
                    return ConvertEntityToDO(entity as CLIENT);
                }
                if (entity is MONITORINGOPERATOR)
                {
                    return ConvertEntityToDO(entity as MONITORINGOPERATOR);
                }
            }
            // This is reached for a null entity or a CONTACT of any other type, which is how null
            // entries reach the finders' lists.
            return null;
        }
        /// <summary>
        /// Method: convert entity to data object
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <returns>Data object.</returns>
        protected static InstallerDO ConvertEntityToDO(INSTALLER entity)
        {
            if (entity != null)
            {
                // The arguments are positional, so their order must follow the InstallerDO
                // constructor's parameters. BralaraSystemNumber comes after ImageContact, and
                // Password comes just before DateLastEdition.
                return new InstallerDO(
                    entity.Id,
                    entity.Company,
                    entity.LastName,
                    entity.FirstName,
                    entity.Phone,
                    entity.Email,
                    entity.Address,
                    entity.ImageContact,
                    entity.BralaraSystemNumber,
                    entity.Civility,
                    entity.MobilePhone,
                    entity.Fax,
                    entity.AddressComplement,
                    entity.PostalCode,
                    entity.City,
                    entity.Country,
                    entity.ContactNumber,
                    entity.Password,
                    entity.DateLastEdition);
            }
            return null;
        }
        /// <summary>
        /// Method: convert entity to data object
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <returns>Data object.</returns>
        protected static ClientDO ConvertEntityToDO(CLIENT entity)
        {
            if (entity != null)
            {
                // ClientDO gets only the shared contact fields, because no CLIENT-specific field
                // is mapped here.
                return new ClientDO(
                    entity.Id,
                    entity.Company,
                    entity.LastName,
                    entity.FirstName,
                    entity.Phone,
                    entity.Email,
                    entity.Address,
                    entity.ImageContact,
                    entity.Civility,
                    entity.MobilePhone,
                    entity.Fax,
                    entity.AddressComplement,
                    entity.PostalCode,
                    entity.City,
                    entity.Country,
                    entity.ContactNumber,
                    entity.DateLastEdition);
            }
            return null;
        }
        /// <summary>
        /// Method: convert entity to data object
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <returns>Data object.</returns>
        protected static MonitoringOperatorDO ConvertEntityToDO(MONITORINGOPERATOR entity)
        {
            if (entity != null)
            {
                // ATSENumber is the only field beyond the shared set, and it is passed after
                // ImageContact in the constructor's positional order.
                return new MonitoringOperatorDO(
                    entity.Id,
                    entity.Company,
                    entity.LastName,
                    entity.FirstName,
                    entity.Phone,
                    entity.Email,
                    entity.Address,
                    entity.ImageContact,
                    entity.ATSENumber,
                    entity.Civility,
                    entity.MobilePhone,
                    entity.Fax,
                    entity.AddressComplement,
                    entity.PostalCode,
                    entity.City,
                    entity.Country,
                    entity.ContactNumber,
                    entity.DateLastEdition);
            }
            return null;
        }
        #endregion

        #region Conversion DO to Entity
        /// <summary>
        /// Method: convert data object to entity
        /// </summary>
        /// <param name="dataObject">Data object.</param>
        /// <returns>Entity.</returns>
        private static CONTACT ConvertDOToEntity(ContactDO dataObject)
        {
            // This mirrors the entity-side dispatch: the data object's runtime type picks the
            // entity subtype, with InstallerDO checked first. A null or unrecognised data object
            // gives null, and Insert passes that value on to AddObject.
            if (dataObject != null)
            {
                if (dataObject is InstallerDO)
                {
                    return ConvertDOToEntity(dataObject as InstallerDO);
                }
                if (dataObject is ClientDO)
                {
                    return ConvertDOToEntity(dataObject as ClientDO);
                }
                if (dataObject is MonitoringOperatorDO)
                {
                    return ConvertDOToEntity(dataObject as MonitoringOperatorDO);
                }
            }
            return null;
        }
        /// <summary>
        /// Method: convert data object to entity
        /// </summary>
        /// <param name="dataObject">Data object.</param>
        /// <returns>Entity.</returns>
        protected static INSTALLER ConvertDOToEntity(InstallerDO dataObject)
        {
            // Every field is copied, Id included, so the new entity carries the data object's key.
            // Insert stores that key, and Update uses this entity only as a source of values.
            return dataObject == null ? null
                : new INSTALLER()
                {
                    Id = dataObject.Id,
                    Company = dataObject.Company,
                    LastName = dataObject.LastName,
                    FirstName = dataObject.FirstName,
                    Phone = dataObject.Phone,
                    Email = dataObject.Email,
                    Address = dataObject.Address,
                    ImageContact = dataObject.ImageContact,
                    BralaraSystemNumber = dataObject.BralaraSystemNumber,
                    Civility = dataObject.Civility,
                    City = dataObject.City,
                    AddressComplement = dataObject.AddressComplement,
                    MobilePhone = dataObject.MobilePhone,
                    Fax = dataObject.Fax,
                    PostalCode = dataObject.PostalCode,
                    Country = dataObject.Country,
                    ContactNumber = dataObject.ContactNumber,
                    Password = dataObject.Password,
                    DateLastEdition = dataObject.DateLastEdition,
                };
        }
        /// <summary>
        /// Method: convert data object to entity
        /// </summary>
        /// <param name="dataObject">Data object.</param>
        /// <returns>Entity.</returns>
        protected static CLIENT ConvertDOToEntity(ClientDO dataObject)
        {
            // This is the same mapping as the installer case, without BralaraSystemNumber and
            // Password.
            return dataObject == null ? null
                : new CLIENT()
                {
                    Id = dataObject.Id,
                    Company = dataObject.Company,
                    LastName = dataObject.LastName,
                    FirstName = dataObject.FirstName,
                    Phone = dataObject.Phone,
                    Email = dataObject.Email,
                    Address = dataObject.Address,
                    ImageContact = dataObject.ImageContact,
                    Civility = dataObject.Civility,
                    City = dataObject.City,
                    AddressComplement = dataObject.AddressComplement,
                    MobilePhone = dataObject.MobilePhone,
                    Fax = dataObject.Fax,
                    PostalCode = dataObject.PostalCode,
                    Country = dataObject.Country,
                    ContactNumber = dataObject.ContactNumber,
                    DateLastEdition = dataObject.DateLastEdition,
                };
        }
        /// <summary>
        /// Method: convert data object to entity
        /// </summary>
        /// <param name="dataObject">Data object.</param>
        /// <returns>Entity.</returns>
        protected static MONITORINGOPERATOR ConvertDOToEntity(MonitoringOperatorDO dataObject)
        {
            // ATSENumber is added to the shared fields here. Object initialisers assign by name,
            // so their order does not matter, unlike the positional constructor calls above.
            return dataObject == null ? null
                : new MONITORINGOPERATOR()
                {
                    Id = dataObject.Id,
                    Company = dataObject.Company,
                    LastName = dataObject.LastName,
                    FirstName = dataObject.FirstName,
                    Phone = dataObject.Phone,
                    Email = dataObject.Email,
                    Address = dataObject.Address,
                    ImageContact = dataObject.ImageContact,
                    ATSENumber = dataObject.ATSENumber,
                    Civility = dataObject.Civility,
                    City = dataObject.City,
                    AddressComplement = dataObject.AddressComplement,
                    MobilePhone = dataObject.MobilePhone,
                    Fax = dataObject.Fax,
                    PostalCode = dataObject.PostalCode,
                    Country = dataObject.Country,
                    ContactNumber = dataObject.ContactNumber,
                    DateLastEdition = dataObject.DateLastEdition,
                };
        }
        #endregion
    }
}
