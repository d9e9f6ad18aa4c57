using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    /// <summary>
    /// Implementation of command device service.
    /// Class CommandDeviceService
    /// </summary>
    public class CommandDeviceService : DataServiceBase, ICommandDeviceService, IDisposable
    {

        #region Attributes
        /// <summary>
        /// Maximum length of name.
        /// </summary>
        private const int NAME_MAX_LENGTH = 100;

        /// <summary>
        /// Command device DAO.
        /// </summary>
        private ICommandDeviceDAO m_CommandDeviceDAO;

        /// <summary>
        /// Dispose indicator.
        /// </summary>
        private bool m_Disposed;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor with commandDeviceDao parameter.
        /// </summary>
        /// <param name="commandDeviceDao">Command device DAO.</param>
        /// <exception cref="ArgumentNullException">The parameter 'commandDeviceDao' is null.</exception>
        public CommandDeviceService(ICommandDeviceDAO commandDeviceDao)
        {
            // A null DAO is refused here, so m_CommandDeviceDAO is never null after construction.
            if (commandDeviceDao == null)
            {
                string logMessage = GetType().Name + " - " + "Constructor CommandDeviceService - The parameter 'commandDeviceDao' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("commandDeviceDao", "The parameter 'commandDeviceDao' is null");
            }

            m_CommandDeviceDAO = commandDeviceDao;
        }
        #endregion

        #region ICommandDeviceService Members

        /// <summary>
        /// Adds a command device.
        /// </summary>
        /// <param name="commandDevice">The command device to add.</param>
        /// <param name="commitTransaction">Boolean : commit or not.</param>
        /// <param name="updateDateLastLogin">Indicates whether updates the date of the last login or not.</param>
        /// <exception cref="ArgumentNullException">The parameter 'commandDevice' is null.</exception>
        /// <exception cref="CommandDeviceServiceException">The command device is already existing.</exception>
        private void Add(CommandDeviceBo commandDevice, bool commitTransaction, bool updateDateLastLogin)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "Add called.");
            }

            if (commandDevice == null)
            {
                string logMessage = GetType().Name + " - " + "Method Add - The parameter 'commandDevice' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("commandDevice", "The parameter 'commandDevice' is null");
            }

            if (IsDataAccessObjectInstanciated())
            {
                // The lookup uses the Id as passed. A device with an empty Id is therefore checked
                // against Guid.Empty before a new Guid is assigned below.
                if (IsAlreadyExisting(commandDevice))
                {
                    string logMessage = GetType().Name + " - " + "Method Add - The commandDevice is already existing.";
                    m_Logger.Error(logMessage);
                    throw new CommandDeviceServiceException("The commandDevice is already existing");
                }
                else
                {
                    try
                    {
                        // Id isn't setted, we add a new Guid
                        if (commandDevice.Id == Guid.Empty)
                        {
                            // The Id is filled in before validation, so an empty Id never fails
                            // the Id check in Add. The new Guid is written into the caller's
                            // object and stays there even if a later step throws.
                            commandDevice.Id = Guid.NewGuid();
                        }

                        // Go to DAO layer if data is correctly formatted
                        if (IsCorrectlyFormatted(commandDevice))
                        {
                            // IsCorrectlyFormatted returns true or throws, so data that fails a
                            // check never reaches the lock or the DAO. The lock is held from Open
                            // through the commit, so calls sharing m_AccessLockDAO do not
                            // interleave on the context.
                            lock (m_AccessLockDAO)
                            {
                                // Open connection and starts transaction
                                m_CommandDeviceDAO.Context.Open();
                                m_CommandDeviceDAO.Context.BeginTransaction();

                                // Update all data for command device
                                if (updateDateLastLogin)
                                {
                                    // Only the plain Add stamps the current local time, while
                                    // AddFromImport keeps the DateLastLogin carried by the
                                    // imported object. The stamp is set before the conversion so
                                    // that the inserted row carries it.
                                    commandDevice.DateLastLogin = DateTime.Now;
                                }
                                m_CommandDeviceDAO.Insert(ConvertCommandDeviceBoToCommandDeviceDO(commandDevice));

                                // Commits and close connection
                                if (commitTransaction)
                                {
                                    m_CommandDeviceDAO.Context.CommitTransaction();
                                    // When commitTransaction is false, the transaction and
                                    // connection stay open after the lock is released, and the
                                    // caller must commit and close them. Both public Add overloads
                                    // pass true.
                                    m_CommandDeviceDAO.Context.Close();
                                }
                            }
                        }
                    }
                    // In case of DatabaseContextException, CommandDeviceDAOException or CommandDeviceServiceException, we throw a more explicit exception 
                    catch (DatabaseContextException databaseContextException)
                    {
                        string logMessage = GetType().Name + " - " + "Method Add - A database context exception occurs.";
                        CloseContextAfterFailure(m_CommandDeviceDAO.Context);
                        m_Logger.Error(logMessage);
                        throw new CommandDeviceServiceException(logMessage, databaseContextException);
                    }
                    catch (CommandDeviceDAOException commandDeviceDAOException)
                    {
                        string logMessage = GetType().Name + " - " + "Method Add - A command device DAO exception occurs.";
                        CloseContextAfterFailure(m_CommandDeviceDAO.Context);
                        m_Logger.Error(logMessage);
                        throw new CommandDeviceServiceException(logMessage, commandDeviceDAOException);
                    }
                    catch (CommandDeviceServiceException commandDeviceServiceException)
                    {
                        string logMessage = GetType().Name + " - " + "Method Add - A command device service exception occurs.";
                        m_Logger.Error(logMessage);
                        // Validation failures from IsCorrectlyFormatted are caught here as well.
                        // The caller then receives a new CommandDeviceServiceException whose
                        // InnerException holds the field message. The "already existing" error is
                        // thrown outside this try and arrives unwrapped.
                        throw new CommandDeviceServiceException(logMessage, commandDeviceServiceException);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a command device.
        /// </summary>
        /// <param name="commandDevice">The command device to add.</param>
        /// <exception cref="ArgumentNullException">The parameter 'commandDevice' is null.</exception>
        /// <exception cref="CommandDeviceServiceException">The command device is already existing.</exception>
        public void Add(CommandDeviceBo commandDevice)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "Add called.");
            }

            // Passes true for both flags, so the insert is committed and DateLastLogin becomes the
            // current local time.
            Add(commandDevice, true, true);
        }

        /// <summary>
        /// Adds a command device from import.
        /// </summary>
        /// <param name="commandDevice">The command device to add.</param>
        /// <exception cref="ArgumentNullException">The parameter 'commandDevice' is null.</exception>
        public void AddFromImport(CommandDeviceBo commandDevice)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "AddFromImport called.");
            }

            // Imported devices keep their own DateLastLogin, and the insert is still committed.
            Add(commandDevice, true, false);
        }

        /// <summary>
        /// Removes a command device.
        /// </summary>
        /// <param name="commandDevice">The command device to remove.</param>
        /// <param name="commitTransaction">Commits or not transaction.</param>
        /// <exception cref="ArgumentNullException">The parameter 'commandDevice' is null.</exception>
        public void Remove(CommandDeviceBo commandDevice, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "Remove called.");
            }

            if (commandDevice == null)
            {
                string logMessage = GetType().Name + " - " + "Method Remove- The parameter 'commandDevice' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("commandDevice", "The parameter 'commandDevice' is null");
            }

            // A device whose Id is not found is skipped without error, and no field validation
            // runs before the delete.
            if (IsDataAccessObjectInstanciated() && IsAlreadyExisting(commandDevice))
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        // Open connection and starts transaction
                        m_CommandDeviceDAO.Context.Open();
                        m_CommandDeviceDAO.Context.BeginTransaction();

                        // Delete all data for command device
                        m_CommandDeviceDAO.Delete(ConvertCommandDeviceBoToCommandDeviceDO(commandDevice));

                        // Commits and close connection
                        if (commitTransaction)
                        {
                            m_CommandDeviceDAO.Context.CommitTransaction();
                            // With commitTransaction false, the delete stays uncommitted and the
                            // connection stays open once the lock is released. The caller then
                            // owns the commit and the close.
                            m_CommandDeviceDAO.Context.Close();
                        }
                    }
                }
                // In case of DatabaseContextException, CommandDeviceDAOException or CommandDeviceServiceException, we throw a more explicit exception 
                catch (DatabaseContextException databaseContextException)
                {
                    string logMessage = GetType().Name + " - " + "Method Remove - A database context exception occurs.";
                    CloseContextAfterFailure(m_CommandDeviceDAO.Context);
                    m_Logger.Error(logMessage);
                    throw new CommandDeviceServiceException(logMessage, databaseContextException);
                }
                catch (CommandDeviceDAOException commandDeviceDAOException)
                {
                    string logMessage = GetType().Name + " - " + "Method Remove - A command device DAO exception occurs.";
                    CloseContextAfterFailure(m_CommandDeviceDAO.Context);
                    m_Logger.Error(logMessage);
                    throw new CommandDeviceServiceException(logMessage, commandDeviceDAOException);
                }
                catch (CommandDeviceServiceException commandDeviceServiceException)
                {
                    string logMessage = GetType().Name + " - " + "Method Remove - A command device service exception occurs.";
                    m_Logger.Error(logMessage);
                    throw new CommandDeviceServiceException(logMessage, commandDeviceServiceException);
                }
            }
        }

        /// <summary>
        /// Removes a command device.
        /// </summary>
        /// <param name="commandDevice">The command device to remove.</param>
        /// <exception cref="ArgumentNullException">The parameter 'commandDevice' is null.</exception>
        public void Remove(CommandDeviceBo commandDevice)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "Remove called.");
            }

            // Always commits and closes the connection after the delete.
            Remove(commandDevice, true);
        }

        /// <summary>
        /// Finds command devices by command channel id.
        /// </summary>
        /// <param name="commandChannelId">Command channel id.</param>
        /// <param name="commitTransaction">Boolean indicates whether transaction is committed or not.</param>
        /// <returns>Method returns a list of command devices.</returns>
        public IList<CommandDeviceBo> FindByCommandChannelId(Guid commandChannelId, bool commitTransaction)
        {
            // Find data with all parameters and instances not null
            // Returns null if there isn't any data found
            IList<CommandDeviceBo> commandDevicesByCommandChannelId = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "FindByCommandChannelId called.");
            }

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        // Open connection and starts transaction
                        m_CommandDeviceDAO.Context.Open();
                        // A transaction is opened even for this read, and the commit below is what
                        // ends it.
                        m_CommandDeviceDAO.Context.BeginTransaction();

                        // Finds all command devices
                        IList<CommandDeviceDO> commandDevicesDO = m_CommandDeviceDAO.FindByCommandChannelId(commandChannelId);
                        // A null result from the DAO makes this method return null, while an empty
                        // list gives an empty list, so callers must handle both.
                        if (commandDevicesDO != null)
                        {
                            // Converts command device data objects to command device business objects
                            commandDevicesByCommandChannelId = new List<CommandDeviceBo>();
                            foreach (CommandDeviceDO commandDeviceDO in commandDevicesDO)
                            {
                                // Each row is converted on its own, and a null row throws
                                // ArgumentNullException inside the lock.
                                commandDevicesByCommandChannelId.Add(ConvertCommandDeviceDOToCommandDeviceBo(commandDeviceDO));
                            }
                        }

                        // Commits and close connection
                        if (commitTransaction)
                        {
                            m_CommandDeviceDAO.Context.CommitTransaction();
                            // Reads follow the same rule. With false, the transaction opened for
                            // this lookup stays open until the caller commits and closes it.
                            m_CommandDeviceDAO.Context.Close();
                        }
                    }
                }
                // In case of DatabaseContextException, CommandDeviceDAOException, we throw a more explicit exception 
                catch (DatabaseContextException databaseContextException)
                {
                    string logMessage = GetType().Name + " - " + "Method FindByCommandChannelId - A database context exception occurs.";
                    CloseContextAfterFailure(m_CommandDeviceDAO.Context);
                    m_Logger.Error(logMessage);
                    throw new CommandDeviceServiceException(logMessage, databaseContextException);
                }
                catch (CommandDeviceDAOException commandDeviceDAOException)
                {
                    string logMessage = GetType().Name + " - " + "Method FindByCommandChannelId - An command device DAO exception occurs.";
                    CloseContextAfterFailure(m_CommandDeviceDAO.Context);
                    m_Logger.Error(logMessage);
                    throw new CommandDeviceServiceException(logMessage, commandDeviceDAOException);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                // Both a null result and an empty list are logged as 0.
                m_Logger.Info(GetType().Name + " - " + "FindByCommandChannelId returns " +
                             ((commandDevicesByCommandChannelId != null) ? (commandDevicesByCommandChannelId.Count.ToString(CultureInfo.InvariantCulture)) : "0") +
                             " CommandDeviceBo.");
            }

            return commandDevicesByCommandChannelId;
        }

        /// <summary>
        /// Finds command devices by command channel id.
        /// </summary>
        /// <param name="commandChannelId">Command channel id.</param>
        /// <returns>Method returns a list of command devices.</returns>
        public IList<CommandDeviceBo> FindByCommandChannelId(Guid commandChannelId)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "FindByCommandChannelId called.");
            }

            // Always commits and closes the connection after the lookup.
            return FindByCommandChannelId(commandChannelId, true);
        }

        /// <summary>
        /// Sets command device.
        /// </summary>
        /// <param name="commandDevice">Command device to update.</param>
        /// <param name="commitTransaction">Commits or not transaction.</param>
        /// <exception cref="ArgumentNullException">The parameter 'commandDevice' is null.</exception>
        /// <exception cref="CommandDeviceServiceException">The command device is not existing.</exception>
        public void Set(CommandDeviceBo commandDevice, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "Set called.");
            }

            if (commandDevice == null)
            {
                string logMessage = GetType().Name + " - " + "Method Set - The parameter 'commandDevice' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("commandDevice", "The parameter 'commandDevice' is null");
            }

            if (IsDataAccessObjectInstanciated())
            {
                // The update needs an existing row with the same Id. A missing one throws before
                // validation and before any connection is opened.
                if (!IsAlreadyExisting(commandDevice))
                {
                    string logMessage = GetType().Name + " - " + "Method Set - The commandDevice is not existing.";
                    m_Logger.Error(logMessage);
                    throw new CommandDeviceServiceException(logMessage);
                }
                else
                {
                    try
                    {
                        // Go to DAO layer if data is correctly formatted
                        if (IsCorrectlyFormatted(commandDevice))
                        {
                            lock (m_AccessLockDAO)
                            {
                                // Open connection and starts transaction
                                m_CommandDeviceDAO.Context.Open();
                                m_CommandDeviceDAO.Context.BeginTransaction();

                                // Update all data for command device
                                commandDevice.DateLastLogin = DateTime.Now;
                                m_CommandDeviceDAO.Update(ConvertCommandDeviceBoToCommandDeviceDO(commandDevice));

                                // Commits and close connection
                                if (commitTransaction)
                                {
                                    m_CommandDeviceDAO.Context.CommitTransaction();
                                    // With false, the update stays uncommitted until the caller
                                    // commits and closes, including the new DateLastLogin.
                                    m_CommandDeviceDAO.Context.Close();
                                }
                            }
                        }
                    }
                    // In case of DatabaseContextException, NullReferenceException, CommandDeviceDAOException or CommandDeviceServiceException, we throw a more explicit exception 
                    catch (DatabaseContextException databaseContextException)
                    {
                        string logMessage = GetType().Name + " - " + "Method Set - A database context exception occurs.";
                        CloseContextAfterFailure(m_CommandDeviceDAO.Context);
                        m_Logger.Error(logMessage);
                        throw new CommandDeviceServiceException(logMessage, databaseContextException);
                    }
                    catch (NullReferenceException nullReferenceException)
                    {
                        // The message of the NullReferenceException is kept in the log line and in
                        // the wrapping service exception.
                        string logMessage = GetType().Name + " - " + "Method Set - A null reference exception occurs: " + nullReferenceException.Message;
                        CloseContextAfterFailure(m_CommandDeviceDAO.Context);
                        m_Logger.Error(logMessage);
                        throw new CommandDeviceServiceException(logMessage, nullReferenceException);
                    }
                    catch (CommandDeviceDAOException commandDeviceDAOException)
                    {
                        string logMessage = GetType().Name + " - " + "Method Set - An command device DAO exception occurs.";
                        CloseContextAfterFailure(m_CommandDeviceDAO.Context);
                        m_Logger.Error(logMessage);
                        throw new CommandDeviceServiceException(logMessage, commandDeviceDAOException);
                    }
                    catch (CommandDeviceServiceException commandDeviceServiceException)
                    {
                        string logMessage = GetType().Name + " - " + "Method Set - An command device service exception occurs.";
                        m_Logger.Error(logMessage);
                        // In Set, the field message from IsCorrectlyFormatted also ends up in
                        // InnerException, while the "not existing" error above is thrown
                        // unwrapped.
                        throw new CommandDeviceServiceException(logMessage, commandDeviceServiceException);
                    }
                }
            }
        }

        /// <summary>
        /// Sets command device.
        /// </summary>
        /// <param name="commandDevice">Command device to update.</param>
        /// <exception cref="ArgumentNullException">The parameter 'commandDevice' is null.</exception>
        /// <exception cref="CommandDeviceServiceException">The command device is not existing.</exception>
        public void Set(CommandDeviceBo commandDevice)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "Set called.");
            }

            // Always commits and closes the connection after the update.
            Set(commandDevice, true);
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Verifies if the data access object is instanciated.
        /// </summary>
        /// <returns>True if data access object intanciated.</returns>
        /// <exception cref="CommandDeviceServiceException">The data access object is no instantiated.</exception>
        private bool IsDataAccessObjectInstanciated()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "IsDataAccessObjectInstanciated called.");
            }

            // The constructor rejects null and is the only place this field is assigned, so this
            // check returns true. It never returns false, only true or an exception.
            if (m_CommandDeviceDAO == null)
            {
                string logMessage = GetType().Name + " - " + "Method IsDataAccessObjectInstanciated - The data access object isn't correctly instanciated.";
                m_Logger.Error(logMessage);
                throw new CommandDeviceServiceException("The data access object isn't correctly instanciated.");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "IsCorrectlyFormatted returns true.");
            }

            return true;
        }


        /// <summary>
        /// Indicates whether a command device is already added or not.
        /// </summary>
        /// <param name="commandDevice">The command device to check.</param>
        /// <returns>Returns true the command device is already exiting otherwise false.</returns>
        /// <exception cref="ArgumentNullException">The parameter 'commandDevice' is null.</exception>
        private bool IsAlreadyExisting(CommandDeviceBo commandDevice)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "IsAlreadyExisting called.");
            }

            if (commandDevice == null)
            {
                string logMessage = GetType().Name + " - " + "Method IsAlreadyExisting - The parameter 'commandDevice' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("commandDevice", "The parameter 'commandDevice' is null");
            }

            // The DAO looks up by a list of ids, so the single Id is wrapped in a one-element
            // list.
            List<Guid> idsToFind = new List<Guid>();
            idsToFind.Add(commandDevice.Id);

            IList<CommandDeviceDO> commandDevicesByIds = m_CommandDeviceDAO.FindByIds(idsToFind);
            // A device counts as existing when the DAO returns at least one row for its Id, and a
            // null result counts as not existing.
            bool isCommandDeviceAlreadyExisting = ((commandDevicesByIds != null) && (commandDevicesByIds.Count > 0));


            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "IsCorrectlyFormatted returns " + isCommandDeviceAlreadyExisting);
            }

            return isCommandDeviceAlreadyExisting;
        }

        /// <summary>
        /// Indicates whether a command device is correctly formatted or not.
        /// Method generates an exception in case of wrong format.
        /// </summary>
        /// <param name="commandDevice">The command device to check.</param>
        /// <returns>Returns true if the command device is correctly formatted.</returns>
        /// <exception cref="ArgumentNullException">The parameter 'commandDevice' is null.</exception>
        /// <exception cref="CommandDeviceServiceException">Exception for each specific field.</exception>
        private bool IsCorrectlyFormatted(CommandDeviceBo commandDevice)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "IsCorrectlyFormatted called.");
            }

            if (commandDevice == null)
            {
                string logMessage = GetType().Name + " - " + "Method IsCorrectlyFormatted - The parameter 'commandDevice' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("commandDevice", "The parameter 'commandDevice' is null");
            }

            if (commandDevice.Id == Guid.Empty)
            {
                string logMessage = GetType().Name + " - " + "Method IsCorrectlyFormatted - The parameter 'Id' is empty.";
                m_Logger.Error(logMessage);
                throw new CommandDeviceServiceException(logMessage);
            }

            // Checks run in this order and stop at the first failure, so each exception names
            // exactly one field.
            if (commandDevice.CommandChannelId == Guid.Empty)
            {
                string logMessage = GetType().Name + " - " + "Method IsCorrectlyFormatted - The parameter 'CommandChannelId' is empty.";
                m_Logger.Error(logMessage);
                throw new CommandDeviceServiceException(logMessage);
            }

            if (commandDevice.Name == null)
            {
                string logMessage = GetType().Name + " - " + "Method IsCorrectlyFormatted - The parameter 'Name' is null.";
                m_Logger.Error(logMessage);
                throw new CommandDeviceServiceException(logMessage);
            }

            // Length counts UTF-16 chars, so 100 passes and 101 throws. An empty name passes,
            // because only null and over-length names are rejected.
            if (commandDevice.Name.Length > NAME_MAX_LENGTH)
            {
                string logMessage = GetType().Name + " - " + "Method IsCorrectlyFormatted - The parameter 'Name' is too long.";
                m_Logger.Error(logMessage);
                throw new CommandDeviceServiceException(logMessage);
            }

            return true;
        }

        /// <summary>
        /// Converts CommandDeviceBo in CommandDeviceDO.
        /// </summary>
        /// <param name="commandDevice">Command device business object.</param>
        /// <returns>Command device data object.</returns>
        /// <exception cref="ArgumentNullException">The parameter 'commandDevice' is null.</exception>
        private CommandDeviceDO ConvertCommandDeviceBoToCommandDeviceDO(CommandDeviceBo commandDevice)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "ConvertCommandDeviceBoToCommandDeviceDO called.");
            }

            if (commandDevice == null)
            {
                string logMessage = GetType().Name + " - " + "Method ConvertCommandDeviceBoToCommandDeviceDO - The parameter 'commandDevice' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("commandDevice", "The parameter 'commandDevice' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "Convert CommandDeviceBo to CommandDeviceDO.");
                // Name is concatenated as it is, so a null Name logs as empty text. This whole
                // block is skipped unless Info logging is enabled.
                m_Logger.Info("CommandDeviceBo [ {Id : " + commandDevice.Id.ToString() +
                                                  "} , {CommandChannelId : " + commandDevice.CommandChannelId.ToString() +
                                                  "} , {TypeCommandGroup : " + commandDevice.TypeCommandGroup.ToString() +
                                                  "} , {Name : " + commandDevice.Name +
                                                  "} , {DateLastLogin : " + commandDevice.DateLastLogin.ToString(CultureInfo.InvariantCulture) + "}  ].");
            }



            // The type group passes through the byte table, so only the nine known values survive
            // a write and a later read.
            CommandDeviceDO cmdDeviceDataObject = new CommandDeviceDO(commandDevice.Id,
                                                                      commandDevice.CommandChannelId,
                                                                      ConvertTypeCommandGroupToByte(commandDevice.TypeCommandGroup),
                                                                      commandDevice.Name,
                                                                      commandDevice.DateLastLogin);

            return cmdDeviceDataObject;
        }

        /// <summary>
        /// Converts CommandDeviceDO in CommandDeviceBo.
        /// </summary>
        /// <param name="commandDeviceDO">Command device data object.</param>
        /// <returns>Command device business object.</returns>
        /// <exception cref="ArgumentNullException">The parameter 'commandDeviceDO' is null.</exception>
        private CommandDeviceBo ConvertCommandDeviceDOToCommandDeviceBo(CommandDeviceDO commandDeviceDO)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "Method ConvertCommandDeviceDOToCommandDeviceBo called.");
            }

            if (commandDeviceDO == null)
            {
                string logMessage = GetType().Name + " - " + "Method ConvertCommandDeviceDOToCommandDeviceBo - The parameter 'commandDeviceDO' is null.";
                m_Logger.Error(logMessage);
                throw new ArgumentNullException("commandDeviceDO", "The parameter 'commandDeviceDO' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "Convert CommandDeviceDO to CommandDeviceBo.");
                m_Logger.Info("CommandDeviceDO [ {Id : " + commandDeviceDO.Id.ToString() +
                                                  "} , {CommandChannelId : " + commandDeviceDO.CommandChannelId.ToString() +
                                                  "} , {TypeCommandGroup : " + commandDeviceDO.TypeCommandGroup.ToString(CultureInfo.InvariantCulture) +
                                                  "} , {Name : " + commandDeviceDO.Name +
                                                  "} , {DateLastLogin : " + commandDeviceDO.DateLastLogin.ToString(CultureInfo.InvariantCulture) + "}  ].");
            }

            CommandDeviceBo cmdDeviceBusinessObject = new CommandDeviceBo(commandDeviceDO.Id,
                                                                          commandDeviceDO.CommandChannelId,
                                                                          ConvertByteToTypeCommandGroup(commandDeviceDO.TypeCommandGroup),
                                                                          commandDeviceDO.Name,
                                                                          commandDeviceDO.DateLastLogin);
            return cmdDeviceBusinessObject;
        }

        /// <summary>
        /// Converts byte to TypeCommandGroup.
        /// </summary>
        /// <param name="type">Type in byte.</param>
        /// <returns>Type in TypeCommandGroup.</returns>
        /// <remarks>This method depends on the selected database, the implementation can change </remarks>
        private TypeCommandGroup ConvertByteToTypeCommandGroup(byte type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "Method ConvertByteToTypeCommandGroup called.");
            }

            switch (type)
            {
                case ((byte)0):
                    return TypeCommandGroup.OnOff;
                case ((byte)1):
                    return TypeCommandGroup.Pulse;
                case ((byte)2):
                    return TypeCommandGroup.Contactor;
                case ((byte)3):
                    return TypeCommandGroup.OnOffTimer;
                case ((byte)4):
                    return TypeCommandGroup.Timer;
                case ((byte)5):
                    return TypeCommandGroup.Group12_RunStop;
                case ((byte)6):
                    return TypeCommandGroup.Standard;
                case ((byte)7):
                    return TypeCommandGroup.Stop;
                case ((byte)8):
                    return TypeCommandGroup.Unlock;
                default:
                    // Any byte outside 0 to 8 is read as OnOff, so a stored 12 comes back as
                    // OnOff and is written as 0 by the next Set. This table and
                    // ConvertTypeCommandGroupToByte must keep the same numbers in both directions.
                    return TypeCommandGroup.OnOff;
            }
        }

        /// <summary>
        /// Converts TypeCommandGroup to byte.
        /// </summary>
        /// <param name="type">Type in TypeCommandGroup.</param>
        /// <returns>Type in byte.</returns>
        /// <remarks>This method depends on the selected database, the implementation can change </remarks>
        private byte ConvertTypeCommandGroupToByte(TypeCommandGroup type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - " + "Method ConvertTypeCommandGroupToByte called.");
            }

            switch (type)
            {
                case (TypeCommandGroup.OnOff):
                    return ((byte)0);
                case (TypeCommandGroup.Pulse):
                    return ((byte)1);
                case (TypeCommandGroup.Contactor):
                    return ((byte)2);
                case (TypeCommandGroup.OnOffTimer):
                    return ((byte)3);
                case (TypeCommandGroup.Timer):
                    return ((byte)4);
                case (TypeCommandGroup.Group12_RunStop):
                    return ((byte)5);
                case (TypeCommandGroup.Standard):
                    return ((byte)6);
                case (TypeCommandGroup.Stop):
                    return ((byte)7);
                case (TypeCommandGroup.Unlock):
                    return ((byte)8);
                default:
                    // An enum value outside the nine listed is stored as 0, the same byte as
                    // OnOff, so it reads back as OnOff.
                    return ((byte)0);
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Cleans up the resources used.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleans up the resources.
        /// </summary>
        /// <param name="disposing">Indicates whether dispose is already called or not.</param>
        private void Dispose(bool disposing)
        {
            if (!this.m_Disposed)
            {
                // Cleans up user data
            }

            // Only the flag is set. The DAO, and any context left open by a call with
            // commitTransaction false, are not closed here.
            m_Disposed = true;
        }
        #endregion
    }
}
