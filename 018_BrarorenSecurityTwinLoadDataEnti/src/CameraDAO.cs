/*
 * Stores and reads camera records through an Entity Framework object set, converting between the
 * CameraDO data objects used by callers and the CAMERA entities held by the database context. Each
 * public method logs its call when info logging is on, obtains the object set lazily through the
 * Table property, does its work and, for writes, calls Context.SaveChanges once. Update and Delete
 * first look up the stored object through Context.TryGetObject and fail with CameraDAOException
 * when none is found. Framework and context exceptions raised during the work are logged and
 * rethrown wrapped in CameraDAOException, while checks on the method's own parameters throw plain
 * argument exceptions. When Context is null, writes do nothing and finds return null.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Data.Objects;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using Braroren.Security.TwinLoad.Data.Entity;

#endregion

namespace Braroren.Security.TwinLoad.Data.EntityDAO
{
    /// <summary>
    /// Implements ICameraDAO on top of DAOBase; its only state of its own is the cached object set.
    /// </summary>
    public class CameraDAO : DAOBase, ICameraDAO
    {
        /// <summary>
        /// Returns the context's CAMERA object set, fetching it once and caching it in m_Table.
        /// While Context is null it returns null and the fetch is retried on the next access, which
        /// is why every method below tests Table for null and skips its work in that case.
        /// </summary>
        private IObjectSet<CAMERA> Table
        {
            get
            {
                if (Context != null && m_Table == null)
                {
                    m_Table = Context.GetTable<CAMERA>();
                }
                return m_Table;
            }
        }

        /// <summary>
        /// The context is handed to DAOBase, which supplies the Context and m_Logger members used
        /// throughout; nothing is fetched here, because the object set is obtained on first use.
        /// </summary>
        public CameraDAO(IDatabaseContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Adds a new camera row built from the data object and saves it at once; the Id is taken
        /// from the data object as it stands rather than generated here.
        /// </summary>
        public void Insert(CameraDO dataObject)
        {
            // The IsInfoEnabled guard keeps the message string from being built when info logging
            // is off; every method uses the same pattern.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Insert called.");
            }

            // This check sits outside the try block, so a null argument reaches the caller as a
            // plain ArgumentNullException rather than a CameraDAOException.
            if (dataObject == null)
            {
                String message = GetType().Name + " - Method Insert - The parameter 'dataObject' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            // A null Table skips the whole insert, so the call returns normally without storing
            // anything and without logging an error.
            if (Table != null)
            {
                CAMERA entity = null;
                try
                {
                    // The conversion copies every field, Id included, into a new CAMERA; AddObject
                    // adds it to the set and SaveChanges writes it, and a failure at either step
                    // surfaces through the catch blocks below.
                    entity = ConvertDOToEntity(dataObject);
                    Table.AddObject(entity);
                    Context.SaveChanges();
                }
                    // --- Exceptions from the ADO.NET Entity Framework -------------
                catch (ArgumentNullException exception)
                {
                    // ArgumentNullException is caught before ArgumentException because it derives
                    // from it; reversing the two blocks would make this one unreachable, which the
                    // compiler rejects.
                    String message = GetType().Name + " - Method Insert - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (ArgumentException exception)
                {
                    String message = GetType().Name + " - Method Insert - An argument exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (ConstraintException exception)
                {
                    String message = GetType().Name + " - Method Insert - A constraint exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (InvalidOperationException exception)
                {
                    String message = GetType().Name + " - Method Insert - An invalid operation exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                    // --- Exceptions from the data access layer ---------------
                catch (DatabaseContextException exception)
                {
                    // The context exception's message is not added to this text; its details
                    // travel only as the inner exception of the CameraDAOException.
                    String message = GetType().Name + " - Method Insert - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
            }
        }

        /// <summary>
        /// Overwrites every stored field except Id on the camera found for the data object, then
        /// saves; when no camera is found it throws CameraDAOException without an inner exception.
        /// </summary>
        public void Update(CameraDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Update called.");
            }

            if (dataObject == null)
            {
                String message = GetType().Name + " - Method Update - The parameter 'dataObject' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            if (Table != null)
            {
                object entity = null;
                try
                {
                    // entity is replaced by the out parameter of TryGetObject on the next line, so
                    // the object that reaches the field copy is the one returned by the context,
                    // not this converted one.
                    entity = ConvertDOToEntity(dataObject);

                    // TryGetObject is given the data object itself; when it returns false nothing
                    // is changed and the CameraDAOException below is thrown from inside the try
                    // block.
                    if (Context.TryGetObject<CAMERA>(dataObject, out entity))
                    {
                        // A second conversion gives a plain CAMERA to read the new values from. Id
                        // is left out of the copy, so the stored key stays as found; a field added
                        // to CAMERA must be added here as well as to both converters, or updates
                        // will drop it.
                        CAMERA updatedEntity = ConvertDOToEntity(dataObject);
                        CAMERA cameraEntity = entity as CAMERA;
                        // If the returned object is not a CAMERA the cast yields null, no field is
                        // copied, and SaveChanges below still runs.
                        if (cameraEntity != null)
                        {
                            cameraEntity.InstallationId = updatedEntity.InstallationId;
                            cameraEntity.Name = updatedEntity.Name;
                            cameraEntity.Login = updatedEntity.Login;
                            cameraEntity.Password = updatedEntity.Password;
                            cameraEntity.Manufacturer = updatedEntity.Manufacturer;
                            cameraEntity.Reference = updatedEntity.Reference;
                            cameraEntity.Uuid = updatedEntity.Uuid;
                            cameraEntity.IpAddress = updatedEntity.IpAddress;
                            cameraEntity.RemotePort = updatedEntity.RemotePort;
                            cameraEntity.StillImageUrl = updatedEntity.StillImageUrl;
                            cameraEntity.StillImageStreamingType = updatedEntity.StillImageStreamingType;
                            cameraEntity.HighDefinitionStreamingUrl = updatedEntity.HighDefinitionStreamingUrl;
                            cameraEntity.HighDefinitionStreamingType = updatedEntity.HighDefinitionStreamingType;
                            cameraEntity.LowDefinitionStreamingUrl = updatedEntity.LowDefinitionStreamingUrl;
                            cameraEntity.LowDefinitionStreamingType = updatedEntity.LowDefinitionStreamingType;
                            cameraEntity.Snapshot = updatedEntity.Snapshot;
                            cameraEntity.ImageSettings = updatedEntity.ImageSettings;
                        }
                        // Runs once after all assignments, so the new values are written together
                        // in a single save.
                        Context.SaveChanges();
                    }
                    else
                    {
                        String message = GetType().Name + " - Method Update - The data object does not exist.";
                        m_Logger.Error(message);
                        throw new CameraDAOException(message);
                    }
                }
                    // --- Exceptions from the ADO.NET Entity Framework -------------
                catch (ArgumentNullException exception)
                {
                    String message = GetType().Name + " - Method Update - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (ArgumentException exception)
                {
                    String message = GetType().Name + " - Method Update - An argument exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (ConstraintException exception)
                {
                    String message = GetType().Name + " - Method Update - A constraint exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (InvalidOperationException exception)
                {
                    String message = GetType().Name + " - Method Update - An invalid operation exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                    // --- Exceptions from the data access layer ---------------
                catch (DatabaseContextException exception)
                {
                    String message = GetType().Name + " - Method Update - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
            }
        }

        /// <summary>
        /// Removes the stored camera found through TryGetObject and saves at once; a missing camera
        /// raises CameraDAOException, and a null Context makes the call return without doing
        /// anything.
        /// </summary>
        public void Delete(CameraDO dataObject)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Delete called.");
            }

            if (dataObject == null)
            {
                String message = GetType().Name + " - Method Delete - The parameter 'dataObject' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dataObject", "The parameter 'dataObject' is null");
            }

            if (Table != null)
            {
                object entity = null;
                try
                {
                    entity = ConvertDOToEntity(dataObject);
                    
                    if (Context.TryGetObject<CAMERA>(dataObject, out entity))
                    {
                        // DeleteObject receives the object returned by the context, not the
                        // converted copy; the cast yields a CAMERA when the lookup returned one.
                        Table.DeleteObject(entity as CAMERA);
                        Context.SaveChanges();
                    }
                    else
                    {
                        String message = GetType().Name + " - Method Delete - The data object does not exist.";
                        m_Logger.Error(message);
                        throw new CameraDAOException(message);
                    }
                }
                    // --- Exceptions from the ADO.NET Entity Framework -------------
                catch (ArgumentNullException exception)
                {
                    // Unlike Insert and Update, this method has no ConstraintException handler, so
                    // one raised by SaveChanges here reaches the caller as it is.
                    String message = GetType().Name + " - Method Delete - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (ArgumentException exception)
                {
                    String message = GetType().Name + " - Method Delete - An argument exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                    // --- Exceptions from the data access layer ---------------
                catch (DatabaseContextException exception)
                {
                    String message = GetType().Name + " - Method Delete - A database context exception occurs.";
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (InvalidOperationException exception)
                {
                    String message = GetType().Name + " - Method Delete - An invalid operation exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when Table is null; with an empty table it returns an
        /// empty list.
        /// </summary>
        public IList<CameraDO> FindAll()
        {
            IList<CameraDO> entities = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindAll called.");
            }
            if (Table != null)
            {
                try
                {
                    // ToList reads every row into memory before conversion, so ConvertAll runs on
                    // the in-memory List and its lambda is never part of the database query.
                    entities = Table.ToList().ConvertAll(s => ConvertEntityToDO(s));
                }
                catch (ArgumentNullException exception)
                {
                    String message = GetType().Name + " - Method FindAll - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
            }
            if (m_Logger.IsInfoEnabled)
            {
                // When entities is null the count is logged as 0, so this line does not tell a
                // null result from an empty one.
                m_Logger.Info(GetType().Name + " - FindAll returns " + (entities != null ? entities.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CameraDO.");
            }
            return entities;
        }

        /// <summary>
        /// Returns the cameras whose Id appears in ids. Example: ids {A, B, A} where only A is
        /// stored gives one CameraDO for A; unmatched ids are ignored and repeated ids do not
        /// repeat rows, since the filter tests each stored row once.
        /// </summary>
        public IList<CameraDO> FindByIds(IList<Guid> ids)
        {
            IList<CameraDO> entities = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindBy called.");
            }

            // Both parameter checks run before the try block, so a null list gives
            // ArgumentNullException and an empty list gives ArgumentException directly to the
            // caller, unwrapped.
            if (ids == null)
            {
                String message = GetType().Name + " - Method FindBy - The parameter 'ids' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("ids", "The parameter 'ids' is null");
            }

            if (ids.Count <= 0)
            {
                String message = GetType().Name + " - Method FindBy - The parameter 'ids' is empty.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter 'ids' is empty", "ids");
            }

            if (Table != null)
            {
                List<CAMERA> tEntities = null;
                try
                {
                    // The predicate is handed to the object set's query provider; an exception
                    // raised while it translates or runs the query, such as NotSupportedException,
                    // is wrapped below.
                    tEntities = Table.Where(entity => ids.Contains(entity.Id)).ToList();
                    if (tEntities != null)
                    {
                        entities = tEntities.ConvertAll(s => ConvertEntityToDO(s));
                    }
                }
                catch (NotSupportedException exception)
                {
                    String message = GetType().Name + " - Method FindBy - A not supported exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (System.Reflection.AmbiguousMatchException exception)
                {
                    String message = GetType().Name + " - Method FindBy - An ambiguous match exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (ArgumentNullException exception)
                {
                    String message = GetType().Name + " - Method FindBy - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindBy returns " + (entities != null ? entities.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CameraDO.");
            }
            return entities;
        }
        /// <summary>
        /// Returns every camera with the given installation id as CameraDOs; no match gives an
        /// empty list and a null Context gives null.
        /// </summary>
        public IList<CameraDO> FindByInstallationId(Guid installationId)
        {
            IList<CameraDO> entities = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationId called.");
            }

            if (Table != null)
            {
                List<CAMERA> tEntities = null;
                try
                {
                    // The equality filter is part of the database query, so only matching rows are
                    // loaded.
                    tEntities = Table.Where(entity => entity.InstallationId == installationId).ToList();
                    if (tEntities != null)
                    {
                        entities = tEntities.ConvertAll(s => ConvertEntityToDO(s));
                    }
                }
                catch (NotSupportedException exception)
                {
                    String message = GetType().Name + " - Method FindByInstallationId - A not supported exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (System.Reflection.AmbiguousMatchException exception)
                {
                    String message = GetType().Name + " - Method FindByInstallationId - An ambiguous match exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (ArgumentNullException exception)
                {
                    String message = GetType().Name + " - Method FindByInstallationId - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationId returns " + (entities != null ? entities.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CameraDO.");
            }
            return entities;
        }
        /// <summary>
        /// Narrows in two stages: the installation filter inside the query, then an optional uuid
        /// match in memory. Example: an installation with cameras whose Uuid values are "a", "b"
        /// and null; uuid "a" returns one CameraDO, while uuid "A" returns none, because string
        /// Equals compares ordinally and is case-sensitive.
        /// </summary>
        public IList<CameraDO> FindByInstallationIdAndUuid(Guid installationId, String uuid)
        {
            IList<CameraDO> entities = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndUuid called.");
            }

            if (Table != null)
            {
                List<CAMERA> tEntities = null;
                try
                {
                    tEntities = Table.Where(entity => entity.InstallationId == installationId).ToList();
                    if (!String.IsNullOrEmpty(uuid))
                    {
                        // Only applied when uuid is non-empty; a null or empty uuid returns every
                        // camera of the installation. The narrowing runs in memory after the
                        // database query, so the whole installation's cameras are loaded first. A
                        // stored camera whose Uuid is null does not match and is skipped.
                        tEntities = tEntities.Where(d => d != null && uuid.Equals(d.Uuid)).ToList();
                    }
                    if (tEntities != null)
                    {
                        entities = tEntities.ConvertAll(s => ConvertEntityToDO(s));
                    }
                }
                catch (NotSupportedException exception)
                {
                    String message = GetType().Name + " - Method FindByInstallationIdAndUuid - A not supported exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (System.Reflection.AmbiguousMatchException exception)
                {
                    String message = GetType().Name + " - Method FindByInstallationIdAndUuid - An ambiguous match exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
                catch (ArgumentNullException exception)
                {
                    String message = GetType().Name + " - Method FindByInstallationIdAndUuid - An argument null exception occurs: " + exception.Message;
                    m_Logger.Error(message);
                    throw new CameraDAOException(message, exception);
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - FindByInstallationIdAndUuid returns " + (entities != null ? entities.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CameraDO.");
            }
            return entities;
        }

        /// <summary>
        /// Builds a CameraDO from the entity's 18 properties passed by position, so the argument
        /// order must follow the CameraDO constructor's parameter order; values of the same type
        /// placed out of order would land in the wrong fields without a compile error. A null
        /// entity gives null.
        /// </summary>
        private static CameraDO ConvertEntityToDO(CAMERA entity)
        {
            return entity != null ? new CameraDO(
                entity.Id, 
                entity.InstallationId,
                entity.Name, 
                entity.Login, 
                entity.Password, 
                entity.Manufacturer, 
                entity.Reference, 
                entity.Uuid, 
                entity.IpAddress, 
                entity.RemotePort, 
                entity.StillImageUrl, 
                entity.StillImageStreamingType, 
                entity.HighDefinitionStreamingUrl, 
                entity.HighDefinitionStreamingType, 
                entity.LowDefinitionStreamingUrl,
                entity.LowDefinitionStreamingType,
                entity.Snapshot,
                entity.ImageSettings) : null;
        }
        
        /// <summary>
        /// Creates a new CAMERA, not yet added to any context, through property initializers that
        /// copy Id as well; Insert adds it as the new row and Update reads it as the source of new
        /// values. A null data object gives null.
        /// </summary>
        private static CAMERA ConvertDOToEntity(CameraDO dataObject)
        {
            return dataObject != null ? new CAMERA(){ 
                Id = dataObject.Id, 
                InstallationId = dataObject.InstallationId,
                Name = dataObject.Name, 
                Login = dataObject.Login, 
                Password = dataObject.Password, 
                Manufacturer = dataObject.Manufacturer, 
                Reference = dataObject.Reference, 
                Uuid = dataObject.Uuid, 
                IpAddress = dataObject.IpAddress, 
                RemotePort = dataObject.RemotePort, 
                StillImageUrl = dataObject.StillImageUrl, 
                StillImageStreamingType = dataObject.StillImageStreamingType, 
                HighDefinitionStreamingUrl = dataObject.HighDefinitionStreamingUrl, 
                HighDefinitionStreamingType = dataObject.HighDefinitionStreamingType, 
                LowDefinitionStreamingUrl = dataObject.LowDefinitionStreamingUrl, 
                LowDefinitionStreamingType = dataObject.LowDefinitionStreamingType,
                Snapshot = dataObject.Snapshot,
                ImageSettings = dataObject.ImageSettings
            } : null;
        }

        /// <summary>
        /// Cache behind Table; set on the first access with a non-null Context and never cleared
        /// afterwards.
        /// </summary>
        private IObjectSet<CAMERA> m_Table;
    }
}
