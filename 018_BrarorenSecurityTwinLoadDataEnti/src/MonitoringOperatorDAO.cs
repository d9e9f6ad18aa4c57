/*
 * Provides insert, query, update and delete for monitoring operators on top of ContactDAO, using
 * the Context, Table and logger it inherits. Insert and Delete hand the data object to the
 * ContactDAO versions and only rewrap a ContactDAOException as a MonitoringOperatorDAOException.
 * FindAll and FindByIds narrow Table to MONITORINGOPERATOR entities with OfType and convert each
 * one to a MonitoringOperatorDO. Update looks up the existing object for the data object, copies
 * field values from a freshly converted entity onto it and saves. The methods that reach Table
 * skip their database work, or return null, when Table is null.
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
  /// This class defines a monitoring operator DAO.
  /// </summary>
  public class MonitoringOperatorDAO : ContactDAO, IMonitoringOperatorDAO
  {
    #region Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="context">The database context (can't be null).</param>
    public MonitoringOperatorDAO(IDatabaseContext context)
      : base(context)
    {
    }

    #endregion

    #region IDAO<MonitoringOperatorDO> Implementation

    /// <summary>
    /// Inserts a monitoring operator.
    /// </summary>
    /// <param name="dataObject">The monitoring operator to insert.</param>
    public void Insert(MonitoringOperatorDO dataObject)
    {
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - Insert called.");
      }
      try
      {
        // dataObject is passed on without a null check here. Only ContactDAOException is caught,
        // and it is rethrown with the original as the inner exception, so any other exception type
        // from base.Insert reaches the caller unchanged.
        base.Insert(dataObject);
      }
      catch (ContactDAOException ex)
      {
        string error = GetType().Name + " - Method Insert - A Contact DAO exception occurs.";
        m_Logger.Error(error);
        throw new MonitoringOperatorDAOException(error, ex);
      }
    }

    /// <summary>
    /// Returns a list of all monitoring operators.
    /// </summary>
    /// <returns>A list of monitoring operators (null if the table is not available).</returns>
    public IList<MonitoringOperatorDO> FindAll()
    {
      IList<MonitoringOperatorDO> result = null;
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - FindAll called.");
      }
      if (Table != null)
      {
        try
        {
          // OfType narrows the inherited Table to MONITORINGOPERATOR rows, so any other entity
          // types in it are skipped. ToList runs the query before ConvertAll maps each entity. An
          // empty table gives an empty list, and null is returned only when Table itself is null.
          result = Table.OfType<Entity.MONITORINGOPERATOR>().ToList().ConvertAll(s => ConvertEntityToDO(s));
        }
        catch (ArgumentNullException ex)
        {
          string error = GetType().Name + " - Method FindAll - An argument null exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new MonitoringOperatorDAOException(error, ex);
        }
      }
      if (m_Logger.IsInfoEnabled)
      {
        // A null result is logged as a count of 0, so this message does not tell a missing table
        // from an empty one.
        m_Logger.Info(GetType().Name + " - FindAll returns " + (result != null ? result.Count.ToString(System.Globalization.CultureInfo.InvariantCulture) : "0") + " MonitoringOperatorDO.");
      }
      return result;
    }

    /// <summary>
    /// Gets a list of monitoring operators corresponding to the specified identifiers.
    /// </summary>
    /// <param name="ids">The list of monitoring operator ids.</param>
    /// <returns>A list of monitoring operators (can be null if no monitoring operators are found).</returns>
    public IList<MonitoringOperatorDO> FindByIds(IList<Guid> ids)
    {
      IList<MonitoringOperatorDO> result = null;
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - FindBy called.");
      }
      // Null and empty ids are rejected before the try block, so they reach the caller as
      // ArgumentNullException or ArgumentException rather than being wrapped in
      // MonitoringOperatorDAOException.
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
        List<Entity.MONITORINGOPERATOR> entities = null;
        try
        {
          // The query provider translates ids.Contains inside Where when ToList runs, and a
          // failure to translate shows up as the NotSupportedException handled below. Unmatched
          // ids are simply absent: for ids {A, B} where only A is stored, the result holds one
          // item.
          entities = Table.OfType<Entity.MONITORINGOPERATOR>().Where(entity => ids.Contains(entity.Id)).ToList();
          if (entities != null)
          {
            result = entities.ConvertAll(s => ConvertEntityToDO(s));
          }
        }
        catch (NotSupportedException ex)
        {
          string error = GetType().Name + " - Method FindBy - A not supported exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new MonitoringOperatorDAOException(error, ex);
        }
        catch (System.Reflection.AmbiguousMatchException ex)
        {
          string error = GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new MonitoringOperatorDAOException(error, ex);
        }
        catch (ArgumentNullException ex)
        {
          string error = GetType().Name + " - Method FindBy - An argument null exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new MonitoringOperatorDAOException(error, ex);
        }
      }
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - FindBy returns " + (result != null ? result.Count.ToString(System.Globalization.CultureInfo.InvariantCulture) : "0") + " MonitoringOperatorDO.");
      }
      return result;
    }

    /// <summary>
    /// Updates a monitoring operator.
    /// </summary>
    /// <param name="dataObject">The monitoring operator to update.</param>
    public void Update(MonitoringOperatorDO dataObject)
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
          // TryGetObject is keyed by dataObject and returns the object it found through entity. A
          // false result leads to the does-not-exist exception in the else branch, so nothing is
          // saved for an unknown operator.
          if (Context.TryGetObject<CONTACT>(dataObject, out entity))
          {
            // entityCopy is only a source of new values. Its fields are copied one by one onto the
            // object obtained from Context, and that object is the one changed before SaveChanges.
            var entityCopy = ConvertDOToEntity(dataObject);
            var entity2 = entity as Entity.MONITORINGOPERATOR;
            // If the found object is not a MONITORINGOPERATOR, nothing is copied, but SaveChanges
            // below still runs.
            if (entity2 != null)
            {
                ((CONTACT)entity2).Company = ((CONTACT)entityCopy).Company;
                ((CONTACT)entity2).LastName = ((CONTACT)entityCopy).LastName;
                ((CONTACT)entity2).FirstName = ((CONTACT)entityCopy).FirstName;
                ((CONTACT)entity2).Phone = ((CONTACT)entityCopy).Phone;
                ((CONTACT)entity2).Email = ((CONTACT)entityCopy).Email;
                ((CONTACT)entity2).Address = ((CONTACT)entityCopy).Address;
                ((CONTACT)entity2).ImageContact = ((CONTACT)entityCopy).ImageContact;
                // Only the fields assigned in this block are updated. Id is not among them, and
                // any property left out of the list keeps its stored value.
                entity2.ATSENumber = entityCopy.ATSENumber;
                ((CONTACT)entity2).City = ((CONTACT)entityCopy).City;
                ((CONTACT)entity2).AddressComplement = ((CONTACT)entityCopy).AddressComplement;
                ((CONTACT)entity2).Civility = ((CONTACT)entityCopy).Civility;
                ((CONTACT)entity2).MobilePhone = ((CONTACT)entityCopy).MobilePhone;
                ((CONTACT)entity2).PostalCode = ((CONTACT)entityCopy).PostalCode;
                ((CONTACT)entity2).Country = ((CONTACT)entityCopy).Country;
                ((CONTACT)entity2).Fax = ((CONTACT)entityCopy).Fax;
                ((CONTACT)entity2).ContactNumber = ((CONTACT)entityCopy).ContactNumber;
                ((CONTACT)entity2).DateLastEdition = ((CONTACT)entityCopy).DateLastEdition;
            }
            Context.SaveChanges();
          }
          else
          {
            string error = GetType().Name + " - Method Update - The data object does not exist.";
            m_Logger.Error(error);
            throw new MonitoringOperatorDAOException(error);
          }
        }
        catch (ArgumentNullException ex)
        {
          // This handler must stay ahead of the ArgumentException one, because
          // ArgumentNullException derives from it and C# rejects a catch clause made unreachable
          // by an earlier one.
          string error = GetType().Name + " - Method Update - An argument null exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new MonitoringOperatorDAOException(error, ex);
        }
        catch (ArgumentException ex)
        {
          string error = GetType().Name + " - Method Update - An argument exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new MonitoringOperatorDAOException(error, ex);
        }
        catch (ConstraintException ex)
        {
          string error = GetType().Name + " - Method Update - A constraint exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new MonitoringOperatorDAOException(error, ex);
        }
        catch (InvalidOperationException ex)
        {
          string error = GetType().Name + " - Method Update - An invalid operation exception occurs: " + ex.Message;
          m_Logger.Error(error);
          throw new MonitoringOperatorDAOException(error, ex);
        }
      }
    }

    /// <summary>
    /// Deletes a monitoring operator.
    /// </summary>
    /// <param name="dataObject">The monitoring operator to delete.</param>
    public void Delete(MonitoringOperatorDO dataObject)
    {
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.Info(GetType().Name + " - Delete called.");
      }
      try
      {
        // As in Insert, dataObject is not checked here and Table is not consulted. Only a
        // ContactDAOException from base.Delete is rewrapped, and other exception types pass
        // through unchanged.
        base.Delete(dataObject);
      }
      catch (ContactDAOException ex)
      {
        string error = GetType().Name + " - Method Delete - A Contact DAO exception occurs.";
        m_Logger.Error(error);
        throw new MonitoringOperatorDAOException(error, ex);
      }
    }

    #endregion
  }
}
