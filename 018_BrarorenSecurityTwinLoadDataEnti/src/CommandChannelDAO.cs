/*
 * Moves command-channel records between the database context's COMMANDCHANNEL object set and
 * CommandChannelDO data objects, offering insert, update, delete and several queries. Every public
 * method logs on entry and reaches the database only through the lazily cached Table property;
 * when that yields null, the method does nothing, and queries return null. Writes convert the data
 * object with the private converters and then call Context.SaveChanges, so each call commits on
 * its own. Null or empty arguments are thrown straight to the caller as argument exceptions before
 * any database work. The listed framework exceptions are logged and rethrown as
 * CommandChannelDAOException, with the original kept as the inner exception.
 */
namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
	using System.Data.Objects;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Globalization;
	using System.Linq;
	using Braroren.Security.TwinLoad.Data.DAO;
	using Braroren.Security.TwinLoad.Data.Entity;
	using Braroren.Security.TwinLoad.Data.DAO.DataObject;
	using Braroren.Security.TwinLoad.Data.DAO.Exception;
	using Braroren.Security.TwinLoad.Data.EntityDAO;

	#region CommandChannelDAO

	/// <summary>
	///     <para>
	///         The Command Channel DAO.
	///     </para>
	/// </summary>
	public class CommandChannelDAO : DAOBase, ICommandChannelDAO
	{
		#region private methods

		/// <summary>
		///     <para>
		///         Converts an entity to a data object.
		///     </para>
		/// </summary>
		/// <param name="entity">
		///     <para>
		///         The given entity.
		///     </para>
		/// </param>
		/// <returns>
		///     <para>
		///         The corresponding data object.
		///     </para>
		/// </returns>
		private static CommandChannelDO ConvertEntityToDO(COMMANDCHANNEL entity)
		{
			// A null entity maps to null, so a null element in a converted list becomes a null
			// data object rather than an exception.
			if (entity != null)
			{
				// The arguments are positional, with the device type before the channel type, so
				// this order must stay in step with the CommandChannelDO constructor's parameter
				// order.
				CommandChannelDO commandChannelDo = new CommandChannelDO(entity.Id, entity.InstallationId, entity.TypeCommandDevice, entity.TypeCommandChannel, entity.Name, entity.DateLastLogin);

				return commandChannelDo;
			}

			return null;
		}

		/// <summary>
		///     <para>
		///         Converts a data object to an entity.
		///     </para>
		/// </summary>
		/// <param name="dataObject">
		///     <para>
		///         The given data object.
		///     </para>
		/// </param>
		/// <returns>
		///     <para>
		///         The corresponding entity.
		///     </para>
		/// </returns>
		private static COMMANDCHANNEL ConvertDOToEntity(CommandChannelDO dataObject)
		{
			// Builds a new, detached entity that copies all six fields, including Id, so the
			// entity carries the caller's key; a null data object yields null.
			COMMANDCHANNEL commandChannel =
				dataObject != null ? new COMMANDCHANNEL() {
													Id = dataObject.Id,
													
													InstallationId = dataObject.InstallationId,
													
													TypeCommandChannel = dataObject.TypeCommandChannel,
													
													TypeCommandDevice = dataObject.TypeCommandDevice,
													
													Name = dataObject.Name,
													
													DateLastLogin = dataObject.DateLastLogin
										}
									: null;

			return commandChannel;
		}

		#endregion

		#region private property

		/// <summary>
		///     <para>
		///         Gets the Table.
		///     </para>
		/// </summary>
		private IObjectSet<COMMANDCHANNEL> Table
		{
			get
			{
				// The set is fetched once and then reused. While Context is null the cache stays
				// empty and the lookup is retried on every access, so each public method skips its
				// database work instead of failing.
				if ((Context != null) && (m_Table == null))
				{
					m_Table = Context.GetTable<COMMANDCHANNEL>();
				}

				return m_Table;
			}
		}

		#endregion

		#region private attributes

		/// <summary>
		///     <para>
		///         The table to access entities.
		///     </para>
		/// </summary>
		private IObjectSet<COMMANDCHANNEL> m_Table = null;

		#endregion

		#region constructor

		/// <summary>
		///     <para>
		///         The constructor.
		///     </para>
		/// </summary>
		/// <param name="context">
		///     <para>
		///         The Database context to retrieve data.
		///     </para>
		/// </param>
		public CommandChannelDAO(IDatabaseContext context) : base(context) { }

		#endregion

		#region public methods

		/// <see cref="ICommandChannelDAO.Insert"/>
		public void Insert(CommandChannelDO dataObject)
		{
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(GetType().Name + " - Insert called.");
			}

			// The null check runs before Table is touched, so the caller gets an unwrapped
			// ArgumentNullException even when no table is available.
			if (dataObject == null)
			{
				string message = GetType().Name + " - Method Insert - The parameter 'dataObject' is null.";

				m_Logger.Error(message);

				throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
			}

			// With no table, Insert returns silently and nothing is stored or reported.
			if (this.Table != null)
			{
				COMMANDCHANNEL commandChannel = null;

				try
				{
					// AddObject only stages the new entity in the context; the row is written when
					// SaveChanges runs on the next step.
					commandChannel = ConvertDOToEntity(dataObject);

					this.Table.AddObject(commandChannel);

					this.Context.SaveChanges();
				}
				catch (ArgumentNullException ex)
				{
					// This handler must come before the ArgumentException one because
					// ArgumentNullException derives from ArgumentException; the compiler rejects
					// the reverse order.
					String message = GetType().Name + " - Method Insert - An argument null exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (ArgumentException ex)
				{
					String message = GetType().Name + " - Method Insert - An argument exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (ConstraintException ex)
				{
					String message = GetType().Name + " - Method Insert - A constraint exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (InvalidOperationException ex)
				{
					String message = GetType().Name + " - Method Insert - An invalid operation exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (DatabaseContextException ex)
				{
					// Unlike the other handlers, this message omits ex.Message, so the detail is
					// available only through the inner exception.
					String message = GetType().Name + " - Method Insert - A database context exception occurs.";

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
			}
		}

		/// <see cref="ICommandChannelDAO.FindAll"/>
		public IList<CommandChannelDO> FindAll()
		{
			IList<CommandChannelDO> commandChannelDos = null;

			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(GetType().Name + " - FindAll called.");
			}

			if (this.Table != null)
			{
				try
				{
					// ToList loads the whole set into memory, and ConvertAll then maps each entity
					// in order. Only ArgumentNullException is wrapped here; any other failure
					// reaches the caller unwrapped.
					commandChannelDos = Table.ToList().ConvertAll<CommandChannelDO>(s => ConvertEntityToDO(s));
				}
				catch (ArgumentNullException ex)
				{
					String message = GetType().Name + " - Method FindAll - An argument null exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
			}

			if (m_Logger.IsInfoEnabled)
			{
				// A null result is logged as "0" even though the caller receives null, not an
				// empty list.
				m_Logger.Info(GetType().Name + " - FindAll returns " + ((commandChannelDos != null) ? commandChannelDos.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CommandChannelDO.");
			}

			// Null when no table is available; otherwise a list that may be empty.
			return commandChannelDos;
		}

		/// <see cref="ICommandChannelDAO.FindByIds"/>
		public IList<CommandChannelDO> FindByIds(IList<Guid> ids)
		{
			IList<CommandChannelDO> commandChannelDos = null;

			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(GetType().Name + " - FindBy called.");
			}

			// Both checks run before any table access and are not wrapped. For example, passing an
			// empty list throws ArgumentException with parameter name "ids", while passing null
			// throws ArgumentNullException.
			if (ids == null)
			{
				string message = GetType().Name + " - Method FindBy - The parameter 'ids' is null.";

				m_Logger.Error(message);

				throw new ArgumentNullException("ids", "The parameter 'ids' is null");
			}
			else if (ids.Count <= 0)
			{
				string message = GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";

				m_Logger.Error(message);

				throw new ArgumentException("The parameter 'ids' is empty", "ids");
			}

			if (Table != null)
			{
				List<COMMANDCHANNEL> commandChannels = null;

				try
				{
					// The Contains call sits inside the query, so the query provider must
					// translate it; a translation it cannot handle surfaces as the
					// NotSupportedException caught below. An id that matches no row adds nothing,
					// so the result can be shorter than ids, and its order is not tied to the
					// order of ids.
					commandChannels = Table.Where(entity => ids.Contains(entity.Id)).ToList();

					if (commandChannels != null)
					{
						commandChannelDos = commandChannels.ConvertAll<CommandChannelDO>(s => ConvertEntityToDO(s));
					}
				}
				catch (NotSupportedException ex)
				{
					string message = GetType().Name + " - Method FindBy - A not supported exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (System.Reflection.AmbiguousMatchException ex)
				{
					string message = GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (ArgumentNullException ex)
				{
					string message = GetType().Name + " - Method FindBy - An argument null exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
			}

			if (m_Logger.IsInfoEnabled)
			{
				// The log text names the method as FindBy, so searches of the log must use that
				// name.
				m_Logger.Info(GetType().Name + " - FindBy returns " + ((commandChannelDos != null) ? commandChannelDos.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CommandChannelDO.");
			}

			return commandChannelDos;
		}

		/// <see cref="ICommandChannelDAO.Update"/>
		public void Update(CommandChannelDO dataObject)
		{
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(GetType().Name + " - Update called.");
			}

			// As in Insert, a null argument is rejected before the table check and passed to the
			// caller unwrapped.
			if (dataObject == null)
			{
				string message = GetType().Name + " - Method Update - The parameter 'dataObject' is null.";

				m_Logger.Error(message);

				throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
			}

			if (Table != null)
			{
				object entity = null;

				try
				{
					entity = ConvertDOToEntity(dataObject);

					// The context lookup decides the path: a found object is updated in place, and
					// a missing one throws a CommandChannelDAOException with no inner exception.
					if (Context.TryGetObject<COMMANDCHANNEL>(dataObject, out entity))
					{
						// The converted copy only carries the new values. They are copied field by
						// field onto the instance the context already tracks, so SaveChanges sees
						// the changes on that instance. Id is not copied because it identifies the
						// row.
						COMMANDCHANNEL entityNew = ConvertDOToEntity(dataObject);

						COMMANDCHANNEL entityInContext = entity as COMMANDCHANNEL;

						// If the found object is not a COMMANDCHANNEL, no field changes, yet
						// SaveChanges still runs.
						if (entityInContext != null)
						{
							entityInContext.InstallationId = entityNew.InstallationId;

							entityInContext.TypeCommandChannel = entityNew.TypeCommandChannel;

							entityInContext.TypeCommandDevice = entityNew.TypeCommandDevice;

							entityInContext.Name = entityNew.Name;

							entityInContext.DateLastLogin = entityNew.DateLastLogin;
						}

						this.Context.SaveChanges();
					}
					else
					{
						string message = GetType().Name + " - Method Update - The data object does not exist.";

						m_Logger.Error(message);

						throw new CommandChannelDAOException(message);
					}
				}
				catch (ArgumentNullException ex)
				{
					// The wrapped message keeps the original text; the original exception stays
					// reachable as the inner exception.
					String message = GetType().Name + " - Method Update - An argument null exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (ArgumentException ex)
				{
					String message = GetType().Name + " - Method Update - An argument exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (ConstraintException ex)
				{
					String message = GetType().Name + " - Method Update - A constraint exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (InvalidOperationException ex)
				{
					String message = GetType().Name + " - Method Update - An invalid operation exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
			}
		}

		/// <see cref="ICommandChannelDAO.Delete"/>
		public void Delete(CommandChannelDO dataObject)
		{
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(GetType().Name + " - Delete called.");
			}

			// A null argument is rejected before any lookup, so no database work happens for it.
			if (dataObject == null)
			{
				string message = GetType().Name + " - Method Delete - The parameter 'dataObject' is null.";

				m_Logger.Error(message);

				throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
			}

			if (Table != null)
			{
				object entity = null;

				try
				{
					entity = ConvertDOToEntity(dataObject);

					// Deletion uses the instance the context returns for the data object, not the
					// freshly converted copy, so the context removes an object it tracks.
					if (Context.TryGetObject<COMMANDCHANNEL>(dataObject, out entity))
					{
						Table.DeleteObject(entity as COMMANDCHANNEL);

						// DeleteObject only marks the entity for removal; the row is removed from
						// the store when SaveChanges runs here.
						this.Context.SaveChanges();
					}
					else
					{
						// A data object the lookup cannot find ends here with an error rather than
						// being treated as already deleted.
						string message = GetType().Name + " - Method Delete - The data object does not exist.";

						m_Logger.Error(message);

						throw new CommandChannelDAOException(message);
					}
				}
				catch (ArgumentNullException ex)
				{
					String message = GetType().Name + " - Method Delete - An argument null exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (ArgumentException ex)
				{
					String message = GetType().Name + " - Method Delete - An argument exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (DatabaseContextException ex)
				{
					// As in Insert, this message leaves out ex.Message; the context error is kept
					// only as the inner exception.
					String message = GetType().Name + " - Method Delete - A database context exception occurs.";

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (InvalidOperationException ex)
				{
					String message = GetType().Name + " - Method Delete - An invalid operation exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
			}
		}

		/// <see cref="ICommandChannelDAO.FindByInstallationId"/>
		public IList<CommandChannelDO> FindByInstallationId(Guid installationId)
		{
			IList<CommandChannelDO> commandChannelDos = null;

			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(GetType().Name + " - FindByInstallationId called.");
			}

			// There is no argument check because a Guid parameter cannot be null. Every
			// installation id is a valid filter.
			if (Table != null)
			{
				List<COMMANDCHANNEL> commandChannels = null;

				try
				{
					// Filters on equality of InstallationId. An id with no rows gives an empty
					// list, not null, so null from this method means only that no table was
					// available.
					commandChannels = Table.Where(entity => entity.InstallationId == installationId).ToList();

					if (commandChannels != null)
					{
						commandChannelDos = commandChannels.ConvertAll<CommandChannelDO>(s => ConvertEntityToDO(s));
					}
				}
				catch (NotSupportedException ex)
				{
					String message = GetType().Name + " - Method FindByInstallationId - A not supported exception occurs: " + ex.Message;

					m_Logger.Error(message);

					// Only these three exception types are wrapped; other failures during query
					// execution reach the caller unwrapped.
					throw new CommandChannelDAOException(message, ex);
				}
				catch (System.Reflection.AmbiguousMatchException ex)
				{
					String message = GetType().Name + " - Method FindByInstallationId - An ambiguous match exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (ArgumentNullException ex)
				{
					String message = GetType().Name + " - Method FindByInstallationId - An argument null exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
			}

			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(GetType().Name + " - FindByInstallationId returns " + ((commandChannelDos != null) ? commandChannelDos.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CommandChannelDO.");
			}

			return commandChannelDos;
		}

		/// <see cref="ICommandChannelDAO.FindByInstallationIdAndTypeCommandDevice"/>
		public IList<CommandChannelDO> FindByInstallationIdAndTypeCommandDevice(Guid installationId, byte typeCommandDevice)
		{
			IList<CommandChannelDO> commandChannelDos = null;

			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeCommandDevice called.");
			}

			if (Table != null)
			{
				List<COMMANDCHANNEL> commandChannels = null;

				try
				{
					// Both conditions must hold. For example, installation A with device type 2
					// returns only A's rows whose TypeCommandDevice is 2, and never rows of
					// another installation with the same type.
					commandChannels = Table.Where(entity => (entity.InstallationId == installationId) && (entity.TypeCommandDevice == typeCommandDevice)).ToList();

					if (commandChannels != null)
					{
						commandChannelDos = commandChannels.ConvertAll<CommandChannelDO>(s => ConvertEntityToDO(s));
					}
				}
				catch (EntityCommandExecutionException ex)
				{
					// This is the only method that catches EntityCommandExecutionException. In the
					// other queries, a failure while the store command executes propagates
					// unwrapped.
					String message = GetType().Name + " - Method FindByInstallationIdAndTypeCommandDevice - An entity command execution exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (NotSupportedException ex)
				{
					String message = GetType().Name + " - Method FindByInstallationIdAndTypeCommandDevice - A not supported exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (System.Reflection.AmbiguousMatchException ex)
				{
					String message = GetType().Name + " - Method FindByInstallationIdAndTypeCommandDevice - An ambiguous match exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
				catch (ArgumentNullException ex)
				{
					String message = GetType().Name + " - Method FindByInstallationIdAndTypeCommandDevice - An argument null exception occurs: " + ex.Message;

					m_Logger.Error(message);

					throw new CommandChannelDAOException(message, ex);
				}
			}

			if (m_Logger.IsInfoEnabled)
			{
				// As in the other queries, a null result is logged as a count of "0".
				m_Logger.Info(GetType().Name + " - FindByInstallationIdAndTypeCommandDevice returns " + ((commandChannelDos != null) ? commandChannelDos.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CommandChannelDO.");
			}

			// Null when no table is available; otherwise a list, empty when nothing matches.
			return commandChannelDos;
		}

		#endregion
	}

	#endregion
}
