/*
 * Validates, converts and stores monitoring operator records through an injected DAO, and reads
 * them back as business objects. Each public operation logs its entry and checks its arguments. It
 * then confirms the DAO is present, takes the shared m_AccessLockDAO lock, opens the DAO context,
 * begins a transaction and runs one DAO call. When asked, it then commits and closes. Writes first
 * ask IsAlreadyExisting whether the Id is stored, and Add and Set also pass the record through
 * IsCorrectlyFormatted. Records cross between tiers through the two Convert methods, which copy
 * field by field and cast Civility between an enum and a byte, and each one-argument overload
 * forwards to its two-argument form with commitTransaction set to true.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    /// <summary>
    /// Implementation of IMonitoringOperatorService interface.
    /// </summary>
    public class MonitoringOperatorService : DataServiceBase, IMonitoringOperatorService
    {
        #region Fields
        /// <summary>
        /// 'Company' maximum length.
        /// </summary>
        private const int COMPANY_MAX_LENGTH = 100;
        /// <summary>
        /// 'LastName' maximum length.
        /// </summary>
        private const int LAST_NAME_MAX_LENGTH = 100;
        /// <summary>
        /// 'FirstName' maximum length.
        /// </summary>
        private const int FIRST_NAME_MAX_LENGTH = 100;
        /// <summary>
        /// 'Phone' maximum length.
        /// </summary>
        private const int PHONE_MAX_LENGTH = 50;
        /// <summary>
        /// 'Email' maximum length.
        /// </summary>
        private const int EMAIL_MAX_LENGTH = 100;
        /// <summary>
        /// 'Address' maximum length.
        /// </summary>
        private const int ADDRESS_MAX_LENGTH = 200;
        /// <summary>
        /// 'ATSENumber' maximum length.
        /// </summary>
        private const int ATSE_NUMBER_MAX_LENGTH = 10;
        /// <summary>
        /// 'AddressComplement'maximum length.
        /// </summary>
        private const int ADDRESS_COMPLEMENT_MAX_LENGTH = 200;
        /// <summary>
        /// 'City' maximum length.
        /// </summary>
        private const int CITY_MAX_LENGTH = 100;
        /// <summary>
        /// Country' maximum length.
        /// </summary>
        private const int COUNTRY_MAX_LENGTH = 100;
        /// <summary>
        /// 'Fax' maximum length.
        /// </summary>
        private const int FAX_MAX_LENGTH = 50;
        /// <summary>
        /// 'MobilePhone' maximum lenght.
        /// </summary>
        private const int MOBILE_PHONE_MAX_LENGTH = 50;
        /// <summary>
        /// 'PostalCode' maximum length.
        /// </summary>
        private const int POSTAL_CODE_MAX_LENGTH = 10;
        /// <summary>
        /// 'ContactNumber' maximum length.
        /// </summary>
        private const int CONTACTNUMBER_MAX_LENGTH = 10;

        /// <summary>
        /// DAO Service for MonitoringOperator.
        /// </summary>
        private IMonitoringOperatorDAO m_MonitoringOperatorDAO;
        /// <summary>
        /// Indicates if this object is disposed.
        /// </summary>
        private bool m_Disposed = false;
        #endregion Fields

        #region Operations
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="monitoringOperatorDAO">Data Access Object of MonitoringOperator.</param>
        public MonitoringOperatorService(IMonitoringOperatorDAO monitoringOperatorDAO)
        {
            // Check parameters
            if (monitoringOperatorDAO == null)
            {
                // A null DAO is rejected before any field is assigned, so a constructed instance
                // starts with a DAO. The error is logged first and then raised as
                // ArgumentNullException.
                string error = this.GetType().Name + " - Method MonitoringOperatorService - The parameter 'monitoringOperatorDAO' is null.";
                DataServiceBase.m_Logger.Error(error);
                throw new ArgumentNullException("monitoringOperatorDAO", "The parameter 'dataAccessObject' is null");
            }
            // Every operation reaches the database through this DAO and its Context property. The
            // context is opened and closed inside each call rather than being held open for the
            // object's lifetime.
            this.m_MonitoringOperatorDAO = monitoringOperatorDAO;
        }

        /// <summary>
        /// Insert a monitoring operator in persistence tier.
        /// </summary>
        /// <param name="monitoringOperator">[IN/OUT] The monitoring operator to insert.</param>
        /// <param name="commitTransaction">[IN] Indicates if the transaction must be commited.</param>
        public void Add(MonitoringOperatorBo monitoringOperator, bool commitTransaction)
        {
            // Info logging is guarded by IsInfoEnabled, so the message string is built only when
            // Info output is switched on. The same guard appears at the start of every method
            // below.
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - Add called.");
            }

            // Check parameters
            if (monitoringOperator == null)
            {
                // A null operator is refused before any DAO access, so neither the existence query
                // nor the context is touched.
                string error = this.GetType().Name + " - Method Add - The parameter 'monitoringOperator' is null.";
                DataServiceBase.m_Logger.Error(error);
                throw new ArgumentNullException("monitoringOperator", "The parameter 'monitoringOperator' is null");
            }

            // IsDataAccessObjectInstanciated either returns true or throws, so this body runs
            // whenever the DAO field is set. No else branch is needed.
            if (this.IsDataAccessObjectInstanciated() == true)
            {
                // Check if monitoring operator already exists
                if (this.IsAlreadyExisting(monitoringOperator) == true)
                {
                    // Add refuses an Id that the DAO already finds. This check runs before the try
                    // below, so this exception, and any exception from the existence query itself,
                    // reach the caller without the rewrapping done by the catch blocks.
                    string error = this.GetType().Name + " - Method Add - The monitoring operator is already existing.";
                    DataServiceBase.m_Logger.Error(error);
                    throw new MonitoringOperatorServiceException("The monitoring operator is already existing");
                }

                // Validation, the lock, the insert and the commit all sit inside this try. A
                // too-long field raised by IsCorrectlyFormatted as
                // MonitoringOperatorServiceException therefore reaches the third catch and is
                // rethrown wrapped in a new exception of the same type.
                try
                {
                    // Check if monitoring operator is correct
                    if (this.IsCorrectlyFormatted(monitoringOperator) == true)
                    {
                        // The lock object is static on the base class, so calls that go through
                        // m_AccessLockDAO cannot open, begin or commit the context at the same
                        // time. The lock is released when this block exits, including the case
                        // where the context is left open because commitTransaction is false.
                        lock (DataServiceBase.m_AccessLockDAO)
                        {
                            // The context is opened on every call. If Open itself throws, the
                            // inner try has not been entered yet, so Close is not called for that
                            // failure.
                            this.m_MonitoringOperatorDAO.Context.Open();
                            try
                            {
                                // The Insert below runs inside the transaction begun here, and
                                // that transaction is committed only on the commitTransaction
                                // branch.
                                this.m_MonitoringOperatorDAO.Context.BeginTransaction();

                                // Insert
                                this.m_MonitoringOperatorDAO.Insert(this.ConvertMonitoringOperatorBoToMonitoringOperatorDO(monitoringOperator));

                                // When commitTransaction is false and the write succeeds, the context
                                // stays open with the transaction begun, and nothing is committed or
                                // closed here. The caller then owns the commit and the close. Set,
                                // Remove, FindAll and FindByIds follow the same rule.
                                if (commitTransaction == true)
                                {
                                    // Commit comes before Close. If CommitTransaction throws, the
                                    // catch below still closes the context, and the outer handlers
                                    // rewrap the exception when it is one of the caught types.
                                    this.m_MonitoringOperatorDAO.Context.CommitTransaction();
                                    this.m_MonitoringOperatorDAO.Context.Close();
                                }
                            }
                            catch
                            {
                                // Any exception thrown after Open, whatever its type, closes the
                                // context and is then rethrown unchanged. The outer catch blocks
                                // then decide whether to rewrap it; other types, such as
                                // ArgumentNullException, pass through as they are.
                                this.m_MonitoringOperatorDAO.Context.Close();
                                throw;
                            }
                        }
                    }
                }
                catch (DatabaseContextException e)
                {
                    // Context failures from Open, BeginTransaction, CommitTransaction or Close
                    // reach the caller as MonitoringOperatorServiceException, with the original
                    // exception kept as the inner exception.
                    string error = this.GetType().Name + " - Method Add - A database context exception occurs.";
                    DataServiceBase.m_Logger.Error(error);
                    throw new MonitoringOperatorServiceException(error, e);
                }
                catch (MonitoringOperatorDAOException e)
                {
                    // DAO errors raised by Insert are wrapped the same way, keeping the original
                    // exception as the inner exception.
                    string error = this.GetType().Name + " - Method Add - A monitoringOperator DAO exception occurs.";
                    DataServiceBase.m_Logger.Error(error);
                    throw new MonitoringOperatorServiceException(error, e);
                }
                catch (MonitoringOperatorServiceException e)
                {
                    // This handler catches the field-length errors thrown by IsCorrectlyFormatted
                    // and wraps them again. The outer message is the generic Add text, and the
                    // name of the offending field appears only in the inner exception.
                    string error = this.GetType().Name + " - Method Add - A monitoringOperator service exception occurs.";
                    DataServiceBase.m_Logger.Error(error);
                    throw new MonitoringOperatorServiceException(error, e);
                }
            }
        }

        /// <summary>
        /// Insert a monitoring operator in persistence tier.
        /// </summary>
        /// <param name="monitoringOperator">[IN/OUT] The monitoring operator to insert.</param>
        public void Add(MonitoringOperatorBo monitoringOperator)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - Add called.");
            }

            // With true passed, a successful insert is committed and the context closed before
            // returning, so the caller has no transaction left to finish.
            this.Add(monitoringOperator, true);
        }

        /// <summary>
        /// Update a monitoring operator in persistence tier.
        /// </summary>
        /// <param name="monitoringOperator">[IN/OUT] The monitoring operator to update.</param>
        /// <param name="commitTransaction">[IN] Indicates if the transaction must be commited.</param>
        public void Set(MonitoringOperatorBo monitoringOperator, bool commitTransaction)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - Set called.");
            }

            // Check parameters
            if (monitoringOperator == null)
            {
                // As in Add, a null operator is refused before the existence query or any context
                // use.
                string error = this.GetType().Name + " - Method Set - The parameter 'monitoringOperator' is null.";
                DataServiceBase.m_Logger.Error(error);
                throw new ArgumentNullException("monitoringOperator", "The parameter 'monitoringOperator' is null");
            }

            // Same DAO presence check as Add; it returns true or throws.
            if (this.IsDataAccessObjectInstanciated() == true)
            {
                // Check if monitoring operator already exists
                if (this.IsAlreadyExisting(monitoringOperator) == false)
                {
                    // Set is the mirror of Add: it requires that the Id is already found by the
                    // DAO, so it only updates and never creates a record. Like Add's check, this
                    // runs outside the try, so this exception is not rewrapped.
                    string error = this.GetType().Name + " - Method Set - The monitoring operator is not existing.";
                    DataServiceBase.m_Logger.Error(error);
                    throw new MonitoringOperatorServiceException(error);
                }

                // Set catches only context and DAO exceptions. Unlike Add, a too-long field
                // reported by IsCorrectlyFormatted leaves this method as the original
                // MonitoringOperatorServiceException, with its field-specific message.
                try
                {
                    // Check if monitoring operator is correct
                    if (this.IsCorrectlyFormatted(monitoringOperator) == true)
                    {
                        // Same static lock as Add, so an update cannot interleave with another
                        // call's context use through this lock.
                        lock (DataServiceBase.m_AccessLockDAO)
                        {
                            // Opened per call; if Open throws, the inner catch is not reached and
                            // no Close is attempted.
                            this.m_MonitoringOperatorDAO.Context.Open();
                            try
                            {
                                this.m_MonitoringOperatorDAO.Context.BeginTransaction();

                                // Update
                                this.m_MonitoringOperatorDAO.Update(this.ConvertMonitoringOperatorBoToMonitoringOperatorDO(monitoringOperator));

                                // As in Add, passing false leaves the open context and the pending
                                // transaction to the caller after the lock is released.
                                if (commitTransaction == true)
                                {
                                    this.m_MonitoringOperatorDAO.Context.CommitTransaction();
                                    this.m_MonitoringOperatorDAO.Context.Close();
                                }
                            }
                            catch
                            {
                                // Closes the context on any failure after Open, then rethrows so
                                // the outer handlers can rewrap context and DAO errors.
                                this.m_MonitoringOperatorDAO.Context.Close();
                                throw;
                            }
                        }
                    }
                }
                catch (DatabaseContextException e)
                {
                    // Context errors from Open, BeginTransaction, CommitTransaction or Close are
                    // wrapped with a Set-specific message.
                    string error = this.GetType().Name + " - Method Set - A database context exception occurs.";
                    DataServiceBase.m_Logger.Error(error);
                    throw new MonitoringOperatorServiceException(error, e);
                }
                catch (MonitoringOperatorDAOException e)
                {
                    // DAO errors raised by Update are wrapped with a Set-specific message, keeping
                    // the original as the inner exception.
                    string error = this.GetType().Name + " - Method Set - A monitoringOperator DAO exception occurs.";
                    DataServiceBase.m_Logger.Error(error);
                    throw new MonitoringOperatorServiceException(error, e);
                }
            }
        }

        /// <summary>
        /// Update a monitoring operator in persistence tier.
        /// </summary>
        /// <param name="monitoringOperator">[IN/OUT] The monitoring operator to update.</param>
        public void Set(MonitoringOperatorBo monitoringOperator)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - Set called.");
            }

            // With true passed, a successful update is committed and the context closed before
            // returning.
            this.Set(monitoringOperator, true);
        }

        /// <summary>
        /// Find all monitoring operators in persistence tier.
        /// </summary>
        /// <param name="commitTransaction">[IN] Indicates if the transaction must be commited.</param>
        /// <returns>List of monitoring operators present in persistence tier.</returns>
        public IList<MonitoringOperatorBo> FindAll(bool commitTransaction)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - FindAll called.");
            }

            // The result stays null unless the DAO returns a list. An empty DAO list yields an
            // empty, non-null list, so callers must handle both null and empty.
            List<MonitoringOperatorBo> monitoringOperatorsBo = null;

            // Returns true or throws, so the query runs whenever the DAO is set.
            if (this.IsDataAccessObjectInstanciated() == true)
            {
                try
                {
                    // Find
                    lock (DataServiceBase.m_AccessLockDAO)
                    {
                        // Reads follow the same open-per-call pattern as writes, under the same
                        // static lock.
                        this.m_MonitoringOperatorDAO.Context.Open();
                        try
                        {
                            // Reads also run inside a transaction. FindAll(false) therefore
                            // returns with an open context and a pending transaction that the
                            // caller must commit and close.
                            this.m_MonitoringOperatorDAO.Context.BeginTransaction();
                            IList<MonitoringOperatorDO> monitoringOperatorsDO = this.m_MonitoringOperatorDAO.FindAll();

                            // A null DAO result is passed through as null rather than turned into
                            // an empty list.
                            if (monitoringOperatorsDO != null)
                            {
                                monitoringOperatorsBo = new List<MonitoringOperatorBo>();
                                // Each data object is converted in the order the DAO returned it.
                                // ToList copies the IList so that ForEach can be used. A null
                                // element makes the converter throw ArgumentNullException; the
                                // inner catch closes the context for it, but the outer handlers do
                                // not rewrap it.
                                monitoringOperatorsDO.ToList().ForEach(d => monitoringOperatorsBo.Add(this.ConvertMonitoringOperatorDOToMonitoringOperatorBo(d)));
                            }

                            // Only the true branch commits and closes; with false the lock is
                            // still released when the block ends.
                            if (commitTransaction == true)
                            {
                                this.m_MonitoringOperatorDAO.Context.CommitTransaction();
                                this.m_MonitoringOperatorDAO.Context.Close();
                            }
                        }
                        catch
                        {
                            // Closes the context on any failure after Open, including a conversion
                            // failure, before rethrowing.
                            this.m_MonitoringOperatorDAO.Context.Close();
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException e)
                {
                    // Open, BeginTransaction and FindAll failures of these two types are
                    // rewrapped. If one of them throws after Open, the commit is skipped and the
                    // context is closed.
                    string error = this.GetType().Name + " - Method FindAll - A database context exception occurs.";
                    DataServiceBase.m_Logger.Error(error);
                    throw new MonitoringOperatorServiceException(error, e);
                }
                catch (MonitoringOperatorDAOException e)
                {
                    // DAO errors from FindAll are wrapped with a FindAll-specific message, keeping
                    // the original as the inner exception.
                    string error = this.GetType().Name + " - Method FindAll - A monitoringOperator DAO exception occurs.";
                    DataServiceBase.m_Logger.Error(error);
                    throw new MonitoringOperatorServiceException(error, e);
                }
            }

            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                // A null result and an empty list are both logged as 0, so this log line alone
                // cannot tell them apart. The count is formatted with the invariant culture.
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - FindAll returns "
                    + ((monitoringOperatorsBo == null) ? "0" : monitoringOperatorsBo.Count.ToString(CultureInfo.InvariantCulture))
                    + " MonitoringOperatorBo.");
            }
            // May be null; see the note at the declaration of monitoringOperatorsBo.
            return monitoringOperatorsBo;
        }

        /// <summary>
        /// Find all monitoring operators in persistence tier.
        /// </summary>
        /// <returns>List of monitoring operators present in persistence tier.</returns>
        public IList<MonitoringOperatorBo> FindAll()
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - FindAll called.");
            }

            // Commits and closes after a successful read, so nothing is left open for the caller.
            return this.FindAll(true);
        }

        /// <summary>
        /// Delete a monitoring operator in persistence tier.
        /// </summary>
        /// <param name="monitoringOperator">[IN/OUT] The monitoring operator to delete.</param>
        /// <param name="commitTransaction">[IN] Indicates if the transaction must be commited.</param>
        public void Remove(MonitoringOperatorBo monitoringOperator, bool commitTransaction)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - Remove called.");
            }

            //Check parameter
            if (monitoringOperator == null)
            {
                // A null operator is refused before any DAO access.
                string error = this.GetType().Name + " - Method Remove- The parameter 'monitoringOperator' is null.";
                DataServiceBase.m_Logger.Error(error);
                throw new ArgumentNullException("monitoringOperator", "The parameter 'monitoringOperator' is null");
            }

            // Returns true or throws, so the body runs whenever the DAO is set.
            if (this.IsDataAccessObjectInstanciated() == true)
            {
                // When IsAlreadyExisting finds no record with this Id, Remove returns quietly: no
                // context is opened, no transaction begins and no exception is raised, so removing
                // an absent operator does nothing.
                if (this.IsAlreadyExisting(monitoringOperator) == true)
                {
                    // Remove skips IsCorrectlyFormatted. The whole record, not just its Id, is
                    // converted and handed to Delete.
                    try
                    {
                        lock (DataServiceBase.m_AccessLockDAO)
                        {
                            // Same open-per-call pattern under the static lock as the other
                            // operations.
                            this.m_MonitoringOperatorDAO.Context.Open();
                            try
                            {
                                this.m_MonitoringOperatorDAO.Context.BeginTransaction();
                                this.m_MonitoringOperatorDAO.Delete(this.ConvertMonitoringOperatorBoToMonitoringOperatorDO(monitoringOperator));

                                // As in Add, false leaves the delete uncommitted, with the context
                                // open for the caller to finish.
                                if (commitTransaction == true)
                                {
                                    this.m_MonitoringOperatorDAO.Context.CommitTransaction();
                                    this.m_MonitoringOperatorDAO.Context.Close();
                                }
                            }
                            catch
                            {
                                // Closes the context on any failure after Open, then rethrows for
                                // the outer handlers.
                                this.m_MonitoringOperatorDAO.Context.Close();
                                throw;
                            }
                        }
                    }
                    catch (DatabaseContextException e)
                    {
                        // Context errors are wrapped with a Remove-specific message, keeping the
                        // original as the inner exception.
                        string error = this.GetType().Name + " - Method Remove - A database context exception occurs.";
                        DataServiceBase.m_Logger.Error(error);
                        throw new MonitoringOperatorServiceException(error, e);
                    }
                    catch (MonitoringOperatorDAOException e)
                    {
                        // DAO errors raised by Delete are wrapped with a Remove-specific message.
                        string error = this.GetType().Name + " - Method Remove - A monitoringOperator DAO exception occurs.";
                        DataServiceBase.m_Logger.Error(error);
                        throw new MonitoringOperatorServiceException(error, e);
                    }
                    catch (MonitoringOperatorServiceException e)
                    {
                        // Service exceptions raised inside the try are wrapped again with a
                        // Remove-specific message, with the original kept as the inner exception.
                        string error = this.GetType().Name + " - Method Remove - A monitoringOperator service exception occurs.";
                        DataServiceBase.m_Logger.Error(error);
                        throw new MonitoringOperatorServiceException(error, e);
                    }
                }
            }
        }

        /// <summary>
        /// Delete a monitoring operator in persistence tier.
        /// </summary>
        /// <param name="monitoringOperator">[IN/OUT] The monitoring operator to delete.</param>
        public void Remove(MonitoringOperatorBo monitoringOperator)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - Remove called.");
            }

            // With true passed, a successful delete is committed and the context closed before
            // returning.
            this.Remove(monitoringOperator, true);
        }

        /// <summary>
        /// Find some monitoring operators in persistence tier from their ids.
        /// </summary>
        /// <param name="ids">[IN] The ids to find monitoring operators.</param>
        /// <param name="commitTransaction">[IN] Indicates if the transaction must be commited.</param>
        /// <returns>List of monitoring operators which have their ids present in parameter 'ids'</returns>
        public IList<MonitoringOperatorBo> FindByIds(IList<Guid> ids, bool commitTransaction)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - FindByIds called.");
            }

            // Check parameter
            if (ids == null)
            {
                string error = this.GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
                DataServiceBase.m_Logger.Error(error);
                // A null list is refused before any DAO access.
                throw new ArgumentNullException("ids", "The parameter 'ids' is null");
            }
            // An empty list is refused too, so the DAO query always receives at least one Id.
            // Duplicate Ids are not removed here; for example, a list holding one Id twice is
            // passed to the DAO as it is.
            if (ids.Count <= 0)
            {
                string error = this.GetType().Name + " - Method FindByIds - The parameter 'ids' is empty.";
                DataServiceBase.m_Logger.Error(error);
                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }

            // Stays null unless the DAO returns a list, just as in FindAll.
            List<MonitoringOperatorBo> monitoringOperatorsBo = null;

            if (this.IsDataAccessObjectInstanciated() == true)
            {
                try
                {
                    // Find
                    lock (DataServiceBase.m_AccessLockDAO)
                    {
                        this.m_MonitoringOperatorDAO.Context.Open();
                        try
                        {
                            // Like FindAll, this read runs in a transaction that FindByIds(ids,
                            // false) leaves pending for the caller.
                            this.m_MonitoringOperatorDAO.Context.BeginTransaction();
                            // The caller's list is handed to the DAO unchanged.
                            IList<MonitoringOperatorDO> monitoringOperatorsDO = this.m_MonitoringOperatorDAO.FindByIds(ids);

                            // A null DAO result is returned as null; an empty one becomes an empty
                            // list.
                            if (monitoringOperatorsDO != null)
                            {
                                monitoringOperatorsBo = new List<MonitoringOperatorBo>();
                                // Converted in DAO order; a null element throws
                                // ArgumentNullException from the converter, and that exception is
                                // not rewrapped.
                                monitoringOperatorsDO.ToList().ForEach(d => monitoringOperatorsBo.Add(this.ConvertMonitoringOperatorDOToMonitoringOperatorBo(d)));
                            }

                            if (commitTransaction == true)
                            {
                                this.m_MonitoringOperatorDAO.Context.CommitTransaction();
                                this.m_MonitoringOperatorDAO.Context.Close();
                            }
                        }
                        catch
                        {
                            // Closes the context on any failure after Open, then rethrows for the
                            // outer handlers.
                            this.m_MonitoringOperatorDAO.Context.Close();
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException e)
                {
                    // Context errors are wrapped with a FindByIds-specific message.
                    string error = this.GetType().Name + " - Method FindByIds - A database context exception occurs.";
                    DataServiceBase.m_Logger.Error(error);
                    throw new MonitoringOperatorServiceException(error, e);
                }
                catch (MonitoringOperatorDAOException e)
                {
                    string error = this.GetType().Name + " - Method FindByIds - A monitoringOperator DAO exception occurs.";
                    DataServiceBase.m_Logger.Error(error);
                    throw new MonitoringOperatorServiceException(error, e);
                }
            }

            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                // As in FindAll, a null result and an empty list both log a count of 0.
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - FindByids returns "
                    + ((monitoringOperatorsBo == null) ? "0" : monitoringOperatorsBo.Count.ToString(CultureInfo.InvariantCulture))
                    + " MonitoringOperatorBo.");
            }
            return monitoringOperatorsBo;
        }

        /// <summary>
        /// Find some monitoring operators in persistence tier from their ids.
        /// </summary>
        /// <param name="ids">[IN] The ids to find monitoring operators.</param>
        /// <returns>List of monitoring operators which have their ids present in parameter 'ids'</returns>
        public IList<MonitoringOperatorBo> FindByIds(IList<Guid> ids)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - FindByIds called.");
            }

            // Commits and closes after a successful read.
            return this.FindByIds(ids, true);
        }
        #endregion Operations

        #region Internal Operations
        /// <summary>
        /// Indicates if the data access object is instanciated.
        /// </summary>
        /// <returns>True if the data access object is instanciated, else false.</returns>
        /// <exception cref="MonitoringOperatorServiceException">If the data access object is null.</exception>
        private bool IsDataAccessObjectInstanciated()
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - IsDataAccessObjectInstanciated called.");
            }

            // This method never returns false: a null DAO throws, and anything else returns true.
            // This is why callers test only the true case.
            if (this.m_MonitoringOperatorDAO == null)
            {
                string error = this.GetType().Name + " - Method IsDataAccessObjectInstanciated - The data access object isn't correctly instanciated.";
                DataServiceBase.m_Logger.Error(error);
                // Raised as a service exception rather than an argument exception, because the
                // fault lies in the object's state rather than in a caller's argument.
                throw new MonitoringOperatorServiceException("The data access object isn't correctly instanciated.");
            }

            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted returns true.");
            }

            return true;
        }

        /// <summary>
        /// Indicates if the monitoring operator already exists in persistence tier.
        /// </summary>
        /// <param name="monitoringOperator">[IN] The monitoring operator to check.</param>
        /// <returns>True if the monitoring operator exists, else false.</returns>
        private bool IsAlreadyExisting(MonitoringOperatorBo monitoringOperator)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - IsAlreadyExisting called.");
            }

            // Guards direct calls; every public caller has already checked for null.
            if (monitoringOperator == null)
            {
                string error = this.GetType().Name + " - Method IsAlreadyExisting - The parameter 'monitoringOperator' is null.";
                DataServiceBase.m_Logger.Error(error);
                throw new ArgumentNullException("monitoringOperator", "The parameter 'monitoringOperator' is null");
            }

            // Existence is decided only by a DAO FindByIds query with a one-element list holding
            // the operator's Id; no other field is compared. This query runs outside
            // m_AccessLockDAO and without the Open and BeginTransaction calls used by the public
            // operations.
            IList<MonitoringOperatorDO> monitoringOperatorsDO = this.m_MonitoringOperatorDAO.FindByIds(new List<Guid> { monitoringOperator.Id });
            // A null or empty result means not found. Any non-empty list means found; for example,
            // one row returned for the Id gives true.
            bool result = (monitoringOperatorsDO == null) ? false : ((monitoringOperatorsDO.Count == 0) ? false : true);

            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted returns " + result.ToString());
            }

            return result;
        }

        /// <summary>
        /// Check the monitoring operator generates an exception if he is incorrect.
        /// </summary>
        /// <param name="monitoringOperator">[IN] The monitoring operator to check.</param>
        /// <returns>Always true (else throw an exception if incorrect).</returns>
        /// <exception cref="ArgumentNullException">If the parameter 'monitoringOperator' is null.</exception>
        /// <exception cref="MonitoringOperatorServiceException">If the monitoring operator is incorrect</exception>
        private bool IsCorrectlyFormatted(MonitoringOperatorBo monitoringOperator)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted called.");
            }

            // Check parameter
            if (monitoringOperator == null)
            {
                // Guards direct calls; Add and Set have already checked for null.
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'monitoringOperator' is null.";
                DataServiceBase.m_Logger.Error(error);
                throw new ArgumentNullException("monitoringOperator", "The parameter 'monitoringOperator' is null");
            }

            // Every text field is checked the same way: null or empty passes, and a length equal
            // to the limit passes. For example, a 100-character Company is accepted and a
            // 101-character one throws. Checks run in the order written and stop at the first
            // violation, so only one too-long field is reported per call.
            if (!String.IsNullOrEmpty(monitoringOperator.Company)
                    && monitoringOperator.Company.Length > COMPANY_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Company' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            if (!String.IsNullOrEmpty(monitoringOperator.LastName)
                    && monitoringOperator.LastName.Length > LAST_NAME_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'LastName' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            if (!String.IsNullOrEmpty(monitoringOperator.FirstName)
                    && monitoringOperator.FirstName.Length > FIRST_NAME_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'FirstName' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            // Phone, Fax and MobilePhone share the 50-character limit.
            if (!String.IsNullOrEmpty(monitoringOperator.Phone)
                    && monitoringOperator.Phone.Length > PHONE_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Phone' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            if (!String.IsNullOrEmpty(monitoringOperator.Email)
                    && monitoringOperator.Email.Length > EMAIL_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Email' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            // Address and AddressComplement allow up to 200 characters, the widest limits in this
            // method.
            if (!String.IsNullOrEmpty(monitoringOperator.Address)
                    && monitoringOperator.Address.Length > ADDRESS_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Address' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            // ATSENumber, PostalCode and ContactNumber have the tightest limit, 10 characters. A
            // 10-character value passes, and an 11-character one throws.
            if (!String.IsNullOrEmpty(monitoringOperator.ATSENumber)
                    && monitoringOperator.ATSENumber.Length > ATSE_NUMBER_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'ATSENumber' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            if (!String.IsNullOrEmpty(monitoringOperator.AddressComplement)
                    && monitoringOperator.AddressComplement.Length > ADDRESS_COMPLEMENT_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'AddressComplement' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            if (!String.IsNullOrEmpty(monitoringOperator.City)
                    && monitoringOperator.City.Length > CITY_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'City' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            if (!String.IsNullOrEmpty(monitoringOperator.Country)
                    && monitoringOperator.Country.Length > COUNTRY_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Country' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            if (!String.IsNullOrEmpty(monitoringOperator.Fax)
                    && monitoringOperator.Fax.Length > FAX_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Fax' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            if (!String.IsNullOrEmpty(monitoringOperator.MobilePhone)
                    && monitoringOperator.MobilePhone.Length > MOBILE_PHONE_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'MobilePhone' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            if (!String.IsNullOrEmpty(monitoringOperator.PostalCode)
                    && monitoringOperator.PostalCode.Length > POSTAL_CODE_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'PostalCode' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            // ContactNumber is measured as a string length, so a 10-character value passes
            // regardless of its content.
            if (!String.IsNullOrEmpty(monitoringOperator.ContactNumber)
                    && monitoringOperator.ContactNumber.Length > CONTACTNUMBER_MAX_LENGTH)
            {
                string error = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'ContactNumber' is too long.";
                DataServiceBase.m_Logger.Error(error);
                throw new MonitoringOperatorServiceException(error);
            }

            // Reaching this line means every check passed, so this method never returns false. Id,
            // ImageContact, Civility and DateLastEdition are not checked.
            return true;
        }

        /// <summary>
        /// Convert an object of type MonitoringOperatorBo in an object of type MonitoringOperatorDO.
        /// </summary>
        /// <param name="monitoringOperator">[IN] The monitoring operator to convert of type MonitoringOperatorBo.</param>
        /// <returns>The monitoring operator converted in an object of type MonitoringOperatorDO.</returns>
        private MonitoringOperatorDO ConvertMonitoringOperatorBoToMonitoringOperatorDO(MonitoringOperatorBo monitoringOperator)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - ConvertMonitoringOperatorBoToMonitoringOperatorDO called.");
            }

            // Check parameter
            if (monitoringOperator == null)
            {
                // Guards direct calls; every caller passes a record it has already null-checked.
                string error = this.GetType().Name + " - Method ConvertMonitoringOperatorBoToMonitoringOperatorDO - The parameter 'monitoringOperator' is null.";
                DataServiceBase.m_Logger.Error(error);
                throw new ArgumentNullException("monitoringOperator", "The parameter 'monitoringOperator' is null");
            }

            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - Convert MonitoringOperatorBo to MonitoringOperatorDO.");
                // When Info is enabled, every field except ImageContact is written to the log.
                // Civility and DateLastEdition are rendered through their default string
                // conversion.
                DataServiceBase.m_Logger.Info("MonitoringOperatorBo [ "
                    + "{Id : " + monitoringOperator.Id.ToString()
                    + "} , {Company : " + monitoringOperator.Company
                    + "} , {LastName : " + monitoringOperator.LastName
                    + "} , {FirstName : " + monitoringOperator.FirstName
                    + "} , {Phone : " + monitoringOperator.Phone
                    + "} , {Email : " + monitoringOperator.Email
                    + "} , {Address : " + monitoringOperator.Address
                    + "} , {ATSENumber : " + monitoringOperator.ATSENumber
                    + "} , {Civility : " + monitoringOperator.Civility
                    + "} , {MobilePhone : " + monitoringOperator.MobilePhone
                    + "} , {Fax : " + monitoringOperator.Fax
                    + "} , {AddressComplement : " + monitoringOperator.AddressComplement
                    + "} , {PostalCode : " + monitoringOperator.PostalCode
                    + "} , {City : " + monitoringOperator.City
                    + "} , {Country : " + monitoringOperator.Country
                    + "} , {ContactNumber : " + monitoringOperator.ContactNumber
                    + "} , {DateLastEdition : " + monitoringOperator.DateLastEdition
                    + "}  ].");
            }

            // Arguments are passed by position, so their order must match the MonitoringOperatorDO
            // constructor's parameters exactly. Civility is narrowed to Byte, so the round trip
            // keeps a value only when it fits in a byte.
            return new MonitoringOperatorDO(monitoringOperator.Id,
                                                monitoringOperator.Company,
                                                monitoringOperator.LastName,
                                                monitoringOperator.FirstName,
                                                monitoringOperator.Phone,
                                                monitoringOperator.Email,
                                                monitoringOperator.Address,
                                                monitoringOperator.ImageContact,
                                                monitoringOperator.ATSENumber,
                                                (Byte) monitoringOperator.Civility,
                                                monitoringOperator.MobilePhone,
                                                monitoringOperator.Fax,
                                                monitoringOperator.AddressComplement,
                                                monitoringOperator.PostalCode,
                                                monitoringOperator.City,
                                                monitoringOperator.Country,
                                                monitoringOperator.ContactNumber,
                                                monitoringOperator.DateLastEdition);
        }

        /// <summary>
        /// Convert an object of type MonitoringOperatorDO in an object of type MonitoringOperatorBo.
        /// </summary>
        /// <param name="monitoringOperator">[IN] The monitoring operator to convert of type MonitoringOperatorDO.</param>
        /// <returns>The monitoring operator converted in an object of type MonitoringOperatorBo.</returns>
        private MonitoringOperatorBo ConvertMonitoringOperatorDOToMonitoringOperatorBo(MonitoringOperatorDO monitoringOperator)
        {
            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - ConvertMonitoringOperatorDOToMonitoringOperatorBo called.");
            }

            // Check parameter
            if (monitoringOperator == null)
            {
                // Guards against a null element in a DAO result list; the exception surfaces from
                // FindAll or FindByIds.
                string error = this.GetType().Name + " - Method ConvertMonitoringOperatorDOToMonitoringOperatorBo - The parameter 'monitoringOperator' is null.";
                DataServiceBase.m_Logger.Error(error);
                throw new ArgumentNullException("monitoringOperator", "The parameter 'monitoringOperator' is null");
            }

            if (DataServiceBase.m_Logger.IsInfoEnabled)
            {
                DataServiceBase.m_Logger.Info(this.GetType().Name + " - Convert MonitoringOperatorBo to MonitoringOperatorDO.");
                // When Info is enabled, every field except ImageContact is logged, using the data
                // object's values.
                DataServiceBase.m_Logger.Info("MonitoringOperatorDO [ "
                    + "{Id : " + monitoringOperator.Id.ToString()
                    + "} , {Company : " + monitoringOperator.Company
                    + "} , {LastName : " + monitoringOperator.LastName
                    + "} , {FirstName : " + monitoringOperator.FirstName
                    + "} , {Phone : " + monitoringOperator.Phone
                    + "} , {Email : " + monitoringOperator.Email
                    + "} , {Address : " + monitoringOperator.Address
                    + "} , {ATSENumber : " + monitoringOperator.ATSENumber
                    + "} , {Civility : " + monitoringOperator.Civility
                    + "} , {MobilePhone : " + monitoringOperator.MobilePhone
                    + "} , {Fax : " + monitoringOperator.Fax
                    + "} , {AddressComplement : " + monitoringOperator.AddressComplement
                    + "} , {PostalCode : " + monitoringOperator.PostalCode
                    + "} , {City : " + monitoringOperator.City
                    + "} , {Country : " + monitoringOperator.Country
                    + "} , {ContactNumber : " + monitoringOperator.ContactNumber
                    + "} , {DateLastEdition : " + monitoringOperator.DateLastEdition
                    + "}  ].");
            }

            // The reverse of the conversion above. The stored byte is cast back to ContactCivility
            // with no range check, and because C# allows enum values that match no named member,
            // an unknown byte still produces a value rather than an error.
            return new MonitoringOperatorBo(monitoringOperator.Id,
                                                monitoringOperator.Company,
                                                monitoringOperator.LastName,
                                                monitoringOperator.FirstName,
                                                monitoringOperator.Phone,
                                                monitoringOperator.Email,
                                                monitoringOperator.Address,
                                                monitoringOperator.ImageContact,
                                                monitoringOperator.ATSENumber,
                                                (ContactCivility) monitoringOperator.Civility,
                                                monitoringOperator.MobilePhone,
                                                monitoringOperator.Fax,
                                                monitoringOperator.AddressComplement,
                                                monitoringOperator.PostalCode,
                                                monitoringOperator.City,
                                                monitoringOperator.Country,
                                                monitoringOperator.ContactNumber,
                                                monitoringOperator.DateLastEdition);
        }
        #endregion Internal Operations

        #region IDisposable members
        /// <summary>
        /// Perform application-defined tasks associated with freeing, releasing,
        /// or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Calls the worker with disposing set to true. SuppressFinalize then tells the runtime
            // that no finalizer call is needed for this instance.
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Perform application-defined tasks associated with freeing, releasing,
        /// or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">Indicates if this object is disposing.</param>
        private void Dispose(bool disposing)
        {
            // The flag is checked here, but the guarded block holds no work, so only the flag
            // assignment below has any effect.
            if (this.m_Disposed == false)
            {
            }
            // Set on every call; repeated Dispose calls leave it true and change nothing else.
            this.m_Disposed = true;
        }
        #endregion IDisposable members
    }
}
