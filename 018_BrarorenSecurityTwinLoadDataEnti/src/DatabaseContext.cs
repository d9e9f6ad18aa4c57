/*
 * Wraps the generated entity container behind IDatabaseContext, adding connection, save and
 * transaction handling. Callers open the connection and may begin a transaction, which is held in
 * one field. They must then commit it or roll it back themselves. Close saves pending changes
 * before closing the connection. Save failures and database failures are rethrown as
 * DatabaseContextException. The generic helpers build object sets and look up entities by a key
 * made from the Id of an IDataObject.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using Braroren.Security.TwinLoad.Data.Entity;
using log4net;
namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
    public class DatabaseContext : DatabaseEntities, IDatabaseContext
    {
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Data.EntityDAO");

        string IDatabaseContext.DefaultContainerName
        {
            get { return DefaultContainerName; }
        }

        /// <summary>
        /// Null when no transaction is active. BeginTransaction sets it, and a successful commit or
        /// a rollback clears it.
        /// </summary>
        private DbTransaction m_Transaction = null;

        /// <summary>
        /// open the connection to the database it it is not yet in open state
        /// </summary>
        public void Open()
        {
            if ( m_Logger.IsInfoEnabled )
            {
                m_Logger.Info(GetType().Name + " - Open called.");
            }
            // An Open or Connecting connection is left as it is, so calling Open twice does not
            // reopen it.
            if ((Connection.State == ConnectionState.Broken) || (Connection.State == ConnectionState.Closed))
            {
                Connection.Open();
            }
        }

        /// <summary>
        /// close the connection to the database
        /// </summary>
        public void Close()
        {
            if ( m_Logger.IsInfoEnabled )
            {
                m_Logger.Info(GetType().Name + " - Close called.");
            }
            try
            {
                // Changes are saved first, so closing keeps pending edits. If saving fails, Close
                // leaves the connection open.
                SaveChanges();
                Connection.Close();
            }
            catch (DbException exception)
            {
                string msg = GetType().Name + " - Method Close" + " - A database exception occurs: " + exception.Message;

                m_Logger.Error(msg);
                throw new DatabaseContextException(msg,exception);
            }
        }

        /// <summary>
        /// This method extends SaveChanges() of ObjectContext in order to catch DbExceptions of systems like MsSqlServer or Oracle
        /// </summary>
        public void SaveChanges()
        {
            // This is a new void method that hides the base SaveChanges. Only calls made through
            // this type get the exception wrapping.
            try
            {
                base.SaveChanges();
            }
            catch( OptimisticConcurrencyException optiConcurrencyException )
            {
                throw new DatabaseContextException( GetType().Name + " - Method SaveChanges - An optimistic concurrency exception occurs: " + optiConcurrencyException.Message, optiConcurrencyException );
            }
            catch ( UpdateException updateException )
            {
                throw new DatabaseContextException( GetType().Name + " - Method SaveChanges - An update exception occurs: " + updateException.Message, updateException );
            }
        }

        /// <summary>
        /// Begin a transaction
        /// The called method have to call ConmmitTransaction or Rollback by itself
        /// </summary>
        public void BeginTransaction()
        {
            if ( m_Logger.IsInfoEnabled )
            {
                m_Logger.Info(GetType().Name + " - BeginTransaction called.");
            }
            // A second call while a transaction is active does nothing, so nested callers share
            // the outer transaction. Opening a transaction needs the connection to be open
            // already, so Open must come first.
            if (!IsTransactionInProgress())
            {
                m_Transaction = Connection.BeginTransaction();
                if ( m_Logger.IsInfoEnabled )
                {
                    m_Logger.Info(GetType().Name + " - this.Connection.BeginTransaction().");
                }
            }
        }

        /// <summary>
        /// Commit a transaction
        /// </summary>
        public void CommitTransaction()
        {
            if ( m_Logger.IsInfoEnabled )
            {
                m_Logger.Info(GetType().Name + " - CommitTransaction called.");
            }
            if (IsTransactionInProgress())
            {
                try
                {
                    // The field is cleared only after Commit returns. A failed commit leaves the
                    // field set so that the rollback below can use it.
                    if (m_Transaction != null && (m_Transaction.Connection.State != ConnectionState.Closed))
                    {
                        m_Transaction.Commit();
                        m_Transaction = null;
                    }
                }
                catch (InvalidOperationException exception)
                {
                    // After a failed commit, the transaction is rolled back and cleared before the
                    // wrapped exception is thrown.
                    RollbackTransaction();
                    string msg = GetType().Name + " - Method CommitTransaction - An invalid operation exception occurs: " + exception.Message;

                    m_Logger.Error(msg);
                    throw new DatabaseContextException(msg,exception);
                }
            }
        }

        /// <summary>
        /// Rollback a transaction
        /// </summary>
        public void RollbackTransaction()
        {
            if ( m_Logger.IsInfoEnabled )
            {
                m_Logger.Info(GetType().Name + " - RollbackTransaction called.");
            }
            if (IsTransactionInProgress())
            {
                // Unlike commit, rollback errors are not wrapped and reach the caller as they are.
                m_Transaction.Rollback();
                m_Transaction = null;
            }
        }

        /// <summary>
        /// Flag if a transaction mechanismus is started
        /// </summary>
        public bool IsTransactionInProgress()
        {
            if ( m_Logger.IsInfoEnabled )
            {
                m_Logger.Info(GetType().Name + " - IsTransactionInprogress called.");
            }
            // Returns true only for a stored transaction whose connection is still open. For
            // example, after Close the connection is closed, so this returns false and both commit
            // and rollback do nothing, though the field keeps its value.
            bool retValue = ((m_Transaction != null) && (m_Transaction.Connection.State != ConnectionState.Closed));
            if ( m_Logger.IsInfoEnabled )
            {
                m_Logger.Info(GetType().Name + " - IsTransactionInprogress returns " + retValue);
            }
            return retValue;
        }

        /// <summary>
        /// Gets a <see cref="T:System.Data.Objects.ObjectSet`1"/> for the entity type that is the generic parameter.
        /// </summary>
        /// <returns><see cref="T:System.Data.Objects.ObjectSet`1"/> for a generic class.</returns>
        /// <typeparam name="TEntity">Entity type.</typeparam>
        public IObjectSet<TEntity> GetTable<TEntity>() where TEntity : class
        {
            // Calling CreateObjectSet without a set name needs TEntity to map to exactly one
            // entity set in the container.
            return CreateObjectSet<TEntity>();
        }

        /// <summary>
        /// This method creates the key of IDataObject for EntityObject
        /// </summary>
        private EntityKey CreateEntityKey<TEntity>(IDataObject dataObject) where TEntity : class
        {
            if (dataObject == null)
            {
                string msg = GetType().Name + " - Method Update" +
                             " - The parameter 'dataObject' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }


            // Every entity is assumed to have a single key property named Id.
            var keyValue = new KeyValuePair<string,object>("Id", dataObject.Id);
            var keyValues = new[] { keyValue };
            // The qualified name joins the container name and the entity type name. For example, a
            // data object with Id 7 and an entity type named Customer, in a container named Ctx,
            // gives the key "Ctx.Customer" with Id = 7.
            return new EntityKey(string.Format("{0}.{1}", DefaultContainerName, GetTable<TEntity>().ElementType.Name), keyValues);
        }

        /// <summary>
        /// This method extends ObjectContext.TryGetObjectByKey method for IDataObject
        /// </summary>
        public bool TryGetObject<TEntity>(IDataObject dataObject, out object entity) where TEntity : class
        {
            // A null dataObject throws ArgumentNullException here, before any lookup is made.
            var key = CreateEntityKey<TEntity>(dataObject);
            // Looks in the tracked objects first and then in the store. It returns false, with
            // entity null, when no object has that key.
            return TryGetObjectByKey(key, out entity);
        }

    }
}
