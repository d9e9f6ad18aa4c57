/*
 * Validates installer records and moves them between the business form InstallerBo and the storage
 * form InstallerDO, running add, update, delete and lookups through an injected installer DAO.
 * Each public operation checks its arguments and confirms the DAO is present. Writes also check
 * existence by id, and Add and Set then check field lengths before touching storage. Every storage
 * step runs under the inherited m_AccessLockDAO lock in a fixed order: open the context, begin a
 * transaction, make the DAO call, and commit and close only when commitTransaction is true.
 * Context and DAO failures close the context through CloseContextAfterFailure and are rethrown as
 * InstallerServiceException with the original as inner exception.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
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
    /// Installer service built on DataServiceBase, from which it takes m_Logger, m_AccessLockDAO
    /// and CloseContextAfterFailure. Each operation comes as a pair: the overload without a flag
    /// logs its call and forwards with commitTransaction set to true.
    /// </summary>
    public class InstallerService : DataServiceBase, IInstallerService
    {

        #region Fields

        /// <summary>
        /// Maximum character lengths enforced by IsCorrectlyFormatted, one per text field of
        /// InstallerBo. A null or empty value skips its check, and a value exactly at the limit
        /// passes. For example, a 100-character Company is accepted and a 101-character one is
        /// rejected.
        /// </summary>
        private const int COMPANY_MAX_LENGTH = 100;
        private const int LAST_NAME_MAX_LENGTH = 100;
        private const int FIRST_NAME_MAX_LENGTH = 100;
        private const int PHONE_MAX_LENGTH = 50;
        private const int EMAIL_MAX_LENGTH = 100;
        private const int ADDRESS_MAX_LENGTH = 200;
        private const int BRALARA_SYSTEM_NUMBER_MAX_LENGTH = 50;
        private const int ADDRESS_COMPLEMENT_MAX_LENGTH = 200;
        private const int CITY_MAX_LENGTH = 100;
        private const int COUNTRY_MAX_LENGTH = 100;
        private const int FAX_MAX_LENGTH = 50;
        private const int MOBILE_PHONE_MAX_LENGTH = 50;
        /// <summary>
        /// PostalCode and ContactNumber have the smallest limits, 10 characters each, so a postal
        /// code of 11 characters is rejected even though shorter phone-like fields allow 50.
        /// </summary>
        private const int POSTAL_CODE_MAX_LENGTH = 10;
        private const int CONTACTNUMBER_MAX_LENGTH = 10;
        /// <summary>
        /// Password is only limited by length like the other fields; the conversion methods never
        /// write its value to the log and print *** in its place.
        /// </summary>
        private const int PASSWORD_MAX_LENGTH = 100;

        #endregion

        /// <summary>
        /// DAO behind every storage call and behind the Context used for transactions; assigned
        /// only in the constructor, which refuses null.
        /// </summary>
        private IInstallerDAO m_InstallerDAO;
        /// <summary>
        /// Set by Dispose(bool) once disposal has run.
        /// </summary>
        private bool m_Disposed;

        #region Constructors

        /// <summary>
        /// Requires a non-null DAO; on null it logs the error and throws ArgumentNullException
        /// whose parameter name is installerDAO, so the service can never be built without storage
        /// access.
        /// </summary>
        public InstallerService(IInstallerDAO installerDAO)
        {
            if (installerDAO == null)
            {
                string errorMessage = string.Format("{0} - Method InstallerService - The parameter \'installerDAO\' is null.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installerDAO", "The parameter \'dataAccessObject\' is null");
            }
            m_InstallerDAO = installerDAO;
        }

        #endregion

        /// <summary>
        /// Inserts a new installer. The order is: null check, DAO presence, refusal when an
        /// installer with the same Id already exists, field length validation, then the insert
        /// inside a transaction. When commitTransaction is false, the transaction and the open
        /// context are left for the caller to commit and close through the DAO's Context.
        /// </summary>
        public void Add(InstallerBo installer, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - Add called.");

            if (installer == null)
            {
                string errorMessage = string.Format("{0} - Method Add - The parameter \'installer\' is null.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installer", "The parameter \'installer\' is null");
            }

            // IsDataAccessObjectInstanciated either returns true or throws, so this body runs only
            // when the DAO field is set.
            if (IsDataAccessObjectInstanciated())
            {
                // The existence check sits before the try block, so a duplicate Id raises a plain
                // InstallerServiceException that the catches below do not rewrap. Any exception
                // from the lookup inside IsAlreadyExisting also leaves this method as thrown.
                if (IsAlreadyExisting(installer))
                {
                    string errorMessage = string.Format("{0} - Method Add - The installer is already existing.", this.GetType().Name);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException("The installer is already existing");
                }

                try
                {
                    // IsCorrectlyFormatted returns true or throws InstallerServiceException for
                    // the first overlong field. That throw comes before the context is opened,
                    // which is why the matching catch below does not call
                    // CloseContextAfterFailure.
                    if (IsCorrectlyFormatted(installer))
                    {
                        // The lock covers the whole open, begin, insert and commit sequence so
                        // that threads sharing this service do not interleave calls on the same
                        // DAO context.
                        lock (m_AccessLockDAO)
                        {
                            m_InstallerDAO.Context.Open();
                            m_InstallerDAO.Context.BeginTransaction();

                            // The business object is converted first, and the DAO only ever
                            // receives the InstallerDO form.
                            m_InstallerDAO.Insert(this.ConvertInstallerBoToInstallerDO(installer));

                            // With commitTransaction false the lock is released while the
                            // transaction is still pending and the context still open.
                            if (commitTransaction)
                            {
                                m_InstallerDAO.Context.CommitTransaction();
                                m_InstallerDAO.Context.Close();
                            }
                        }
                    }
                }
                catch (DatabaseContextException dbcex)
                {
                    // Context failures close the context before rethrowing, so a failed call does
                    // not leave it open; the original exception is kept as the inner exception.
                    string errorMessage = string.Concat(this.GetType().Name, " - Method Add - A database context exception occurs.");
                    this.CloseContextAfterFailure(m_InstallerDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, dbcex);
                }
                catch (InstallerDAOException instDaoEx)
                {
                    // DAO failures get the same treatment as context failures: close, log, wrap.
                    string errorMessage = string.Concat(this.GetType().Name, " - Method Add - A installer DAO exception occurs.");
                    this.CloseContextAfterFailure(m_InstallerDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, instDaoEx);
                }
                catch (InstallerServiceException installerEx)
                {
                    // Reached only by validation failures from IsCorrectlyFormatted. The exception
                    // is wrapped in a new InstallerServiceException without touching the context,
                    // which was not yet opened.
                    string errorMessage = string.Concat(this.GetType().Name, " - Method Add - A installer service exception occurs.");
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, installerEx);
                }
            }
        }

        /// <summary>
        /// Inserts and commits immediately by forwarding commitTransaction true.
        /// </summary>
        public void Add(InstallerBo installer)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - Add called.");

            this.Add(installer, true);
        }

        /// <summary>
        /// Updates an existing installer, matched by Id. It mirrors Add but requires the Id to
        /// exist already and calls Update instead of Insert.
        /// </summary>
        public void Set(InstallerBo installer, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - Set called.");

            if (installer == null)
            {
                string errorMessage = string.Format("{0} - Method Set - The parameter \'installer\' is null.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installer", "The parameter \'installer\' is null");
            }

            if (IsDataAccessObjectInstanciated())
            {
                // Unlike Remove, which silently does nothing for an unknown Id, Set throws
                // InstallerServiceException when no installer with this Id exists.
                if (!IsAlreadyExisting(installer))
                {
                    string errorMessage = string.Format("{0} - Method Set - The installer is not existing.", this.GetType().Name);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage);
                }

                try
                {
                    // Set has no catch for InstallerServiceException, so a length error from
                    // IsCorrectlyFormatted reaches the caller as thrown, not wrapped as Add wraps
                    // it.
                    if(IsCorrectlyFormatted(installer))
                    {
                        lock (m_AccessLockDAO)
                        {
                            m_InstallerDAO.Context.Open();
                            m_InstallerDAO.Context.BeginTransaction();

                            // Update receives a fully converted InstallerDO, so every field,
                            // including ImageContact and Password, is written from the business
                            // object.
                            m_InstallerDAO.Update(this.ConvertInstallerBoToInstallerDO(installer));

                            // As in Add, false leaves the transaction open and the context open
                            // for the caller.
                            if (commitTransaction)
                            {
                                m_InstallerDAO.Context.CommitTransaction();
                                m_InstallerDAO.Context.Close();
                            }
                        }
                    }
                }
                catch (DatabaseContextException dbcex)
                {
                    string errorMessage = string.Concat(this.GetType().Name, " - Method Set - A database context exception occurs.");
                    this.CloseContextAfterFailure(m_InstallerDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, dbcex);
                }
                catch (InstallerDAOException instDaoEx)
                {
                    string errorMessage = string.Concat(this.GetType().Name, " - Method Set - A installer DAO exception occurs.");
                    this.CloseContextAfterFailure(m_InstallerDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, instDaoEx);
                }
            }
        }

        /// <summary>
        /// Updates and commits immediately by forwarding commitTransaction true.
        /// </summary>
        public void Set(InstallerBo installer)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - Set called.");

            this.Set(installer, true);
        }

        /// <summary>
        /// Loads every installer inside a transaction and converts each InstallerDO to an
        /// InstallerBo in the order the DAO returns them.
        /// </summary>
        public IList<InstallerBo> FindAll(bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - FindAll called.");

            // Stays null when the DAO returns null, so callers must handle both a null result and
            // an empty list.
            List<InstallerBo> result = null;

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        m_InstallerDAO.Context.Open();
                        m_InstallerDAO.Context.BeginTransaction();

                        IList<InstallerDO> installersDO = m_InstallerDAO.FindAll();

                        // A non-null but empty DAO result yields an empty list rather than null.
                        if (installersDO != null)
                        {
                            result = new List<InstallerBo>();
                            installersDO.ToList().ForEach(d =>
                            {
                                // Each element goes through ConvertInstallerDOToInstallerBo, which
                                // throws ArgumentNullException for a null element.
                                result.Add(ConvertInstallerDOToInstallerBo(d));
                            }
                            );
                        }

                        // Even a read runs inside a transaction, and with commitTransaction false
                        // it is left open for the caller.
                        if (commitTransaction)
                        {
                            m_InstallerDAO.Context.CommitTransaction();
                            m_InstallerDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException dbcex)
                {
                    string errorMessage = string.Concat(this.GetType().Name, " - Method FindAll - A database context exception occurs.");
                    this.CloseContextAfterFailure(m_InstallerDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, dbcex);
                }
                catch (InstallerDAOException instDaoEx)
                {
                    string errorMessage = string.Concat(this.GetType().Name, " - Method FindAll - A installer DAO exception occurs.");
                    this.CloseContextAfterFailure(m_InstallerDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, instDaoEx);
                }
            }

            // The log reports 0 both for a null result and for an empty list.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - FindAll returns " + (result != null ? result.Count.ToString(CultureInfo.InvariantCulture) : "0") + " InstallerBo.");

            return result;
        }

        /// <summary>
        /// Loads all installers and commits immediately by forwarding commitTransaction true.
        /// </summary>
        public IList<InstallerBo> FindAll()
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - FindAll called.");

            return this.FindAll(true);
        }

        /// <summary>
        /// Deletes an installer matched by Id. There is no length validation here, since nothing is
        /// written besides the delete.
        /// </summary>
        public void Remove(InstallerBo installer, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - Remove called.");

            if (installer == null)
            {
                string errorMessage = string.Format("{0} - Method Remove- The parameter \'installer\' is null.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installer", "The parameter \'installer\' is null");
            }

            // Both conditions must hold. For an unknown Id the method returns without touching
            // storage and without any exception.
            if (IsDataAccessObjectInstanciated() && IsAlreadyExisting(installer))
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        m_InstallerDAO.Context.Open();
                        m_InstallerDAO.Context.BeginTransaction();

                        // The whole installer is converted and handed to Delete, not just its Id.
                        m_InstallerDAO.Delete(this.ConvertInstallerBoToInstallerDO(installer));

                        if (commitTransaction)
                        {
                            m_InstallerDAO.Context.CommitTransaction();
                            m_InstallerDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException dbcex)
                {
                    string errorMessage = string.Concat(this.GetType().Name, " - Method Remove - A database context exception occurs.");
                    this.CloseContextAfterFailure(m_InstallerDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, dbcex);
                }
                catch (InstallerDAOException instDaoEx)
                {
                    string errorMessage = string.Concat(this.GetType().Name, " - Method Remove - A installer DAO exception occurs.");
                    this.CloseContextAfterFailure(m_InstallerDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, instDaoEx);
                }
                catch (InstallerServiceException installerEx)
                {
                    string errorMessage = string.Concat(this.GetType().Name, " - Method Remove - A installer service exception occurs.");
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, installerEx);
                }
            }
        }

        /// <summary>
        /// Deletes and commits immediately by forwarding commitTransaction true.
        /// </summary>
        public void Remove(InstallerBo installer)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - Remove called.");

            this.Remove(installer, true);
        }

        /// <summary>
        /// Loads the installers whose Ids appear in the list. Argument checks come before the DAO
        /// check: null throws ArgumentNullException and an empty list throws ArgumentException.
        /// </summary>
        public IList<InstallerBo> FindByIds(IList<Guid> ids, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - FindByIds called.");

            if (ids == null)
            {
                string errorMessage = string.Format("{0} - Method FindBy - The parameter \'ids\' is null.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("ids", "The parameter \'ids\' is null");
            }

            // Count cannot be negative, so this rejects exactly the empty list; a list with one Id
            // passes.
            if (ids.Count <= 0)
            {
                string errorMessage = string.Format("{0} - Method FindByIds - The parameter \'ids\' is empty.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter \'ids\' is empty", "ids");
            }

            List<InstallerBo> result = null;

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        m_InstallerDAO.Context.Open();
                        m_InstallerDAO.Context.BeginTransaction();

                        // The whole Id list goes to the DAO in one call. Ids with no match simply
                        // yield no element, so asking for three Ids where one exists gives a
                        // one-element list.
                        IList<InstallerDO> installersDO = m_InstallerDAO.FindByIds(ids);

                        // A null DAO result leaves result null; a non-null one, even if empty,
                        // yields a new list.
                        if (installersDO != null)
                        {
                            result = new List<InstallerBo>();

                            installersDO.ToList().ForEach(d =>
                                {
                                    result.Add(this.ConvertInstallerDOToInstallerBo(d));
                                }
                            );
                        }

                        // With commitTransaction false the read transaction stays open for the
                        // caller to commit and close.
                        if (commitTransaction)
                        {
                            m_InstallerDAO.Context.CommitTransaction();
                            m_InstallerDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException dbcex)
                {
                    string errorMessage = string.Concat(this.GetType().Name, " - Method FindByIds - A database context exception occurs.");
                    this.CloseContextAfterFailure(m_InstallerDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, dbcex);
                }
                catch (InstallerDAOException instDaoEx)
                {
                    string errorMessage = string.Concat(this.GetType().Name, " - Method FindByIds - A installer DAO exception occurs.");
                    this.CloseContextAfterFailure(m_InstallerDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new InstallerServiceException(errorMessage, instDaoEx);
                }
            }

            // The log reports 0 both for a null result and for an empty list.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - FindByids returns " + (result != null ? result.Count.ToString(CultureInfo.InvariantCulture) : "0") + " InstallerBo.");

            return result;
        }

        /// <summary>
        /// Looks up by Ids and commits immediately by forwarding commitTransaction true.
        /// </summary>
        public IList<InstallerBo> FindByIds(IList<Guid> ids)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - FindByIds called.");

            return this.FindByIds(ids, true);
        }

        #region Methods

        /// <summary>
        /// Guard used by every public operation. It returns true when the DAO field is set and
        /// otherwise throws InstallerServiceException, so it never returns false.
        /// </summary>
        private bool IsDataAccessObjectInstanciated()
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - IsDataAccessObjectInstanciated called.");

            if (m_InstallerDAO == null)
            {
                string errorMessage = string.Format("{0} - Method IsDataAccessObjectInstanciated - The data access object isn\'t correctly instanciated.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException("The data access object isn\'t correctly instanciated.");
            }

            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted returns true.");

            return true;
        }


        /// <summary>
        /// Decides existence by asking the DAO for a one-element Id list built from installer.Id.
        /// It calls the DAO directly, outside the lock and without opening or beginning anything on
        /// the context itself.
        /// </summary>
        private bool IsAlreadyExisting(InstallerBo installer)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - IsAlreadyExisting called.");

            if (installer == null)
            {
                string errorMessage = string.Format("{0} - Method IsAlreadyExisting - The parameter \'installer\' is null.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installer", "The parameter \'installer\' is null");
            }

            // Only the Id is compared. Two installers with different data but the same Id count as
            // the same record, which is what makes Add refuse and Set accept them.
            IList<InstallerDO> installers = m_InstallerDAO.FindByIds(new List<Guid>() { installer.Id });

            // A null result and an empty result both mean not existing; any element at all means
            // existing.
            bool isExisting = installers != null && installers.Count > 0;

            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted returns " + isExisting);

            return isExisting;
        }

        /// <summary>
        /// Checks each text field against its maximum length in a fixed order. It throws
        /// InstallerServiceException for the first field that is too long and otherwise returns
        /// true, so it never returns false.
        /// </summary>
        private bool IsCorrectlyFormatted(InstallerBo installer)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted called.");

            if (installer == null)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'installer\' is null.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installer", "The parameter \'installer\' is null");
            }

            // Because the checks run in this order, an installer with both an overlong Company and
            // an overlong City reports only Company.
            if (!string.IsNullOrEmpty(installer.Company) && installer.Company.Length > COMPANY_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'Company\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }

            if (!string.IsNullOrEmpty(installer.LastName) && installer.LastName.Length > LAST_NAME_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'LastName\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }

            if (!string.IsNullOrEmpty(installer.FirstName) && installer.FirstName.Length > FIRST_NAME_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'FirstName\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }

            if (!string.IsNullOrEmpty(installer.Phone) && installer.Phone.Length > PHONE_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'Phone\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }

            if (!string.IsNullOrEmpty(installer.Email) && installer.Email.Length > EMAIL_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'Email\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }

            if (!string.IsNullOrEmpty(installer.Address) && installer.Address.Length > ADDRESS_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'Address\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }

            // The limit check covers only length; the content of the system number is not
            // validated here.
            if (!string.IsNullOrEmpty(installer.BralaraSystemNumber) && installer.BralaraSystemNumber.Length > BRALARA_SYSTEM_NUMBER_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'BralaraSystemNumber\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }

            if (!string.IsNullOrEmpty(installer.AddressComplement) && installer.AddressComplement.Length > ADDRESS_COMPLEMENT_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'AddressComplement\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }

            if (!string.IsNullOrEmpty(installer.City) && installer.City.Length > CITY_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'City\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }
            
            if (!string.IsNullOrEmpty(installer.Country) && installer.Country.Length > COUNTRY_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'Country\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }
            
            if (!string.IsNullOrEmpty(installer.Fax) && installer.Fax.Length > FAX_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'Fax\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }
            
            if (!string.IsNullOrEmpty(installer.MobilePhone) && installer.MobilePhone.Length > MOBILE_PHONE_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'MobilePhone\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }
            
            if (!string.IsNullOrEmpty(installer.PostalCode) && installer.PostalCode.Length > POSTAL_CODE_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'PostalCode\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }
            
            if (!string.IsNullOrEmpty(installer.ContactNumber) && installer.ContactNumber.Length > CONTACTNUMBER_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'ContactNumber\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }

            // Password length is counted on the value as given.
            if (!string.IsNullOrEmpty(installer.Password) && installer.Password.Length > PASSWORD_MAX_LENGTH)
            {
                string errorMessage = string.Format("{0} - Method IsCorrectlyFormatted - The parameter \'Password\' is too long.", this.GetType().Name);
                m_Logger.Error(errorMessage);
                throw new InstallerServiceException(errorMessage);
            }

            // Reached only when every non-empty field is within its limit; fields left null or
            // empty are accepted without limit.
            return true;
        }

        /// <summary>
        /// Builds an InstallerDO from an InstallerBo field by field, passing values through
        /// unchanged except ImageContact and Civility.
        /// </summary>
        private InstallerDO ConvertInstallerBoToInstallerDO(InstallerBo installer)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - ConvertInstallerBoToInstallerDO called.");


            if (installer == null)
            {
                string errorMessage = string.Concat(this.GetType().Name, " - Method ConvertInstallerBoToInstallerDO - The parameter \'installer\' is null.");
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installer", "The parameter \'installer\' is null");
            }

            // The field dump is built only when info logging is on, so the long string
            // concatenation costs nothing otherwise.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Convert InstallerBo to InstallerDO.");
                m_Logger.Info("InstallerBo [ {Id : " + installer.Id.ToString()
                    + "} , {Company : " + installer.Company
                    + "} , {LastName : " + installer.LastName
                    + "} , {FirstName : " + installer.FirstName
                    + "} , {Phone : " + installer.Phone
                    + "} , {Email : " + installer.Email
                    + "} , {Address : " + installer.Address
                    + "} , {BralaraSystemNumber : " + installer.BralaraSystemNumber
                    + "} , {Civility : " + installer.Civility
                    + "} , {MobilePhone : " + installer.MobilePhone
                    + "} , {Fax : " + installer.Fax
                    + "} , {AddressComplement : " + installer.AddressComplement
                    + "} , {PostalCode : " + installer.PostalCode
                    + "} , {City : " + installer.City
                    + "} , {Country : " + installer.Country
                    + "} , {ContactNumber : " + installer.ContactNumber
                    + "} , {Password : ***"
                    + "} , {DateLastEdition : " + installer.DateLastEdition
                    + "}  ].");
            }

            // ImageContact stays null when absent and otherwise goes through ToArray. Civility is
            // stored as a byte, so the round trip back through ContactCivility holds for enum
            // values from 0 to 255.
            return new InstallerDO(installer.Id, installer.Company, installer.LastName
                , installer.FirstName, installer.Phone, installer.Email, installer.Address
                , installer.ImageContact != null ? installer.ImageContact.ToArray() : null, installer.BralaraSystemNumber, (byte)installer.Civility
                , installer.MobilePhone, installer.Fax, installer.AddressComplement, installer.PostalCode
                , installer.City, installer.Country, installer.ContactNumber, installer.Password, installer.DateLastEdition);

        }

        /// <summary>
        /// Builds an InstallerBo from an InstallerDO, the reverse of
        /// ConvertInstallerBoToInstallerDO. It takes the same null check, logs the same field dump
        /// with the password masked, and converts ImageContact and Civility the reverse way.
        /// </summary>
        private InstallerBo ConvertInstallerDOToInstallerBo(InstallerDO installer)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(this.GetType().Name + " - ConvertInstallerDOToInstallerBo called.");


            if (installer == null)
            {
                string errorMessage = string.Concat(this.GetType().Name, " - Method ConvertInstallerDOToInstallerBo - The parameter \'installer\' is null.");
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installer", "The parameter \'installer\' is null");
            }
            
            // Built only when info logging is enabled; the password is again masked.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Convert InstallerBo to InstallerDO.");
                m_Logger.Info("InstallerDO [ {Id : " + installer.Id.ToString()
                    + "} , {Company : " + installer.Company
                    + "} , {LastName : " + installer.LastName
                    + "} , {FirstName : " + installer.FirstName
                    + "} , {Phone : " + installer.Phone
                    + "} , {Email : " + installer.Email
                    + "} , {Address : " + installer.Address
                    + "} , {BralaraSystemNumber : " + installer.BralaraSystemNumber
                    + "} , {Civility : " + installer.Civility
                    + "} , {MobilePhone : " + installer.MobilePhone
                    + "} , {Fax : " + installer.Fax
                    + "} , {AddressComplement : " + installer.AddressComplement
                    + "} , {PostalCode : " + installer.PostalCode
                    + "} , {City : " + installer.City
                    + "} , {Country : " + installer.Country
                    + "} , {ContactNumber : " + installer.ContactNumber
                    + "} , {Password : ***"
                    + "} , {DateLastEdition : " + installer.DateLastEdition
                    + "}  ].");
            }
            
            // The Civility byte is cast back to the ContactCivility enum; a byte value with no
            // matching enum member still casts, without any exception.
            return new InstallerBo(installer.Id, installer.Company, installer.LastName
                , installer.FirstName, installer.Phone, installer.Email, installer.Address
				, installer.ImageContact != null ? installer.ImageContact.ToArray() : null, installer.BralaraSystemNumber, (ContactCivility)installer.Civility
                , installer.MobilePhone, installer.Fax, installer.AddressComplement, installer.PostalCode
                , installer.City, installer.Country, installer.ContactNumber, installer.Password, installer.DateLastEdition);
        }

        

        #endregion

        /// <summary>
        /// Runs the private overload with disposing set to true, then tells the runtime not to call
        /// a finalizer for this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Records in m_Disposed that disposal has run. The DAO is not disposed here.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
            }
            m_Disposed = true;
        }
    }
}
