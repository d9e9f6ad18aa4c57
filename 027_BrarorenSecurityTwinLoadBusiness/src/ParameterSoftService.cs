using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;


namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    /// <summary>
    /// Manages software parameter persistence.
    /// </summary>
    public class ParameterSoftService : DataServiceBase, IParameterSoftService
    {
        #region Constants

        /// <summary>
        /// The maximum size of BaseVersion field.
        /// </summary>
        private const int BASE_VERSION_MAX_LENGTH = 20;

        /// <summary>
        /// The maximum size of CatalogVersion field.
        /// </summary>
        private const int CATALOG_VERSION_MAX_LENGTH = 20;

        /// <summary>
        /// The maximum size of Login field.
        /// </summary>
        private const int LOGIN_MAX_LENGTH = 50;

        /// <summary>
        /// The maximum size of Password field.
        /// </summary>
        private const int PASSWORD_MAX_LENGTH = 50;

        #endregion

        #region Members

        /// <summary>
        /// The object used to manage database data.
        /// </summary>
        private IParameterSoftDAO m_ParameterSoftDAO;

        /// <summary>
        /// Indicates if the object is disposed.
        /// </summary>
        private Boolean m_Disposed = false;

        #endregion

        #region ServiceBase members

        /// <summary>
        /// Constructor of the class ParameterSoftService.
        /// </summary>
        public ParameterSoftService(IParameterSoftDAO parameterSoftDao)
        {
            // Rejecting a null DAO here means the methods below can call m_ParameterSoftDAO
            // without a null check of their own.
            if (parameterSoftDao == null)
            {
                String error = GetType().Name + " - " + "Constructor ParameterSoftService - The parameter 'parameterSoftDao' is null.";
                m_Logger.Error(error);
                throw new System.ArgumentNullException("parameterSoftDao", "The parameter 'parameterSoftDao' is null");
            }

            m_ParameterSoftDAO = parameterSoftDao;
        }
        #endregion

        #region IParameterSoftService members

        /// <summary>
        /// Adds a software parameter to database.
        /// If the identifier of the parameter is either null or empty then it will be filled with a new GUID.
        /// </summary>
        /// <param name="parameterSoft">The software parameter to add to database.</param>
        /// <param name="commitTransaction">Indicates if transaction should be commited.</param>
        public void Add(ParameterSoftBo parameterSoft, Boolean commitTransaction)
        {
            // A null parameter throws ArgumentNullException before any database access. Every
            // failure later in this method comes out as ParameterSoftServiceException.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Add called.");
            }

            // Check if the parameter exists.
            if (parameterSoft == null)
            {
                String error = GetType().Name + " - Method Add - The parameter 'parameterSoft' is null.";
                m_Logger.Error(error);
                throw new System.ArgumentNullException("parameterSoft", "The parameter 'parameterSoft' is null");
            }

            // Get an instance of data object.
            Boolean instanciated = IsDataAccessObjectInstanciated();
            // IsDataAccessObjectInstanciated either returns true or throws, so this block runs
            // whenever it returns.
            if (instanciated)
            {
                // Check if the specified software parameter is already existing.
                Boolean isAlreadyExisting = IsAlreadyExisting(parameterSoft);
                // The lookup uses the id exactly as passed in, before any GUID is generated, so an
                // empty id is looked up as Guid.Empty. This exception is thrown outside the try
                // below and reaches the caller unwrapped.
                if (isAlreadyExisting)
                {
                    String error = GetType().Name + " - Method Add - The software parameter is already existing.";
                    m_Logger.Error(error);
                    throw new ParameterSoftServiceException("The software parameter is already existing");
                }

                try
                {
                    // Set a new identifier in parameter if necessary.
                    if (parameterSoft.Id == Guid.Empty)
                    {
                        // The caller's object is changed in place. After Add it carries the
                        // generated id, even if a later step throws.
                        parameterSoft.Id = Guid.NewGuid();
                    }

                    // Check if the parameters are correctly formatted.
                    Boolean formatted = IsCorrectlyFormatted(parameterSoft);
                    /*
                     * Note that even if the parameter is not correctly formatted 
                     * then the current process doesn't stop and the communication
                     * with controller continue.
                     */
                    if (formatted)
                    {
                        // IsCorrectlyFormatted never returns false: a failed check throws instead.
                        // Holding m_AccessLockDAO keeps Open, BeginTransaction, Insert and Commit
                        // of this call from interleaving with other blocks on the same lock.
                        lock (m_AccessLockDAO)
                        {
                            // Begin a transaction.
                            m_ParameterSoftDAO.Context.Open();
                            try
                            {
                                // The context must be open before the transaction starts, and Insert
                                // then runs inside that transaction.
                                m_ParameterSoftDAO.Context.BeginTransaction();

                                // Insert software parameter in database.
                                m_ParameterSoftDAO.Insert(ConvertParameterSoftBoToParameterSoftDO(parameterSoft));

                                // Commit and close the current transaction.
                                if (commitTransaction)
                                {
                                    // With commitTransaction false, the transaction and the context
                                    // are still open on return. This lets a caller group several
                                    // calls, but the caller must then commit and close itself.
                                    m_ParameterSoftDAO.Context.CommitTransaction();
                                    m_ParameterSoftDAO.Context.Close();
                                }
                            }
                            catch
                            {
                                m_ParameterSoftDAO.Context.Close();
                                throw;
                            }
                        }
                    }
                }
                catch (Data.DAO.Exception.DatabaseContextException exception)
                {
                    String error = GetType().Name + " - Method Add - A database context exception occurs.";
                    m_Logger.Error(error);
                    // Context and DAO failures are rethrown as ParameterSoftServiceException with
                    // the original as inner exception, so callers deal with one exception type.
                    throw new ParameterSoftServiceException(error, exception);
                }
                catch (Data.DAO.Exception.ParameterSoftDAOException exception)
                {
                    String error = GetType().Name + " - Method Add - A software parameter DAO exception occurs.";
                    m_Logger.Error(error);
                    throw new ParameterSoftServiceException(error, exception);
                }
                catch (ParameterSoftServiceException exception)
                {
                    String error = GetType().Name + " - Method Add - A software parameter service exception occurs.";
                    m_Logger.Error(error);
                    // A failed format check lands here, so its message ends up on the inner
                    // exception, one level below this wrapper.
                    throw new ParameterSoftServiceException(error, exception);
                }
            }
        }

        /// <summary>
        /// Adds a software parameter to database.
        /// If the identifier of the parameter is either null or empty then it will be filled with a new GUID.
        /// </summary>
        /// <param name="parameterSoft">The software parameter to add to database.</param>
        public void Add(ParameterSoftBo parameterSoft)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Add called.");
            }
            // This overload always commits and closes before returning.
            Add(parameterSoft, true);
        }

        /// <summary>
        /// Removes a software parameter from database.
        /// </summary>
        /// <param name="parameterSoft">The software parameter to remove from database.</param>
        /// <param name="commitTransaction">Indicates if transaction should be commited.</param>
        public void Remove(ParameterSoftBo parameterSoft, Boolean commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Remove called.");
            }

            // Check if the parameter exists.
            if (parameterSoft == null)
            {
                String error = GetType().Name + " - Method Remove - The parameter 'parameterSoft' is null.";
                m_Logger.Error(error);
                throw new System.ArgumentNullException("parameterSoft", "The parameter 'parameterSoft' is null");
            }

            // Get an instance of data object.
            Boolean instanciated = IsDataAccessObjectInstanciated();
            if (instanciated)
            {
                // Check if the specified software parameter is already existing.
                Boolean isAlreadyExisting = IsAlreadyExisting(parameterSoft);
                // An id not found in the database makes Remove return silently without opening a
                // transaction. Set throws in the same case.
                if (isAlreadyExisting)
                {
                    try
                    {
                        // No format check runs before the delete, so string fields may be null.
                        // The conversion trace then logs them as empty text.
                        lock (m_AccessLockDAO)
                        {
                            // Begin a transaction.
                            m_ParameterSoftDAO.Context.Open();
                            try
                            {
                                m_ParameterSoftDAO.Context.BeginTransaction();

                                // Delete software parameter in database.
                                m_ParameterSoftDAO.Delete(ConvertParameterSoftBoToParameterSoftDO(parameterSoft));

                                // Commit and close the current transaction.
                                if (commitTransaction)
                                {
                                    // The same rule as in Add applies: without a commit, the
                                    // transaction and context stay open for the caller to finish.
                                    m_ParameterSoftDAO.Context.CommitTransaction();
                                    m_ParameterSoftDAO.Context.Close();
                                }
                            }
                            catch
                            {
                                m_ParameterSoftDAO.Context.Close();
                                throw;
                            }
                        }
                    }
                    catch (Data.DAO.Exception.DatabaseContextException exception)
                    {
                        String error = GetType().Name + " - Method Remove - A database context exception occurs.";
                        m_Logger.Error(error);
                        // Failures are wrapped the same way as in Add, with the original exception
                        // kept as inner exception.
                        throw new ParameterSoftServiceException(error, exception);
                    }
                    catch (Data.DAO.Exception.ParameterSoftDAOException exception)
                    {
                        String error = GetType().Name + " - Method Remove - A software parameter DAO exception occurs.";
                        m_Logger.Error(error);
                        throw new ParameterSoftServiceException(error, exception);
                    }
                    catch (ParameterSoftServiceException exception)
                    {
                        String error = GetType().Name + " - Method Remove - A software parameter service exception occurs.";
                        m_Logger.Error(error);
                        throw new ParameterSoftServiceException(error, exception);
                    }
                }
            }
        }

        /// <summary>
        /// Removes a software parameter from database.
        /// </summary>
        /// <param name="parameterSoft">The software parameter to remove from database.</param>
        public void Remove(ParameterSoftBo parameterSoft)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Remove called.");
            }
            // This overload always commits and closes before returning.
            Remove(parameterSoft, true);
        }

        /// <summary>
        /// Finds all software parameters saved in database.
        /// </summary>
        /// <param name="commitTransaction">Indicates if transaction should be commited.</param>
        /// <returns>Returns the instances of software parameters found in database or null otherwise.</returns>
        public IList<ParameterSoftBo> FindAll(Boolean commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindAll called.");
            }

            // Initialize the collection to return.
            IList<ParameterSoftBo> parameterSofts = null;

            // Get an instance of data object.
            Boolean instanciated = IsDataAccessObjectInstanciated();
            // IsDataAccessObjectInstanciated either returns true or throws, so the query always
            // runs when it returns.
            if (instanciated)
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        // Begin a transaction.
                        m_ParameterSoftDAO.Context.Open();
                        try
                        {
                            // The read runs inside a transaction like the writes, so with
                            // commitTransaction false the caller can read and write in one
                            // transaction.
                            m_ParameterSoftDAO.Context.BeginTransaction();

                            // Find all software parameters saved in database.
                            IList<ParameterSoftDO> listOfParaSofDO = m_ParameterSoftDAO.FindAll();

                            // Check that at least one software parameter.
                            if (listOfParaSofDO != null)
                            {
                                // Convert DO to BO objects.
                                parameterSofts = new List<ParameterSoftBo>();
                                // A null list from the DAO leaves the result null, while an empty list
                                // yields an empty collection, so callers must handle both. Elements
                                // are converted in the DAO's order.
                                listOfParaSofDO.ToList().ForEach(d => parameterSofts.Add(ConvertParameterSoftDOToParameterSoftBo(d)));
                            }

                            // Commit and close the current transaction.
                            if (commitTransaction)
                            {
                                // Without a commit, the transaction and context stay open after the
                                // query, the same as for the writes.
                                m_ParameterSoftDAO.Context.CommitTransaction();
                                m_ParameterSoftDAO.Context.Close();
                            }
                        }
                        catch
                        {
                            m_ParameterSoftDAO.Context.Close();
                            throw;
                        }
                    }        
                }
                catch (Data.DAO.Exception.DatabaseContextException exception)
                {
                    // Only context and DAO failures are wrapped here. An ArgumentNullException
                    // from converting a null element escapes unwrapped.
                    String error = GetType().Name + " - Method FindAll - A database context exception occurs.";
                    m_Logger.Error(error);
                    throw new ParameterSoftServiceException(error, exception);
                }
                catch (Data.DAO.Exception.ParameterSoftDAOException exception)
                {
                    String error = GetType().Name + " - Method FindAll - A software parameter DAO exception occurs.";
                    m_Logger.Error(error);
                    throw new ParameterSoftServiceException(error, exception);
                }
            }
            
            // Return the result.
            if (m_Logger.IsInfoEnabled)
            {
                // A null result is logged as 0, the same as an empty list. The invariant culture
                // keeps the count free of locale digit grouping.
                m_Logger.Info(GetType().Name + " - " + 
                              "FindAll returns " + 
                              (parameterSofts != null ? 
                              parameterSofts.Count.ToString(CultureInfo.InvariantCulture) : 
                              "0") + " ParameterSoftBo.");
            }
            // This is null when the DAO returned null.
            return parameterSofts;
        }

        /// <summary>
        /// Finds all software parameters saved in database.
        /// </summary>
        /// <returns>Returns the instances of software parameters found in database or null otherwise.</returns>
        public IList<ParameterSoftBo> FindAll()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindAll called.");
            }
            // This overload always commits and closes before returning.
            return FindAll(true);
        }

        /// <summary>
        /// Sets all attributes of a software parameter in database.
        /// </summary>
        /// <param name="parameterSoft">The software parameter to update in database.</param>
        /// <param name="commitTransaction">Indicates if transaction should be commited.</param>
        public void Set(ParameterSoftBo parameterSoft, Boolean commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Set called.");
            }

            // Check if the parameter exists.
            if (parameterSoft == null)
            {
                String error = GetType().Name + " - Method Set - The parameter 'parameterSoft' is null.";
                m_Logger.Error(error);
                throw new System.ArgumentNullException("parameterSoft", "The parameter 'parameterSoft' is null");
            }            

            // Get an instance of data object.
            Boolean instanciated = IsDataAccessObjectInstanciated();
            if (instanciated)
            {
                // Check if the specified software parameter is already existing.
                Boolean isAlreadyExisting = IsAlreadyExisting(parameterSoft);
                // An unknown id is an error here, unlike in Remove. The exception is thrown before
                // the try below, so it reaches the caller unwrapped. An empty id is looked up as
                // Guid.Empty and is never replaced.
                if (!isAlreadyExisting)
                {
                    String error = GetType().Name + " - Method Set - The software parameter is not existing.";
                    m_Logger.Error(error);
                    throw new ParameterSoftServiceException(error);
                }

                try
                {
                    // Check if the parameters are correctly formatted.
                    Boolean correctlyFormatted = IsCorrectlyFormatted(parameterSoft);
                    /*
                    * Note that even if the parameter is not correctly formatted 
                    * then the current process doesn't stop and the communication
                    * with controller continue.
                    */
                    if (correctlyFormatted)
                    {
                        // IsCorrectlyFormatted never returns false: a bad field throws and ends in
                        // the last catch. The lock keeps Open, BeginTransaction, Update and Commit
                        // together with respect to other blocks on m_AccessLockDAO.
                        lock (m_AccessLockDAO)
                        {
                            // Begin a transaction.
                            m_ParameterSoftDAO.Context.Open();
                            try
                            {
                                m_ParameterSoftDAO.Context.BeginTransaction();

                            // Update software parameter in database.                        
                                m_ParameterSoftDAO.Update(ConvertParameterSoftBoToParameterSoftDO(parameterSoft));

                                // Commit and close the current transaction.
                                if (commitTransaction)
                                {
                                    // With commitTransaction false, the update stays uncommitted and
                                    // the context open until the caller commits and closes.
                                    m_ParameterSoftDAO.Context.CommitTransaction();
                                    m_ParameterSoftDAO.Context.Close();
                                }
                            }
                            catch
                            {
                                m_ParameterSoftDAO.Context.Close();
                                throw;
                            }
                        }
                    }
                }
                catch (Data.DAO.Exception.DatabaseContextException exception)
                {
                    String error = GetType().Name + " - Method Set - A database context exception occurs.";
                    m_Logger.Error(error);
                    throw new ParameterSoftServiceException(error, exception);
                }
                catch (NullReferenceException exception)
                {
                    // Of the methods here, only Set wraps NullReferenceException, and the original
                    // message is copied into the wrapper's text.
                    String error = GetType().Name + " - Method Set - A null reference exception occurs: " + exception.Message;
                    m_Logger.Error(error);
                    throw new ParameterSoftServiceException(error, exception);
                }
                catch (Data.DAO.Exception.ParameterSoftDAOException exception)
                {
                    String error = GetType().Name + " - Method Set - A software parameter DAO exception occurs.";
                    m_Logger.Error(error);
                    throw new ParameterSoftServiceException(error, exception);
                }
                catch (ParameterSoftServiceException exception)
                {
                    String error = GetType().Name + " - Method Set - A software parameter service exception occurs.";
                    m_Logger.Error(error);
                    // A failed format check comes out nested one level deeper, with the check's
                    // message on the inner exception.
                    throw new ParameterSoftServiceException(error, exception);
                }
            }
        }

        /// <summary>
        /// Sets all attributes of a software parameter in database.
        /// </summary>
        /// <param name="parameterSoft">The software parameter to update in database.</param>
        public void Set(ParameterSoftBo parameterSoft)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Set called.");
            }            

            // This overload always commits and closes before returning.
            Set(parameterSoft, true);            
        }

        #endregion

        #region Private members

        /// <summary>
        /// Indicates if the data access object is correctly instanciated.
        /// </summary>
        /// <returns>True if the data access object is correctly instanciated, false otherwise.</returns>
        private Boolean IsDataAccessObjectInstanciated()
        {
            // This never returns false. A null DAO throws ParameterSoftServiceException, and every
            // caller invokes this outside its try block, so that exception reaches callers
            // unwrapped.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsDataAccessObjectInstanciated called.");
            }

            // Check if the DAO is correctly instanciated.
            if (m_ParameterSoftDAO == null)
            {
                String error = GetType().Name + " - "
                    + "Method IsDataAccessObjectInstanciated - The data access object isn't correctly instanciated.";
                m_Logger.Error(error);
                throw new ParameterSoftServiceException("The data access object isn't correctly instanciated.");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted returns true.");
            }
            return true;
        }

        /// <summary>
        /// Check if the specified software parameter is already existing in the database.
        /// </summary>
        /// <param name="parameterSoft">The software parameter to check.</param>
        /// <returns>True if the software parameter exists, false otherwise.</returns>
        private Boolean IsAlreadyExisting(ParameterSoftBo parameterSoft)
        {
            // Existence is decided by id alone, and the other fields are not compared. For
            // example, a second record with the same BaseVersion and Login but a new id counts as
            // not existing.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsAlreadyExisting called.");
            }

            // Check if the parameter exists.
            if (parameterSoft == null)
            {
                // The public callers have already rejected null, so this check only matters for
                // new callers.
                String error = GetType().Name + " - Method IsAlreadyExisting - The parameter 'parameterSoft' is null.";
                m_Logger.Error(error);
                throw new System.ArgumentNullException("parameterSoft", "The parameter 'parameterSoft' is null");
            }

            // Select the software parameter in the database.
            IList<ParameterSoftDO> listOfParaSoftDO = m_ParameterSoftDAO.FindByIds(new List<Guid>() { parameterSoft.Id });

            // Check that at least one parameter is found.
            Boolean existing = (listOfParaSoftDO != null && listOfParaSoftDO.Count > 0);

            // A null list and an empty list both count as not existing.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted returns " + existing.ToString());
            }
            return existing;
        }

        /// <summary>
        /// Check if the specified software parameters are correctly formatted.
        /// </summary>
        /// <param name="parameterSoft">The software parameter to check.</param>
        /// <returns>True if correctly formatted, false otherwise.</returns>
        private Boolean IsCorrectlyFormatted(ParameterSoftBo parameterSoft)
        {
            // This returns true or throws at the first failed check, so only one problem is
            // reported per call. The checks run in the order Id, BaseVersion, CatalogVersion,
            // Login, Password.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted called.");
            }

            // Check if the parameter exists.
            if (parameterSoft == null)
            {
                String error = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'parameterSoft' is null.";
                m_Logger.Error(error);
                throw new System.ArgumentNullException("parameterSoft", "The parameter 'parameterSoft' is null");
            }

            // Check all parameters of the object.
            if (parameterSoft.Id == Guid.Empty)
            {
                // Add assigns a GUID before this check, so an empty id only reaches here through
                // Set.
                String error = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Id' is empty.";
                m_Logger.Error(error);
                throw new ParameterSoftServiceException(error);
            }
            if (parameterSoft.BaseVersion == null)
            {
                String error = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'BaseVersion' is null.";
                m_Logger.Error(error);
                throw new ParameterSoftServiceException(error);
            }
            // Lengths count UTF-16 characters, and empty strings pass. A 20-character BaseVersion
            // passes and a 21-character one fails. CatalogVersion uses the same limit of 20.
            if (parameterSoft.BaseVersion.Length > BASE_VERSION_MAX_LENGTH)
            {
                String error = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'BaseVersion' is too long.";
                m_Logger.Error(error);
                throw new ParameterSoftServiceException(error);
            }
            if (parameterSoft.CatalogVersion == null)
            {
                String error = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'CatalogVersion' is null.";
                m_Logger.Error(error);
                throw new ParameterSoftServiceException(error);
            }
            if (parameterSoft.CatalogVersion.Length > CATALOG_VERSION_MAX_LENGTH)
            {
                String error = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'CatalogVersion' is too long.";
                m_Logger.Error(error);
                throw new ParameterSoftServiceException(error);
            }
            if (parameterSoft.Login == null)
            {
                String error = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Login' is null.";
                m_Logger.Error(error);
                throw new ParameterSoftServiceException(error);
            }
            // Login and Password allow up to 50 characters each, so 50 passes and 51 fails. Null
            // is rejected but an empty value is accepted.
            if (parameterSoft.Login.Length > LOGIN_MAX_LENGTH)
            {
                String error = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Login' is too long.";
                m_Logger.Error(error);
                throw new ParameterSoftServiceException(error);
            }
            if (parameterSoft.Password == null)
            {
                String error = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Password' is null.";
                m_Logger.Error(error);
                throw new ParameterSoftServiceException(error);
            }
            if (parameterSoft.Password.Length > PASSWORD_MAX_LENGTH)
            {
                String error = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Password' is too long.";
                m_Logger.Error(error);
                throw new ParameterSoftServiceException(error);
            }            

            return true;
        }

        #region Convert methods

        /// <summary>
        /// Converts business object of software parameter to database object of software controller.
        /// </summary>
        /// <param name="parameterSoft">The software parameter business object containing data.</param>
        /// <returns>Returns the database object of software parameter or null if a problem occurs.</returns>
        private ParameterSoftDO ConvertParameterSoftBoToParameterSoftDO(ParameterSoftBo parameterSoft)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - ConvertParameterSoftBoToParameterSoftDO called.");
            }

            // Check if the parameter exists.
            if (parameterSoft == null)
            {
                // All callers pass a non-null object, so this only guards new callers.
                String error = GetType().Name + " - Method ConvertParameterSoftBoToParameterSoftDO - The parameter 'parameterSoft' is null.";
                m_Logger.Error(error);
                throw new System.ArgumentNullException("parameterSoft", "The parameter 'parameterSoft' is null");
            }

            // Trace
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Convert ParameterSoftBo to ParameterSoftDO.");
                // The password is masked, but Id, both versions and Login are written to the log
                // in clear text at Info level.
                m_Logger.Info("ParameterSoftBo [ " +
                              "{Id : " + parameterSoft.Id.ToString() + "} , " +
                              "{BaseVersion : " + parameterSoft.BaseVersion + "} , " +
                              "{CatalogVersion : " + parameterSoft.CatalogVersion + "} , " +
                              "{Login : " + parameterSoft.Login + "} , " +
                              "{Password : ****}  ].");
            }

            // Convert
            ParameterSoftDO parameterSoftDO = new ParameterSoftDO(parameterSoft.Id,
                                                                  parameterSoft.BaseVersion,
                                                                  parameterSoft.CatalogVersion,
                                                                  parameterSoft.Login,
                                                                  parameterSoft.Password);

            // Values are copied field by field, with no trimming or length check here. The
            // returned object is never null.
            return parameterSoftDO;
        }

        /// <summary>
        /// Converts database object of software parameter to business object of software parameter.
        /// </summary>
        /// <param name="parameterSoftDO">The software parameter database object containing data.</param>
        /// <returns>Returns the business object of software parameter or null if an exception is raised.</returns>
        private ParameterSoftBo ConvertParameterSoftDOToParameterSoftBo(ParameterSoftDO parameterSoftDO)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Method ConvertParameterSoftDOToParameterSoftBo called.");
            }

            // Check if the parameter exists.
            if (parameterSoftDO == null)
            {
                String error = GetType().Name + " - Method ConvertParameterSoftDOToParameterSoftBo - The parameter 'parameterSoftDO' is null.";
                m_Logger.Error(error);
                // A null element in the list returned by FindAll stops the whole conversion with
                // this exception.
                throw new System.ArgumentNullException("parameterSoftDO", "The parameter 'parameterSoftDO' is null");
            }

            // Trace
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Convert ParameterSoftDO to ParameterSoftBo.");
                // The password is masked here too, while Login is logged in clear text at Info
                // level.
                m_Logger.Info("ParameterSoftDO [ " +
                              "{Id : " + parameterSoftDO.Id.ToString() + "} , " +
                              "{BaseVersion : " + parameterSoftDO.BaseVersion + "} , " +
                              "{CatalogVersion : " + parameterSoftDO.CatalogVersion + "} , " +
                              "{Login : " + parameterSoftDO.Login + "} , " +
                              "{Password : ****}  ].");
            }

            // Convert
            ParameterSoftBo parameterSoft = new ParameterSoftBo(parameterSoftDO.Id,
                                                                parameterSoftDO.BaseVersion, 
                                                                parameterSoftDO.CatalogVersion, 
                                                                parameterSoftDO.Login, 
                                                                parameterSoftDO.Password);

            // Values read from the database are not checked against the length limits, so a stored
            // value longer than the limit comes back as is.
            return parameterSoft;
        }

        #endregion

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Implements the Dispose Pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the objects glow used.
        /// </summary>
        /// <param name="disposing">Indicates it is disposing..</param>
        private void Dispose(Boolean disposing)
        {
            // This only records disposal. The DAO passed to the constructor is not disposed here,
            // and repeated calls change nothing.
            if (!m_Disposed)
            {
            }
            m_Disposed = true;
        }

        #endregion

    }
}
