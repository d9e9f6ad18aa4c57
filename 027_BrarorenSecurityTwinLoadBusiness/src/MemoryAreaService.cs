/*
 * Stores, deletes, updates and looks up memory-area records for a device by turning business
 * objects into data objects and back, and passing them to an injected data access object. Each
 * public operation runs the same steps: check arguments, make sure the data access object is set,
 * check existence and format where needed, then work on the data context inside a lock shared
 * through the base class. The boolean overloads let a caller keep the transaction open, and the
 * short overloads always commit. Data-layer and context exceptions are logged and rethrown as
 * MemoryAreaServiceException.
 */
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
    /// Keeps one data access object for its whole lifetime. Each read or write of its context is
    /// serialized through the inherited m_AccessLockDAO, so calls from several threads on one
    /// instance never open, commit or close the context at the same time.
    /// </summary>
    public class MemoryAreaService : DataServiceBase, IMemoryAreaService, IDisposable
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor and never reassigned, so after construction the null check
        /// in IsDataAccessObjectInstanciated always passes.
        /// </summary>
        private IMemoryAreaDAO m_MemoryAreaDAO;
        /// <summary>
        /// Set by Dispose; no other member reads it.
        /// </summary>
        private bool m_Disposed;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Refuses a null data access object right away. Every later operation calls through it
        /// without checking the context.
        /// </summary>
        public MemoryAreaService(IMemoryAreaDAO memoryAreaDAO)
            : base()
        {
            if (memoryAreaDAO == null)
            {
                string exceptionMessage = GetType().Name + " - Method MemoryAreaService - The parameter 'memoryAreaDAO' is null.";

                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("memoryAreaDAO", "The parameter 'dataAccessObject' is null");
            }

            m_MemoryAreaDAO = memoryAreaDAO;
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Inserts a new memory area. It throws if a record with the same Id exists, gives it a
        /// fresh Id if its Id is empty, validates it, and can stamp DateLastLogin with the local
        /// time. When commitTransaction is false, the transaction and the context are left open
        /// after the insert for the caller to commit and close.
        /// </summary>
        public void Add(MemoryAreaBo memoryArea, bool commitTransaction, bool updateDateLastLogin)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - Add called.");

            #region Parameters validation

            if(memoryArea == null)
            {
                string exceptionMessage = GetType().Name + " - Method Add - The parameter 'memoryArea' is null.";

                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("memoryArea", "The parameter 'memoryArea' is null");
            }

            #endregion Parameters validation

            #region Body

            // Either returns true or throws, so this branch is always taken.
            if (IsDataAccessObjectInstanciated())
            {
                // Runs before the try block and before the lock, so a failure in the lookup
                // reaches the caller unwrapped. The lookup uses the Id exactly as passed, which
                // may still be Guid.Empty at this point.
                if (IsAlreadyExisting(memoryArea))
                {
                    string exceptionMessage = GetType().Name + " - Method Add - The memoryArea is already existing.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException("The memoryArea is already existing");
                }

                try
                {
                    #region Generate id
                    // The Id is filled in before the format check, because IsCorrectlyFormatted
                    // rejects an empty Id. Only an Id that is already set is kept as it is.
                    if (memoryArea.Id == Guid.Empty)
                        memoryArea.Id = Guid.NewGuid();
                    #endregion Generate id

                    // Either returns true or throws MemoryAreaServiceException. The catch below
                    // logs that exception and wraps it once more.
                    if (IsCorrectlyFormatted(memoryArea))
                    {
                        // Open, begin, write and commit all run under one lock, so no other
                        // operation of this service can use the shared context between these
                        // steps.
                        lock (m_AccessLockDAO)
                        {
                            // The context is opened here and closed only after a commit or an
                            // exception. It stays open when commitTransaction is false.
                            m_MemoryAreaDAO.Context.Open();
                            try
                            {
                                m_MemoryAreaDAO.Context.BeginTransaction();

                                // DateLastLogin is changed on the caller's object, not only on the
                                // stored copy, so the caller sees the new timestamp afterwards.
                                if (updateDateLastLogin)
                                    memoryArea.DateLastLogin = DateTime.Now;
                                m_MemoryAreaDAO.Insert(ConvertMemoryAreaBoToMemoryAreaDO(memoryArea));

                                // With false, the inserted row is part of a transaction that is
                                // still pending. The caller must then commit and close the context
                                // through the same data access object.
                                if (commitTransaction)
                                {
                                    m_MemoryAreaDAO.Context.CommitTransaction();
                                    m_MemoryAreaDAO.Context.Close();
                                }
                            }
                            catch
                            {
                                // On any failure the context is closed without an explicit
                                // rollback, and the original exception is rethrown to the outer
                                // handlers below.
                                m_MemoryAreaDAO.Context.Close();
                                throw;
                            }
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    // The context exception is kept as the inner exception, so the logged message
                    // names the method while the cause is still there.
                    string exceptionMessage = GetType().Name + " - Method Add - A database context exception occurs.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage, exception);
                }
                catch (MemoryAreaDAOException exception)
                {
                    string exceptionMessage = GetType().Name + " - Method Add - A memory area DAO exception occurs.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage, exception);
                }
                catch (MemoryAreaServiceException exception)
                {
                    // Validation errors raised inside the try are wrapped in a second
                    // MemoryAreaServiceException. Callers find the first message in
                    // InnerException.
                    string exceptionMessage = GetType().Name + " - Method Add - A memoryArea service exception occurs.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage, exception);
                }
            }
            #endregion Body
        }

        /// <summary>
        /// Commits right away and always sets DateLastLogin to the current local time.
        /// </summary>
        public void Add(MemoryAreaBo memoryArea)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - Add called.");

            Add(memoryArea, true, true);
        }

        /// <summary>
        /// Deletes a memory area that exists under its Id. If no record has that Id, the method
        /// returns without doing anything and throws nothing. When commitTransaction is false, the
        /// delete is left pending with the context open.
        /// </summary>
        public void Remove(MemoryAreaBo memoryArea, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - Remove called.");

            #region Parameters validation

            if (memoryArea == null)
            {
                string exceptionMessage = GetType().Name + " - Method Remove- The parameter 'memoryArea' is null.";

                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("memoryArea", "The parameter 'memoryArea' is null");
            }
            #endregion Parameters validation

            #region Body

            // Both conditions are checked before the lock and outside the try block, so exceptions
            // from the existence lookup are not wrapped.
            if (IsDataAccessObjectInstanciated() && IsAlreadyExisting(memoryArea))
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        m_MemoryAreaDAO.Context.Open();
                        try
                        {
                            m_MemoryAreaDAO.Context.BeginTransaction();

                            #region Convert MemoryAreaBo to MemoryAreaDO
                            // The whole object is converted and passed to the data layer. This
                            // means the Header fields are read here as well as the Id.
                            m_MemoryAreaDAO.Delete(ConvertMemoryAreaBoToMemoryAreaDO(memoryArea));
                            #endregion convert MemoryAreaBo to MemoryAreaDO

                            // The same commit contract as Add: true commits and closes, false
                            // leaves the work to the caller.
                            if (commitTransaction)
                            {
                                m_MemoryAreaDAO.Context.CommitTransaction();
                                m_MemoryAreaDAO.Context.Close();
                            }
                        }
                        catch
                        {
                            m_MemoryAreaDAO.Context.Close();
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    string exceptionMessage = GetType().Name + " - Method Remove - A database context exception occurs.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage, exception);
                }
                catch (MemoryAreaDAOException exception)
                {
                    string exceptionMessage = GetType().Name + " - Method Remove - A memoryArea DAO exception occurs.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage, exception);
                }
                catch (MemoryAreaServiceException exception)
                {
                    string exceptionMessage = GetType().Name + " - Method Remove - A memoryArea service exception occurs.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage, exception);
                }
            }

            #endregion Body
        }

        /// <summary>
        /// Commits the delete right away.
        /// </summary>
        public void Remove(MemoryAreaBo memoryArea)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - Remove called.");

            Remove(memoryArea, true);
        }

        /// <summary>
        /// Loads all memory areas of a device inside a transaction that can be committed. The
        /// result is null when the data layer returns null, and an empty list when it returns an
        /// empty list. No argument check is made, so Guid.Empty is passed on to the data layer as
        /// it is.
        /// </summary>
        public IList<MemoryAreaBo> FindByDeviceId(Guid deviceId, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - FindByIds called.");

            #region Body

            // Starts as null, so a null list from the data layer reaches the caller as null and
            // not as an empty list.
            List<MemoryAreaBo> result = null;

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        m_MemoryAreaDAO.Context.Open();
                        try
                        {
                            m_MemoryAreaDAO.Context.BeginTransaction();

                            #region Convert IList<MemoryAreaDO> to IList<MemoryAreaBo>
                            IList<MemoryAreaDO> memoryAreas = m_MemoryAreaDAO.FindByDeviceId(deviceId);
                            // A new list is built only for a non-null result, and each data object
                            // is converted one at a time in the order the data layer returned
                            // them.
                            if (memoryAreas != null)
                            {
                                result = new List<MemoryAreaBo>();
                                // The conversion carries over only Id, DeviceId, DateLastLogin and
                                // Content. Header values stored in the data object are not copied
                                // onto the returned business objects.
                                memoryAreas.ToList().ForEach(d => result.Add(ConvertMemoryAreaDOToMemoryAreaBo(d)));
                            }
                            #endregion Convert IList<MemoryAreaDO> to IList<MemoryAreaBo>

                            // Even a read opens a transaction. With false, the context stays open
                            // after the method returns.
                            if (commitTransaction)
                            {
                                m_MemoryAreaDAO.Context.CommitTransaction();
                                m_MemoryAreaDAO.Context.Close();
                            }
                        }
                        catch
                        {
                            m_MemoryAreaDAO.Context.Close();
                            throw;
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    string exceptionMessage = GetType().Name + " - Method FindByDeviceId - A database context exception occurs.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage, exception);
                }
                catch (MemoryAreaDAOException exception)
                {
                    string exceptionMessage = GetType().Name + " - Method FindByDeviceId - A memory area DAO exception occurs.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage, exception);
                }
            }

            // Logs "0" for both a null and an empty result. For example, three rows log "3" and a
            // null result logs "0".
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - FindByids returns " + (result != null ? result.Count.ToString(CultureInfo.InvariantCulture) : "0") + " ClientBo.");

            return result;
            #endregion Body
        }

        /// <summary>
        /// Commits and closes the context after the read.
        /// </summary>
        public IList<MemoryAreaBo> FindByDeviceId(Guid deviceId)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - FindByDeviceId called.");

            return FindByDeviceId(deviceId, true);
        }

        /// <summary>
        /// Updates an existing memory area. It throws if no record has its Id, validates it, and
        /// always sets DateLastLogin to the current local time before the update. Unlike Add, the
        /// timestamp is not optional here.
        /// </summary>
        public void Set(MemoryAreaBo memoryArea, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - Set called.");

            #region Parameters validation

            if (memoryArea == null)
            {
                string exceptionMessage = GetType().Name + " - Method Set - The parameter 'memoryArea' is null.";

                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("memoryArea", "The parameter 'memoryArea' is null");
            }

            #endregion Parameters validation

            #region Body

            if (IsDataAccessObjectInstanciated())
            {
                // The existence check runs before validation and outside the try block, so this
                // exception reaches the caller without the extra wrapping used inside the try.
                if (!IsAlreadyExisting(memoryArea))
                {
                    string exceptionMessage = GetType().Name + " - Method Set - The memoryArea is not existing.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage);
                }

                try
                {
                    if (IsCorrectlyFormatted(memoryArea))
                    {
                        lock (m_AccessLockDAO)
                        {
                            m_MemoryAreaDAO.Context.Open();
                            try
                            {
                                m_MemoryAreaDAO.Context.BeginTransaction();

                                // The timestamp is written on the caller's object before the
                                // conversion, so the stored record and the caller's object share
                                // the same value.
                                memoryArea.DateLastLogin = DateTime.Now;
                                m_MemoryAreaDAO.Update(ConvertMemoryAreaBoToMemoryAreaDO(memoryArea));

                                if (commitTransaction)
                                {
                                    m_MemoryAreaDAO.Context.CommitTransaction();
                                    m_MemoryAreaDAO.Context.Close();
                                }
                            }
                            catch
                            {
                                m_MemoryAreaDAO.Context.Close();
                                throw;
                            }
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    string exceptionMessage = GetType().Name + " - Method Set - A database context exception occurs.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage, exception);
                }
                catch (MemoryAreaDAOException exception)
                {
                    string exceptionMessage = GetType().Name + " - Method Set - An memoryArea DAO exception occurs.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage, exception);
                }
                catch (MemoryAreaServiceException exception)
                {
                    string exceptionMessage = GetType().Name + " - Method Set - An memoryArea service exception occurs.";

                    m_Logger.Error(exceptionMessage);
                    throw new MemoryAreaServiceException(exceptionMessage, exception);
                }
            }
            #endregion Body
        }

        /// <summary>
        /// Commits the update right away.
        /// </summary>
        public void Set(MemoryAreaBo memoryArea)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - Set called.");

            Set(memoryArea, true);
        }

        #region Private methods

        /// <summary>
        /// Returns true or throws MemoryAreaServiceException, and never returns false. Callers
        /// therefore use it as a guard rather than as a real test.
        /// </summary>
        private bool IsDataAccessObjectInstanciated()
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - IsDataAccessObjectInstanciated called.");

            #region Body

            if (m_MemoryAreaDAO == null)
            {
                string exceptionMessage = GetType().Name + " - Method IsDataAccessObjectInstanciated - The data access object isn't correctly instanciated.";

                m_Logger.Error(exceptionMessage);
                throw new MemoryAreaServiceException("The data access object isn't correctly instanciated.");
            }

            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted returns true.");

            return true;

            #endregion Body
        }

        /// <summary>
        /// Looks up the single Id through FindByIds. A null or empty list counts as not existing.
        /// The data access object's context is not opened here, and this method takes no lock.
        /// </summary>
        private bool IsAlreadyExisting(MemoryAreaBo memoryArea)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - IsAlreadyExisting called.");

            #region Parameters validation

            if (memoryArea == null)
            {
                string exceptionMessage = GetType().Name + " - Method IsAlreadyExisting - The parameter 'memoryArea' is null.";

                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("memoryArea", "The parameter 'memoryArea' is null");
            }
            #endregion Parameters validation

            #region Body

            // The list holds exactly one Id, so for the lookup "several" means only this record.
            IList<MemoryAreaDO> memoryAreas = m_MemoryAreaDAO.FindByIds(new List<Guid> { memoryArea.Id });
            bool result = memoryAreas != null && memoryAreas.Count > 0;

            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted returns " + result);

            return result;

            #endregion Body
        }

        /// <summary>
        /// Enforces the rules for writing: Id and DeviceId must not be Guid.Empty, HasContent must
        /// be true, and Size must be greater than zero. It throws at the first rule that fails, so
        /// only one problem is reported per call.
        /// </summary>
        private bool IsCorrectlyFormatted(MemoryAreaBo memoryArea)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted called.");

            #region Parameters validation
            if (memoryArea == null)
            {
                string exceptionMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'memoryArea' is null.";

                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("memoryArea", "The parameter 'memoryArea' is null");
            }
            #endregion Parameters validation

            #region body
            // Add fills in an empty Id before calling this, so in practice this check applies only
            // to Set.
            if (memoryArea.Id == Guid.Empty)
            {
                string exceptionMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Id' is empty.";

                m_Logger.Error(exceptionMessage);
                throw new MemoryAreaServiceException(exceptionMessage);
            }

            if (memoryArea.DeviceId == Guid.Empty)
            {
                string exceptionMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'DeviceId' is empty.";

                m_Logger.Error(exceptionMessage);
                throw new MemoryAreaServiceException(exceptionMessage);
            }

            // HasContent is checked before Size, so a record with no content reports that case and
            // not the size case.
            if (!memoryArea.HasContent)
            {
                string exceptionMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Content' is null.";

                m_Logger.Error(exceptionMessage);
                throw new MemoryAreaServiceException(exceptionMessage);
            }

            // A Size of 0 or below is rejected, for example a content of length 0.
            if (memoryArea.Size <= 0)
            {
                string exceptionMessage = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Content' is empty.";

                m_Logger.Error(exceptionMessage);
                throw new MemoryAreaServiceException(exceptionMessage);
            }
            #endregion body
            // Reached only after all four checks pass, so the method never returns false.
            return true;
        }

        /// <summary>
        /// Builds the data object from the Id, DeviceId, the five Header values, Content and
        /// DateLastLogin. Header must not be null: it is read on the return line whether or not
        /// logging is on.
        /// </summary>
        private MemoryAreaDO ConvertMemoryAreaBoToMemoryAreaDO(MemoryAreaBo memoryArea)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - ConvertMemoryAreaBoToMemoryAreaDO called.");

            //Parameters validation
            if (memoryArea == null)
            {
                string exceptionMessage = GetType().Name + " - Method ConvertMemoryAreaBoToMemoryAreaDO - The parameter 'memoryArea' is null.";

                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("memoryArea", "The parameter 'memoryArea' is null");
            }

            //body
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Convert MemoryAreaBo to MemoryAreaDO.");
                // Builds the log text only when info logging is enabled, so the string is not
                // assembled in normal use.
                m_Logger.Info("MemoryAreaBo [ {Id : " + memoryArea.Id + "} , {DeviceId : " + memoryArea.DeviceId + "} , {Type : " + memoryArea.Header.Type + "} , {ReadWrite : " + memoryArea.Header.ReadWrite + "} , {Structure : " + memoryArea.Header.Structure + "} , {Version : " + memoryArea.Header.Version + "} , {Descriptor : " + memoryArea.Header.Descriptor + "}  ].");
            }

            // Header.Type is cast down to a byte for storage, and the other values are passed in
            // the order the MemoryAreaDO constructor expects.
            return new MemoryAreaDO(memoryArea.Id, memoryArea.DeviceId, (byte)memoryArea.Header.Type, memoryArea.Header.ReadWrite, memoryArea.Header.Structure, memoryArea.Header.Version, memoryArea.Header.Descriptor, memoryArea.Content, memoryArea.DateLastLogin);
        }

        /// <summary>
        /// Turns a stored record back into a business object for FindByDeviceId. It throws
        /// ArgumentNullException for a null element, which FindByDeviceId's handlers do not catch.
        /// </summary>
        private MemoryAreaBo ConvertMemoryAreaDOToMemoryAreaBo(MemoryAreaDO memoryArea)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - Method ConvertMemoryAreaDOToMemoryAreaBo called.");

            //Parameters validation
            if (memoryArea == null)
            {
                string exceptionMessage = GetType().Name + " - Method ConvertMemoryAreaDOToMemoryAreaBo - The parameter 'memoryArea' is null.";

                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("memoryArea", "The parameter 'memoryArea' is null");
            }

            //body
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Convert MemoryAreaBo to MemoryAreaDO.");
                m_Logger.Info("MemoryAreaDO [ {Id : " + memoryArea.Id + "} , {DeviceId : " + memoryArea.DeviceId + "} , {Type : " + memoryArea.Type.ToString(CultureInfo.InvariantCulture) + "} , {ReadWrite : " + memoryArea.ReadWrite + "} , {Structure : " + memoryArea.Structure + "} , {Version : " + memoryArea.Version + "} , {Descriptor : " + memoryArea.Descriptor + "}  ].");
            }

            // Only Id, DeviceId, DateLastLogin and Content are passed, with false as the last
            // argument. The Type, ReadWrite, Structure, Version and Descriptor values of the
            // record are logged above but not passed to the constructor.
            return new MemoryAreaBo(memoryArea.Id, memoryArea.DeviceId, memoryArea.DateLastLogin, memoryArea.Content, false);
        }

        #endregion

        #endregion Methods

        #region IDisposable Members

		/// <summary>
		/// Calls Dispose(true) and then GC.SuppressFinalize. The data access object passed to the
		/// constructor is not disposed here.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only sets m_Disposed the first time it is called, so later calls do nothing. The
		/// disposing flag is not read.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!m_Disposed)
				m_Disposed = true;
		}

        #endregion
    }
}
