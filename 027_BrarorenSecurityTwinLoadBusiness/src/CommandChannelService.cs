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

namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    #region CommandChannelService
    /// <summary>
    /// TwinLoad Business Layer : CommandChannelService class
    /// </summary>
    public class CommandChannelService : DataServiceBase, ICommandChannelService
    {
        #region Constants
        /// <summary>
        /// The name max length of a command channel.
        /// </summary>
        private const int NAME_MAX_LENGTH = 100;
        #endregion

        #region Attributes
        /// <summary>
        /// Assigned only in the constructor after the null check.
        /// </summary>
        private ICommandChannelDAO m_CommandChannelDAO;

        /// <summary>
        /// Used by Remove to find and delete the command devices linked to a channel.
        /// </summary>
        private ICommandDeviceService m_CommandDeviceService;

        private bool m_Disposed;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandChannelService"/> class.
        /// </summary>
        /// <param name='commandDeviceService'>The command device service.</param>
        /// <param name='commandChannelDao'>The command channel DAO.</param>
        public CommandChannelService(ICommandDeviceService commandDeviceService, ICommandChannelDAO commandChannelDao)
        {
            // The service cannot be built without both dependencies. Each missing one is logged
            // before the ArgumentNullException is thrown.
            if (commandDeviceService == null)
            {
                string message = GetType().Name + " - Constructor CommandChannelService - The parameter 'commandDeviceService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("commandDeviceService", "The parameter 'commandDeviceService' is null");
            }

            if (commandChannelDao == null)
            {
                string message = GetType().Name + " - Constructor CommandChannelService - The parameter 'commandChannelDao' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("commandChannelDao", "The parameter 'commandChannelDao' is null");
            }

            m_CommandDeviceService = commandDeviceService;
            m_CommandChannelDAO = commandChannelDao;
        }
        #endregion

        #region PublicMethods
        #region Add
        /// <summary>
        /// Shared body of Add and AddFromImport. commitTransaction decides whether this call
        /// commits and closes the context. updateDateLastLogin decides whether DateLastLogin is
        /// overwritten with the current local time or kept as supplied.
        /// </summary>
        private void Add(CommandChannelBo commandChannel, bool commitTransaction, bool updateDateLastLogin)
        {
            // The Info messages are built only when Info logging is enabled, so disabled logging
            // costs no string concatenation.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Add called.");
            }

            if (commandChannel == null)
            {
                string message = GetType().Name + " - Method Add - The parameter 'commandChannel' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("commandChannel", "The parameter 'commandChannel' is null");
            }

            if (IsDataAccessObjectInstanciated())
            {
                // The existence check uses the Id as passed. A channel whose Id is still
                // Guid.Empty is looked up under Guid.Empty before a new Guid is given below. A
                // duplicate is thrown here, outside the try, so it reaches the caller unwrapped.
                if (IsAlreadyExisting(commandChannel))
                {
                    string message = GetType().Name + " - Method Add - The commandChannel is already existing.";
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException("The commandChannel is already existing");
                }

                try
                {
                    // Generate the Guid if none is set.
                    if (commandChannel.Id == Guid.Empty) 
                    {
                        // The generated Id is written back onto the caller's object, so after the
                        // call the caller can read the Id that was stored.
                        commandChannel.Id = Guid.NewGuid();
                    }

                    // Insert a new command channel.
                    if (IsCorrectlyFormatted(commandChannel))
                    {
                        // All open, transaction and commit steps for this DAO happen while holding
                        // m_AccessLockDAO, so two threads cannot interleave their steps on the
                        // same context.
                        lock (m_AccessLockDAO)
                        {
                            // Open database context and begin transaction.
                            m_CommandChannelDAO.Context.Open();
                            m_CommandChannelDAO.Context.BeginTransaction();

                            // The stamp is set before the conversion so the stored row carries it.
                            // It also changes the caller's object.
                            if (updateDateLastLogin)
                            {
                                commandChannel.DateLastLogin = DateTime.Now;
                            }

                            // Insertion of the command channel DO
                            m_CommandChannelDAO.Insert(ConvertCommandChannelBoToCommandChannelDO(commandChannel));

                            // When commitTransaction is false, the context stays open with the
                            // transaction pending. The caller must then commit and close it. Both
                            // public entry points pass true.
                            if (commitTransaction)
                            {
                                // Commit transaction and close database context.
                                m_CommandChannelDAO.Context.CommitTransaction();
                                // The context is closed only after a successful commit.
                                m_CommandChannelDAO.Context.Close();
                            }
                        }
                    }
                }
                catch (DatabaseContextException e)
                {
                    string message = GetType().Name + " - Method Add - A database context exception occurs.";
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
                catch (CommandChannelDAOException e)
                {
                    string message = GetType().Name + " - Method Add - A command channel DAO exception occurs.";
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
                catch (CommandChannelServiceException e)
                {
                    string message = GetType().Name + " - Method Add - A command channel service exception occurs.";
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
            }
        }

        /// <summary>
        /// Add the specified command channel to the data storage.
        /// </summary>
        /// <param name="commandChannel">The command channel to add.</param>
        /// <exception cref="CommandChannelServiceException">If the command channel is not added.</exception>
        /// <exception cref="ArgumentNullException">If the command channel is null.</exception>
        public void Add(CommandChannelBo commandChannel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Add called.");
            }

            // A normal add commits at once and stamps DateLastLogin with the current local time.
            Add(commandChannel, true, true);
        }

        /// <summary>
        /// Add the specified command channel to the data storage from import.
        /// </summary>
        /// <param name="commandChannel">The command channel to add.</param>
        /// <exception cref="CommandChannelServiceException">If the command channel is not added.</exception>
        /// <exception cref="ArgumentNullException">If the command channel is null.</exception>
        public void AddFromImport(CommandChannelBo commandChannel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - AddFromImport called.");
            }

            // Passing false for updateDateLastLogin keeps the DateLastLogin carried by the
            // imported channel instead of restamping it.
            Add(commandChannel, true, false);
        }
        #endregion

        #region Remove
        /// <summary>
        /// Remove the specified command channel from the data storage.
        /// </summary>
        /// <param name="commandChannel">The command to remove.</param>
        /// <param name="commitTransaction">Indicates if you must commit the transaction.</param>
        /// <exception cref="CommandChannelServiceException">If the command channel is not deleted.</exception>
        /// <exception cref="ArgumentNullException">If the command channel is null.</exception>
        public void Remove(CommandChannelBo commandChannel, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Remove called.");
            }

            if (commandChannel == null)
            {
                string message = GetType().Name + " - Method Remove- The parameter 'commandChannel' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("commandChannel", "The parameter 'commandChannel' is null");
            }

            // Removing a channel that is not found in storage does nothing and raises no error.
            if (IsDataAccessObjectInstanciated() && IsAlreadyExisting(commandChannel))
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        // Open database context and begin transaction.
                        m_CommandChannelDAO.Context.Open();
                        // The device removals and the channel delete below all run after this
                        // transaction begins and before the single commit.
                        m_CommandChannelDAO.Context.BeginTransaction();

                        // Delete command devices associated to the channel
                        foreach (CommandDeviceBo commandDevice in m_CommandDeviceService.FindByCommandChannelId(commandChannel.Id))
                        {
                            m_CommandDeviceService.Remove(commandDevice, false);
                        }

                        // Delete the command channel.
                        m_CommandChannelDAO.Delete(ConvertCommandChannelBoToCommandChannelDO(commandChannel));

                        if (commitTransaction)
                        {
                            // Commit transaction and close database context.
                            m_CommandChannelDAO.Context.CommitTransaction();
                            m_CommandChannelDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException e)
                {
                    string message = GetType().Name + " - Method Remove - A database context exception occurs.";
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
                catch (CommandChannelDAOException e)
                {
                    string message = GetType().Name + " - Method Remove - A command channel DAO exception occurs.";
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
                catch (CommandDeviceServiceException e)
                {
                    string message = GetType().Name + " - Method Remove - A command device service exception occurs.";
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
                catch (CommandChannelServiceException e)
                {
                    string message = GetType().Name + " - Method Remove - A command channel service exception occurs.";
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
            }
        }

        /// <summary>
        /// Remove the specified command channel from the data storage.
        /// </summary>
        /// <param name="commandChannel">The command to remove.</param>
        /// <exception cref="CommandChannelServiceException">If the command channel is not deleted.</exception>
        /// <exception cref="ArgumentNullException">If the command channel is null.</exception>
        public void Remove(CommandChannelBo commandChannel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Remove called.");
            }

            Remove(commandChannel, true);
        }
        #endregion

        #region FindByInstallationId
        /// <summary>
        /// Find the command channels by the specified installation identifier.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <param name="commitTransaction">Indicates if you have to commit the transaction.</param>
        /// <returns>The list of command channels.</returns>
        /// <exception cref="CommandChannelServiceException">During the search of command channels with the installation identifier.</exception>
        public IList<CommandChannelBo> FindByInstallationId(Guid installationId, bool commitTransaction)
        {
            // The list stays null when the DAO returns null, so callers can get null rather than
            // an empty list. An empty DAO result gives an empty list.
            List<CommandChannelBo> commandChannelList = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationId.");
            }

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        // Open database context and begin transaction.
                        m_CommandChannelDAO.Context.Open();
                        // Reads also open a transaction, and it is committed only when
                        // commitTransaction is true.
                        m_CommandChannelDAO.Context.BeginTransaction();

                        // Get command channels from DAO.
                        IList<CommandChannelDO> _CommandChannelDO = m_CommandChannelDAO.FindByInstallationId(installationId);

                        // Convert CommandChannel DO to BO.
                        if (_CommandChannelDO != null)
                        {
                            commandChannelList = new List<CommandChannelBo>();
                            foreach (CommandChannelDO commandChannelDO in _CommandChannelDO)
                            {
                                commandChannelList.Add(ConvertCommandChannelDOToCommandChannelBo(commandChannelDO));
                            }
                        }

                        if (commitTransaction)
                        {
                            // Commit transaction and close database context.
                            m_CommandChannelDAO.Context.CommitTransaction();
                            m_CommandChannelDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException e)
                {
                    string message = GetType().Name + " - Method FindByInstallationId - A database context exception occurs.";
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
                catch (CommandChannelDAOException e)
                {
                    string message = GetType().Name + " - Method FindByInstallationId - An command channel DAO exception occurs.";
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                // A null result is logged as 0, the same as an empty list.
                m_Logger.Info(GetType().Name + " - FindByInstallationId returns " + ((commandChannelList!=null) ? commandChannelList.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CommandChannelBo.");
            }

            return commandChannelList;
        }

        /// <summary>
        /// Find the command channels by the specified installation identifier.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <returns>The list of command channels.</returns>
        /// <exception cref="CommandChannelServiceException">During the search of command channels with the installation identifier.</exception>
        public IList<CommandChannelBo> FindByInstallationId(Guid installationId)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationId called.");
            }

            return FindByInstallationId(installationId, true);
        }
        #endregion

        #region FindByInstallationIdAndTypeCommandDevice
        /// <summary>
        /// Find the command channels by the specified installation identifier and the type of command device.
        /// </summary>
        /// <param name="installationId">The command channel installation identifier.</param>
        /// <param name="typeCommandDevice">The type of command device.</param>
        /// <param name="commitTransaction">Indicates if you want to commit the transaction.</param>
        /// <returns>The list of command channels.</returns>
        /// <exception cref="CommandChannelServiceException">During the search of command channels.</exception>
        public IList<CommandChannelBo> FindByInstallationIdAndTypeCommandDevice(Guid installationId, TypeCommandDevice typeCommandDevice, bool commitTransaction)
        {
            // As in FindByInstallationId, the result is null when the DAO returns null.
            List<CommandChannelBo> commandChannelList = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeCommandDevicecalled.");
            }

            if (IsDataAccessObjectInstanciated())
            {
                try
                {
                    lock (m_AccessLockDAO)
                    {
                        // Open database context and begin transaction.
                        m_CommandChannelDAO.Context.Open();
                        m_CommandChannelDAO.Context.BeginTransaction();

                        // Get command channels from DAO.
                        IList<CommandChannelDO> _CommandChannelDO = m_CommandChannelDAO.FindByInstallationIdAndTypeCommandDevice(installationId, ConvertTypeCommandDeviceToByte(typeCommandDevice));

                        // Convert CommandChannel DO to BO.
                        if (_CommandChannelDO != null)
                        {
                            commandChannelList = new List<CommandChannelBo>();
                            foreach (CommandChannelDO commandChannelDO in _CommandChannelDO)
                            {
                                commandChannelList.Add(ConvertCommandChannelDOToCommandChannelBo(commandChannelDO));
                            }
                        }

                        if (commitTransaction)
                        {
                            // Commit transaction and close database context.
                            m_CommandChannelDAO.Context.CommitTransaction();
                            m_CommandChannelDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException e)
                {
                    string message = GetType().Name + " - Method FindByInstallationIdAndTypeCommandDevice - A database context exception occurs.";
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
                catch (CommandChannelDAOException e)
                {
                    string message = GetType().Name + " - Method FindByInstallationIdAndTypeCommandDevice - An command channel DAO exception occurs.";
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeCommandDevice returns " + ((commandChannelList != null) ? commandChannelList.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CommandChannelBo.");
            }

            return commandChannelList;
        }


        /// <summary>
        /// Find the command channels by the specified installation identifier and the type of command device.
        /// </summary>
        /// <param name="installationId">The command channel installation identifier.</param>
        /// <param name="typeCommandDevice">The type of command device.</param>
        /// <returns>The list of command channels.</returns>
        /// <exception cref="CommandChannelServiceException">During the search of command channels.</exception>
        public IList<CommandChannelBo> FindByInstallationIdAndTypeCommandDevice(Guid installationId, TypeCommandDevice typeCommandDevice)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeCommandDevice called.");
            }
            
            return FindByInstallationIdAndTypeCommandDevice(installationId, typeCommandDevice, true);
        }
        #endregion

        #region Set
        /// <summary>
        /// Update the command channel with the specified one.
        /// </summary>
        /// <param name="commandChannel">The new command channel.</param>
        /// <param name="commitTransaction">Indicates the commit of the transaction.</param>
        /// <exception cref="CommandChannelServiceException">If the command channel is not set.</exception>
        /// <exception cref="ArgumentNullException">If the command channel is null.</exception>
        public void Set(CommandChannelBo commandChannel, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Set called.");
            }

            if (commandChannel == null)
            {
                string message = GetType().Name + " - Method Set - The parameter 'commandChannel' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("commandChannel", "The parameter 'commandChannel' is null");
            }

            if (IsDataAccessObjectInstanciated())
            {
                // Set only updates existing channels. The missing case is thrown outside the try,
                // so it reaches the caller unwrapped.
                if (!IsAlreadyExisting(commandChannel))
                {
                    string message = GetType().Name + " - Method Set - The commandChannel is not existing.";
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message);
                }

                try
                {
                    if (IsCorrectlyFormatted(commandChannel))
                    {
                        lock (m_AccessLockDAO)
                        {
                            // Open database context and begin transaction.
                            m_CommandChannelDAO.Context.Open();
                            m_CommandChannelDAO.Context.BeginTransaction();

                            // Update the command channel.
                            commandChannel.DateLastLogin = DateTime.Now;
                            m_CommandChannelDAO.Update(ConvertCommandChannelBoToCommandChannelDO(commandChannel));

                            if (commitTransaction)
                            {
                                // Commit transaction and close database context.
                                m_CommandChannelDAO.Context.CommitTransaction();
                                m_CommandChannelDAO.Context.Close();
                            }
                        }
                    }
                }
                catch (DatabaseContextException e)
                {
                    string message = GetType().Name + " - Method Set - A database context exception occurs.";
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
                catch (NullReferenceException e)
                {
                    string message = GetType().Name + " - Method Set - A null reference exception occurs: " + e.Message;
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
                catch (CommandChannelDAOException e)
                {
                    string message = GetType().Name + " - Method Set - An command channel DAO exception occurs.";
                    CloseContextAfterFailure(m_CommandChannelDAO.Context);
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
                catch (CommandChannelServiceException e)
                {
                    string message = GetType().Name + " - Method Set - An command channel service exception occurs.";
                    m_Logger.Error(message);
                    throw new CommandChannelServiceException(message, e);
                }
            }
        }

        /// <summary>
        /// Update the command channel with the specified one.
        /// </summary>
        /// <param name="commandChannel">The new command channel.</param>
        /// <exception cref="CommandChannelServiceException">If the command channel is not set.</exception>
        /// <exception cref="ArgumentNullException">If the command channel is null.</exception>
        public void Set(CommandChannelBo commandChannel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Set called.");
            }

            Set(commandChannel, true);
        }
        #endregion
        #endregion

        #region PrivateMethods
        #region Checks
        /// <summary>
        /// Checks if the data access object is instanciated.
        /// </summary>
        /// <returns>True if the data access object is instanciated, false otherwise.</returns>
        /// <exception cref="CommandChannelServiceException">If the data access object is not correcly instanciated.</exception>
        private bool IsDataAccessObjectInstanciated()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsDataAccessObjectInstanciated called.");
            }

            // This method returns true or throws. The if blocks that call it therefore never skip
            // their work without an error.
            if (m_CommandChannelDAO == null)
            {
                string message = GetType().Name + " - Method IsDataAccessObjectInstanciated - The data access object isn't correctly instanciated.";
                m_Logger.Error(message);
                throw new CommandChannelServiceException("The data access object isn't correctly instanciated.");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted returns true.");
            }

            return true;
        }


        /// <summary>
        /// Checks if the command channel is already existing.
        /// </summary>
        /// <param name="commandChannel">The command channel to check.</param>
        /// <returns>True if the command channel is already existing, false otherwise.</returns>
        /// <exception cref="CommandChannelServiceException">If the check goes wrong.</exception>
        /// <exception cref="ArgumentNullException">If the parameter commandChannel is null.</exception>
        private bool IsAlreadyExisting(CommandChannelBo commandChannel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsAlreadyExisting called.");
            }

            if (commandChannel == null)
            {
                string message = GetType().Name + " - Method IsAlreadyExisting - The parameter 'commandChannel' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("commandChannel", "The parameter 'commandChannel' is null");
            }

            // The DAO lookup takes a list, so the single Id is wrapped in a one-element list. A
            // null or empty result means the channel does not exist.
            List<Guid> commandChannelIdList = new List<Guid>();
            commandChannelIdList.Add(commandChannel.Id);
            IList<CommandChannelDO> _CommandChannelDO = m_CommandChannelDAO.FindByIds(commandChannelIdList);

            bool isAlreadyExisting = false;
            if (_CommandChannelDO != null && _CommandChannelDO.Count > 0)
            {
                isAlreadyExisting = true;
            }
            else
            {
                isAlreadyExisting = false;
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted returns " + isAlreadyExisting);
            }

            return isAlreadyExisting;
        }

        /// <summary>
        /// Checks the commandChannel format.
        /// </summary>
        /// <param name="commandChannel">The command channel.</param>
        /// <returns>True if the format of commandChannel is correct, false otherwise.</returns>
        /// <exception cref="CommandChannelServiceException">If the commandChannel isn't correctly formatted.</exception>
        /// <exception cref="ArgumentNullException">If the parameter commandChannel is null.</exception>
        private bool IsCorrectlyFormatted(CommandChannelBo commandChannel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - IsCorrectlyFormatted called.");
            }

            if (commandChannel == null)
            {
                string message = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'commandChannel' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("commandChannel", "The parameter 'commandChannel' is null");
            }

            // Format rules: Id and InstallationId must not be Guid.Empty, and Name must not be
            // null and must be at most NAME_MAX_LENGTH characters. An empty Name is accepted.
            if (commandChannel.Id == Guid.Empty)
            {
                string message = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Id' is empty.";
                m_Logger.Error(message);
                throw new CommandChannelServiceException(message);
            }

            if (commandChannel.InstallationId == Guid.Empty)
            {
                string message = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'InstallationId' is empty.";
                m_Logger.Error(message);
                throw new CommandChannelServiceException(message);
            }

            if (commandChannel.Name == null)
            {
                string message = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Name' is null.";
                m_Logger.Error(message);
                throw new CommandChannelServiceException(message);
            }

            // Length counts UTF-16 code units. With NAME_MAX_LENGTH at 100, a 100-character name
            // passes and a 101-character name is rejected.
            if (commandChannel.Name.Length > NAME_MAX_LENGTH)
            {
                string message = GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Name' is too long.";
                m_Logger.Error(message);
                throw new CommandChannelServiceException(message);
            }
            
            return true;
        }
        #endregion

        #region Convert
        /// <summary>
        /// Converts a command channel BO into a command channel DO.
        /// </summary>
        /// <param name="commandChannel">The command channel BO.</param>
        /// <returns>The converted command channel DO.</returns>
        /// <exception cref="ArgumentNullException">If the command channel BO is null.</exception>
        private CommandChannelDO ConvertCommandChannelBoToCommandChannelDO(CommandChannelBo commandChannel)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - ConvertCommandChannelBoToCommandChannelDO called.");
            }

            if (commandChannel == null)
            {
                string message = GetType().Name + " - Method ConvertCommandChannelBoToCommandChannelDO - The parameter 'commandChannel' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("commandChannel", "The parameter 'commandChannel' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Convert CommandChannelBo to CommandChannelDO.");
                // At Info level the channel Name is written to the log along with the identifiers.
                m_Logger.Info("CommandChannelBo [ {Id : " + commandChannel.Id + "} " +
                                                ", {InstallationId : " + commandChannel.InstallationId + "} " +
                                                ", {TypeCommandChannel : " + commandChannel.TypeCommandChannel + "} " +
                                                ", {TypeCommandDevice : " + commandChannel.TypeCommandDevice + "} " +
                                                ", {Name : " + commandChannel.Name + "} " +
                                                ", {DateLastLogin : " + commandChannel.DateLastLogin.ToString(CultureInfo.InvariantCulture) + "}  ].");
            }

            // Conversion of the commandChannel BO to DO
            CommandChannelDO commandChannelDO = new CommandChannelDO(commandChannel.Id                              //Id
                                                                    ,commandChannel.InstallationId                  //InstallationId
                                                                    ,ConvertTypeCommandDeviceToByte(commandChannel.TypeCommandDevice)       //TypeCommandDevice
                                                                    ,ConvertTypeCommandChannelToByte(commandChannel.TypeCommandChannel)     //TypeCommandChannel
                                                                    ,commandChannel.Name            //Name
                                                                    ,commandChannel.DateLastLogin); //DateLastLogin

            return commandChannelDO;
        }

        /// <summary>
        /// Converts the command channel DO in CommandChannelBo.
        /// </summary>
        /// <param name="commandChannelDO">The command channel DO.</param>
        /// <returns>The command channel BO.</returns>
        /// <exception cref="ArgumentNullException">If the command channel DO is null.</exception>
        private CommandChannelBo ConvertCommandChannelDOToCommandChannelBo(CommandChannelDO commandChannelDO)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Method ConvertCommandChannelDOToCommandChannelBo called.");
            }

            if (commandChannelDO == null)
            {
                string message = GetType().Name + " - Method ConvertCommandChannelDOToCommandChannelBo - The parameter 'commandChannelDO' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("commandChannelDO", "The parameter 'commandChannelDO' is null");
            }
            
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Convert CommandChannelDO to CommandChannelBo."); 
                m_Logger.Info("CommandChannelDO [ {Id : " + commandChannelDO.Id + "} " + 
                                                ", {InstallationId : " + commandChannelDO.InstallationId + "} " + 
                                                ", {TypeCommandDevice : " + commandChannelDO.TypeCommandDevice.ToString(CultureInfo.InvariantCulture) + "} " +
                                                ", {TypeCommandChannel : " + commandChannelDO.TypeCommandChannel.ToString(CultureInfo.InvariantCulture) + "} " +
                                                ", {Name : " + commandChannelDO.Name + "} " +
                                                ", {DateLastLogin : " + commandChannelDO.DateLastLogin.ToString(CultureInfo.InvariantCulture) + "}  ].");
            }

                // Conversion of the commandChannel DO to BO
                CommandChannelBo commandChannelBo = new CommandChannelBo(commandChannelDO.Id                              // Id
                                                                         ,commandChannelDO.InstallationId                 // InstallationId
                                                                         ,ConvertByteToTypeCommandDevice(commandChannelDO.TypeCommandDevice)      // TypeCommandDevice
                                                                         ,ConvertByteToTypeCommandChannel(commandChannelDO.TypeCommandChannel)    // TypeCommandChannel
                                                                         ,commandChannelDO.Name                           // Name
                                                                         ,commandChannelDO.DateLastLogin);                // DateLastLogin

            return commandChannelBo;
        }

        /// <summary>
        /// Converts a byte into a type command device.
        /// </summary>
        /// <param name="type">The byte.</param>
        /// <returns>The converted type command device.</returns>
        private TypeCommandDevice ConvertByteToTypeCommandDevice(byte type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Method ConvertByteToTypeCommandDevice called.");
            }

            // Only 0x01 maps to Relay. Any other stored byte reads back as CommandReceptor, and a
            // later Set writes it back as 0x00.
            switch (type)
            {
                case 0x00:
                    return TypeCommandDevice.CommandReceptor;
                case 0x01:
                    return TypeCommandDevice.Relay;
                default:
                    return TypeCommandDevice.CommandReceptor;
            }
        }

        /// <summary>
        /// Converts a byte into a type command channel.
        /// </summary>
        /// <param name="type">The byte.</param>
        /// <returns>The converted type command channel.</returns>
        private TypeCommandChannel ConvertByteToTypeCommandChannel(byte type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Method ConvertByteToTypeCommandChannel called.");
            }

            // This mapping must mirror ConvertTypeCommandChannelToByte. For example, Relay3 is stored
            // as 0x03 and read back from 0x03. Changing one side without the other changes what is
            // read back. Unknown bytes read as Light.
            switch (type)
            {
                case 0x0:
                    return TypeCommandChannel.Light;
                case 0x1:
                    return TypeCommandChannel.Relay1;
                case 0x2:
                    return TypeCommandChannel.Relay2;
                case 0x3:
                    return TypeCommandChannel.Relay3;
                case 0x4:
                    return TypeCommandChannel.Relay4;
                default:
                    return TypeCommandChannel.Light;
            }
        }

        /// <summary>
        /// Converts the type command device in byte.
        /// </summary>
        /// <param name="type">The type command device.</param>
        /// <returns>The byte value.</returns>
        private byte ConvertTypeCommandDeviceToByte(TypeCommandDevice type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Method ConvertTypeCommandDeviceToByte called.");
            }

            // Any TypeCommandDevice value other than Relay is stored as 0x00, the same byte
            // as CommandReceptor.
            switch (type)
            {
                case TypeCommandDevice.CommandReceptor:
                    return 0x00;
                case TypeCommandDevice.Relay:
                    return 0x01;
                default:
                    return 0x00;
            }
        }

        /// <summary>
        /// Converts the type command channel to byte.
        /// </summary>
        /// <param name="type">The type command channel.</param>
        /// <returns>The byte value.</returns>
        private byte ConvertTypeCommandChannelToByte(TypeCommandChannel type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Method ConvertTypeCommandChannelToByte called.");
            }

            // Any TypeCommandChannel value not listed here is stored as 0x00 and reads back as
            // Light.
            switch (type)
            {
                case TypeCommandChannel.Light:
                    return 0x00;
                case TypeCommandChannel.Relay1:
                    return 0x01;
                case TypeCommandChannel.Relay2:
                    return 0x02;
                case TypeCommandChannel.Relay3:
                    return 0x03;
                case TypeCommandChannel.Relay4:
                    return 0x04;
                default:
                    return 0x00;
            }
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Dispose of this instance.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs first, then finalization is suppressed, following the standard
            // dispose pattern.
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of this instance.
        /// </summary>
        /// <param name="disposing">Boolean to indicate disposal.</param>
        private void Dispose(bool disposing)
        {
            if (!this.m_Disposed)
            {
            }

            // The flag is set on every call, so repeated Dispose calls are harmless.
            this.m_Disposed = true;
        }
        #endregion
        #endregion
    }
    #endregion
}
