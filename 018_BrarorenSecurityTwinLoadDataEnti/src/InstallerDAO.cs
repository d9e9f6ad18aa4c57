/*
 * Provides data access for installer records by reading and writing INSTALLER entities and
 * exchanging them as InstallerDO data objects. Insert and Delete hand the work to the inherited
 * contact methods and only rewrap their ContactDAOException. The two find methods filter the
 * inherited Table down to INSTALLER rows and convert each one with ConvertEntityToDO. Update finds
 * the tracked entity through Context, copies the field values from a newly converted entity onto
 * it, then calls Context.SaveChanges. Every method logs through m_Logger, and the library
 * exceptions each method catches are wrapped into InstallerDAOException.
 */
#region Usings

using System;
using System.Collections.Generic;

using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using Braroren.Security.TwinLoad.Data.Entity;


#endregion

namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
    /// <summary>
    /// Class <code>InstallerDAO</code>
    /// The <code>InstallerDAO</code>.
    /// </summary>
    public class InstallerDAO : ContactDAO,IInstallerDAO
    {
		#region CONSTRUCTORS

		#region InstallerDAO

		/// <summary>
		/// The constructor <code>InstallerDAO</code> initializes a new instance of
		/// class <code>InstallerDAO</code> by default.
		/// </summary>
		public InstallerDAO(IDatabaseContext context) : base(context)
		{
		}

		#endregion

		#endregion
        
		#region METHODS

        #region IDAO<InstallerDO> Members

        #region Insert

		/// <summary>
		/// The method <code>Insert</code> inserts a DataObject <code>InstallerDO</code> in the server.
		/// </summary>
		/// <param name="dataObject"> The DataObject to insert</param>
		public void Insert(InstallerDO dataObject)
        {
            // The IsInfoEnabled check skips building the log string when info logging is off.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Insert called.");
            }

            // Saving is done by the base Insert; only ContactDAOException is translated here, and
            // any other exception reaches the caller unchanged.
            try
            {
                base.Insert(dataObject);
            }
            catch (ContactDAOException exception)
            {
                string message = GetType().Name + " - Method Insert - A Contact DAO exception occurs.";
                m_Logger.Error(message);
                throw new InstallerDAOException(message, exception);
            }
        }
        
		#endregion

		#region FindAll

		/// <summary>
		/// The method <code>FindAll</code> gets all the DataObject <code>InstallerDO</code>
		/// from the server.
		/// </summary>
        public IList<InstallerDO> FindAll()
        {
			// Stays null when Table is null, so callers can receive null rather than an empty
			// list.
			IList<InstallerDO> installerDOList = null;
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(GetType().Name + " - FindAll called.");
			}
            
            // A null Table skips the query entirely; no exception is raised in that case.
            if (Table != null)
            {
                try
                {
					// OfType keeps only the INSTALLER entities of the table, and ToList runs the
					// query before each row is converted to an InstallerDO.
					installerDOList = Table.OfType<INSTALLER>().ToList().ConvertAll<InstallerDO>((INSTALLER s) =>
					{
						return ConvertEntityToDO(s);
					});
                }
                catch (ArgumentNullException exception)
                {
                    string message = GetType().Name + " - Method FindAll - An argument null exception occurs: " +
                        exception.Message;
                    m_Logger.Error(message);
                    throw new InstallerDAOException(message, exception);
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                // Logs "0" when the list is null, so the log cannot tell a missing table apart
                // from an empty result.
                m_Logger.Info(GetType().Name + " - FindAll returns " +
					(null != installerDOList ? installerDOList.Count.ToString(CultureInfo.InvariantCulture) : "0") +
                    " InstallerDO.");
            }
            return installerDOList;
        }
        
		#endregion

		#region FindByIds

		/// <summary>
		/// The method <code>FindByIds</code> searches the DataObjects <code>InstallerDO</code> identified by their ids.
		/// </summary>
		/// <param name="ids">the ids of the DataObjects to search.</param>
        public IList<InstallerDO> FindByIds(IList<Guid> ids)
        {
			IList<InstallerDO> installerDOList = null;
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(GetType().Name + " - FindBy called.");
			}
            // Both argument checks throw standard argument exceptions directly, without the
            // InstallerDAOException wrapper used further down.
            if (ids == null)
            {
                string message = GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("ids", "The parameter 'ids' is null");                                
            }
            // An empty list is rejected rather than returning an empty result.
            if (ids.Count <= 0)
            {
                string message = GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }
            if (Table != null)
            {
                List<INSTALLER> installers = null;
                try
                {
                    // The ids.Contains call is evaluated by the query provider. For example, with
                    // ids {A, B} where only A belongs to an INSTALLER row, the result holds one
                    // InstallerDO.
                    installers =
                        Table.OfType<INSTALLER>().Where(entity => ids.Contains(entity.Id)).ToList();
                    if (installers != null)
                    {
						installerDOList = installers.ConvertAll<InstallerDO>((INSTALLER s) =>
						{
							return ConvertEntityToDO(s);
						});
                    }
                }
                catch (NotSupportedException exception)
                {
                    string message = GetType().Name + " - Method FindBy - A not supported exception occurs: " +
                        exception.Message;
                    m_Logger.Error(message);
                    throw new InstallerDAOException(message, exception);
                }
                catch (System.Reflection.AmbiguousMatchException exception)
                {
                    string message = GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " +
                        exception.Message;
                    m_Logger.Error(message);
                    throw new InstallerDAOException(message, exception);
                }
                catch (ArgumentNullException exception)
                {
                    string message = GetType().Name + " - Method FindBy - An argument null exception occurs: " +
                        exception.Message;
                    m_Logger.Error(message);
                    throw new InstallerDAOException(message, exception);
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindBy returns " +
					(null != installerDOList ? installerDOList.Count.ToString(CultureInfo.InvariantCulture) : "0") +
                    " InstallerDO.");
            }
            // Returns null when Table is null. When no id matches, it returns an empty list.
            return installerDOList;
        }
        
		#endregion

		#region Update
                
		/// <summary>
		/// The method <code>Update</code> updates the DataObject <code>InstallerDO</code> in the server.
		/// </summary>
		/// <param name="dataObject">The DataObject to update</param>
        public void Update(InstallerDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Update called.");
            }
            
            // The null check comes before any lookup so that ConvertDOToEntity never receives
            // null.
            if (dataObject == null)
            {
                string message = GetType().Name + " - Method Update - The parameter 'dataObject' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");                                
            }
            // With a null Table the method returns without saving or throwing anything.
            if (Table != null)
            {
				object entity = null;
                try
                {
                    entity = ConvertDOToEntity(dataObject);
                    // Looks the object up as a CONTACT, and the out parameter replaces the value
                    // assigned on the line above. If nothing is found, the else branch throws.
                    if (Context.TryGetObject<CONTACT>(dataObject, out entity))
                    {
						// A separate converted entity carries the new values; they are copied
						// field by field onto the tracked instance so the context records them as
						// changes to the existing row.
						INSTALLER updatedEntity = ConvertDOToEntity(dataObject);
						INSTALLER installer = entity as INSTALLER;
						
						// When the found contact is not an INSTALLER, no field is copied, but
						// SaveChanges below still runs.
						if (installer != null)
						{
							installer.Company = updatedEntity.Company;
							installer.LastName = updatedEntity.LastName;
							installer.FirstName = updatedEntity.FirstName;
							installer.Phone = updatedEntity.Phone;
							installer.Email = updatedEntity.Email;
							installer.Address = updatedEntity.Address;
							installer.ImageContact = updatedEntity.ImageContact;
							// Every field is copied over, Password and DateLastEdition included,
							// so all stored values take the data object's values.
							installer.BralaraSystemNumber = updatedEntity.BralaraSystemNumber;
							installer.City = updatedEntity.City;
							installer.AddressComplement = updatedEntity.AddressComplement;
							installer.Civility = updatedEntity.Civility;
							installer.MobilePhone = updatedEntity.MobilePhone;
							installer.PostalCode = updatedEntity.PostalCode;
							installer.Country = updatedEntity.Country;
							installer.Fax = updatedEntity.Fax;
							installer.ContactNumber = updatedEntity.ContactNumber;
							installer.Password = updatedEntity.Password;
							installer.DateLastEdition = updatedEntity.DateLastEdition;
						}						
                        // Persists the copied values; it is only reached after a successful
                        // lookup.
                        Context.SaveChanges();
                    }
                    else
                    {
                        string message = GetType().Name + " - Method Update - The data object does not exist.";
                        m_Logger.Error(message);
                        throw new InstallerDAOException(message);
                    }
                }
                catch (ArgumentNullException exception)
                {
                    string message = GetType().Name + " - Method Update - An argument null exception occurs: " +
                        exception.Message;
                    m_Logger.Error(message);
                    throw new InstallerDAOException(message, exception);
                }
                catch (ArgumentException exception)
                {
                    string message = GetType().Name + " - Method Update - An argument exception occurs: " +
                        exception.Message;
                    m_Logger.Error(message);
                    throw new InstallerDAOException(message, exception);
                }
                catch (System.Data.ConstraintException exception)
                {
                    string message = GetType().Name + " - Method Update - A constraint exception occurs: " +
                        exception.Message;
                    m_Logger.Error(message);
                    throw new InstallerDAOException(message, exception);
                }
                catch (InvalidOperationException exception)
                {
                    string message = GetType().Name + " - Method Update - An invalid operation exception occurs: " +
                        exception.Message;
                    m_Logger.Error(message);
                    throw new InstallerDAOException(message, exception);
                }
            }
        }
        
		#endregion

		#region Delete
                
		/// <summary>
		/// The method <code>Delete</code> Deletes the DataObject <code>InstallerDO</code> in the server.
		/// </summary>
        /// <param name="dataObject">The DataObject to delete</param>
        public void Delete(InstallerDO dataObject)
        {
            // Delete is left to the base class; only a ContactDAOException it raises is turned
            // into an InstallerDAOException.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Delete called.");
            }

            try
            {
                // Argument checks and removal take place in the base Delete; this method adds only
                // logging and exception translation.
                base.Delete(dataObject);
            }
            catch (ContactDAOException exception)
            {
                string message = GetType().Name + " - Method Delete - A Contact DAO exception occurs.";
                m_Logger.Error(message);
                throw new InstallerDAOException(message, exception);
            }
        }

        #endregion

        #endregion
        #endregion
    }
}
