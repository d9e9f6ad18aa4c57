/*
 * Moves command device records between the COMMANDDEVICE entity set and CommandDeviceDO data
 * objects through a shared database context. Each public operation logs at info level, checks its
 * arguments, and fetches the object set lazily. It converts in either direction with two static
 * helpers. Writes are committed with Context.SaveChanges, and Update and Delete first fetch the
 * stored entity through Context.TryGetObject. The listed exception types are logged and rethrown
 * wrapped in CommandDeviceDAOException; when no set is available, queries return null and writes
 * do nothing.
 */
namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Globalization;

	using Braroren.Security.TwinLoad.Data.DAO;
	using Braroren.Security.TwinLoad.Data.DAO.Exception;
	using Braroren.Security.TwinLoad.Data.DAO.DataObject;
	using Braroren.Security.TwinLoad.Data.Entity;
	
	/// <summary>
	/// Data Access Object for CommandDeviceDO.
	/// </summary>
	public class CommandDeviceDAO : DAOBase, ICommandDeviceDAO
	{
		/// <summary>
		/// Object Set for Entity model.
		/// </summary>
		private System.Data.Objects.IObjectSet<COMMANDDEVICE> m_Table = null;

		/// <summary>
		/// Command device table.
		/// </summary>
		private System.Data.Objects.IObjectSet<COMMANDDEVICE> Table
		{
			// The set is fetched once and cached. If Context is null the getter returns null, and
			// every public method takes that as a reason to skip its database work rather than to
			// fail.
			get
			{
				if (Context != null && m_Table == null)
				{
					// After the first fetch succeeds, later reads return this cached set without
					// asking Context again.
					m_Table = Context.GetTable<COMMANDDEVICE>();
				}

				return m_Table;
			}
		}

		/// <summary>
		/// Creates Data Access Object for CommandDeviceDO.
		/// </summary>
		/// <param name="context">The Entity context.</param>
		public CommandDeviceDAO(IDatabaseContext context) : base(context)
		{
		}

		/// <summary>
		/// See base class.
		/// </summary>
		public void Insert(CommandDeviceDO dataObject)
		{
			// The level check avoids building the message string when info logging is off.
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(this.GetType().Name + " - Insert called.");
			}

			// This check runs before the Table test, so a null argument is rejected even when
			// there is no context.
			if (dataObject == null)
			{
				string strError = this.GetType().Name + " - Method Insert - The parameter 'dataObject' is null.";
				m_Logger.Error(strError);
				throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
			}

			if (Table != null)
			{
				COMMANDDEVICE entity = null;

				try
				{
					// The conversion copies all five fields, Id included, so the row is stored
					// under the key that the caller gave.
					entity = ConvertDOToEntity(dataObject);
					Table.AddObject(entity);
					// Only the exception types caught below are translated into
					// CommandDeviceDAOException, with the original kept as the inner exception;
					// any other type propagates unchanged.
					Context.SaveChanges();
				}
				catch (ArgumentNullException ex)
				{
					string strError = this.GetType().Name + " - Method Insert - An argument null exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (ArgumentException ex)
				{
					string strError = this.GetType().Name + " - Method Insert - An argument exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (System.Data.ConstraintException ex)
				{
					string strError = this.GetType().Name + " - Method Insert - A constraint exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (InvalidOperationException ex)
				{
					string strError = this.GetType().Name + " - Method Insert - An invalid operation exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (DatabaseContextException ex)
				{
					// Unlike the other handlers, this message leaves out ex.Message, so the detail
					// is found only in the inner exception.
					string strError = this.GetType().Name + " - Method Insert - A database context exception occurs.";
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
			}
		}
		
		/// <summary>
		/// See base class.
		/// </summary>
		public IList<CommandDeviceDO> FindAll()
		{
			// This stays null when there is no table, so callers must tell a null result apart
			// from an empty list.
			IList<CommandDeviceDO> listDataObject = null;

			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(this.GetType().Name + " - FindAll called.");
			}
			
			if (Table != null)
			{
				try
				{
					// ToList loads the whole set into memory, and ConvertAll then maps each entity
					// to a new data object.
					listDataObject = Table.ToList().ConvertAll<CommandDeviceDO>(s => { return ConvertEntityToDO(s); });
				}
				catch (ArgumentNullException ex)
				{
					string strError = this.GetType().Name + " - Method FindAll - An argument null exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
			}
			
			if (m_Logger.IsInfoEnabled)
			{
				// A null result is logged as "0", so the log cannot tell a missing table from an
				// empty one.
				m_Logger.Info(this.GetType().Name + " - FindAll returns " + (listDataObject != null ? listDataObject.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CommandDeviceDO.");
			}

			return listDataObject;
		}
		
		/// <summary>
		/// See base class.
		/// </summary>
		public IList<CommandDeviceDO> FindByIds(IList<Guid> ids)
		{
			IList<CommandDeviceDO> listDataObject = null;
			
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(this.GetType().Name + " - FindBy called.");
			}
			
			// Both argument failures throw the standard exception types unwrapped, before the
			// table is checked.
			if (ids == null)
			{
				string strError = this.GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
				m_Logger.Error(strError);
				throw new ArgumentNullException("ids", "The parameter 'ids' is null");
			}

			if (ids.Count <= 0)
			{
				string strError = this.GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";
				m_Logger.Error(strError);
				throw new ArgumentException("The parameter 'ids' is empty", "ids");
			}

			if (Table != null)
			{
				List<COMMANDDEVICE> listEntity = null;

				try
				{
					// Each stored row is tested once, so duplicate ids do not duplicate results
					// and ids with no row are simply dropped. For example, ids {A, A, B} with only
					// A stored yields one data object.
					listEntity = Table.Where(entity => ids.Contains(entity.Id)).ToList();
					if (listEntity != null)
					{
						listDataObject = listEntity.ConvertAll<CommandDeviceDO>(s => { return ConvertEntityToDO(s); });
					}
				}
				catch (NotSupportedException ex)
				{
					string strError = this.GetType().Name + " - Method FindBy - A not supported exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (System.Reflection.AmbiguousMatchException ex)
				{
					string strError = this.GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (ArgumentNullException ex)
				{
					string strError = this.GetType().Name + " - Method FindBy - An argument null exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
			}
			
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(this.GetType().Name + " - FindBy returns " + (listDataObject != null ? listDataObject.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CommandDeviceDO.");
			}

			return listDataObject;
		}

		/// <summary>
		/// See base class.
		/// </summary>
		public void Update(CommandDeviceDO dataObject)
		{
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(this.GetType().Name + " - Update called.");
			}

			if (dataObject == null)
			{
				string strError = this.GetType().Name + " - Method Update - The parameter 'dataObject' is null.";
				m_Logger.Error(strError);
				throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
			}

			if (Table != null)
			{
				// The variable is typed object because the out parameter of TryGetObject fills it.
				object entity = null;

				try
				{
					entity = ConvertDOToEntity(dataObject);
					// When the context has no stored entity for this data object, the else branch
					// throws instead of inserting.
					if (Context.TryGetObject<COMMANDDEVICE>(dataObject, out entity))
					{
						// The converted entity is used only as a source of values. The fields are
						// copied onto the instance that the context returned, so SaveChanges
						// writes the changes to that stored entity.
						COMMANDDEVICE newEntity = ConvertDOToEntity(dataObject);
						COMMANDDEVICE oldEntity = entity as COMMANDDEVICE;
						if (oldEntity != null)
						{
							// Id is not copied, so the key never changes. A field added to
							// COMMANDDEVICE must also be copied here, or updates to it are
							// silently lost.
							oldEntity.CommandChannelId = newEntity.CommandChannelId;
							oldEntity.TypeCommandGroup = newEntity.TypeCommandGroup;
							oldEntity.Name = newEntity.Name;
							oldEntity.DateLastLogin = newEntity.DateLastLogin;
						}
						
						// This runs even when the cast above yields null, in which case nothing
						// was copied.
						Context.SaveChanges();
					}
					else
					{
						string strError = this.GetType().Name + " - Method Update - The data object does not exist.";
						m_Logger.Error(strError);
						// This is thrown inside the try block, so whether a handler below rewraps
						// it depends on the base type of CommandDeviceDAOException.
						throw new CommandDeviceDAOException(strError);
					}
				}
				catch (ArgumentNullException ex)
				{
					string strError = this.GetType().Name + " - Method Update - An argument null exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (ArgumentException ex)
				{
					string strError = this.GetType().Name + " - Method Update - An argument exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (System.Data.ConstraintException ex)
				{
					string strError = this.GetType().Name + " - Method Update - A constraint exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (InvalidOperationException ex)
				{
					string strError = this.GetType().Name + " - Method Update - An invalid operation exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
			}
		}

		/// <summary>
		/// See base class.
		/// </summary>
		public void Delete(CommandDeviceDO dataObject)
		{
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(this.GetType().Name + " - Delete called.");
			}

			if (dataObject == null)
			{
				string strError = this.GetType().Name + " - Method Delete - The parameter 'dataObject' is null.";
				m_Logger.Error(strError);
				throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
			}

			if (Table != null)
			{
				object entity = null;

				try
				{
					entity = ConvertDOToEntity(dataObject);
					if (Context.TryGetObject<COMMANDDEVICE>(dataObject, out entity))
					{
						// The instance that the context returned is deleted, not a freshly
						// converted copy.
						Table.DeleteObject(entity as COMMANDDEVICE);
						Context.SaveChanges();
					}
					else
					{
						string strError = this.GetType().Name + " - Method Delete - The data object does not exist.";
						m_Logger.Error(strError);
						throw new CommandDeviceDAOException(strError);
					}
				}
				catch (ArgumentNullException ex)
				{
					string strError = this.GetType().Name + " - Method Delete - An argument null exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (ArgumentException ex)
				{
					string strError = this.GetType().Name + " - Method Delete - An argument exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (DatabaseContextException ex)
				{
					string strError = this.GetType().Name + " - Method Delete - A database context exception occurs.";
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (InvalidOperationException ex)
				{
					string strError = this.GetType().Name + " - Method Delete - An invalid operation exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
			}
		}

		/// <summary>
		/// See base class.
		/// </summary>
		public IList<CommandDeviceDO> FindByCommandChannelId(Guid commandChannelId)
		{
			IList<CommandDeviceDO> listDataObject = null;
			
			if (m_Logger.IsInfoEnabled)
			{
				// The log text says FindByInstallationId, but the filter below uses the command
				// channel id.
				m_Logger.Info(this.GetType().Name + " - FindByInstallationId called.");
			}
			
			if (Table != null)
			{
				List<COMMANDDEVICE> listEntity = null;

				try
				{
					// The argument is not checked, so Guid.Empty simply matches rows whose channel
					// id is empty. With a table present, no match gives an empty list rather than
					// null.
					listEntity = Table.Where(entity => entity.CommandChannelId == commandChannelId).ToList();
					if (listEntity != null)
					{
						listDataObject = listEntity.ConvertAll<CommandDeviceDO>(s => { return ConvertEntityToDO(s); });
					}
				}
				catch (NotSupportedException ex)
				{
					// These handlers wrap failures raised while the query is built or run into the
					// DAO exception type.
					string strError = this.GetType().Name + " - Method FindByInstallationId - A not supported exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (System.Reflection.AmbiguousMatchException ex)
				{
					string strError = this.GetType().Name + " - Method FindByInstallationId - An ambiguous match exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
				catch (ArgumentNullException ex)
				{
					string strError = this.GetType().Name + " - Method FindByInstallationId - An argument null exception occurs: " + ex.Message;
					m_Logger.Error(strError);
					throw new CommandDeviceDAOException(strError, ex);
				}
			}
			
			if (m_Logger.IsInfoEnabled)
			{
				m_Logger.Info(this.GetType().Name + " - FindByInstallationId returns " + (listDataObject != null ? listDataObject.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CommandDeviceDO.");
			}

			return listDataObject;
		}

		/// <summary>
		/// Used to convert entity instance into data object instance.
		/// </summary>
		/// <param name="entity">Input entity.</param>
		/// <returns>Data object instance.</returns>
		private static CommandDeviceDO ConvertEntityToDO(COMMANDDEVICE entity)
		{
			// A null entity maps to null rather than throwing.
			if (entity != null)
			{
				// The arguments must follow the order of the CommandDeviceDO constructor: Id,
				// CommandChannelId, TypeCommandGroup, Name, DateLastLogin.
				return new CommandDeviceDO(entity.Id, entity.CommandChannelId, entity.TypeCommandGroup, entity.Name, entity.DateLastLogin);
			}
			
			return null;
		}
		
		/// <summary>
		/// Used to convert data object instance into entity instance.
		/// </summary>
		/// <param name="dataObject">Input data object.</param>
		/// <returns>Entity instance.</returns>
		private static COMMANDDEVICE ConvertDOToEntity(CommandDeviceDO dataObject)
		{
			// A null data object gives a null entity, and any other gives a new entity holding all
			// five fields, Id included.
			return dataObject == null ? null : new COMMANDDEVICE
			{
				Id = dataObject.Id,
				CommandChannelId = dataObject.CommandChannelId,
				TypeCommandGroup = dataObject.TypeCommandGroup,
				Name = dataObject.Name,
				DateLastLogin = dataObject.DateLastLogin
			};
		}
	}
}
