namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Braroren.Security.TwinLoad.Data.DAO;
    using Braroren.Security.TwinLoad.Data.DAO.DataObject;
    using Braroren.Security.TwinLoad.Data.DAO.Exception;
    using Braroren.Security.TwinLoad.Data.Entity;
    using System.Globalization;

    /// <summary>
    /// Data access for client rows. It reuses the contact logic of the base class, filters the
    /// shared contact table down to CLIENT entities, and rethrows failures as ClientDAOException so
    /// callers only have to handle one error type per DAO.
    /// </summary>
    public class ClientDAO : ContactDAO, IClientDAO
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientDAO"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public ClientDAO(IDatabaseContext context)
            : base(context)
        {

        }

        /// <summary>
        /// Insert the specified client into the database.
        /// </summary>
        /// <param name="dataObject">The client.</param>
        /// <exception cref="ClientDAOException">A Client DAO exception occurs.</exception>
        public void Insert(ClientDO dataObject)
        {
            // The guard avoids building the log string when Info logging is off. The same pattern
            // is used in every method here.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Insert called.");
            }

            // Only ContactDAOException is wrapped. Any other exception from base.Insert reaches
            // the caller unchanged.
            try
            {
                base.Insert(dataObject);
            }
            catch (ContactDAOException e)
            {
                // Log the error message
                string errorMessage = this.GetType().Name + " - Method Insert - A Contact DAO exception occurs.";
                // This message leaves out the inner exception's text. The original error is only
                // kept as the InnerException.
                m_Logger.Error(errorMessage);

                // Throws a client DAO exception
                throw new ClientDAOException(errorMessage, e);
            }
        }

        /// <summary>
        /// Find all the clients from the database.
        /// </summary>
        /// <returns>
        /// The clients found.
        /// </returns>
        public IList<ClientDO> FindAll()
        {
            // This stays null when Table is null, so callers can get null rather than an empty
            // list. The log line below still reports 0 in that case.
            IList<ClientDO> clients = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindAll called.");
            }

            // When there is no table, nothing is queried and null is returned without any error.
            if (Table != null)
            {
                // Calling ToList runs the database query first, so ConvertEntityToDO runs in
                // memory on the loaded entities. It is never translated into the query. OfType
                // keeps only CLIENT rows from the shared contact table.
                try
                {
                    // Query using LINQ
                    clients = Table.OfType<CLIENT>().ToList().ConvertAll<ClientDO>(
                            s => ContactDAO.ConvertEntityToDO(s));
                }
                catch (ArgumentNullException e)
                {
                    // Log the error message
                    string errorMessage = this.GetType().Name + " - Method FindAll - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(errorMessage);

                    // Throw a client DAO exception
                    throw new ClientDAOException(errorMessage, e);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindAll returns " + (clients != null ? clients.Count.ToString(CultureInfo.InvariantCulture) : "0") + " ClientDO.");
            }

            return clients;
        }

        /// <summary>
        /// Find the clients by their ids from the database.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns>
        /// The clients found.
        /// </returns>
        /// <exception cref="ArgumentNullException">The <paramref name="ids"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">The <paramref name="ids"/> is empty.</exception>
        public IList<ClientDO> FindByIds(IList<Guid> ids)
        {
            // This stays null when Table is null. Otherwise it holds one entry per matching
            // client, which may be zero.
            IList<ClientDO> clients = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindBy called.");
            }

            // Check the ids
            if (ids == null)
            {
                string errorMessage = this.GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("ids", "The parameter 'ids' is null");
            }
            // An empty list is rejected rather than answered with an empty result. Duplicate ids
            // are accepted, and each matching client still comes back only once because the rows
            // are filtered rather than looked up one by one. Ids with no matching client are
            // simply absent from the result, with no error.
            if (ids.Count <= 0)
            {
                string errorMessage = this.GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";
                m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }

            // As in FindAll, a null Table skips the query, and null is returned.
            if (Table != null)
            {
                List<CLIENT> dbClients = null;
                // Entity Framework translates ids.Contains into a set-membership test in the
                // query. If the provider cannot translate the expression, it throws
                // NotSupportedException, which is wrapped below.
                try
                {
                    // Query using LINQ
                    dbClients = Table.OfType<CLIENT>().Where(entity => ids.Contains(entity.Id)).ToList();

                    // If the database client list is not null
                    if (dbClients != null)
                    {
                        // Convert database client to client DO
                        clients = dbClients.ConvertAll<ClientDO>(
                            s => ContactDAO.ConvertEntityToDO(s));
                    }
                } 
                catch (NotSupportedException e)
                {
                    // Log the error message
                    string errorMessage = this.GetType().Name + " - Method FindBy - A not supported exception occurs: " + e.Message;
                    m_Logger.Error(errorMessage);

                    // Throw a Client DAO exception
                    throw new ClientDAOException(errorMessage, e);
                }
                catch (System.Reflection.AmbiguousMatchException e)
                {
                    // Log the error message
                    string errorMessage = this.GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + e.Message;
                    m_Logger.Error(errorMessage);

                    // Throw a Client DAO exception
                    throw new ClientDAOException(errorMessage, e);
                }
                catch (ArgumentNullException e)
                {
                    // Log the error message
                    string errorMessage = this.GetType().Name + " - Method FindBy - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(errorMessage);

                    // Throw a Client DAO exception
                    throw new ClientDAOException(errorMessage, e);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindBy returns " + (clients != null ? clients.Count.ToString(CultureInfo.InvariantCulture) : "0") + " ClientDO.");
            }

            return clients;
        }

        /// <summary>
        /// Find the clients by their geographical datas from the database.
        /// </summary>
        /// <param name="firstName">The first name of the contact.</param>
        /// <param name="lastName">The last name of the contact.</param>
        /// <param name="address">The address of the contact.</param>
        /// <param name="postalCode">The postal code of the contact.</param>
        /// <param name="city">The city of the address of the contact.</param>
        /// <param name="country">The country of the address of the contact.</param>
        /// <returns>
        /// The clients found.
        /// </returns>
        /// <exception cref="ArgumentNullException">One of the parameters passed is null.</exception>
        public IList<ClientDO> FindByGeographicalData(string firstName, string lastName, string address, string postalCode, string city, string country)
        {
            // This stays null when Table is null. Otherwise it holds all clients that match on all
            // six fields.
            IList<ClientDO> clients = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByGeographicalData called.");
            }

            // Check the parameters
            if (firstName == null)
            {
                // Every field must be non-null. A null parameter would compare a column against
                // NULL in the query, and in SQL that comparison is never true, so the search would
                // silently return nothing. An empty string is allowed and only matches columns
                // holding an empty string.
                string errorMessage = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'firstName' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("firstName", "The parameter 'firstName' is null");
            }
            if (lastName == null)
            {
                string errorMessage = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'lastName' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("lastName", "The parameter 'lastName' is null");
            }
            if (address == null)
            {
                string errorMessage = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'address' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("address", "The parameter 'address' is null");
            }
            if (postalCode == null)
            {
                string errorMessage = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'postalCode' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("postalCode", "The parameter 'postalCode' is null");
            }
            if (city == null)
            {
                string errorMessage = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'city' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("city", "The parameter 'city' is null");
            }
            if (country == null)
            {
                string errorMessage = this.GetType().Name + " - Method FindByGeographicalData - The parameter 'country' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("country", "The parameter 'country' is null");
            }

            // The filter is an exact match on all six fields. String.Equals is translated into a
            // database equality, so case and accent sensitivity follow the database collation, not
            // .NET ordinal rules. Columns that are NULL never match.
            if (Table != null)
            {
                List<CLIENT> dbClients = null;
                // ToList runs the query before conversion, so ConvertEntityToDO is applied in
                // memory to each loaded CLIENT.
                try
                {
                    // Query using LINQ
                    dbClients = Table.OfType<CLIENT>().Where(x => String.Equals(x.FirstName, firstName) 
                        && String.Equals(x.LastName, lastName)
                        && String.Equals(x.Address, address)
                        && String.Equals(x.PostalCode, postalCode)
                        && String.Equals(x.City, city)
                        && String.Equals(x.Country, country)).ToList();

                    // If the database client list is not null
                    if (dbClients != null)
                    {
                        // Convert database client into client DO
                        clients = dbClients.ConvertAll<ClientDO>(
                            s => ContactDAO.ConvertEntityToDO(s));
                    }
                }
                catch (NotSupportedException e)
                {
                    // Log the error message
                    string errorMessage = this.GetType().Name + " - Method FindByGeographicalData - A not supported exception occurs: " + e.Message;
                    // Errors from query translation or execution are logged with their message and
                    // then wrapped. The original exception is kept as the inner exception.
                    m_Logger.Error(errorMessage);

                    // Throw a Client DAO exception
                    throw new ClientDAOException(errorMessage, e);
                }
                catch (System.Reflection.AmbiguousMatchException e)
                {
                    // Log the error message
                    string errorMessage = this.GetType().Name + " - Method FindByGeographicalData - An ambiguous match exception occurs: " + e.Message;
                    m_Logger.Error(errorMessage);

                    // Throw a Client DAO exception
                    throw new ClientDAOException(errorMessage, e);
                }
                catch (ArgumentNullException e)
                {
                    // Log the error message
                    string errorMessage = this.GetType().Name + " - Method FindByGeographicalData - An argument null exception occurs: " + e.Message;
                    m_Logger.Error(errorMessage);

                    // Throw a client DAO exception
                    throw new ClientDAOException(errorMessage, e);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                // The count is formatted with the invariant culture so log output is the same
                // whatever the thread culture is.
                m_Logger.Info(GetType().Name + " - FindByGeographicalData returns " + (clients != null ? clients.Count.ToString(CultureInfo.InvariantCulture) : "0") + " ClientDO.");
            }

            return clients;
        }


        /// <summary>
        /// Update the specified client into the database.
        /// </summary>
        /// <param name="dataObject">The client.</param>
        /// <exception cref="ClientDAOException">A Client DAO exception occurs.</exception>
        public void Update(ClientDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Update called.");
            }

            // Only ContactDAOException is wrapped. Any other exception from base.Update reaches
            // the caller unchanged.
            try
            {
                base.Update(dataObject);
            }
            catch (ContactDAOException e)
            {
                // Log the error message
                string errorMessage = this.GetType().Name + " - Method Update - A Contact DAO exception occurs.";
                m_Logger.Error(errorMessage);

                // Throws a client DAO exception
                throw new ClientDAOException(errorMessage, e);
            }
        }

        /// <summary>
        /// Delete the specified client into the database.
        /// </summary>
        /// <param name="dataObject">The client.</param>
        /// <exception cref="ClientDAOException">A Client DAO exception occurs.</exception>
        public void Delete(ClientDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Delete called.");
            }

            // Only ContactDAOException is wrapped. Any other exception from base.Delete reaches
            // the caller unchanged.
            try
            {
                base.Delete(dataObject);
            }
            catch (ContactDAOException e)
            {
                // Log the error message
                string errorMessage = this.GetType().Name + " - Method Delete - A Contact DAO exception occurs.";
                m_Logger.Error(errorMessage);

                // Throws a client DAO exception
                throw new ClientDAOException(errorMessage, e);
            }
        }
    }
}
