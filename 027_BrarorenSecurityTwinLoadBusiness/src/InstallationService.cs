/*
 * Manages installation records: it validates InstallationBo objects, converts them to
 * InstallationDO rows for an IInstallationDAO, and wraps context and DAO failures in
 * InstallationServiceException. The DAO work of each public method runs under the inherited
 * m_AccessLockDAO lock: open the context, begin a transaction, call the DAO, then commit and
 * close, which methods taking commitTransaction do only when it is true. Remove first removes the
 * devices, cameras and command channels tied to the installation Id, then deletes the row.
 * CurrentInstallation tracks the last added or updated object and is cleared by Remove.
 * Single-argument overloads pass true.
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
    ///     Implementation of interface <see cref="IInstallationService" />
    /// </summary>
    public class InstallationService : DataServiceBase, IInstallationService
    {
        /// <summary>
        ///     The maximum length of the attribute 'name'
        /// </summary>
        private const int NAME_MAX_LENGTH = 100;

        /// <summary>
        ///     The maximum length of the attribute 'description'
        /// </summary>
        private const int DESCRIPTION_MAX_LENGTH = 200;

        /// <summary>
        ///     The maximum length of the attribute 'localSerialNumber'
        /// </summary>
        private const int LOCALSERIALNUMBER_MAX_LENGTH = 50;

        /// <summary>
        ///     The maximum length of the attribute 'accessCode'
        /// </summary>
        private const int ACCESSCODE_MAX_LENGTH = 6;

        /// <summary>
        ///     The maximum length of the attribute 'localCodeVideo'
        /// </summary>
        private const int LOCALCODEVIDEO_MAX_LENGTH = 6;

        /// <summary>
        ///     The maximum length of the attribute 'remoteSerialNumber'
        /// </summary>
        private const int REMOTESERIALNUMBER_MAX_LENGTH = 50;

        /// <summary>
        ///     The maximum length of the attribute 'remoteCode'
        /// </summary>
        private const int REMOTECODE_MAX_LENGTH = 6;

        /// <summary>
        ///     The maximum length of the attribute 'remoteCodeVideo'
        /// </summary>
        private const int REMOTECODEVIDEO_MAX_LENGTH = 6;

        /// <summary>
        ///     The minimum length of the access code
        /// </summary>
        private const int ACCESS_CODE_LENGTH_MIN = 4;

        /// <summary>
        ///     The maximum length of the access code
        /// </summary>
        private const int ACCESS_CODE_LENGTH_MAX = 6;

        /// <summary>
        ///     The maximum length of the attribute 'reminderNote'
        /// </summary>
        private const int REMINDER_NOTE_MAX_LENGTH = 1500;

        /// <summary>
        ///     Current installation attribute
        /// </summary>
        private InstallationBo m_CurrentInstallation;

        /// <summary>
        ///     Installation data access object
        /// </summary>
        private IInstallationDAO m_InstallationDAO;

        /// <summary>
        /// Device service used by Remove to find and remove the devices attached to an installation
        /// before the installation row itself is deleted; set once by the constructor, which
        /// rejects null.
        /// </summary>
        private IDeviceService m_DeviceService;

        /// <summary>
        /// Camera service used by Remove in the same way as m_DeviceService: each camera returned
        /// for the installation Id is removed in turn, with false passed as commitTransaction.
        /// </summary>
        private ICameraService m_CameraService;

        /// <summary>
        /// Command channel service; Remove deletes its matching command channels last among the
        /// dependants, just before the installation row.
        /// </summary>
        private ICommandChannelService m_CommandChannelService;

        /// <summary>
        ///     Implementation of the dispose pattern.
        ///     Has the object been disposed ?
        /// </summary>
        private bool m_Disposed;

        /// <summary>
        ///     Current installation
        /// </summary>
        public InstallationBo CurrentInstallation
        {
            // Holds the object reference passed in, not a copy made here: Add and Set assign it
            // after the DAO call, even when the transaction was left uncommitted, and Remove sets
            // it to null whichever installation was current. Searches never change it.
            get { return m_CurrentInstallation; }
            // Private setter: callers can read the current installation but only Add, Set and
            // Remove move it.
            private set { m_CurrentInstallation = value; }
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="installationDAO">The installation data access object instance</param>
        /// <param name="deviceService">The device service instance</param>
        /// <param name="cameraService">The camera service instance</param>
        /// <param name="commandChannelService">The command channel service instance</param>
        /// <exception cref="ArgumentNullException">
        ///     If the parameter 'installationDAO' is null.
        ///     If the parameter 'deviceService' is null.
        ///     If the parameter 'cameraService' is null.
        ///     If the parameter 'commandChannelService' is null.
        /// </exception>
        public InstallationService(IDeviceService deviceService, ICameraService cameraService, ICommandChannelService commandChannelService, IInstallationDAO installationDAO)
        {
            // The four arguments are checked in a fixed order and each failure is logged before
            // throwing, so when several are null only the first is reported; with deviceService
            // and installationDAO both null, the exception names deviceService.
            if (deviceService == null)
            {
                string message = GetType().Name + @" - Constructor - The parameter 'deviceService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("deviceService", @"The parameter 'deviceService' is null");
            }

            if (cameraService == null)
            {
                string message = GetType().Name + @" - Constructor - The parameter 'cameraService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("cameraService", @"The parameter 'cameraService' is null");
            }

            if (commandChannelService == null)
            {
                string message = GetType().Name + @" - Constructor - The parameter 'commandChannelService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("commandChannelService", @"The parameter 'commandChannelService' is null");
            }

            if (installationDAO == null)
            {
                string message = GetType().Name + @" - Constructor - The parameter 'installationDAO' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installationDAO", @"The parameter 'installationDAO' is null");
            }

            // Fields are assigned only after every check has passed. m_InstallationDAO is assigned
            // nowhere else in the class, which is what IsDataAccessObjectInstanciated relies on.
            m_DeviceService = deviceService;
            m_CameraService = cameraService;
            m_CommandChannelService = commandChannelService;
            m_InstallationDAO = installationDAO;
        }

        /// <summary>
        ///     Add an installation into the data access
        /// </summary>
        /// <param name="installation">The installation to add</param>
        /// <param name="commitTransaction">Commit the transaction ? true or false </param>
        /// <exception cref="ArgumentNullException">If the parameter 'installation' is null</exception>
        /// <exception cref="ExistingLocalSerialNumberException">If installation is already existing</exception>
        /// <exception cref="InstallationServiceException">If a installation service exception occurs</exception>
        public void Add(InstallationBo installation, bool commitTransaction)
        {
            // Core version of Add; the overload without commitTransaction forwards here with true.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - Add called.");

            // Null is rejected first, before any DAO query, so IsAlreadyExisting and the
            // converters never receive null from this path.
            if (installation == null)
            {
                string message = GetType().Name + @" - Method Add - The parameter 'installation' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installation", @"The parameter 'installation' is null");
            }

            // IsDataAccessObjectInstanciated either returns true or throws
            // InstallationServiceException, so this branch runs whenever it returns; its exception
            // is raised outside the try below and reaches the caller unwrapped.
            if (IsDataAccessObjectInstanciated())
            {
                // The duplicate check runs before validation and outside both the lock and the
                // try, and a match on either the Id or the LocalSerialNumber counts. Example: a
                // new object with a fresh Id but serial "S1" already stored is refused with
                // ExistingLocalSerialNumberException. Exceptions thrown by these lookups are not
                // wrapped by the catches below.
                if (IsAlreadyExisting(installation))
                {
                    string message = GetType().Name + @" - Method Add - The installation is already existing.";
                    m_Logger.Error(message);
                    throw new ExistingLocalSerialNumberException(message);
                }

                try
                {
                    // IsCorrectlyFormatted never returns false; it throws
                    // InstallationServiceException on the first bad field. Because validation runs
                    // before Open, such a failure leaves no context to close, which is why the
                    // matching catch below skips CloseContextAfterFailure.
                    if (IsCorrectlyFormatted(installation))
                        lock (m_AccessLockDAO)
                        {
                            // Open and then BeginTransaction must precede Insert; every locked
                            // block in this class pairs them the same way before calling the DAO.
                            m_InstallationDAO.Context.Open();
                            m_InstallationDAO.Context.BeginTransaction();

                            // The business object is converted to a new InstallationDO holding the
                            // same fourteen values, and that copy is what the DAO inserts.
                            m_InstallationDAO.Insert(ConvertInstallationBoToInstallationDO(installation));

                            // With commitTransaction false the context is left open with the
                            // insert pending; the caller then owns committing and closing it, for
                            // example when grouping this insert with other writes.
                            if (commitTransaction)
                            {
                                m_InstallationDAO.Context.CommitTransaction();
                                m_InstallationDAO.Context.Close();
                            }
                            // Assigned after the insert even when no commit was made, so
                            // CurrentInstallation can point at an installation whose row is still
                            // uncommitted.
                            CurrentInstallation = installation;
                        }
                }
                catch (DatabaseContextException exception)
                {
                    // Context failures pass the context to the inherited CloseContextAfterFailure,
                    // are logged, and are rethrown as InstallationServiceException with the
                    // original kept as the inner exception.
                    string message = GetType().Name + @" - Method Add - A database context exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
                catch (InstallationDAOException exception)
                {
                    // DAO failures from Insert follow the same route as context failures: the
                    // context is handed to CloseContextAfterFailure before the wrapped exception
                    // is thrown.
                    string message = GetType().Name + @" - Method Add - An installation DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
                catch (InstallationServiceException exception)
                {
                    // Reached by validation errors from IsCorrectlyFormatted; the original is
                    // nested inside a new InstallationServiceException carrying this method's
                    // message, so callers see two levels of the same exception type.
                    string message = GetType().Name + @" - Method Add - An installation service exception occurs.";
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
            }
        }

        /// <summary>
        ///     Add an installation into the data access
        /// </summary>
        /// <param name="installation">The installation to add</param>
        /// <exception cref="ArgumentNullException">If the parameter 'installation' is null</exception>
        /// <exception cref="ExistingLocalSerialNumberException">If installation is already existing</exception>
        /// <exception cref="InstallationServiceException">If a installation service exception occurs</exception>
        public void Add(InstallationBo installation)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - Add called.");

            // Passes true, so the insert is committed and the context closed before returning.
            Add(installation, true);
        }

        /// <summary>
        ///     Find all installations in the data access
        /// </summary>
        /// <param name="commitTransaction">Commit the transaction ? true or false </param>
        /// <returns>All installations</returns>
        /// <exception cref="InstallationServiceException">If a installation service exception occurs</exception>
        public IList<InstallationBo> FindAll(bool commitTransaction)
        {
            // Core version of FindAll; the parameterless overload forwards here with true.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindAll called.");

            // Stays null when the DAO returns null, so callers must tell null apart from an empty
            // list; the closing log line reports 0 for both.
            List<InstallationBo> result = null;

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    // Even a read opens a context and begins a transaction under the lock; with
                    // commitTransaction false that transaction stays open after the results are
                    // returned.
                    lock (m_AccessLockDAO)
                    {
                        m_InstallationDAO.Context.Open();
                        m_InstallationDAO.Context.BeginTransaction();

                        var installationsDO = m_InstallationDAO.FindAll();
                        if (installationsDO != null)
                        {
                            result = new List<InstallationBo>();
                            // Each InstallationDO becomes a fresh InstallationBo, in the order the
                            // DAO returned them; a null element would make the converter throw
                            // ArgumentNullException, a type neither catch below handles.
                            installationsDO.ToList().ForEach(d => result.Add(ConvertInstallationDOToInstallationBo(d)));
                        }

                        if (commitTransaction)
                        {
                            m_InstallationDAO.Context.CommitTransaction();
                            m_InstallationDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    string message = GetType().Name + @" - Method FindAll - A database context exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
                catch (InstallationDAOException exception)
                {
                    string message = GetType().Name + @" - Method FindAll - An installation DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
            }

            // The count is formatted with the invariant culture; a null result is logged as 0.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindAll returns " + (result != null ? result.Count.ToString(CultureInfo.InvariantCulture) : @"0") + @" InstallationBo.");

            return result;
        }

        /// <summary>
        ///     Find all installations in the data access
        /// </summary>
        /// <returns>All installations</returns>
        /// <exception cref="InstallationServiceException">If a installation service exception occurs</exception>
        public IList<InstallationBo> FindAll()
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindAll called.");

            // Passes true, so the read transaction is committed and the context closed.
            return FindAll(true);
        }

        /// <summary>
        ///     Remove an existing installation from the data access
        /// </summary>
        /// <param name="installation">The installation to remove</param>
        /// <param name="commitTransaction">Commit the transaction ? true or false </param>
        /// <exception cref="ArgumentNullException">If the parameter 'installation' is null</exception>
        /// <exception cref="InstallationServiceException">If a installation service exception occurs</exception>
        public void Remove(InstallationBo installation, bool commitTransaction)
        {
            // Core version of Remove; the single-argument overload forwards here with true.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - Remove called.");

            // Null is rejected before the existence lookup that follows, which reads
            // installation.Id.
            if (installation == null)
            {
                string message = GetType().Name + @" - Method Remove- The parameter 'installation' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installation", @"The parameter 'installation' is null");
            }

            // An installation that matches no stored row by Id (the row deleted below) is skipped
            // without any exception.
            if (IsDataAccessObjectInstanciated() && m_InstallationDAO.FindByIds(new List<Guid> { installation.Id })?.Count > 0)
            {
                // The existence lookup just above runs before this try and outside the lock, so
                // exceptions it raises are not wrapped by the catches below.
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        m_InstallationDAO.Context.Open();
                        m_InstallationDAO.Context.BeginTransaction();

                        // Dependants are removed in a fixed order, devices, then cameras, then
                        // command channels, and the installation row is deleted last. Each child
                        // Remove receives false as commitTransaction; the commit below is the only
                        // one this method requests.
                        var devices = m_DeviceService.FindByInstallationId(installation.Id);
                        // A null list from the device service is treated as having no devices and
                        // is skipped.
                        if (devices != null)
                            foreach (var device in devices)
                            {
                                m_DeviceService.Remove(device, false);
                            }

                        // Cameras are looked up by the same installation Id; a null list is
                        // skipped.
                        var cameras = m_CameraService.FindByInstallationId(installation.Id);
                        if (cameras != null)
                            foreach (var camera in cameras)
                            {
                                m_CameraService.Remove(camera, false);
                            }

                        // Command channels are the last dependants removed; a null list is
                        // skipped.
                        var commandChannels = m_CommandChannelService.FindByInstallationId(installation.Id);
                        if (commandChannels != null)
                            foreach (var commandChannel in commandChannels)
                            {
                                m_CommandChannelService.Remove(commandChannel, false);
                            }

                        // The installation row is deleted only after its dependants; the DAO
                        // receives a converted InstallationDO built from the caller's object.
                        m_InstallationDAO.Delete(ConvertInstallationBoToInstallationDO(installation));

                        // Without commit, this delete stays pending in the open context and the
                        // caller must commit and close it.
                        if (commitTransaction)
                        {
                            m_InstallationDAO.Context.CommitTransaction();
                            m_InstallationDAO.Context.Close();
                        }

                        //reset current installation
                        CurrentInstallation = null;
                    }
                }
                catch (InstallationServiceException exception)
                {
                    // InstallationServiceException thrown inside the block is wrapped and rethrown
                    // without calling CloseContextAfterFailure, unlike the two catches that
                    // follow.
                    string message = GetType().Name + @" - Method Remove - An installation service exception occurs.";
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
                catch (DatabaseContextException exception)
                {
                    // Context failures pass the context to CloseContextAfterFailure before being
                    // wrapped.
                    string message = GetType().Name + @" - Method Remove - A database context exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
                catch (InstallationDAOException exception)
                {
                    // DAO failures from Delete are handled in the same way as context failures.
                    string message = GetType().Name + @" - Method Remove - An installation DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
            }
        }

        /// <summary>
        ///     Remove an existing installation from the data access
        /// </summary>
        /// <param name="installation">The installation to remove</param>
        /// <exception cref="ArgumentNullException">If the parameter 'installation' is null</exception>
        /// <exception cref="InstallationServiceException">If a installation service exception occurs</exception>
        public void Remove(InstallationBo installation)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - Remove called.");

            // Passes true, so the dependants' removals and the delete are followed by a commit and
            // a close.
            Remove(installation, true);
        }

        /// <summary>
        ///     Update an existing installation in the data access
        /// </summary>
        /// <param name="installation">The installation to update</param>
        /// <param name="commitTransaction">Commit the transaction ? true or false </param>
        /// <exception cref="ArgumentNullException">If the parameter 'installation' is null</exception>
        /// <exception cref="ExistingLocalSerialNumberException">If a local serial number installation is already existing</exception>
        /// <exception cref="InstallationServiceException">If a installation service exception occurs</exception>
        public void Set(InstallationBo installation, bool commitTransaction)
        {
            // Core version of Set; the single-argument overload forwards here with true.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - Set called.");

            // Null is rejected before the two lookups below, both of which read fields of
            // installation.
            if (installation == null)
            {
                string message = GetType().Name + @" - Method Set - The parameter 'installation' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installation", @"The parameter 'installation' is null");
            }

            if (IsDataAccessObjectInstanciated())
            {
                // The reverse of Add: the object must already match a stored row by Id or by
                // LocalSerialNumber, otherwise a plain InstallationServiceException is thrown. A
                // match on the serial alone is enough to pass this test.
                if (!IsAlreadyExisting(installation))
                {
                    string message = GetType().Name + @" - Method Set - The installation is not existing.";
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message);
                }

                // Refuses a serial number already held by a different row. Example: updating Id A
                // to serial "S2" while row B holds "S2" makes Any find B and throws
                // ExistingLocalSerialNumberException; if only A holds "S2", the update proceeds.
                // This lookup also runs outside the lock and the try.
                var installationsDO = m_InstallationDAO.FindByLocalSerialNumbers(new List<string> { installation.LocalSerialNumber });
                if (installationsDO.Any(i => i.Id != installation.Id))
                {
                    string message = GetType().Name + @" - Method Set - The local serial number is existing.";
                    m_Logger.Error(message);
                    throw new ExistingLocalSerialNumberException(message);
                }


                try
                {
                    // Validation throws on failure before Open, as in Add, so its exception takes
                    // the catch that does not close the context.
                    if (IsCorrectlyFormatted(installation))
                        lock (m_AccessLockDAO)
                        {
                            m_InstallationDAO.Context.Open();
                            m_InstallationDAO.Context.BeginTransaction();

                            // Update receives a converted copy holding every field of the caller's
                            // object.
                            m_InstallationDAO.Update(ConvertInstallationBoToInstallationDO(installation));

                            // With commitTransaction false the update stays pending in the open
                            // context for the caller to commit and close.
                            if (commitTransaction)
                            {
                                m_InstallationDAO.Context.CommitTransaction();
                                m_InstallationDAO.Context.Close();
                            }
                            // Assigned after the update, committed or not, replacing whatever was
                            // current.
                            CurrentInstallation = installation;
                        }
                }
                catch (DatabaseContextException exception)
                {
                    // Context failures are passed to CloseContextAfterFailure, logged and wrapped.
                    string message = GetType().Name + @" - Method Set - A database context exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
                catch (InstallationDAOException exception)
                {
                    // DAO failures from Update are handled in the same way as context failures.
                    string message = GetType().Name + @" - Method Set - An installation DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
                catch (InstallationServiceException exception)
                {
                    // Validation failures are wrapped once more in InstallationServiceException
                    // without closing the context, which was never opened for them.
                    string message = GetType().Name + @" - Method Set - An installation service exception occurs.";
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
            }
        }

        /// <summary>
        ///     Update an existing installation in the data access
        /// </summary>
        /// <param name="installation">The installation to update</param>
        /// <exception cref="ArgumentNullException">If the parameter 'installation' is null</exception>
        /// <exception cref="ExistingLocalSerialNumberException">If a local serial number installation is already existing</exception>
        /// <exception cref="InstallationServiceException">If a installation service exception occurs</exception>
        public void Set(InstallationBo installation)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - Set called.");

            // Passes true, so the update is committed and the context closed.
            Set(installation, true);
        }

        /// <summary>
        ///     Find installations with specified ids
        /// </summary>
        /// <param name="ids">The list of ids to search for</param>
        /// <param name="commitTransaction">Commit the transaction ? true or false </param>
        /// <returns>List of installations found</returns>
        public IList<InstallationBo> FindByIds(IList<Guid> ids, bool commitTransaction)
        {
            // Stays null when the DAO returns null; a list is created only for a non-null DAO
            // result.
            List<InstallationBo> result = null;

            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindByIds called.");

            // Argument checks come before any DAO work: null throws ArgumentNullException and an
            // empty list throws ArgumentException, so an empty search is an error rather than an
            // empty result.
            if (ids == null)
            {
                string message = GetType().Name + @" - Method FindByIds - The parameter 'ids' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("ids", @"The parameter 'ids' is null");
            }

            // Count cannot be negative, so this test fires only for an empty list.
            if (ids.Count <= 0)
            {
                string message = GetType().Name + @" - Method FindByIds - The parameter 'ids' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException(@"The parameter 'ids' is empty", "ids");
            }

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    // The lookup runs under the shared lock so it does not overlap other calls on
                    // the same context.
                    lock (m_AccessLockDAO)
                    {
                        m_InstallationDAO.Context.Open();
                        m_InstallationDAO.Context.BeginTransaction();

                        // The ids are passed to the DAO as given; how duplicate ids in the list
                        // affect the rows returned is decided by the DAO.
                        var installationsDO = m_InstallationDAO.FindByIds(ids);
                        if (installationsDO != null)
                        {
                            result = new List<InstallationBo>();
                            installationsDO.ToList().ForEach(d => result.Add(ConvertInstallationDOToInstallationBo(d)));
                        }

                        // With commitTransaction false the read transaction is left open for the
                        // caller.
                        if (commitTransaction)
                        {
                            m_InstallationDAO.Context.CommitTransaction();
                            m_InstallationDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    string message = GetType().Name + @" - Method FindByIds - A database context exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
                catch (InstallationDAOException exception)
                {
                    string message = GetType().Name + @" - Method FindByIds - An installation DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
            }

            // A null result is logged as 0, the same as an empty one.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindByIds returns " + (result != null ? result.Count.ToString(CultureInfo.InvariantCulture) : @"0") + @" InstallationBo.");

            return result;
        }

        /// <summary>
        ///     Find installations with specified ids
        /// </summary>
        /// <param name="ids">The list of ids to search for</param>
        /// <returns>List of installations found</returns>
        public IList<InstallationBo> FindByIds(IList<Guid> ids)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindByIds called.");

            // Passes true, so the lookup is committed and the context closed.
            return FindByIds(ids, true);
        }

        /// <summary>
        ///     Find installations with specified partialSerialNumbers
        /// </summary>
        /// <param name="partialSerialNumbers">The list of serial numbers to search for</param>
        /// <param name="commitTransaction">Commit the transaction ? true or false </param>
        /// <returns>List of installations found</returns>
        public IList<InstallationBo> FindByPartialLocalSerialNumbers(IList<string> partialSerialNumbers, bool commitTransaction)
        {
            // Core version of the partial serial number search; the single-argument overload
            // forwards here with true.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindByPartialLocalSerialNumbers called.");

            // Null input throws ArgumentNullException before any DAO access.
            if (partialSerialNumbers == null)
            {
                string message = GetType().Name + @" - Method FindBy - The parameter 'partialSerialNumbers' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("partialSerialNumbers", @"The parameter 'partialSerialNumbers' is null");
            }

            // An empty list throws ArgumentException instead of returning no rows.
            if (partialSerialNumbers.Count <= 0)
            {
                string message = GetType().Name + @" - Method FindByPartialLocalSerialNumbers - The parameter 'partialSerialNumbers' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException(@"The parameter 'partialSerialNumbers' is empty", "partialSerialNumbers");
            }

            // Declared after the argument checks; stays null if the DAO returns null.
            List<InstallationBo> result = null;

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        m_InstallationDAO.Context.Open();
                        m_InstallationDAO.Context.BeginTransaction();

                        // Matching on partial values is done entirely by the DAO; this method only
                        // converts whatever rows come back.
                        var installationsDO = m_InstallationDAO.FindByPartialLocalSerialNumbers(partialSerialNumbers);
                        if (installationsDO != null)
                        {
                            result = new List<InstallationBo>();
                            installationsDO.ToList().ForEach(d => result.Add(ConvertInstallationDOToInstallationBo(d)));
                        }

                        // With commitTransaction false the transaction is left open for the
                        // caller.
                        if (commitTransaction)
                        {
                            m_InstallationDAO.Context.CommitTransaction();
                            m_InstallationDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    // Context failures are passed to CloseContextAfterFailure, logged and wrapped.
                    string message = GetType().Name + @" - Method FindByPartialLocalSerialNumbers - A database context exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
                catch (InstallationDAOException exception)
                {
                    // DAO failures are handled in the same way as context failures.
                    string message = GetType().Name + @" - Method FindByPartialLocalSerialNumbers - An installation DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
            }

            // A null result is logged as 0.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindByPartialLocalSerialNumbers returns " + (result != null ? result.Count.ToString(CultureInfo.InvariantCulture) : @"0") + @" InstallationBo.");

            return result;
        }

        /// <summary>
        ///     Find installations with specified partialSerialNumbers
        /// </summary>
        /// <param name="partialSerialNumbers">The list of serial numbers to search for</param>
        /// <returns>List of installations found</returns>
        public IList<InstallationBo> FindByPartialLocalSerialNumbers(IList<string> partialSerialNumbers)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindByPartialLocalSerialNumbers called.");

            // Passes true, so the search is committed and the context closed.
            return FindByPartialLocalSerialNumbers(partialSerialNumbers, true);
        }

        /// <summary>
        ///     Find installations with specified localSerialNumbers
        /// </summary>
        /// <param name="localSerialNumbers">The list of local serial numbers to search for</param>
        /// <param name="commitTransaction">Commit the transaction ? true or false </param>
        /// <returns>List of installations found</returns>
        public IList<InstallationBo> FindByLocalSerialNumbers(IList<string> localSerialNumbers, bool commitTransaction)
        {
            // Core version of the exact serial number search; the single-argument overload
            // forwards here with true.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindByLocalSerialNumbers called.");

            // Null input throws ArgumentNullException before any DAO access.
            if (localSerialNumbers == null)
            {
                string message = GetType().Name + @" - Method FindByLocalSerialNumbers - The parameter 'localSerialNumbers' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("localSerialNumbers", @"The parameter 'localSerialNumbers' is null");
            }

            // An empty list throws ArgumentException.
            if (localSerialNumbers.Count <= 0)
            {
                string message = GetType().Name + @" - Method FindByLocalSerialNumbers - The parameter 'localSerialNumbers' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException(@"The parameter 'localSerialNumbers' is empty", "localSerialNumbers");
            }

            List<InstallationBo> result = null;

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        m_InstallationDAO.Context.Open();
                        m_InstallationDAO.Context.BeginTransaction();

                        // Exact serial number lookup; IsAlreadyExisting and the uniqueness check
                        // in Set call the same DAO method directly rather than through this
                        // method.
                        var installationsDO = m_InstallationDAO.FindByLocalSerialNumbers(localSerialNumbers);
                        if (installationsDO != null)
                        {
                            result = new List<InstallationBo>();
                            installationsDO.ToList().ForEach(d => result.Add(ConvertInstallationDOToInstallationBo(d)));
                        }

                        // With commitTransaction false the transaction is left open for the
                        // caller.
                        if (commitTransaction)
                        {
                            m_InstallationDAO.Context.CommitTransaction();
                            m_InstallationDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    // Context failures are passed to CloseContextAfterFailure, logged and wrapped.
                    string message = GetType().Name + @" - Method FindByLocalSerialNumbers - A database context exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
                catch (InstallationDAOException exception)
                {
                    // DAO failures are handled in the same way as context failures.
                    string message = GetType().Name + @" - Method FindByLocalSerialNumbers - An installation DAO exception occurs.";
                    CloseContextAfterFailure(m_InstallationDAO.Context);
                    m_Logger.Error(message);
                    throw new InstallationServiceException(message, exception);
                }
            }

            // A null result is logged as 0.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindByLocalSerialNumbers returns " + (result != null ? result.Count.ToString(CultureInfo.InvariantCulture) : @"0") + @" InstallationBo.");

            return result;
        }

        /// <summary>
        ///     Find installations with specified localSerialNumbers
        /// </summary>
        /// <param name="localSerialNumbers">The list of local serial numbers to search for</param>
        /// <returns>List of installations found</returns>
        public IList<InstallationBo> FindByLocalSerialNumbers(IList<string> localSerialNumbers)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - FindByLocalSerialNumbers called.");

            // Passes true, so the search is committed and the context closed.
            return FindByLocalSerialNumbers(localSerialNumbers, true);
        }


        /// <summary>
        ///     Return if an access code is valid or not
        /// </summary>
        /// <param name="accessCode">The access code</param>
        /// <returns>If access code is valid or not</returns>
        /// <exception cref="ArgumentNullException">If the parameter 'accessCode' is null</exception>
        public bool IsValidAccessCode(string accessCode)
        {
            // Starts false; every branch below assigns it again before it is returned.
            bool result = false;

            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @"IsValidAccessCode called.");

            //check if parameter is not valid
            if (accessCode == null)
            {
                // Null is the only input that throws; every other string yields true or false.
                string message = GetType().Name + @" - Method IsValidAccessCode - The parameter 'accessCode' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("accessCode", @"The parameter 'accessCode' is null");
            }

            //check length and that the code is numeric
            if (accessCode.Length < ACCESS_CODE_LENGTH_MIN || accessCode.Length > ACCESS_CODE_LENGTH_MAX)
            {
                // A length outside 4 to 6 characters fails before any parsing. Example: "123" (3
                // characters) and "1234567" (7 characters) both return false here.
                result = false;
            }
            else
            {
                // int.Parse with the invariant culture and the default integer style decides the
                // rest: "1234" and "012345" pass, while "12a4" throws FormatException and yields
                // false. The default style also accepts surrounding whitespace and a leading sign,
                // so "-123" and " 123" pass. Six characters always fit in an int, so
                // OverflowException cannot occur.
                try
                {
                    // Get the number from the string
                    int.Parse(accessCode, CultureInfo.InvariantCulture);
                    // Reached only when parsing succeeded; the parsed number itself is discarded.
                    result = true;
                }
                catch (FormatException)
                {
                    // Only FormatException is caught, which is the failure a 4-to-6 character
                    // non-numeric string produces.
                    result = false;
                }
            }
            
            // The result is logged with the invariant culture.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @"IsValidAccessCode returns "+ result.ToString(CultureInfo.InvariantCulture) + @".");

            return result;
        }

        /// <summary>
        /// Change the installation name
        /// </summary>
        /// <param name="installation">The installation</param>
        /// <param name="newName">The new installation name</param>
        /// <returns>True if success, else false</returns>
        public bool ChangeName(InstallationBo installation, string newName)
        {
            // Always commits and closes; unlike Set there is no commitTransaction parameter and no
            // existence or uniqueness check.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - ChangeName called.");

            //if installation have been change we need to record it in database
            if (installation != null && installation.Name != newName)
            {
                // Reached only when installation is not null and newName differs; otherwise the
                // method returns true without touching the DAO. No formatting check runs, so
                // newName is not held to NAME_MAX_LENGTH or to the non-empty rule of
                // IsCorrectlyFormatted.
                if (IsDataAccessObjectInstanciated())
                {
                    try
                    {
                        // The name change and the database write happen under the same lock.
                        lock (m_AccessLockDAO)
                        {
                            // The caller's object is changed before the database write, so if
                            // Update or the commit throws, the object keeps newName while the
                            // stored row may not.
                            installation.Name = newName;

                            // The whole converted object is written, not only the name.
                            m_InstallationDAO.Context.Open();
                            m_InstallationDAO.Context.BeginTransaction();

                            m_InstallationDAO.Update(ConvertInstallationBoToInstallationDO(installation));

                            // Committed unconditionally, so the change is stored before the method
                            // returns.
                            m_InstallationDAO.Context.CommitTransaction();
                            m_InstallationDAO.Context.Close();
                        }
                    }
                    catch (DatabaseContextException exception)
                    {
                        string message = GetType().Name + @" - Method ChangeName - A database context exception occurs.";
                        CloseContextAfterFailure(m_InstallationDAO.Context);
                        m_Logger.Error(message);
                        throw new InstallationServiceException(message, exception);
                    }
                    catch (InstallationDAOException exception)
                    {
                        string message = GetType().Name + @" - Method ChangeName - An installation DAO exception occurs.";
                        CloseContextAfterFailure(m_InstallationDAO.Context);
                        m_Logger.Error(message);
                        throw new InstallationServiceException(message, exception);
                    }
                    catch (InstallationServiceException exception)
                    {
                        // InstallationServiceException is wrapped again without closing the
                        // context.
                        string message = GetType().Name + @" - Method ChangeName - An installation service exception occurs.";
                        m_Logger.Error(message);
                        throw new InstallationServiceException(message, exception);
                    }
                }
            }

            // True is returned on every path that does not throw, including when nothing changed.
            return true;
        }

        /// <summary>
        /// Change the reminder
        /// </summary>
        /// <param name="installation">The installation</param>
        /// <param name="reminderNote">The reminder text</param>
        /// <param name="reminderDate">The date when the reminder should be unshown</param>
        /// <returns>True if success, else false</returns>
        public bool ChangeReminder(InstallationBo installation, string reminderNote, DateTime? reminderDate)
        {
            // Always commits and closes, like ChangeName; CurrentInstallation is not updated here.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - ChangeReminder called.");

            //if installation have been change we need to record it in databases
            if (installation != null && (!String.Equals(installation.ReminderNote, reminderNote) || installation.DateReminder != reminderDate))
            {
                // Entered when either value differs. String.Equals(string, string) treats two
                // nulls as equal, and the nullable DateTime comparison treats two nulls as equal
                // and a null against a date as different; so changing a note from "x" to null
                // triggers a write, while null to null does not.
                if (IsDataAccessObjectInstanciated())
                {
                    try
                    {
                        // Both assignments and the database write happen under the same lock.
                        lock (m_AccessLockDAO)
                        {
                            // Both fields are overwritten together, even if only one changed, and
                            // before the database write, so a failure leaves them altered on the
                            // caller's object.
                            installation.ReminderNote = reminderNote;
                            installation.DateReminder = reminderDate;

                            // No formatting check runs here, so reminderNote is not held to
                            // REMINDER_NOTE_MAX_LENGTH.
                            m_InstallationDAO.Context.Open();
                            m_InstallationDAO.Context.BeginTransaction();

                            m_InstallationDAO.Update(ConvertInstallationBoToInstallationDO(installation));

                            // Committed unconditionally before the context is closed.
                            m_InstallationDAO.Context.CommitTransaction();
                            m_InstallationDAO.Context.Close();
                        }
                    }
                    catch (DatabaseContextException exception)
                    {
                        string message = GetType().Name + @" - Method ChangeReminder - A database context exception occurs.";
                        CloseContextAfterFailure(m_InstallationDAO.Context);
                        m_Logger.Error(message);
                        throw new InstallationServiceException(message, exception);
                    }
                    catch (InstallationDAOException exception)
                    {
                        string message = GetType().Name + @" - Method ChangeReminder - An installation DAO exception occurs.";
                        CloseContextAfterFailure(m_InstallationDAO.Context);
                        m_Logger.Error(message);
                        throw new InstallationServiceException(message, exception);
                    }
                    catch (InstallationServiceException exception)
                    {
                        // InstallationServiceException is wrapped again without closing the
                        // context.
                        string message = GetType().Name + @" - Method ChangeReminder - An installation service exception occurs.";
                        m_Logger.Error(message);
                        throw new InstallationServiceException(message, exception);
                    }
                }
            }

            // True is returned on every path that does not throw.
            return true;
        }

        /// <summary>
        ///     Return an installation data object (DO) corresponding to the specified installation
        /// </summary>
        /// <param name="installation">The installation to convert</param>
        /// <returns>The installation data object.</returns>
        /// <exception cref="ArgumentNullException">
        ///     If the parameter 'installation' is null
        /// </exception>
        private InstallationDO ConvertInstallationBoToInstallationDO(InstallationBo installation)
        {
            // The InstallationDO constructor is called positionally with fourteen values in a
            // fixed order that matches the one used by ConvertInstallationDOToInstallationBo; a
            // field added to one converter must go in the same position in the other, or values
            // shift into the wrong slots.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - ConvertInstallationBoToInstallationDO called.");

            // Null throws ArgumentNullException; the catches in the calling methods do not handle
            // this type.
            if (installation == null)
            {
                string message = GetType().Name + @" - Method ConvertInstallationBoToInstallationDO - The parameter 'installation' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installation", @"The parameter 'installation' is null");
            }

            // The whole dump is built only when info logging is on, so the concatenation costs
            // nothing otherwise.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + @" - Convert InstallationBo to InstallationDO.");
                // LocalCodeVideo, RemoteCodeVideo and AccessCode are written as *** instead of
                // their values; every other field is logged as it is.
                m_Logger.Info("InstallationBo [ " +
                              "{Id : " + installation.Id + "} , " +
                              "{DeviceId : " + installation.DeviceId + "} , " +
                              "{Name : " + installation.Name + "} , " +
                              "{Description : " + installation.Description + "} , " +
                              "{LocalSerialNumber : " + installation.LocalSerialNumber + "} , " +
                              "{LocalCodeVideo : ***} , " +
                              "{RemoteSerialNumber : " + installation.RemoteSerialNumber + "} , " +
                              "{RemoteCodeVideo : ***} , " +
                              "{AccessCode : ***} , " +
                              "{DisplayAccessCode : " + installation.DisplayAccessCode + "} , " +
                              "{AccessType : " + installation.AccessType.ToString(CultureInfo.InvariantCulture) + "} , " +
                              "{DateReminder : " + installation.DateReminder + "} , " +
                              "{ReminderNote : " + installation.ReminderNote + "} , " +
                              "{DateLastConnection : " + installation.DateLastConnection + "}  ]."
                    );
            }

            // Create Installation DataObject
            return new InstallationDO(
                installation.Id,
                installation.DeviceId,
                installation.Name,
                installation.Description,
                installation.LocalSerialNumber,
                installation.LocalCodeVideo,
                installation.RemoteSerialNumber,
                installation.RemoteCodeVideo,
                installation.AccessCode,
                installation.DisplayAccessCode,
                installation.AccessType,
                installation.DateReminder,
                installation.ReminderNote,
                installation.DateLastConnection
                );
        }

        /// <summary>
        ///     Return an installation business object (BO) corresponding to the specified installation
        /// </summary>
        /// <param name="installation">The installation to convert</param>
        /// <returns>The installation business object.</returns>
        /// <exception cref="ArgumentNullException">
        ///     If the parameter 'installation' is null
        /// </exception>
        private InstallationBo ConvertInstallationDOToInstallationBo(InstallationDO installation)
        {
            // Mirror of ConvertInstallationBoToInstallationDO: the same fourteen values are passed
            // positionally, in the same order, to the InstallationBo constructor.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - ConvertInstallationDOToInstallationBo called.");

            // Null throws ArgumentNullException; the search methods pass each DAO element here.
            if (installation == null)
            {
                string message = GetType().Name + @" - Method ConvertInstallationDOToInstallationBo - The parameter 'installation' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installation", @"The parameter 'installation' is null");
            }

            // The dump is built only when info logging is on.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + @" - Convert InstallationDO to InstallationBo.");
                // The same three code values are written as *** here as in the other converter.
                m_Logger.Info("InstallationDO [ " +
                              "{Id : " + installation.Id + "} , " +
                              "{DeviceId : " + installation.DeviceId + "} , " +
                              "{Name : " + installation.Name + "} , " +
                              "{Description : " + installation.Description + "} , " +
                              "{LocalSerialNumber : " + installation.LocalSerialNumber + "} , " +
                              "{LocalCodeVideo : ***} , " +
                              "{RemoteSerialNumber : " + installation.RemoteSerialNumber + "} , " +
                              "{RemoteCodeVideo : ***} , " +
                              "{AccessCode : ***} , " +
                              "{DisplayAccessCode : " + installation.DisplayAccessCode + "} , " +
                              "{AccessType : " + installation.AccessType.ToString(CultureInfo.InvariantCulture) + "} , " +
                              "{DateReminder : " + installation.DateReminder + "} , " +
                              "{ReminderNote : " + installation.ReminderNote + "} , " +
                              "{DateLastConnection : " + installation.DateLastConnection + "}  ]."
                    );
            }

            // Create Installation BusinessObject
            return new InstallationBo(
                installation.Id,
                installation.DeviceId,
                installation.Name,
                installation.Description,
                installation.LocalSerialNumber,
                installation.LocalCodeVideo,
                installation.RemoteSerialNumber,
                installation.RemoteCodeVideo,
                installation.AccessCode,
                installation.DisplayAccessCode,
                installation.AccessType,
                installation.DateReminder,
                installation.ReminderNote,
                installation.DateLastConnection
                );
        }

        /// <summary>
        ///     Return a boolean if the installations data access object is correctly intanciated or not
        /// </summary>
        /// <returns>The state of installations data access object instantiation</returns>
        /// <exception cref="InstallationServiceException">If the assertion failed</exception>
        private bool IsDataAccessObjectInstanciated()
        {
            // Used as a guard before DAO work; it never returns false, so it acts as an assertion.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - IsDataAccessObjectInstanciated called.");

            //check if the installations data acess object is not null
            if (m_InstallationDAO == null)
            {
                // Only the constructor assigns m_InstallationDAO and it rejects null, so this
                // branch is reached only if that invariant is broken; throwing here means callers'
                // if-tests never see false.
                string message = GetType().Name + @" - Method IsDataAccessObjectInstanciated - The data access object isn't correctly instanciated.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }

            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - IsCorrectlyFormatted returns true.");

            // The only value ever returned.
            return true;
        }


        /// <summary>
        ///     Return the state of an installation if it's already existing or not
        /// </summary>
        /// <param name="installation">The installation to check</param>
        /// <returns>The state of installation if it's already existing or not</returns>
        /// <exception cref="ArgumentNullException">If the parameter 'installation' is null</exception>
        private bool IsAlreadyExisting(InstallationBo installation)
        {
            // Treats an installation as existing when its Id or its LocalSerialNumber is already
            // stored.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - IsAlreadyExisting called.");

            // Null throws ArgumentNullException before either lookup reads its fields.
            if (installation == null)
            {
                string message = GetType().Name + @" - Method IsAlreadyExisting - The parameter 'installation' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installation", @"The parameter 'installation' is null");
            }

            // Two separate lookups, both made directly on the DAO without the lock or the Open and
            // BeginTransaction used elsewhere in this class.
            var installationsDOById = m_InstallationDAO.FindByIds(new List<Guid> { installation.Id });
            var installationsDOByLocalSerialNumber = m_InstallationDAO.FindByLocalSerialNumbers(new List<string> { installation.LocalSerialNumber });

            // Example: an unknown Id with stored serial "S1" gives false || true, so true; null or
            // empty results from both lookups give false. Add treats true as a duplicate and Set
            // treats false as missing.
            bool result = (installationsDOById != null && installationsDOById.Count > 0) ||
                          (installationsDOByLocalSerialNumber != null && installationsDOByLocalSerialNumber.Count > 0);

            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - IsCorrectlyFormatted returns " + result);

            // The boolean is returned as computed, with no further checks.
            return result;
        }

        /// <summary>
        ///     Return a boolean if the installation is correctly formatted or not
        /// </summary>
        /// <param name="installation">The installation to check</param>
        /// <returns>The state of installation formatting</returns>
        /// <exception cref="InstallationServiceException">If the assertion failed</exception>
        private bool IsCorrectlyFormatted(InstallationBo installation)
        {
            // Returns true or throws InstallationServiceException; it never returns false.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - IsCorrectlyFormatted called.");

            // Null throws ArgumentNullException rather than InstallationServiceException.
            if (installation == null)
            {
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'installation' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installation", @"The parameter 'installation' is null");
            }

            //check name
            if (String.IsNullOrEmpty(installation.Name))
            {
                // The required fields Name, LocalSerialNumber, AccessCode and RemoteSerialNumber
                // fail on null or empty. Checks run in declaration order and the first failure
                // throws, so a record with both an empty Name and an over-long Description reports
                // only Name.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'Name' is null or empty.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }
            if (installation.Name.Length > NAME_MAX_LENGTH)
            {
                // Name may be 1 to 100 characters: 100 passes, 101 throws.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'Name' is too long.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }

            //check description
            if (installation.Description != null && installation.Description.Length > DESCRIPTION_MAX_LENGTH)
            {
                // Description is optional: null passes, and a set value may have up to 200
                // characters.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'Description' is too long.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }

            //check LocalSerialNumber
            if (String.IsNullOrEmpty(installation.LocalSerialNumber))
            {
                // LocalSerialNumber is required; the duplicate checks in Add and Set rely on it.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'LocalSerialNumber' is null or empty.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }
            if (installation.LocalSerialNumber.Length > LOCALSERIALNUMBER_MAX_LENGTH)
            {
                // LocalSerialNumber may be 1 to 50 characters.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'LocalSerialNumber' is too long.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }

            //check AccessCode
            if (String.IsNullOrEmpty(installation.AccessCode))
            {
                // AccessCode is checked only for presence and a maximum of 6 characters; the
                // numeric 4-to-6 rule of IsValidAccessCode is not applied, so "ab" passes here.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'AccessCode' is null or empty.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }
            if (installation.AccessCode.Length > ACCESSCODE_MAX_LENGTH)
            {
                // AccessCode may be 1 to 6 characters: "1234567" throws.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'AccessCode' is too long.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }

            //check LocalCodeVideo
            if (installation.LocalCodeVideo != null && installation.LocalCodeVideo.Length > LOCALCODEVIDEO_MAX_LENGTH)
            {
                // LocalCodeVideo is optional; a set value may have up to 6 characters.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'LocalCodeVideo' is too long.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }

            //check RemoteSerialNumber
            if (String.IsNullOrEmpty(installation.RemoteSerialNumber))
            {
                // RemoteSerialNumber is required, like LocalSerialNumber.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'RemoteSerialNumber' is null or empty.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }
            if (installation.RemoteSerialNumber.Length > REMOTESERIALNUMBER_MAX_LENGTH)
            {
                // RemoteSerialNumber may be 1 to 50 characters.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'RemoteSerialNumber' is too long.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }

            //check RemoteCodeVideo
            if (installation.RemoteCodeVideo != null && installation.RemoteCodeVideo.Length > REMOTECODEVIDEO_MAX_LENGTH)
            {
                // RemoteCodeVideo is optional; a set value may have up to 6 characters.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'RemoteCodeVideo' is too long.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }

            //check Reminder note
            if (installation.ReminderNote != null && installation.ReminderNote.Length > REMINDER_NOTE_MAX_LENGTH)
            {
                // ReminderNote is optional; a set value may have up to 1500 characters.
                string message = GetType().Name + @" - Method IsCorrectlyFormatted - The parameter 'ReminderNote' is too long.";
                m_Logger.Error(message);
                throw new InstallationServiceException(message);
            }
            
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + @" - IsCorrectlyFormatted returns true.");

            // Every failure throws, so true is the only value returned; Add and Set use the call
            // as a gate that passes whenever it returns.
            return true;
        }

        #region Interface: IDisposable member(s)

        /// <summary>
        ///     Dispose implementation
        /// </summary>
        public void Dispose()
        {
            // Public entry of the dispose pattern; it always passes true.
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object; the class declares none.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">'true' if the managed resources must be disposed; 'false' otherwise.</param>
        private void Dispose(bool disposing)
        {
            // The disposing branch is empty: the injected services and the DAO are not disposed
            // here.
            if (!m_Disposed)
            {
            }
            // Marks the object disposed; no other member reads m_Disposed, so calls made after
            // Dispose still run normally.
            m_Disposed = true;
        }

        #endregion
    }
}
