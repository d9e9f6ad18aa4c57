/*
 * Stores and reads PARAMETERSOFT rows, each holding an Id, a base version, a catalog version, a
 * login and a password, and exchanges them with callers as ParameterSoftDO objects. The Table
 * property fetches the entity set from Context once and keeps it, and each public method skips its
 * database work when Table is null. Each write converts the data object, then adds, changes or
 * deletes on the set or on the looked-up object, then calls Context.SaveChanges. Failures caught
 * inside each operation are logged and rethrown as ParameterSoftDAOException, while null or empty
 * arguments are thrown as plain argument exceptions.
 */
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using Braroren.Security.TwinLoad.Data.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;

namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
  /// <summary>
  /// This class defines a parameter soft DAO.
  /// </summary>
  public class ParameterSoftDAO : DAOBase, IParameterSoftDAO
  {
    #region Properties

    /// <summary>
    /// Cached entity set. It stays null until Table is first read while Context is non-null.
    /// </summary>
    private IObjectSet<Entity.PARAMETERSOFT> m_Table;
    private IObjectSet<Entity.PARAMETERSOFT> Table
    {
      get
      {
        // The set is fetched only when Context is non-null and nothing is cached yet. Once set it
        // is never refreshed, so the DAO keeps using the set obtained on first access. With a null
        // Context the getter returns null and the public methods skip their database work.
        if ((Context != null) &&
            (m_Table == null))
        {
          m_Table = Context.GetTable<Entity.PARAMETERSOFT>();
        }
        return m_Table;
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="context">The database context (can't be null).</param>
    public ParameterSoftDAO(IDatabaseContext context)
      : base(context)
    {
    }

    #endregion

    #region IDAO<ParameterSoftDO> Implementation

    /// <summary>
    /// Inserts a parameter soft.
    /// </summary>
    /// <param name="dataObject">The parameter soft to insert.</param>
    public void Insert(ParameterSoftDO dataObject)
    {
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - Insert called.");
      }
      // A null dataObject is rejected before the try, so it reaches the caller as
      // ArgumentNullException rather than ParameterSoftDAOException.
      if (dataObject == null)
      {
        string error = GetType().Name + " - Method Insert - The parameter 'dataObject' is null.";
        m_Logger.Error(error);
        throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
      }
      if (Table != null)
      {
        Entity.PARAMETERSOFT entity = null;
        try
        {
          // The entity is built with the caller's Id, so the DO must already carry its identifier.
          // AddObject queues the entity and SaveChanges writes it. Each exception type caught
          // below is logged and rethrown as ParameterSoftDAOException with the original as the
          // inner exception, while other types pass through unwrapped.
          entity = ConvertDOToEntity(dataObject);
          Table.AddObject(entity);
          Context.SaveChanges();
        }
        catch (ArgumentNullException ex)
        {
          // This handler stays ahead of the ArgumentException handler because
          // ArgumentNullException derives from ArgumentException.
          string error = GetType().Name + " - Method Insert - An argument null exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (ArgumentException ex)
        {
          string error = GetType().Name + " - Method Insert - An argument exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (ConstraintException ex)
        {
          string error = GetType().Name + " - Method Insert - A constraint exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (InvalidOperationException ex)
        {
          string error = GetType().Name + " - Method Insert - An invalid operation exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (DatabaseContextException ex)
        {
          // Unlike the other handlers, this message omits ex.Message, so the detail is found only
          // in the inner exception.
          string error = GetType().Name + " - Method Insert - A database context exception occurs.";
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
      }
    }

    /// <summary>
    /// Returns a list of all  parameters soft.
    /// </summary>
    /// <returns>A list of parameters soft (null if the table is not available).</returns>
    public IList<ParameterSoftDO> FindAll()
    {
      IList<ParameterSoftDO> result = null;
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - FindAll called.");
      }
      if (Table != null)
      {
        try
        {
          // Loads every row, then maps each one to a DO. An empty table gives an empty list, and
          // null comes back only when Table is null.
          result = Table.ToList().ConvertAll(s => ConvertEntityToDO(s));
        }
        catch (ArgumentNullException ex)
        {
          string error = GetType().Name + " - Method FindAll - An argument null exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
      }
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - FindAll returns " + (result != null ? result.Count.ToString(System.Globalization.CultureInfo.InvariantCulture) : "0") + " ParameterSoftDO.");
      }
      return result;
    }

    /// <summary>
    /// Gets a list of parameters soft corresponding to the specified identifiers.
    /// </summary>
    /// <param name="ids">The list of parameter soft ids.</param>
    /// <returns>A list of parameters soft (can be null if no parameters soft are found).</returns>
    public IList<ParameterSoftDO> FindByIds(IList<Guid> ids)
    {
      IList<ParameterSoftDO> result = null;
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - FindBy called.");
      }
      // As in the other lookups, bad ids are thrown before the try and are not wrapped in
      // ParameterSoftDAOException.
      if (ids == null)
      {
        string error = GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
        m_Logger.Error(error);
        throw new ArgumentNullException("ids", "The parameter 'ids' is null");
      }
      if (ids.Count <= 0)
      {
        string error = GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";
        m_Logger.Error(error);
        throw new ArgumentException("The parameter 'ids' is empty", "ids");
      }
      if (Table != null)
      {
        List<Entity.PARAMETERSOFT> entities = null;
        try
        {
          // The provider turns ids.Contains into a query when ToList executes, and an
          // untranslatable expression raises the NotSupportedException handled below. Unmatched
          // ids are skipped: ids {A, B, C} with only C stored gives a one-item list. Duplicate ids
          // do not duplicate rows, since Where tests each row once.
          entities = Table.Where(entity => ids.Contains(entity.Id)).ToList();
          if (entities != null)
          {
            result = entities.ConvertAll(s => ConvertEntityToDO(s));
          }
        }
        catch (NotSupportedException ex)
        {
          string error = GetType().Name + " - Method FindBy - A not supported exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (System.Reflection.AmbiguousMatchException ex)
        {
          string error = GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (ArgumentNullException ex)
        {
          string error = GetType().Name + " - Method FindBy - An argument null exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
      }
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - FindBy returns " + (result != null ? result.Count.ToString(System.Globalization.CultureInfo.InvariantCulture) : "0") + " ParameterSoftDO.");
      }
      return result;
    }

    /// <summary>
    /// Updates a parameter soft.
    /// </summary>
    /// <param name="dataObject">The parameter soft to update.</param>
    public void Update(ParameterSoftDO dataObject)
    {
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - Update called.");
      }
      if (dataObject == null)
      {
        string error = GetType().Name + " - Method Update - The parameter 'dataObject' is null.";
        m_Logger.Error(error);
        throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
      }
      if (Table != null)
      {
        object entity = null;
        try
        {
          entity = ConvertDOToEntity(dataObject);
          // TryGetObject looks up by dataObject and hands back the found object through entity. On
          // a false result the else branch throws ParameterSoftDAOException and nothing is saved.
          if (Context.TryGetObject<Entity.PARAMETERSOFT>(dataObject, out entity))
          {
            // A second conversion supplies the new values. Only the four fields below are copied
            // onto the looked-up entity, which keeps its own Id.
            var entityCopy = ConvertDOToEntity(dataObject);
            var entity2 = entity as Entity.PARAMETERSOFT;
            // If the found object is not a PARAMETERSOFT, nothing is copied, but SaveChanges still
            // runs.
            if (entity2 != null)
            {
              entity2.BaseVersion = entityCopy.BaseVersion;
              entity2.CatalogVersion = entityCopy.CatalogVersion;
              entity2.Login = entityCopy.Login;
              entity2.Password = entityCopy.Password;
            }
            // The changes saved are those made to the looked-up entity. The freshly converted
            // entityCopy is not added to the set.
            Context.SaveChanges();
          }
          else
          {
            string error = GetType().Name + " - Method Update - The data object does not exist.";
            m_Logger.Error(error);
            throw new ParameterSoftDAOException(error);
          }
        }
        catch (ArgumentNullException ex)
        {
          string error = GetType().Name + " - Method Update - An argument null exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (ArgumentException ex)
        {
          string error = GetType().Name + " - Method Update - An argument exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (ConstraintException ex)
        {
          string error = GetType().Name + " - Method Update - A constraint exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (InvalidOperationException ex)
        {
          string error = GetType().Name + " - Method Update - An invalid operation exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
      }
    }

    /// <summary>
    /// Deletes a parameter soft.
    /// </summary>
    /// <param name="dataObject">The parameter soft to delete.</param>
    public void Delete(ParameterSoftDO dataObject)
    {
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - Delete called.");
      }
      if (dataObject == null)
      {
        string error = GetType().Name + " - Method Delete - The parameter 'dataObject' is null.";
        m_Logger.Error(error);
        throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
      }
      if (Table != null)
      {
        object entity = null;
        try
        {
          entity = ConvertDOToEntity(dataObject);
          // The object removed is the one TryGetObject hands back, cast to PARAMETERSOFT. When no
          // object is found, the else branch throws ParameterSoftDAOException instead of deleting.
          if (Context.TryGetObject<Entity.PARAMETERSOFT>(dataObject, out entity))
          {
            // DeleteObject only marks the entity for deletion in the object set. The row is
            // removed when SaveChanges runs on the next line.
            Table.DeleteObject(entity as Entity.PARAMETERSOFT);
            Context.SaveChanges();
          }
          else
          {
            string error = GetType().Name + " - Method Delete - The data object does not exist.";
            m_Logger.Error(error);
            throw new ParameterSoftDAOException(error);
          }
        }
        catch (ArgumentNullException ex)
        {
          string error = GetType().Name + " - Method Delete - An argument null exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (ArgumentException ex)
        {
          string error = GetType().Name + " - Method Delete - An argument exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (DatabaseContextException ex)
        {
          string error = GetType().Name + " - Method Delete - A database context exception occurs.";
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
        catch (InvalidOperationException ex)
        {
          string error = GetType().Name + " - Method Delete - An invalid operation exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new ParameterSoftDAOException(error, ex);
        }
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Passes the five entity values to the ParameterSoftDO constructor in the order Id,
    /// BaseVersion, CatalogVersion, Login, Password. A null entity yields null, which is how
    /// FindAll and FindByIds would carry a null entry.
    /// </summary>
    private static ParameterSoftDO ConvertEntityToDO(Entity.PARAMETERSOFT entity)
    {
      ParameterSoftDO result = null;
      if (entity != null)
      {
        result = new ParameterSoftDO(entity.Id,
                                     entity.BaseVersion,
                                     entity.CatalogVersion,
                                     entity.Login,
                                     entity.Password);
      }
      return result;
    }

    /// <summary>
    /// Builds a new PARAMETERSOFT from the DO, with the Id included, and a null DO yields null.
    /// Insert adds this object to the set, while Update and Delete use a converted object only as a
    /// value source or not at all.
    /// </summary>
    private static Entity.PARAMETERSOFT ConvertDOToEntity(ParameterSoftDO dataObject)
    {
      Entity.PARAMETERSOFT result = null;
      if (dataObject != null)
      {
        result = new Entity.PARAMETERSOFT
                             {
                               Id = dataObject.Id,
                               BaseVersion = dataObject.BaseVersion,
                               CatalogVersion = dataObject.CatalogVersion,
                               Login = dataObject.Login,
                               Password = dataObject.Password
                             };
      }
      return result;
    }

    #endregion
  }
}
