/*
 * Stores and reads the link records that tie an installation id to a contact id, converting
 * business objects to data objects and back, and running each data access call inside a shared
 * lock with a context opened and a transaction begun. Every data operation takes a
 * commitTransaction flag: true commits and closes the context before returning, while false leaves
 * the context open and its transaction uncommitted for whatever committing call comes next.
 * Overloads without the flag pass true. Two composite operations build on the single-link methods:
 * adding a client with its first link, and removing a client with its links and, optionally, the
 * installations they point to. Database context and DAO failures close the context through a
 * base-class helper, are logged, and are rethrown wrapped in InstallationRContactServiceException
 * with the original as inner exception.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using log4net;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    /// <summary>
    /// <c>InstallationRContactService</c> implements the <c>IInstallationRContactService</c> interface
    /// </summary>
    public class InstallationRContactService : DataServiceBase, IInstallationRContactService, IDisposable
    {
        #region Attributes
        /// <summary>
        /// Declaration of the installationRContact data access object
        /// </summary>
        private IInstallationRContactDAO m_InstallationRContactDAO = null;

        /// <summary>
        /// Declaration of the client service
        /// </summary>
        private IClientService m_ClientService = null;

        /// <summary>
        /// Declaration of the installation service
        /// </summary>
        private IInstallationService m_InstallationService = null;

        /// <summary>
        /// Status for IDisposable implementation
        /// </summary>
        private bool m_Disposed = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <c>InstallationRContactService</c> class
        /// </summary>
        /// <param name="installationRContactDAO">The installationRContact data access object instance</param>
        /// <param name="clientService">The client service instance</param>
        /// <param name="installationService">The installation service instance</param>
        public InstallationRContactService(IInstallationRContactDAO installationRContactDAO, IClientService clientService, IInstallationService installationService)
        {
            // Each of the three dependencies is checked and logged through the base-class logger
            // before the throw, so no instance is ever built around a null collaborator.
            if (null == installationRContactDAO)
            {
                string errorMsg = GetType().Name + " - Method InstallationRContactService - The parameter 'installationRContactDAO' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("installationRContactDAO", "The parameter 'installationRContactDAO' is null");
            }

            if (null == clientService)
            {
                string errorMsg = GetType().Name + " - Method InstallationRContactService - The parameter 'clientService' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("clientService", "The parameter 'clientService' is null");
            }

            if (null == installationService)
            {
                string errorMsg = GetType().Name + " - Method InstallationRContactService - The parameter 'installationService' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }

            // The link DAO is used directly by every data method, while the client and
            // installation services are used only by the composite Add and Remove overloads that
            // take a ClientBo.
            m_InstallationRContactDAO = installationRContactDAO;

            // Services
            m_ClientService = clientService;
            m_InstallationService = installationService;
        }

        /// <summary>
        /// Releases the service
        /// </summary>
        public void Dispose()
        {
            // Calls the private overload with true and then skips finalization; neither the DAO
            // nor the two services are disposed by this class.
            Dispose(true);
            // Tells the runtime not to run a finalizer for this instance; the class itself
            // declares none.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The implicit dispose
        /// </summary>
        /// <param name="disposing">True if dispose done by user</param>
        private void Dispose(bool disposing)
        {
            // Only records the flag; nothing is released whatever value disposing has.
            m_Disposed = true;
        }

        #endregion

        #region Methods (IInstallationRContactService interface)

        /// <summary>
        /// <c>Add</c> adds a new installationRContact
        /// </summary>
        /// <param name="installationRContact">The installationRContact to add</param>
        /// <param name="commitTransaction">True to commit the transaction</param>
        public void Add(InstallationRContactBo installationRContact, bool commitTransaction)
        {
            // Every log call is guarded by IsInfoEnabled so the concatenated message is only built
            // when Info logging is on.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - Add called.");

            // The null check must come before the duplicate lookup below, which reads the link's
            // Id.
            if (null == installationRContact)
            {
                string errorMsg = GetType().Name + " - Method Add - The parameter 'installationRContact' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("installationRContact", "The parameter 'installationRContact' is null");
            }

            // Data access object is well instanciated
            if (IsDataAccessObjectInstanciated())
            {
                // InstallationRContact not exists
                if (IsAlreadyExisting(installationRContact))
                {
                    // Duplicates are detected by the link's own Id only: a second link with the
                    // same InstallationId and ContactId but a different Id is not treated as
                    // existing and is inserted.
                    string errorMsg = GetType().Name + " - Method Add - The installationRContact is already existing.";
                    m_Logger.Error(errorMsg);
                    // This throw sits outside the try block, so it reaches the caller directly
                    // instead of being wrapped a second time by the catch below.
                    throw new InstallationRContactServiceException("The installationRContact is already existing");
                }

                // The try covers the format check, the context calls and the insert, so failures
                // in any of them are translated into InstallationRContactServiceException.
                try
                {
                    // IsCorrectlyFormatted returns true for any non-null link, so every link that
                    // passes the duplicate check reaches the insert.
                    if (IsCorrectlyFormatted(installationRContact))
                    {
                        // Use of lock mechanism to ensure thread-safe of DAO object
                        lock (m_AccessLockDAO)
                        {
                            // Opening the context and beginning the transaction happen inside the
                            // base-class lock, so threads sharing that lock object never
                            // interleave their calls on this DAO's context.
                            m_InstallationRContactDAO.Context.Open();
                            m_InstallationRContactDAO.Context.BeginTransaction();

                            // The DAO receives a new data object built from the link's Id,
                            // InstallationId and ContactId, not the caller's business object.
                            m_InstallationRContactDAO.Insert(ConvertInstallationRContactBoToInstallationRContactDO(installationRContact));

                            // With false, the context stays open and the insert uncommitted after
                            // the lock is released; for example, Add(link, false) followed by
                            // Remove(other, true) leaves the commit to the Remove call.
                            if (commitTransaction)
                            {
                                m_InstallationRContactDAO.Context.CommitTransaction();
                                m_InstallationRContactDAO.Context.Close();
                            }
                        }
                    }
                }
                catch (DatabaseContextException ex)
                {
                    string errorMsg = GetType().Name + " - Method Add - A database context exception occurs.";
                    // The context is closed before logging so that a failed insert does not leave
                    // an open context or transaction behind; the DAO or context exception is kept
                    // as the inner exception.
                    CloseContextAfterFailure(m_InstallationRContactDAO.Context);
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
                catch (InstallationRContactDAOException ex)
                {
                    string errorMsg = GetType().Name + " - Method Add - An installationRContact DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationRContactDAO.Context);
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
                catch (InstallationRContactServiceException ex)
                {
                    // Unlike the two catches above, this one does not close the context; it only
                    // logs and rewraps with a message naming the method.
                    string errorMsg = GetType().Name + " - Method Add - An installationRContact service exception occurs.";
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
            }
        }

        /// <summary>
        /// <c>Add</c> Adds an installationRContact
        /// </summary>
        /// <param name="installationRContact">The installationRContact to add</param>
        public void Add(InstallationRContactBo installationRContact)
        {
            // Convenience overload that always commits and closes the context after the insert.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - Add called.");

            // Any exception from the two-argument Add propagates unchanged.
            Add(installationRContact, true);
        }

        /// <summary>
        /// <c>Add</c> adds a new client and its first related installation
        /// </summary>
        /// <param name="clientBo">The client to add</param>
        /// <param name="installationId">The related installation id</param>
        public void Add(ClientBo clientBo, Guid installationId)
        {
            // Delegates with true, so the link insert is committed before returning.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - Add called.");

            Add(clientBo, installationId, true);
        }

        /// <summary>
        /// <c>Add</c> adds a new client and its first related installation
        /// </summary>
        /// <param name="clientBo">The client to add</param>
        /// <param name="installationId">The related installation id</param>
        /// <param name="commitTransaction">True to commit the transaction</param>
        public void Add(ClientBo clientBo, Guid installationId, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - Remove called.");

            // Only clientBo is checked; installationId is a Guid value and cannot be null, so
            // Guid.Empty passes through into the new link unchanged.
            if (null == clientBo)
            {
                string errorMsg = GetType().Name + " - Method Add- The parameter 'installationId' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("installationId", "The parameter 'installationId' is null");
            }

            try
            {
                // The client service is always called with false, so this method never asks it to
                // commit, even when commitTransaction is true; only the link insert below receives
                // the caller's flag.
                m_ClientService.Add(clientBo, false);
            }
            catch (ClientServiceException ex)
            {
                // Only ClientServiceException is translated here; any other exception from the
                // client service propagates as it is, and the link is then not added.
                string errorMsg = GetType().Name + " - Method Add - A client service exception occurs.";
                m_Logger.Error(errorMsg);
                throw new InstallationRContactServiceException(errorMsg, ex);
            }

            // Add installationRContact
            Add(new InstallationRContactBo(Guid.NewGuid(), installationId, clientBo.Id), commitTransaction);
        }

        /// <summary>
        /// <c>FindAll</c> returns all installationRContacts
        /// </summary>
        /// <param name="commitTransaction">True to commit the transaction</param>
        /// <returns>All installationRContacts</returns>
        public IList<InstallationRContactBo> FindAll(bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindAll called.");

            // Stays null when the DAO returns null, so callers can see null rather than an empty
            // list; they must check for both.
            List<InstallationRContactBo> installationRContacts = null;

            // Data access object is well instanciated
            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    // Use of lock mechanism to ensure thread-safe of DAO object
                    lock (m_AccessLockDAO)
                    {
                        m_InstallationRContactDAO.Context.Open();
                        m_InstallationRContactDAO.Context.BeginTransaction();

                        // Reads every link row through the DAO inside the transaction just begun.
                        IList<InstallationRContactDO> resultsDAO = m_InstallationRContactDAO.FindAll();

                        // A non-null result, even an empty one, produces a new list holding one
                        // converted business object per data object, in the DAO's order; an empty
                        // DAO list gives an empty list.
                        if (null != resultsDAO)
                        {
                            installationRContacts = new List<InstallationRContactBo>();

                            resultsDAO.ToList().ForEach(delegate (InstallationRContactDO d)
                            {
                                installationRContacts.Add(ConvertInstallationRContactDOToInstallationRContactBo(d));
                            });
                        }

                        // With false, the read leaves the context open and the transaction
                        // uncommitted for a later committing call.
                        if (commitTransaction)
                        {
                            m_InstallationRContactDAO.Context.CommitTransaction();
                            m_InstallationRContactDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException ex)
                {
                    string errorMsg = GetType().Name + " - Method FindAll - A database context exception occurs.";
                    // The context is closed before the exception is logged and wrapped, so a
                    // failed read leaves nothing open.
                    CloseContextAfterFailure(m_InstallationRContactDAO.Context);
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
                catch (InstallationRContactDAOException ex)
                {
                    string errorMsg = GetType().Name + " - Method FindAll - An installationRContact DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationRContactDAO.Context);
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
            }

            // A null result is logged as 0; for example, three rows are logged as "FindAll returns
            // 3 InstallationRContactBo."
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindAll returns " + (null == installationRContacts ? "0" : installationRContacts.Count.ToString(CultureInfo.InvariantCulture)) + " " + typeof(InstallationRContactBo).Name + ".");

            return installationRContacts;
        }

        /// <summary>
        /// <c>FindAll</c> returns all installationRContacts
        /// </summary>
        /// <returns>All installationRContacts</returns>
        public IList<InstallationRContactBo> FindAll()
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindAll called.");

            // Always commits and closes after reading.
            return FindAll(true);
        }

        /// <summary>
        /// <c>Remove</c> removes an installationRContact
        /// </summary>
        /// <param name="installationRContact">The installationRContact to remove</param>
        /// <param name="commitTransaction">True to commit the transaction</param>
        public void Remove(InstallationRContactBo installationRContact, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - Remove called.");

            // Rejects null before the existence lookup, which would otherwise read Id from a null
            // reference.
            if (null == installationRContact)
            {
                string errorMsg = GetType().Name + " - Method Remove- The parameter 'installationRContact' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("installationRContact", "The parameter 'installationRContact' is null");
            }

            // Data access object is well instanciated
            if (IsDataAccessObjectInstanciated() && IsAlreadyExisting(installationRContact))
            {
                // A link whose Id the DAO does not find makes the condition above false, so the
                // method returns without opening the context, deleting anything or throwing.
                try
                {
                    // Use of lock mechanism to ensure thread-safe of DAO object
                    lock (m_AccessLockDAO)
                    {
                        m_InstallationRContactDAO.Context.Open();
                        m_InstallationRContactDAO.Context.BeginTransaction();

                        // The delete gets a fresh data object with the same three Guid values as
                        // the business object passed in.
                        m_InstallationRContactDAO.Delete(ConvertInstallationRContactBoToInstallationRContactDO(installationRContact));

                        // With false, the delete stays uncommitted and the context stays open when
                        // the method returns.
                        if (commitTransaction)
                        {
                            m_InstallationRContactDAO.Context.CommitTransaction();
                            m_InstallationRContactDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException ex)
                {
                    string errorMsg = GetType().Name + " - Method Remove - A database context exception occurs.";
                    // Closing the context here discards the open transaction state before the
                    // wrapped exception is thrown.
                    CloseContextAfterFailure(m_InstallationRContactDAO.Context);
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
                catch (InstallationRContactDAOException ex)
                {
                    string errorMsg = GetType().Name + " - Method Remove - An installationRContact DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationRContactDAO.Context);
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
                catch (InstallationRContactServiceException ex)
                {
                    // This catch rewraps without closing the context, in contrast to the database
                    // and DAO catches above.
                    string errorMsg = GetType().Name + " - Method Remove - An installationRContact service exception occurs.";
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
            }
        }

        /// <summary>
        /// <c>Remove</c> removes an installationRContact
        /// </summary>
        /// <param name="installationRContact">The installationRContact to remove</param>
        public void Remove(InstallationRContactBo installationRContact)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - Remove called.");

            // Always commits and closes after deleting.
            Remove(installationRContact, true);
        }

        /// <summary>
        /// <c>Remove</c> removes a client (and optionally its related installations)
        /// </summary>
        /// <param name="clientBo">The client to remove</param>
        /// <param name="withInstallations">Remove with related installations or not</param>
        public void Remove(ClientBo clientBo, bool withInstallations)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - Remove.");

            // Passes true, so every removal made by the three-argument overload is committed.
            Remove(clientBo, withInstallations, true);
        }

        /// <summary>
        /// <c>Remove</c> removes a client (and optionally its related installations)
        /// </summary>
        /// <param name="clientBo">The client to remove</param>
        /// <param name="withInstallations">Remove with related installations or not</param>
        /// <param name="commitTransaction">True to commit the transaction</param>
        public void Remove(ClientBo clientBo, bool withInstallations, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - Remove.");

            // Only clientBo is validated; withInstallations and commitTransaction are plain flags.
            if (null == clientBo)
            {
                string errorMsg = GetType().Name + " - Method Remove- The parameter 'clientBo' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("clientBo", "The parameter 'clientBo' is null");
            }

            // The single-argument FindByClientIds always commits and closes its own read, whatever
            // this method's commitTransaction is; the list holds every link whose ContactId
            // matches the client's Id.
            IList<InstallationRContactBo> installationRContacts = FindByClientIds(new List<Guid>() { clientBo.Id });

            // A null or empty list skips straight to removing the client. Example: a client with
            // links L1 to installation I1 and L2 to I2, called with withInstallations true,
            // removes I1, then L1, then I2, then L2, and finally the client.
            if (null != installationRContacts && installationRContacts.Any())
            {
                // Remove each installationRContact for the client
                foreach (InstallationRContactBo installationRContact in installationRContacts)
                {
                    // Remove installation if needed
                    if (withInstallations)
                    {
                        // Each link's installation is looked up by its InstallationId; only the
                        // first installation returned is removed, and a link whose installation is
                        // not found is still removed below.
                        IList<InstallationBo> installations = m_InstallationService.FindByIds(new List<Guid>() { installationRContact.InstallationId });

                        // The installation, then each link, is removed with this method's
                        // commitTransaction, so it commits and closes only when asked to.
                        if (null != installations && installations.Any())
                            m_InstallationService.Remove(installations.FirstOrDefault(), commitTransaction);
                    }

                    // Remove installationRContact
                    Remove(installationRContact, commitTransaction);
                }
            }

            // Remove client
            m_ClientService.Remove(clientBo, commitTransaction);
        }

        /// <summary>
        /// <c>FindByInstallationIds</c> returns all installationRContacts having the corresponding installations ids
        /// </summary>
        /// <param name="installationIds">The installations ids</param>
        /// <param name="commitTransaction">True to commit the transaction</param>
        /// <returns>All installationRContacts having the corresponding installations ids</returns>
        public IList<InstallationRContactBo> FindByInstallationIds(IList<Guid> installationIds, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindByInstallationIds called.");

            // Null and empty are told apart: null raises ArgumentNullException, while an empty
            // list raises ArgumentException below; both are thrown before any lock or context
            // work.
            if (null == installationIds)
            {
                string errorMsg = GetType().Name + " - Method FindBy - The parameter 'installationIds' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("installationIds", "The parameter 'installationIds' is null");
            }

            // An empty id list is rejected rather than answered with an empty result.
            if (installationIds.Count <= 0)
            {
                string errorMsg = GetType().Name + " - Method FindByInstallationIds - The parameter 'installationIds' is empty.";
                m_Logger.Error(errorMsg);
                throw new ArgumentException("The parameter 'installationIds' is empty", "installationIds");
            }

            List<InstallationRContactBo> installationRContacts = null;

            // Data access object is well instanciated
            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    // Use of lock mechanism to ensure thread-safe of DAO object
                    lock (m_AccessLockDAO)
                    {
                        m_InstallationRContactDAO.Context.Open();
                        m_InstallationRContactDAO.Context.BeginTransaction();

                        // The DAO matches the links against the whole list of installation ids in
                        // one call.
                        IList<InstallationRContactDO> resultsDAO = m_InstallationRContactDAO.FindByInstallationIds(installationIds);

                        // Null from the DAO keeps the method's result null; otherwise each data
                        // object is converted in order, so an empty DAO list returns an empty
                        // list.
                        if (null != resultsDAO)
                        {
                            installationRContacts = new List<InstallationRContactBo>();

                            resultsDAO.ToList().ForEach(delegate (InstallationRContactDO d)
                            {
                                installationRContacts.Add(ConvertInstallationRContactDOToInstallationRContactBo(d));
                            });
                        }

                        // With false, the read's transaction and context remain open after the
                        // method returns.
                        if (commitTransaction)
                        {
                            m_InstallationRContactDAO.Context.CommitTransaction();
                            m_InstallationRContactDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException ex)
                {
                    string errorMsg = GetType().Name + " - Method FindByInstallationIds - A database context exception occurs.";
                    // The context is closed first, so a failed query leaves no open transaction;
                    // the original exception becomes the inner exception.
                    CloseContextAfterFailure(m_InstallationRContactDAO.Context);
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
                catch (InstallationRContactDAOException ex)
                {
                    string errorMsg = GetType().Name + " - Method FindByInstallationIds - An installationRContact DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationRContactDAO.Context);
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
            }

            // Logs the count of links returned, with a null result logged as 0, for example
            // "FindByInstallationIds returns 2 InstallationRContactBo."
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindByInstallationIds returns " + (null == installationRContacts ? "0" : installationRContacts.Count.ToString(CultureInfo.InvariantCulture)) + " " + typeof(InstallationRContactBo).Name + ".");

            return installationRContacts;
        }

        /// <summary>
        /// <c>FindByInstallationIds</c> returns all installationRContacts having the corresponding installations ids
        /// </summary>
        /// <param name="installationIds">The installations ids</param>
        /// <returns>All installationRContacts having the corresponding installations ids</returns>
        public IList<InstallationRContactBo> FindByInstallationIds(IList<Guid> installationIds)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindByInstallationIds called.");

            // Always commits and closes after reading.
            return FindByInstallationIds(installationIds, true);
        }

        /// <summary>
        /// <c>FindByClientIds</c> returns all installationRContacts having the corresponding clients ids
        /// </summary>
        /// <param name="clientIds">The clients ids</param>
        /// <param name="commitTransaction">True to commit the transaction</param>
        /// <returns>All installationRContacts having the corresponding clients ids</returns>
        public IList<InstallationRContactBo> FindByClientIds(IList<Guid> clientIds, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindByClientIds called.");

            // Null raises ArgumentNullException and an empty list raises ArgumentException, both
            // before the DAO is touched.
            if (null == clientIds)
            {
                string errorMsg = GetType().Name + " - Method FindBy - The parameter 'clientIds' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("clientIds", "The parameter 'clientIds' is null");
            }

            // Remove(ClientBo, ...) always passes a one-element list here, so that path never
            // trips this check.
            if (clientIds.Count <= 0)
            {
                string errorMsg = GetType().Name + " - Method FindByClientIds - The parameter 'clientIds' is empty.";
                m_Logger.Error(errorMsg);
                throw new ArgumentException("The parameter 'clientIds' is empty", "clientIds");
            }

            List<InstallationRContactBo> installationRContacts = null;

            // Data access object is well instanciated
            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    // Use of lock mechanism to ensure thread-safe of DAO object
                    lock (m_AccessLockDAO)
                    {
                        m_InstallationRContactDAO.Context.Open();
                        m_InstallationRContactDAO.Context.BeginTransaction();

                        // The DAO returns the links for any of the given client ids in a single
                        // query.
                        IList<InstallationRContactDO> resultsDAO = m_InstallationRContactDAO.FindByClientIds(clientIds);

                        // Same conversion rule as the other finders: null stays null, an empty
                        // list stays empty, and every data object becomes one business object in
                        // order.
                        if (null != resultsDAO)
                        {
                            installationRContacts = new List<InstallationRContactBo>();

                            resultsDAO.ToList().ForEach(delegate (InstallationRContactDO d)
                            {
                                installationRContacts.Add(ConvertInstallationRContactDOToInstallationRContactBo(d));
                            });
                        }

                        // Without a commit, the context stays open with its transaction pending
                        // when the lock is released.
                        if (commitTransaction)
                        {
                            m_InstallationRContactDAO.Context.CommitTransaction();
                            m_InstallationRContactDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException ex)
                {
                    string errorMsg = GetType().Name + " - Method FindByClientIds - A database context exception occurs.";
                    // The context is closed before the exception is logged and wrapped.
                    CloseContextAfterFailure(m_InstallationRContactDAO.Context);
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
                catch (InstallationRContactDAOException ex)
                {
                    string errorMsg = GetType().Name + " - Method FindByClientIds - An installationRContact DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationRContactDAO.Context);
                    m_Logger.Error(errorMsg);
                    throw new InstallationRContactServiceException(errorMsg, ex);
                }
            }

            // A null result is logged as 0 rather than as a count.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindByClientIds returns " + (null == installationRContacts ? "0" : installationRContacts.Count.ToString(CultureInfo.InvariantCulture)) + " " + typeof(InstallationRContactBo).Name + ".");

            return installationRContacts;
        }

        /// <summary>
        /// <c>FindByClientIds</c> returns all installationRContacts having the corresponding clients ids
        /// </summary>
        /// <param name="clientIds">The clients ids</param>
        /// <returns>All installationRContacts having the corresponding clients ids</returns>
        public IList<InstallationRContactBo> FindByClientIds(IList<Guid> clientIds)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindByClientIds called.");

            // Always commits and closes after reading.
            return FindByClientIds(clientIds, true);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns true if the data access object is well instanciated
        /// </summary>
        /// <returns>True if the data access object is well instanciated</returns>
        private bool IsDataAccessObjectInstanciated()
        {
            // Called by each data operation before it touches the DAO.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - IsDataAccessObjectInstanciated called.");

            // The check throws instead of returning false, so every caller's if statement either
            // proceeds or sees the exception; the method never returns false.
            if (null == m_InstallationRContactDAO)
            {
                string errorMsg = GetType().Name + " - Method IsDataAccessObjectInstanciated - The data access object isn't correctly instanciated.";
                m_Logger.Error(errorMsg);
                throw new InstallationRContactServiceException("The data access object isn't correctly instanciated.");
            }

            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted returns true.");

            // Reached only when the DAO field is set.
            return true;
        }

        #endregion

        #region Functions utils
        /// <summary>
        /// Returns true is the installationRContact is already existing
        /// </summary>
        /// <param name="installationRContact">The installationRContact</param>
        /// <returns>True is the installationRContact is already existing</returns>
        private bool IsAlreadyExisting(InstallationRContactBo installationRContact)
        {
            // Used by Add to refuse duplicates and by Remove to skip links that are not stored.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - IsAlreadyExisting called.");

            // Both callers already reject null, so this check only matters for any new caller.
            if (null == installationRContact)
            {
                string errorMsg = GetType().Name + " - Method IsAlreadyExisting - The parameter 'installationRContact' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("installationRContact", "The parameter 'installationRContact' is null");
            }

            // Looks the link up by its Id alone; the returned data objects are not converted, only
            // their count is used.
            IList<InstallationRContactDO> result = m_InstallationRContactDAO.FindByIds(new List<Guid>() { installationRContact.Id });
            // A null or empty DAO result means not existing; one or more rows mean existing.
            bool alreadyExist = null != result && result.Count > 0;

            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted returns " + alreadyExist.ToString());

            return alreadyExist;
        }

        /// <summary>
        /// Returns true if the installationRContact is correctly formatted
        /// </summary>
        /// <param name="installationRContact">The installationRContact</param>
        /// <returns>True if the installationRContact is correctly formatted</returns>
        private bool IsCorrectlyFormatted(InstallationRContactBo installationRContact)
        {
            // Called only by Add, after the duplicate check has passed.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted called.");

            // The only way this method keeps Add from inserting is the ArgumentNullException
            // thrown here for a null link.
            if (null == installationRContact)
            {
                string errorMsg = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'installationRContact' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("installationRContact", "The parameter 'installationRContact' is null");
            }

            // The two ids are read into locals but no condition is tested on them, so any values,
            // Guid.Empty included, lead to the true result below.
            Guid installationId = installationRContact.InstallationId;
            Guid contactId = installationRContact.ContactId;

            return true;
        }

        /// <summary>
        /// Returns the converted installationRContactBo in installationRContactDO
        /// </summary>
        /// <param name="installationRContact">The installationRContactBo</param>
        /// <returns>The converted installationRContactBo in installationRContactDO</returns>
        private InstallationRContactDO ConvertInstallationRContactBoToInstallationRContactDO(InstallationRContactBo installationRContact)
        {
            // Used by Add and Remove to build the object handed to the DAO's Insert and Delete.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - ConvertInstallationRContactBoToInstallationRContactDO called.");

            // Rejects null before reading the three Guid fields.
            if (null == installationRContact)
            {
                string errorMsg = GetType().Name + " - Method ConvertInstallationRContactBoToInstallationRContactDO - The parameter 'installationRContact' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("installationRContact", "The parameter 'installationRContact' is null");
            }

            // At Info level the three ids of the link being converted are logged, which lets a
            // failed insert or delete be traced to its values.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Convert InstallationRContactBo to InstallationRContactDO.");
                m_Logger.Info("InstallationRContactBo [ {Id : " + installationRContact.Id.ToString() + "} , {InstallationId : " + installationRContact.InstallationId.ToString() + "} , {ContactId : " + installationRContact.ContactId.ToString() + "}  ].");
            }

            // The fields are copied one to one, in the order Id, InstallationId, ContactId, so a
            // link keeps the same three Guids after conversion.
            InstallationRContactDO installationRContactDO = new InstallationRContactDO(installationRContact.Id, installationRContact.InstallationId, installationRContact.ContactId);

            return installationRContactDO;
        }

        /// <summary>
        /// Returns the converted installationRContactDO in insatllationRContactBo 
        /// </summary>
        /// <param name="installationRContact">The installationRContactDO</param>
        /// <returns>The converted installationRContactDO in insatllationRContactBo</returns>
        private InstallationRContactBo ConvertInstallationRContactDOToInstallationRContactBo(InstallationRContactDO installationRContact)
        {
            // Used by the three finders for every data object the DAO returns.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - ConvertInstallationRContactDOToInstallationRContactBo called.");

            // A null entry in a DAO result list raises ArgumentNullException from inside the
            // finder's ForEach; the finders do not catch it.
            if (null == installationRContact)
            {
                string errorMsg = GetType().Name + " - Method ConvertInstallationRContactDOToInstallationRContactBo - The parameter 'installationRContact' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("installationRContact", "The parameter 'installationRContact' is null");
            }

            // At Info level the three ids of each converted data object are logged.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Convert InstallationRContactBo to InstallationRContactDO.");
                m_Logger.Info("InstallationRContactDO [ {Id : " + installationRContact.Id.ToString() + "} , {InstallationId : " + installationRContact.InstallationId.ToString() + "} , {ContactId : " + installationRContact.ContactId.ToString() + "}  ].");
            }

            // Builds the business object in the same field order as the reverse conversion, so
            // converting a link one way and then back keeps all three values.
            InstallationRContactBo installationRContactBo = new InstallationRContactBo(installationRContact.Id, installationRContact.InstallationId, installationRContact.ContactId);

            return installationRContactBo;
        }
        #endregion
    }
}
