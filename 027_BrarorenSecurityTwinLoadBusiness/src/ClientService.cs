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

namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    /// <summary>
    /// Client service class.
    /// </summary>
    public class ClientService : DataServiceBase, IClientService, IDisposable
    {
        #region Constants
        /// <summary>
        /// Company maximum length.
        /// </summary>
        private const Int32 COMPANY_MAX_LENGTH = 100;

        /// <summary>
        /// LastName maximum length.
        /// </summary>
        private const Int32 LAST_NAME_MAX_LENGTH = 100;

        /// <summary>
        /// FirstName maximum length.
        /// </summary>
        private const Int32 FIRST_NAME_MAX_LENGTH = 100;

        /// <summary>
        /// Phone maximum length.
        /// </summary>
        private const Int32 PHONE_MAX_LENGTH = 50;

        /// <summary>
        /// Email maximum length.
        /// </summary>
        private const Int32 EMAIL_MAX_LENGTH = 100;

        /// <summary>
        /// Address maximum length.
        /// </summary>
        private const Int32 ADDRESS_MAX_LENGTH = 200;

        /// <summary>
        /// AddressComplement maximum length.
        /// </summary>
        private const Int32 ADDRESS_COMPLEMENT_MAX_LENGTH = 200;

        /// <summary>
        /// City maximum length.
        /// </summary>
        private const Int32 CITY_MAX_LENGTH = 100;

        /// <summary>
        /// Country maximum length.
        /// </summary>
        private const Int32 COUNTRY_MAX_LENGTH = 100;

        /// <summary>
        /// Fax maximum length.
        /// </summary>
        private const Int32 FAX_MAX_LENGTH = 50;

        /// <summary>
        /// MobilePhone maximum length.
        /// </summary>
        private const Int32 MOBILE_PHONE_MAX_LENGTH = 50;

        /// <summary>
        /// PostalCode maximum length.
        /// </summary>
        private const Int32 POSTAL_CODE_MAX_LENGTH = 10;

        /// <summary>
        /// ContactNumber maximum length.
        /// </summary>
        private const Int32 CONTACTNUMBER_MAX_LENGTH = 10;
        #endregion

        #region Parameters
        /// <summary>
        /// Client DAO.
        /// </summary>
        private IClientDAO m_ClientDAO;

        /// <summary>
        /// Indicator of dipose method called.
        /// </summary>
        private bool m_Disposed;
        #endregion

        #region Constructors
        /// <summary>
        /// Client service constructor.
        /// </summary>
        /// <param name="clientDAO">Client DAO.</param>
        public ClientService(IClientDAO clientDAO)
        {
            // The DAO is required at construction. This is the only place m_ClientDAO is assigned,
            // which is what IsDataAccessObjectInstanciated relies on.
            if (clientDAO == null)
            {
                String message = this.GetType().Name + " - Method ClientService - The parameter 'clientDAO' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("clientDAO", "The parameter 'dataAccessObject' is null");
            }

            m_ClientDAO = clientDAO;
        }
        #endregion

        #region Methods
        #region Add
        /// <summary>
        /// Add client.
        /// </summary>
        /// <param name="client">Business object Client.</param>
        /// <param name="commitTransaction">True for commit and close the connection, False otherwise.</param>
        /// <exception cref="System.ArgumentNullException">The parameter 'client' can't be nul.</exception>
        /// <exception cref="ClientServiceException">The client is already existing. \r 
        ///                                           The client can't be add.</exception>
        public void Add(ClientBo client, Boolean commitTransaction)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Add called.");
            }

            // Verify informations passed in parameters
            if (client == null)
            {
                String message = this.GetType().Name + " - Method Add - The parameter 'client' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("client", "The parameter 'client' is null");
            }

            // Verify if DAO is instanciated
            if (this.IsDataAccessObjectInstanciated())
            {
                // The existence check runs before the try block, so an exception raised by this
                // lookup reaches the caller unwrapped rather than as ClientServiceException. The
                // lookup is by Id only, so a record with identical field values but a new Id is
                // accepted as a new client.
                if (this.IsAlreadyExisting(client))
                {
                    String message = this.GetType().Name + " - Method Add - The client is already existing.";
                    m_Logger.Error(message);
                    throw new ClientServiceException("The client is already existing");
                }

                // IsCorrectlyFormatted either returns true or throws, so the insert runs for every
                // record that passes validation. A validation failure is a ClientServiceException
                // and is handled by the last catch below.
                try
                {
                    // Add the client
                    // Verify if the client is correctly formatted
                    if (this.IsCorrectlyFormatted(client))
                    {
                        // Initialize connection
                        lock (DataServiceBase.m_AccessLockDAO)
                        {
                            // The lock is a member of DataServiceBase reached through the type
                            // name, so every service built on that base shares it. Open, the DAO
                            // call and the optional commit run as one step that no other such
                            // service can interleave. With commitTransaction false, the
                            // transaction and the connection stay open after the lock is released,
                            // and the caller has to commit and close them through the DAO context.
                            m_ClientDAO.Context.Open();
                            try
                            {
                            m_ClientDAO.Context.BeginTransaction();
                            // Add client object in the database
                            m_ClientDAO.Insert(this.ConvertClientBoToClientDO(client));
                            // Verify if connection must be commited and closed
                            if (commitTransaction)
                            {
                                // Commit runs before Close, while the connection that carries the
                                // transaction is still open.
                                m_ClientDAO.Context.CommitTransaction();
                                m_ClientDAO.Context.Close();
                            }
                            }
                            catch
                            {
                                this.CloseContextAfterFailure(m_ClientDAO.Context);
                                throw;
                            }
                        }
                    }
                }
                catch (DatabaseContextException dbce)
                {
                    // A DatabaseContextException from the database context is logged and rethrown
                    // as ClientServiceException with the original as the inner exception, so
                    // callers have one exception type to catch.
                    String message = this.GetType().Name + " - Method Add - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, dbce);
                }
                catch (ClientDAOException cdaoe)
                {
                    // Exceptions of any type not listed in these handlers, ArgumentNullException
                    // included, pass through unchanged.
                    String message = this.GetType().Name + " - Method Add - A client DAO exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, cdaoe);
                }
                catch (ClientServiceException cse)
                {
                    String message = this.GetType().Name + " - Method Add - A client service exception occurs.";
                    m_Logger.Error(message);
                    // This handler receives the validation errors thrown by IsCorrectlyFormatted
                    // and rethrows them wrapped, keeping the original as the inner exception. The
                    // inner message names the offending field.
                    throw new ClientServiceException(message, cse);
                }
            }
        }

        /// <summary>
        /// Add client.
        /// </summary>
        /// <param name="client">Business object Client.</param>
        /// <exception cref="System.ArgumentNullException">The parameter 'client' can't be nul.</exception>
        /// <exception cref="ClientServiceException">The client is already existing. \r 
        ///                                           The client can't be add.</exception>
        public void Add(ClientBo client)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Add called.");
            }

            // This overload always commits and closes. Use the two-argument form to chain several
            // operations in one transaction. At Info level, "Add called" is logged twice: once
            // here and once in the overload it calls.
            this.Add(client, true);
        }
        #endregion

        #region Set
        /// <summary>
        /// Set client.
        /// </summary>
        /// <param name="client">Business object Client.</param>
        /// <param name="commitTransaction">True for commit and close the connection, False otherwise.</param>
        /// <exception cref="System.ArgumentNullException">The parameter 'client' can't be nul.</exception>
        /// <exception cref="ClientServiceException">The client isn't already existing. \r 
        ///                                           The client can't be set.</exception>
        public void Set(ClientBo client, Boolean commitTransaction)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Set called.");
            }

            // Verify informations passed in parameters
            if (client == null)
            {
                String message = this.GetType().Name + " - Method Set - The parameter 'client' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("client", "The parameter 'client' is null");
            }

            // Verify if DAO is instanciated
            if (this.IsDataAccessObjectInstanciated())
            {
                // Unlike Remove, a missing client is an error here, because Set only updates
                // records whose Id already exists. As in Add, this lookup sits outside the try, so
                // its exceptions are not wrapped.
                if (!this.IsAlreadyExisting(client))
                {
                    String message = this.GetType().Name + " - Method Set - The client is not existing.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message);
                }

                // Set has no ClientServiceException handler, so validation errors from
                // IsCorrectlyFormatted reach the caller exactly as thrown, not wrapped as in Add.
                try
                {
                    // Set the client
                    // Verify if the client is correctly formatted
                    if (this.IsCorrectlyFormatted(client))
                    {
                        // Initialize connection
                        lock (DataServiceBase.m_AccessLockDAO)
                        {
                            m_ClientDAO.Context.Open();
                            try
                            {
                            m_ClientDAO.Context.BeginTransaction();
                            // Update client object in the database
                            m_ClientDAO.Update(this.ConvertClientBoToClientDO(client));
                            // Verify if connection must be commited and closed
                            if (commitTransaction)
                            {
                                m_ClientDAO.Context.CommitTransaction();
                                m_ClientDAO.Context.Close();
                            }
                            }
                            catch
                            {
                                this.CloseContextAfterFailure(m_ClientDAO.Context);
                                throw;
                            }
                        }
                    }
                }
                catch (DatabaseContextException dbce)
                {
                    String message = this.GetType().Name + " - Method Set - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, dbce);
                }
                catch (ClientDAOException cdaoe)
                {
                    String message = this.GetType().Name + " - Method Set - A client DAO exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, cdaoe);
                }
            }
        }

        /// <summary>
        /// Set client.
        /// </summary>
        /// <param name="client">Business object Client.</param>
        /// <exception cref="System.ArgumentNullException">The parameter 'client' can't be nul.</exception>
        /// <exception cref="ClientServiceException">The client isn't already existing. \r 
        ///                                           The client can't be set.</exception>
        public void Set(ClientBo client)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Set called.");
            }

            // This overload always commits and closes after the update.
            this.Set(client, true);
        }
        #endregion

        #region FindAll
        /// <summary>
        /// Find all clients.
        /// </summary>
        /// <param name="commitTransaction">True for commit and close the connection, False otherwise.</param>
        /// <returns>Returns all clients.</returns>
        /// <exception cref="ClientServiceException">The clients can't be loaded.</exception>
        public IList<ClientBo> FindAll(Boolean commitTransaction)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindAll called.");
            }

            // Load all clients
            List<ClientBo> result = null;
            // Verify if DAO is instanciated
            if (this.IsDataAccessObjectInstanciated())
            {
                try
                {
                    // Initialize connection
                    lock (DataServiceBase.m_AccessLockDAO)
                    {
                        // Reads also open a transaction. With commitTransaction true it is
                        // committed and the connection is closed. Otherwise both stay open for the
                        // caller.
                        m_ClientDAO.Context.Open();
                        try
                        {
                        m_ClientDAO.Context.BeginTransaction();
                        // Load informations
                        IList<ClientDO> clients = m_ClientDAO.FindAll();
                        // Verify no cliente founded
                        if (clients != null)
                        {
                            // result stays null when the DAO returns null, so callers must handle
                            // a null list. An empty list from the DAO gives an empty, non-null
                            // result.
                            result = new List<ClientBo>();
                            // ToList copies the DAO list and keeps its order. A null element makes
                            // ConvertClientDOToClientBo throw ArgumentNullException, which the
                            // handlers below do not catch.
                            clients.ToList().ForEach(d => result.Add(this.ConvertClientDOToClientBo(d)));
                        }

                        // Verify if connection must be commited and closed
                        if (commitTransaction)
                        {
                            m_ClientDAO.Context.CommitTransaction();
                            m_ClientDAO.Context.Close();
                        }
                        }
                        catch
                        {
                            this.CloseContextAfterFailure(m_ClientDAO.Context);
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException dbce)
                {
                    String message = this.GetType().Name + " - Method FindAll - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, dbce);
                }
                catch (ClientDAOException cdaoe)
                {
                    String message = this.GetType().Name + " - Method FindAll - A client DAO exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, cdaoe);
                }
            }

            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                // A null result and an empty list are both logged as 0 returned, so the log cannot
                // tell them apart.
                m_Logger.Info(this.GetType().Name + " - FindAll returns " + (result == null ? "0" : result.Count.ToString(CultureInfo.InvariantCulture)) + " ClientBo.");
            }

            return result;
        }

        /// <summary>
        /// Find all clients.
        /// </summary>
        /// <returns>Returns all clients.</returns>
        /// <exception cref="ClientServiceException">The clients can't be loaded.</exception>
        public IList<ClientBo> FindAll()
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindAll called.");
            }

            // This overload always commits and closes after the read.
            return this.FindAll(true);
        }
        #endregion

        #region Remove
        /// <summary>
        /// Remove client.
        /// </summary>
        /// <param name="client">Business object Client.</param>
        /// <param name="commitTransaction">True for commit and close the connection, False otherwise.</param>
        /// <exception cref="System.ArgumentNullException">The parameter 'client' can't be nul.</exception>
        /// <exception cref="ClientServiceException">The client can't be remove.</exception>
        public void Remove(ClientBo client, Boolean commitTransaction)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Remove called.");
            }

            // Verify informations passed in parameters
            if (client == null)
            {
                String message = this.GetType().Name + " - Method Remove- The parameter 'client' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("client", "The parameter 'client' is null");
            }

            // Verify if DAO is instanciated and the client is existing
            if (this.IsDataAccessObjectInstanciated() && this.IsAlreadyExisting(client))
            {
                try
                {
                    // Remove the client
                    // Initialize connection
                    lock (DataServiceBase.m_AccessLockDAO)
                    {
                        // No format check runs before Delete, so a record whose fields exceed the
                        // length limits can still be removed.
                        m_ClientDAO.Context.Open();
                        try
                        {
                        m_ClientDAO.Context.BeginTransaction();
                        // Remove client object from database
                        m_ClientDAO.Delete(this.ConvertClientBoToClientDO(client));
                        // Verify if connection must be commited and closed
                        if (commitTransaction)
                        {
                            m_ClientDAO.Context.CommitTransaction();
                            m_ClientDAO.Context.Close();
                        }
                        }
                        catch
                        {
                            this.CloseContextAfterFailure(m_ClientDAO.Context);
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException dbce)
                {
                    String message = this.GetType().Name + " - Method Remove - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, dbce);
                }
                catch (ClientDAOException cdaoe)
                {
                    String message = this.GetType().Name + " - Method Remove - A client DAO exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, cdaoe);
                }
                catch (ClientServiceException cse)
                {
                    String message = this.GetType().Name + " - Method Remove - A client service exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, cse);
                }
            }
        }

        /// <summary>
        /// Remove client.
        /// </summary>
        /// <param name="client">Business object Client.</param>
        /// <exception cref="System.ArgumentNullException">The parameter 'client' can't be nul.</exception>
        /// <exception cref="ClientServiceException">The client can't be remove.</exception>
        public void Remove(ClientBo client)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Remove called.");
            }

            // This overload always commits and closes, and like the two-argument form it does
            // nothing when the client is not found.
            this.Remove(client, true);
        }
        #endregion

        #region FindByIds
        /// <summary>
        /// Find clients by identifiers.
        /// </summary>
        /// <param name="ids">Identifiers.</param>
        /// <param name="commitTransaction">True for commit and close the connection, False otherwise.</param>
        /// <returns>Returns clients find by ids.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter 'ids' can't be nul.</exception>
        /// <exception cref="System.ArgumentException">The parameter 'ids' can't be empty.</exception>
        /// <exception cref="ClientServiceException">Clients can't be loaded.</exception>
        public IList<ClientBo> FindByIds(IList<Guid> ids, Boolean commitTransaction)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindByIds called.");
            }

            // Verify informations passed in parameters
            if (ids == null)
            {
                String message = this.GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("ids", "The parameter 'ids' is null");
            }
            else if (ids.Count <= 0)
            {
                // An empty list is rejected before the DAO is reached, so the DAO's FindByIds is
                // called from here only with at least one Id.
                String message = this.GetType().Name + " - Method FindByIds - The parameter 'ids' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }

            // Load clients
            List<ClientBo> result = null;
            // Verify if DAO is instanciated
            if (this.IsDataAccessObjectInstanciated())
            {
                try
                {
                    // Initialize connection
                    lock (DataServiceBase.m_AccessLockDAO)
                    {
                        m_ClientDAO.Context.Open();
                        try
                        {
                        m_ClientDAO.Context.BeginTransaction();
                        // Load informations
                        IList<ClientDO> clients = m_ClientDAO.FindByIds(ids);
                        // Verify no customer founded
                        if (clients != null)
                        {
                            // As in FindAll, null from the DAO gives a null result and an empty
                            // list gives an empty one.
                            result = new List<ClientBo>();
                            clients.ToList().ForEach(d => result.Add(this.ConvertClientDOToClientBo(d)));
                        }

                        // Verify if connection must be commited and closed
                        if (commitTransaction)
                        {
                            m_ClientDAO.Context.CommitTransaction();
                            m_ClientDAO.Context.Close();
                        }
                        }
                        catch
                        {
                            this.CloseContextAfterFailure(m_ClientDAO.Context);
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException dbce)
                {
                    String message = this.GetType().Name + " - Method FindByIds - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, dbce);
                }
                catch (ClientDAOException cdaoe)
                {
                    String message = this.GetType().Name + " - Method FindByIds - A client DAO exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, cdaoe);
                }
            }

            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindByids returns " + (result == null ? "0" : result.Count.ToString(CultureInfo.InvariantCulture)) + " ClientBo.");
            }

            return result;
        }

        /// <summary>
        /// Find clients by identifiers.
        /// </summary>
        /// <param name="ids">Identifiers.</param>
        /// <returns>Returns clients find by ids.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter 'ids' can't be nul.</exception>
        /// <exception cref="System.ArgumentException">The parameter 'ids' can't be empty.</exception>
        /// <exception cref="ClientServiceException">Clients can't be loaded.</exception>
        public IList<ClientBo> FindByIds(IList<Guid> ids)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindByIds called.");
            }

            // This overload always commits and closes. The null and empty checks on ids happen in
            // the overload it calls.
            return this.FindByIds(ids, true);
        }
        #endregion

        #region FindByGeographicalData
        /// <summary>
        /// Find clients by geographical data.
        /// </summary>
        /// <param name="firstName">FirstName.</param>
        /// <param name="lastName">LastName.</param>
        /// <param name="address">Address 1.</param>
        /// <param name="postalCode">PostalCode.</param>
        /// <param name="city">City.</param>
        /// <param name="country">Country.</param>
        /// <param name="commitTransaction">True for commit and close the connection, False otherwise.</param>
        /// <returns>Returns clients find by geographical data.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter 'firstName' can't be nul. \r
        ///                                                The parameter 'lastName' can't be nul. \r
        ///                                                The parameter 'address' can't be nul. \r
        ///                                                The parameter 'postalCode' can't be nul. \r
        ///                                                The parameter 'city' can't be nul. \r
        ///                                                The parameter 'country' can't be nul.</exception>
        /// <exception cref="ClientServiceException">Clients can't be loaded.</exception>
        public IList<ClientBo> FindByGeographicalData(String firstName, String lastName, String address, String postalCode, String city, String country, Boolean commitTransaction)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindByGeographicalData called.");
            }

            // Verify informations passed in parameters
            if (firstName == null)
            {
                // Parameters are checked in declaration order and only the first null one is
                // reported. Empty strings pass and reach the DAO unchanged.
                String message = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'firstName' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("firstName", "The parameter 'firstName' is null");
            }
            else if (lastName == null)
            {
                String message = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'lastName' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("lastName", "The parameter 'lastName' is null");
            }
            else if (address == null)
            {
                String message = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'address' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("address", "The parameter 'address' is null");
            }
            else if (postalCode == null)
            {
                String message = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'postalCode' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("postalCode", "The parameter 'postalCode' is null");
            }
            else if (city == null)
            {
                String message = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'city' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("city", "The parameter 'city' is null");
            }
            else if (country == null)
            {
                String message = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'country' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("country", "The parameter 'country' is null");
            }

            // Load contacts
            List<ClientBo> result = null;
            // Verify if DAO is instanciated
            if (this.IsDataAccessObjectInstanciated())
            {
                try
                {
                    // Initialize connection
                    lock (DataServiceBase.m_AccessLockDAO)
                    {
                        m_ClientDAO.Context.Open();
                        try
                        {
                        m_ClientDAO.Context.BeginTransaction();
                        // Load informations
                        IList<ClientDO> contacts = m_ClientDAO.FindByGeographicalData(firstName, lastName, address, postalCode, city, country);
                        // Verify no customer founded
                        if (contacts != null)
                        {
                            // Same null-versus-empty rule as FindAll: null from the DAO gives a
                            // null result, and an empty list gives an empty result.
                            result = new List<ClientBo>();
                            contacts.ToList().ForEach(d => result.Add(this.ConvertClientDOToClientBo(d)));
                        }

                        // Verify if connection must be commited and closed
                        if (commitTransaction)
                        {
                            m_ClientDAO.Context.CommitTransaction();
                            m_ClientDAO.Context.Close();
                        }
                        }
                        catch
                        {
                            this.CloseContextAfterFailure(m_ClientDAO.Context);
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException dbce)
                {
                    String message = this.GetType().Name + " - Method FindByGeographicalData - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, dbce);
                }
                catch (ClientDAOException cdaoe)
                {
                    String message = this.GetType().Name + " - Method FindByGeographicalData - A client DAO exception occurs.";
                    m_Logger.Error(message);
                    throw new ClientServiceException(message, cdaoe);
                }
            }

            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindByGeographicalDataids returns " + (result == null ? "0" : result.Count.ToString(CultureInfo.InvariantCulture)) + " ClientBo.");
            }

            return result;
        }

        /// <summary>
        /// Find clients by geographical data.
        /// </summary>
        /// <param name="firstName">FirstName.</param>
        /// <param name="lastName">LastName.</param>
        /// <param name="address">Address 1.</param>
        /// <param name="postalCode">PostalCode.</param>
        /// <param name="city">City.</param>
        /// <param name="country">Country.</param>
        /// <returns>Returns clients find by geographical data.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter 'firstName' can't be nul. \r
        ///                                                The parameter 'lastName' can't be nul. \r
        ///                                                The parameter 'address' can't be nul. \r
        ///                                                The parameter 'postalCode' can't be nul. \r
        ///                                                The parameter 'city' can't be nul. \r
        ///                                                The parameter 'country' can't be nul.</exception>
        /// <exception cref="ClientServiceException">Clients can't be loaded.</exception>
        public IList<ClientBo> FindByGeographicalData(String firstName, String lastName, String address, String postalCode, String city, String country)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindByGeographicalData called.");
            }

            // This overload always commits and closes. The six null checks happen in the overload
            // it calls.
            return this.FindByGeographicalData(firstName, lastName, address, postalCode, city, country, true);
        }
        #endregion

        #region Tools
        /// <summary>
        /// Management of new instantion object.
        /// </summary>
        /// <returns>True when the object is correctly instanciated, False otherwise.</returns>
        /// <exception cref="ClientServiceException">Don't have access to DAO.</exception>
        private Boolean IsDataAccessObjectInstanciated()
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - IsDataAccessObjectInstanciated called.");
            }

            // m_ClientDAO is assigned only in the constructor, and only after its null check
            // there. So this method either returns true or throws, and the if statements that call
            // it never see false.
            if (m_ClientDAO == null)
            {
                String message = this.GetType().Name + " - Method IsDataAccessObjectInstanciated - The data access object isn't correctly instanciated.";
                m_Logger.Error(message);
                throw new ClientServiceException("The data access object isn't correctly instanciated.");
            }

            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted returns true.");
            }

            return true;
        }


        /// <summary>
        /// Verification data integrity.
        /// </summary>
        /// <param name="client">Business object client.</param>
        /// <returns>True if the client is already existing, False otherwise.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter 'client' can't be nul.</exception>
        private Boolean IsAlreadyExisting(ClientBo client)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - IsAlreadyExisting called.");
            }

            // Verify informations passed in parameters
            if (client == null)
            {
                String message = this.GetType().Name + " - Method IsAlreadyExisting - The parameter 'client' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("client", "The parameter 'client' is null");
            }

            // Search client with the identifier
            IList<ClientDO> clients = this.m_ClientDAO.FindByIds(new List<Guid> { client.Id });
            // A null list and an empty list both mean the client does not exist. Any match on the
            // Id counts, whatever the other fields hold.
            Boolean result = ((clients != null) && (clients.Count > 0));
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted returns " + result);
            }

            return result;
        }

        /// <summary>
        /// Verification format.
        /// </summary>
        /// <param name="client">Business object client.</param>
        /// <returns>True when the object is correctly formatted, False otherwise.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter 'client' can't be nul.</exception>
        /// <exception cref="ClientServiceException">The parameter 'Company' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'LastName' is null or empty.</exception>
        /// <exception cref="ClientServiceException">The parameter 'LastName' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'FirstName' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'Phone' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'Email' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'Address' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'AddressComplement' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'City' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'Country' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'Fax' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'MobilePhone' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'PostalCode' is too long.</exception>
        /// <exception cref="ClientServiceException">The parameter 'ContactNumber' is too long.</exception>
        private Boolean IsCorrectlyFormatted(ClientBo client)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted called.");
            }

            // Verify informations passed in parameters
            if (client == null)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'client' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("client", "The parameter 'client' is null");
            }

            // Verify company informations
            if (!string.IsNullOrEmpty(client.Company) && client.Company.Length > COMPANY_MAX_LENGTH)
            {
                // Lengths are counted in UTF-16 characters through String.Length, and the test is
                // strictly greater-than, so a value exactly at the limit passes. For example, a
                // 100-character Company passes and a 101-character one throws. Fields are checked
                // in this order and only the first failure is reported.
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Company' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify LastName informations
            if (string.IsNullOrEmpty(client.LastName))
            {
                // LastName is the only required field, and null or empty throws. Every other field
                // may be null or empty and is only checked for length.
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'LastName' is null or empty.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }
            else if (!string.IsNullOrEmpty(client.LastName) && client.LastName.Length > LAST_NAME_MAX_LENGTH)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'LastName' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify FirstName informations
            if (!string.IsNullOrEmpty(client.FirstName) && client.FirstName.Length > FIRST_NAME_MAX_LENGTH)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'FirstName' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify Phone informations
            if (!string.IsNullOrEmpty(client.Phone) && client.Phone.Length > PHONE_MAX_LENGTH)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Phone' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify Email informations
            if (!string.IsNullOrEmpty(client.Email) && client.Email.Length > EMAIL_MAX_LENGTH)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Email' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify Address informations
            if (!string.IsNullOrEmpty(client.Address) && client.Address.Length > ADDRESS_MAX_LENGTH)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Address' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify AddressComplement informations
            if (!string.IsNullOrEmpty(client.AddressComplement) && client.AddressComplement.Length > ADDRESS_COMPLEMENT_MAX_LENGTH)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'AddressComplement' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify City informations
            if (!string.IsNullOrEmpty(client.City) && client.City.Length > CITY_MAX_LENGTH)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'City' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify Country informations
            if (!string.IsNullOrEmpty(client.Country) && client.Country.Length > COUNTRY_MAX_LENGTH)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Country' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify Fax informations
            if (!string.IsNullOrEmpty(client.Fax) && client.Fax.Length > FAX_MAX_LENGTH)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Fax' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify MobilePhone informations
            if (!string.IsNullOrEmpty(client.MobilePhone) && client.MobilePhone.Length > MOBILE_PHONE_MAX_LENGTH)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'MobilePhone' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify PostalCode informations
            if (!string.IsNullOrEmpty(client.PostalCode) && client.PostalCode.Length > POSTAL_CODE_MAX_LENGTH)
            {
                // With POSTAL_CODE_MAX_LENGTH at 10, a 5-character code or a 10-character code
                // passes, and an 11-character code throws.
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'PostalCode' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // Verify ContactNumber informations
            if (!string.IsNullOrEmpty(client.ContactNumber) && client.ContactNumber.Length > CONTACTNUMBER_MAX_LENGTH)
            {
                String message = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'ContactNumber' is too long.";
                m_Logger.Error(message);
                throw new ClientServiceException(message);
            }

            // This line is reached only when every check has passed, so the method never returns
            // false.
            return true;
        }

        /// <summary>
        /// Convert a ClientBo to a ClientDO object.
        /// </summary>
        /// <param name="client">Business object client.</param>
        /// <returns>Returns a ClientDO object.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter 'client' can't be nul.</exception>
        private ClientDO ConvertClientBoToClientDO(ClientBo client)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - ConvertClientBoToClientDO called.");
            }

            // Verify informations passed in parameters
            if (client == null)
            {
                String message = this.GetType().Name + " - Method ConvertClientBoToClientDO - The parameter 'client' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("client", "The parameter 'client' is null");
            }

            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Convert ClientBo to ClientDO.");
                // This runs only at Info level, and it writes the record's field values into the
                // log.
                m_Logger.Info("ClientBo [ " +
                              "{Id : " + client.Id.ToString() + "} , " +
                              "{Company : " + client.Company + "} , " +
                              "{LastName : " + client.LastName + "} , " +
                              "{FirstName : " + client.FirstName + "} , " +
                              "{Phone : " + client.Phone + "} , " +
                              "{Email : " + client.Email + "} , " +
                              "{Address : " + client.Address + "} , " +
                              "{Civility : " + client.Civility + "} , " +
                              "{MobilePhone : " + client.MobilePhone + "} , " +
                              "{Fax : " + client.Fax + "} , " +
                              "{AddressComplement : " + client.AddressComplement + "} , " +
                              "{PostalCode : " + client.PostalCode + "} , " +
                              "{City : " + client.City + "} , " +
                              "{Country : " + client.Country + "} , " +
                              " ]."
                );
            }

            // Civility is narrowed to a Byte here and cast back to ContactCivility in
            // ConvertClientDOToClientBo, so the round trip holds only for values that fit in a
            // Byte. Company, LastName, FirstName, Phone, Email and Address are consecutive string
            // arguments. Reordering them would still compile but would store each value in the
            // wrong column.
            ClientDO result = new ClientDO(client.Id,
                                           client.Company,
                                           client.LastName,
                                           client.FirstName,
                                           client.Phone,
                                           client.Email,
                                           client.Address,
                                           client.ImageContact,
                                           (Byte)client.Civility,
                                           client.MobilePhone,
                                           client.Fax,
                                           client.AddressComplement,
                                           client.PostalCode,
                                           client.City,
                                           client.Country,
                                           client.ContactNumber,
                                           client.DateLastEdition);

            return result;
        }

        /// <summary>
        /// Convert a ClientDO to a ClientBo object.
        /// </summary>
        /// <param name="client">Data object client.</param>
        /// <returns>Returns a ClientBo object.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter 'client' can't be nul.</exception>
        private ClientBo ConvertClientDOToClientBo(ClientDO client)
        {
            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - ConvertClientDOToClientBo called.");
            }

            // Verify informations passed in parameters
            if (client == null)
            {
                String message = this.GetType().Name + " - Method ConvertClientDOToClientBo - The parameter 'client' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("client", "The parameter 'client' is null");
            }

            // Verify info mode log
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Convert ClientBo to ClientDO.");
                m_Logger.Info("ClientDO [ " +
                              "{Id : " + client.Id.ToString() + "} , " +
                              "{Company : " + client.Company + "} , " +
                              "{LastName : " + client.LastName + "} , " +
                              "{FirstName : " + client.FirstName + "} , " +
                              "{Phone : " + client.Phone + "} , " +
                              "{Email : " + client.Email + "} , " +
                              "{Address : " + client.Address + "} , " +
                              "{Civility : " + client.Civility + "} , " +
                              "{MobilePhone : " + client.MobilePhone + "} , " +
                              "{Fax : " + client.Fax + "} , " +
                              "{AddressComplement : " + client.AddressComplement + "} , " +
                              "{PostalCode : " + client.PostalCode + "} , " +
                              "{City : " + client.City + "} , " +
                              "{Country : " + client.Country + "} , " +
                              "{ContactNumber : " + client.ContactNumber + "} , " +
                              "{DateLastEdition : " + client.DateLastEdition + "} , " +
                              " ]."
                );
            }

            // The stored Byte is cast to ContactCivility without a range check, so a value that
            // names no enum member still produces a ContactCivility. The arguments are positional,
            // and several strings sit in a row. Reordering them would still compile but would swap
            // fields silently.
            ClientBo result = new ClientBo(client.Id,
                                           client.Company,
                                           client.LastName,
                                           client.FirstName,
                                           client.Phone,
                                           client.Email,
                                           client.Address,
                                           client.ImageContact,
                                           (ServicesContract.Enumeration.ContactCivility)client.Civility,
                                           client.MobilePhone,
                                           client.Fax,
                                           client.AddressComplement,
                                           client.PostalCode,
                                           client.City,
                                           client.Country,
                                           client.ContactNumber,
                                           client.DateLastEdition);
            return result;
        }
        #endregion
        #endregion

        #region Dispose methods
        /// <summary>
        /// Implements IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs before SuppressFinalize, so finalization is skipped only once the
            // disposing path has completed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing">Disposing.</param>
        protected virtual void Dispose(Boolean disposing)
        {
            // Check to see if Dispose has already been called.
            if (!m_Disposed)
            {
                // This only records that Dispose ran. The flag is read nowhere else, nothing is
                // released, and the DAO passed to the constructor is not disposed by this class.
                m_Disposed = true;
            }
        }
        #endregion
    }
}
