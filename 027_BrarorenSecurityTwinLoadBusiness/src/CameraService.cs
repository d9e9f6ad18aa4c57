using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using Braroren.Security.TwinLoad.Data.DAO.Exception;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{

    /// <summary>
    /// Manage camera service.
    /// </summary>
    public class CameraService : DataServiceBase, ICameraService
    {
             
        #region Constants.
            
        // The constants
        private const int NAME_MAX_LENGTH = 64;
        /// <summary>
        /// Each limit is compared with a strict greater-than in IsCorrectlyFormatted, so a value
        /// exactly at the limit is accepted.
        /// </summary>
        private const int LOGIN_MAX_LENGTH = 64;
        private const int PASSWORD_MAX_LENGTH = 64;
        private const int MANUFACTURER_MAX_LENGTH = 64;
        private const int REFERENCE_MAX_LENGTH = 64;
        private const int UUID_MAX_LENGTH = 64;
        private const int IPADDRESS_MAX_LENGTH = 39;
        private const int STILLIMAGEURL_MAX_LENGTH = 128;
        private const int HIGHDEFINITIONSTREAMINGURL_MAX_LENGTH = 128;
        private const int LOWDEFINITIONSTREAMINGURL_MAX_LENGTH = 128;

        #endregion

        #region Attributes.

        /// Attributes related to the DAO access.
        private ICameraDAO m_CameraDAO;

        // Boolean if the object has been already disposed       
        private bool m_Disposed = false;

        #endregion

        #region Constructors / Destructor.

        /// <summary>
        /// Constructor. Create an instance of service with DAO injection.
        /// </summary>
        /// <param name="cameraDAO">The DAO instance. This parameter shouldn't be null.</param>
        /// <exception cref="ArgumentNullException">The parameter 'cameraDAO' is null</exception>
        public CameraService(ICameraDAO cameraDAO)
        : base()
        {
            // Check the DAO
            if (cameraDAO == null)
            {
                string errorMessage = this.GetType().Name + " - Method CameraService - The parameter 'cameraDAO' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("cameraDAO", "The parameter 'dataAccessObject' is null");
            }
            else
            {
                // Save the data access object
                this.m_CameraDAO = cameraDAO;
            }
        }

        #endregion

        #region ICameraService Members

        /// <summary>
        /// Add the camera in the persistence memory.
        /// </summary>
        /// <param name="camera">The camera. This parameter shouldn't be null.</param>
        /// <param name="commitTransaction">The commit flag of the transaction.</param>
        /// <exception cref="ArgumentNullException">The parameter 'camera' is null</exception>
        /// <exception cref="CameraServiceException">The camera is already existing / A database context exception occurs / A camera DAO exception occurs / A camera service exception occurs</exception>
        public void Add(CameraBo camera, bool commitTransaction)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Add called."); }

            // Check the parameter
            if (camera == null)
            {
                string errorMessage = this.GetType().Name + " - Method Add - The parameter 'camera' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("camera", "The parameter 'camera' is null");
            }

            // Check the DAO instanciation
            if (this.IsDataAccessObjectInstanciated())
            {
                // Check if the camera is already existing
                if (this.IsAlreadyExisting(camera))
                {
                    string errorMessage = this.GetType().Name + " - Method Add - The camera is already existing.";
                    m_Logger.Error(errorMessage);
                    // This is thrown before the try block, so it reaches the caller as it is and
                    // is not wrapped like the exceptions caught below.
                    throw new CameraServiceException("The camera is already existing");
                }

                // Insert the camera, if it doesn't already exist
                try
                {
                    // Check null identifier
                    if (camera.Id == Guid.Empty)
                    {
                        // Only an empty identifier is replaced. The new value is written into the
                        // caller's own object, so the caller can read the generated Id after the
                        // call. The assignment stays even if validation below throws and nothing
                        // is inserted.
                        camera.Id = Guid.NewGuid();
                    }

                    // Check the properties
                    if (this.IsCorrectlyFormatted(camera))
                    {
                        // Lock the database access
                        lock (DataServiceBase.m_AccessLockDAO)
                        {


                            // Open database and begin transaction
                            m_CameraDAO.Context.Open();

                            // The open, begin, write and commit steps all run inside a lock on a
                            // static object reached through DataServiceBase. They are therefore
                            // serialized against every other instance that locks the same object,
                            // not only against this service.
                            m_CameraDAO.Context.BeginTransaction();

                            // Insert the camera
                            m_CameraDAO.Insert(this.ConvertCameraBoToCameraDO(camera));



                            // Commit transaction and close connection to database
                            if (commitTransaction)
                            {
                                // Commit and Close run only when commitTransaction is true. With
                                // false, the transaction and the connection stay open after this
                                // call returns, while the lock has already been released. The
                                // caller must then commit and close them through the same DAO
                                // context.
                                m_CameraDAO.Context.CommitTransaction();

                                m_CameraDAO.Context.Close();
                            }
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method Add - A database context exception occurs.";
                    this.CloseContextAfterFailure(m_CameraDAO.Context);
                    m_Logger.Error(errorMessage);
                    // The DAO or context exception is kept as InnerException. Only the generic
                    // message is logged, not the details of the inner exception.
                    throw new CameraServiceException(errorMessage, exception);
                }
                catch (CameraDAOException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method Add - A camera DAO exception occurs.";
                    this.CloseContextAfterFailure(m_CameraDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
                catch (CameraServiceException exception)
                {
                    // Field errors thrown by IsCorrectlyFormatted land here and are wrapped once
                    // more. The caller sees this generic message and finds the field-specific one
                    // in InnerException.
                    string errorMessage = this.GetType().Name + " - Method Add - A camera service exception occurs.";
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
            }
        }

        /// <summary>
        /// Add the camera in the persistence memory.
        /// </summary>
        /// <param name="camera">The camera. This parameter shouldn't be null.</param>
        /// <exception cref="ArgumentNullException">The parameter 'camera' is null</exception>
        /// <exception cref="CameraServiceException">The camera is already existing / A database context exception occurs / A camera DAO exception occurs / A camera service exception occurs</exception>
        public void Add(CameraBo camera)
        {
            // With Info logging on, "Add called" is logged twice for this overload: once here and
            // once in the two-argument method it calls.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Add called."); }

            // Call the method with the committing transaction flag to true
            this.Add(camera, true);
        }

        /// <summary>
        /// Remove the camera in the persistence memory.
        /// </summary>
        /// <param name="camera">The camera. This parameter shouldn't be null.</param>
        /// <param name="commitTransaction">The commit flag of the transaction.</param>
        /// <exception cref="ArgumentNullException">The parameter 'camera' is null</exception>
        /// <exception cref="CameraServiceException">A database context exception occurs / A camera DAO exception occurs / A camera service exception occurs</exception>
        public void Remove(CameraBo camera, bool commitTransaction)
        {
            // A camera that is not found in storage is skipped without any error, unlike Set,
            // which throws in that case. No field validation runs before the delete.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Remove called."); }

            // Check the parameter
            if (camera == null)
            {
                string errorMessage = this.GetType().Name + " - Method Remove- The parameter 'camera' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("camera", "The parameter 'camera' is null");
            }

            // Check the DAO instanciation and the existence of the camera
            if (this.IsDataAccessObjectInstanciated() && this.IsAlreadyExisting(camera))
            {
                // Remove the camera, if it exists
                try
                {
                    // Lock the database access
                    lock (DataServiceBase.m_AccessLockDAO)
                    {


                        // Open database and begin transaction
                        m_CameraDAO.Context.Open();

                        // The whole business object is converted for the delete, even though
                        // existence was decided by the Id alone.
                        m_CameraDAO.Context.BeginTransaction();

                        // Delete the camera
                        m_CameraDAO.Delete(this.ConvertCameraBoToCameraDO(camera));



                        // Commit transaction and close connection to database
                        if (commitTransaction)
                        {
                            m_CameraDAO.Context.CommitTransaction();

                            m_CameraDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method Remove - A database context exception occurs.";
                    this.CloseContextAfterFailure(m_CameraDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
                catch (CameraDAOException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method Remove - A camera DAO exception occurs.";
                    this.CloseContextAfterFailure(m_CameraDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
                catch (CameraServiceException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method Remove - A camera service exception occurs.";
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
            }
        }

        /// <summary>
        /// Remove the camera in the persistence memory.
        /// </summary>
        /// <param name="camera">The camera. This parameter shouldn't be null.</param>
        /// <exception cref="ArgumentNullException">The parameter 'camera' is null</exception>
        /// <exception cref="CameraServiceException">A database context exception occurs / A camera DAO exception occurs / A camera service exception occurs</exception>
        public void Remove(CameraBo camera)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Remove called."); }

            // Call the method with the committing transaction flag to true
            this.Remove(camera, true);
        }

        /// <summary>
        /// Find the cameras by the installation identifier.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <param name="commitTransaction">The commit flag of the transaction.</param>
        /// <returns>The cameras or null if nothing found.</returns>
        /// <exception cref="CameraServiceException">A database context exception occurs / A camera DAO exception occurs</exception>
        public IList<CameraBo> FindByInstallationId(Guid installationId, bool commitTransaction)
        {
            // The installation identifier is not checked; Guid.Empty is passed to the DAO like any
            // other value.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - FindByIds called."); }

            // Initialize the returned value with null
            IList<CameraBo> retValue = null;

            // Check the DAO instanciation
            if (this.IsDataAccessObjectInstanciated())
            {
                // Find the cameras by installation identifier
                try
                {
                    // Lock the database access
                    lock (DataServiceBase.m_AccessLockDAO)
                    {


                        // Open database and begin transaction
                        m_CameraDAO.Context.Open();

                        m_CameraDAO.Context.BeginTransaction();

                        // Find the cameras
                        IList<CameraDO> cameras = m_CameraDAO.FindByInstallationId(installationId);



                        // Convert CameraDO to CameraBo if it exists
                        if (cameras != null)
                        {
                            // Instanciate the returned value
                            retValue = new List<CameraBo>();

                            // Convert camera data objects to camera business objects
                            cameras.ToList().ForEach((d) =>
                            {
                                // The DAO list is copied with ToList before iterating, and the
                                // business objects keep the order in which the DAO returned them.
                                retValue.Add(this.ConvertCameraDOToCameraBo(d));
                            });
                        }



                        // Commit transaction and close connection to database
                        if (commitTransaction)
                        {
                            // With false, the read transaction and the connection stay open after
                            // return, and the caller must commit and close them.
                            m_CameraDAO.Context.CommitTransaction();

                            m_CameraDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method FindByInstallationId - A database context exception occurs.";
                    this.CloseContextAfterFailure(m_CameraDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
                catch (CameraDAOException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method FindByInstallationId - A camera DAO exception occurs.";
                    this.CloseContextAfterFailure(m_CameraDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
            }

            // A null result and an empty list are both logged as 0, so the log does not tell them
            // apart. The caller still gets null in the first case and an empty list in the second.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - FindByInstallationId returns " + ((retValue != null) ? retValue.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CameraBo."); }
            return retValue;
        }

        /// <summary>
        /// Find the cameras by the installation identifier.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <returns>The cameras or null if nothing found.</returns>
        /// <exception cref="CameraServiceException">A database context exception occurs / A camera DAO exception occurs</exception>
        public IList<CameraBo> FindByInstallationId(Guid installationId)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - FindByInstallationId called."); }

            // Call the method with the committing transaction flag to true
            return this.FindByInstallationId(installationId, true);
        }

        /// <summary>
        /// Find the cameras by the installation identifier and the uuid.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <param name="uuid">The uuid.</param>
        /// <param name="commitTransaction">The commit flag of the transaction.</param>
        /// <returns>The cameras or null if nothing found.</returns>
        /// <exception cref="CameraServiceException">A database context exception occurs / An camera DAO exception occurs</exception>
        private IList<CameraBo> FindByInstallationIdAndUuid(Guid installationId, string uuid, bool commitTransaction)
        {
            // Initialize the returned value with null
            IList<CameraBo> retValue = null;

            // Only this overload lets the caller keep the transaction open, and it is private, so
            // the public overload always commits and closes.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - FindByInstallationIdAndUuid called."); }

            // Check the DAO instanciation
            if (this.IsDataAccessObjectInstanciated())
            {
                try
                {
                    // Lock the database access
                    lock (DataServiceBase.m_AccessLockDAO)
                    {


                        // Open database and begin transaction
                        m_CameraDAO.Context.Open();

                        m_CameraDAO.Context.BeginTransaction();


                        // Find the cameras by installation identifier and uuid
                        IList<CameraDO> cameras = m_CameraDAO.FindByInstallationIdAndUuid(installationId, uuid);

                        // Convert CameraDO to CameraBo if it exists
                        if (cameras != null)
                        {
                            // A list is created only when the DAO returns one. The result is null
                            // when the DAO returns null and an empty list when it returns an empty
                            // one.
                            retValue = new List<CameraBo>();

                            foreach (CameraDO camera in cameras)
                            {
                                retValue.Add(this.ConvertCameraDOToCameraBo(camera));
                            }
                        }



                        // Commit transaction and close connection to database
                        if (commitTransaction)
                        {
                            m_CameraDAO.Context.CommitTransaction();

                            m_CameraDAO.Context.Close();
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method FindByInstallationIdAndUuid - A database context exception occurs.";
                    this.CloseContextAfterFailure(m_CameraDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
                catch (CameraDAOException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method FindByInstallationIdAndUuid - An camera DAO exception occurs.";
                    this.CloseContextAfterFailure(m_CameraDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
            }

            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - FindByInstallationIdAndUuid returns " + ((retValue != null) ? retValue.Count.ToString(CultureInfo.InvariantCulture) : "0") + " CameraBo."); }
            return retValue;
        }

        /// <summary>
        /// Find the cameras by the installation identifier and the uuid.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <param name="uuid">The uuid.</param>
        /// <returns>The cameras or null if nothing found.</returns>
        /// <exception cref="CameraServiceException">A database context exception occurs / An camera DAO exception occurs</exception>
        public IList<CameraBo> FindByInstallationIdAndUuid(Guid installationId, string uuid)
        {
            // The uuid is not checked here: a null or empty value is passed to the DAO unchanged.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - FindByInstallationIdAndUuid called."); }

            // Call the method with the committing transaction flag to true
            return this.FindByInstallationIdAndUuid(installationId, uuid, true);
        }

        /// <summary>
        /// Modify the camera in the persistence memory.
        /// </summary>
        /// <param name="camera">The camera. This parameter shouldn't be null.</param>
        /// <param name="commitTransaction">The commit flag of the transaction.</param>
        /// <exception cref="ArgumentNullException">The parameter 'camera' is null</exception>
        /// <exception cref="CameraServiceException">The camera is not existing / A database context exception occurs / A camera DAO exception occurs / A camera service exception occurs</exception>
        public void Set(CameraBo camera, bool commitTransaction)
        {
            // Unlike Add, no identifier is generated here. An empty Id is looked up as it is, and
            // an Id that is not in storage ends in the "not existing" exception before any field
            // is validated.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Set called."); }

            // Check the parameter
            if (camera == null)
            {
                string errorMessage = this.GetType().Name + " - Method Set - The parameter 'camera' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("camera", "The parameter 'camera' is null");
            }

            // Check the DAO instanciation
            if (this.IsDataAccessObjectInstanciated())
            {
                // Check if the camera is already existing
                if (!this.IsAlreadyExisting(camera))
                {
                    string errorMessage = this.GetType().Name + " - Method Set - The camera is not existing.";
                    m_Logger.Error(errorMessage);
                    // Thrown before the try block, so the caller receives this exception directly,
                    // not nested inside another CameraServiceException.
                    throw new CameraServiceException(errorMessage);
                }

                // Modify the camera, if it already exist
                try
                {
                    // Check the properties
                    if (this.IsCorrectlyFormatted(camera))
                    {
                        // Lock the database access
                        lock (DataServiceBase.m_AccessLockDAO)
                        {


                            // Open database and begin transaction
                            m_CameraDAO.Context.Open();

                            m_CameraDAO.Context.BeginTransaction();

                            // Update the camera
                            m_CameraDAO.Update(this.ConvertCameraBoToCameraDO(camera));



                            // Commit transaction and close connection to database
                            if (commitTransaction)
                            {
                                m_CameraDAO.Context.CommitTransaction();

                                m_CameraDAO.Context.Close();
                            }
                        }
                    }
                }
                catch (DatabaseContextException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method Set - A database context exception occurs.";
                    this.CloseContextAfterFailure(m_CameraDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
                catch (CameraDAOException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method Set - An camera DAO exception occurs.";
                    this.CloseContextAfterFailure(m_CameraDAO.Context);
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
                catch (CameraServiceException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method Set - An camera service exception occurs.";
                    m_Logger.Error(errorMessage);
                    throw new CameraServiceException(errorMessage, exception);
                }
            }
        }

        /// <summary>
        /// Modify the camera in the persistence memory.
        /// </summary>
        /// <param name="camera">The camera. This parameter shouldn't be null.</param>
        /// <exception cref="ArgumentNullException">The parameter 'camera' is null</exception>
        /// <exception cref="CameraServiceException">The camera is not existing / A database context exception occurs / A camera DAO exception occurs / A camera service exception occurs</exception>
        public void Set(CameraBo camera)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Set called."); }

            // Call the method with the committing transaction flag to true
            this.Set(camera, true);
        }

        #endregion

        #region Private methods.

        /// <summary>
        /// Check if the DAO is instanciated.
        /// </summary>
        /// <returns>True if the DAO is instanciated, false otherwise.</returns>
        /// <exception cref="CameraServiceException">The data access object isn't correctly instanciated</exception>
        private bool IsDataAccessObjectInstanciated()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - IsDataAccessObjectInstanciated called."); }

            // Check the DAO
            if (m_CameraDAO == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsDataAccessObjectInstanciated - The data access object isn't correctly instanciated.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException("The data access object isn't correctly instanciated.");
            }

            // If no exception has been thrown, data access object is instanciated
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted returns true."); }
            // The method either returns true or throws, so the if statements that call it never
            // skip their body and return quietly.
            return true;
        }


        /// <summary>
        /// Check if the camera exists in the data storage.
        /// </summary>
        /// <param name="camera">The camera. This parameter shouldn't be null.</param>
        /// <returns>True if it exists, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">The parameter 'camera' is null</exception>
        private bool IsAlreadyExisting(CameraBo camera)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - IsAlreadyExisting called."); }

            // Check the parameter
            if (camera == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsAlreadyExisting - The parameter 'camera' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("camera", "The parameter 'camera' is null");
            }

            // Get the camera by identifier
            IList<CameraDO> cameras = m_CameraDAO.FindByIds(new List<Guid>() { camera.Id });

            // Check if the camera exists
            bool retValue = (cameras != null && cameras.Count > 0);
            // A null result and an empty list both mean the camera is absent. Only the Id is used
            // for the lookup; the other fields play no part in it.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted returns " + retValue.ToString()); }
            return retValue;
        }

        /// <summary>
        /// Check if the camera properties are correctly formatted.
        /// </summary>
        /// <param name="camera">The camera. This parameter shouldn't be null.</param>
        /// <returns>True if the camera is correctly formatted, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">The parameter 'camera' is null</exception>
        /// <exception cref="CameraServiceException">The parameter 'Id' is empty / The parameter 'InstallationId' is empty / The parameter 'Name' is null / The parameter 'Name' is too long / The parameter 'Login' is null / The parameter 'Login' is too long / The parameter 'Password' is null / The parameter 'Password' is too long / The parameter 'Manufacturer' is null / The parameter 'Manufacturer' is too long / The parameter 'Reference' is null / The parameter 'Reference' is too long / The parameter 'Uuid' is null / The parameter 'Uuid' is too long / The parameter 'IpAddress' is null / The parameter 'IpAddress' is too long / The parameter 'StillImageUrl' is null  / The parameter 'StillImageUrl' is too long / The parameter 'HighDefinitionStreamingUrl' is null  / The parameter 'HighDefinitionStreamingUrl' is too long / The parameter 'LowDefinitionStreamingUrl' is null  / The parameter 'LowDefinitionStreamingUrl' is too long</exception>
        private bool IsCorrectlyFormatted(CameraBo camera)
        {
            // Every field is checked in a fixed order and the first failure throws, so a caller
            // learns about only one bad field per attempt. The method never returns false: it
            // either returns true or throws a CameraServiceException. Empty strings pass, because
            // only null and length are tested.
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - IsCorrectlyFormatted called."); }

            // Check the parameter
            if (camera == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'camera' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("camera", "The parameter 'camera' is null");
            }

            // Check the identifier
            if (camera.Id == Guid.Empty)
            {
                // Add fills an empty Id before validating, so for Add this check does not fire; it
                // matters for Set.
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Id' is empty.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Check the installation identifier
            if (camera.InstallationId == Guid.Empty)
            {
                // The installation identifier is never generated, so every caller of Add and Set
                // must supply it.
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'InstallationId' is empty.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Check the name
            if (camera.Name == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Name' is null.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }
            // The limit is inclusive: a 64-character name passes and a 65-character one throws.
            // Length counts UTF-16 code units, not bytes.
            if (camera.Name.Length > CameraService.NAME_MAX_LENGTH)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Name' is too long.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Check the login
            if (camera.Login == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Login' is null.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }
            if (camera.Login.Length > CameraService.LOGIN_MAX_LENGTH)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Login' is too long.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Check the password
            if (camera.Password == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Password' is null.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }
            if (camera.Password.Length > CameraService.PASSWORD_MAX_LENGTH)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Password' is too long.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Check the manufacturer
            if (camera.Manufacturer == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Manufacturer' is null.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }
            if (camera.Manufacturer.Length > CameraService.MANUFACTURER_MAX_LENGTH)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Manufacturer' is too long.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Check the reference
            if (camera.Reference == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Reference' is null.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }
            if (camera.Reference.Length > CameraService.REFERENCE_MAX_LENGTH)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Reference' is too long.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Check the uuid
            if (camera.Uuid == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Uuid' is null.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }
            if (camera.Uuid.Length > CameraService.UUID_MAX_LENGTH)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'Uuid' is too long.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Check the IP Address
            if (camera.IpAddress == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'IpAddress' is null.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }
            // Inclusive limit of 39 characters: a 39-character value passes and a 40-character one
            // throws. Only the length is tested, not the address format.
            if (camera.IpAddress.Length > CameraService.IPADDRESS_MAX_LENGTH)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'IpAddress' is too long.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Check the Still Image Url
            if (camera.StillImageUrl == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'StillImageUrl' is null.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }
            // Inclusive limit of 128 characters, as for both streaming URLs below. The text is not
            // checked to be a well-formed URL.
            if (camera.StillImageUrl.Length > CameraService.STILLIMAGEURL_MAX_LENGTH)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'StillImageUrl' is too long.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Check the High Definition Streaming Url
            if (camera.HighDefinitionStreamingUrl == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'HighDefinitionStreamingUrl' is null.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }
            if (camera.HighDefinitionStreamingUrl.Length > CameraService.HIGHDEFINITIONSTREAMINGURL_MAX_LENGTH)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'HighDefinitionStreamingUrl' is too long.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Check the Low Definition Streaming Url
            if (camera.LowDefinitionStreamingUrl == null)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'LowDefinitionStreamingUrl' is null.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }
            if (camera.LowDefinitionStreamingUrl.Length > CameraService.LOWDEFINITIONSTREAMINGURL_MAX_LENGTH)
            {
                string errorMessage = this.GetType().Name + " - Method IsCorrectlyFormatted - The parameter 'LowDefinitionStreamingUrl' is too long.";
                m_Logger.Error(errorMessage);
                throw new CameraServiceException(errorMessage);
            }

            // Else, data object is correctly formatted
            return true;
        }

        /// <summary>
        /// Convert camera business object to camera data object.
        /// </summary>
        /// <param name="camera">The camera business object. This parameter shouldn't be null.</param>
        /// <returns>The camera data object.</returns>
        /// <exception cref="ArgumentNullException">The parameter 'camera' is null</exception>
        private CameraDO ConvertCameraBoToCameraDO(CameraBo camera)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - ConvertCameraBoToCameraDO called."); }
            
            // Check the parameter
            if (camera == null)
            {
                string errorMessage = this.GetType().Name + " - Method ConvertCameraBoToCameraDO - The parameter 'camera' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("camera", "The parameter 'camera' is null");
            }

            // Data convertion
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Convert CameraBo to CameraDO.");
                // The password is always written as a fixed **** placeholder. Every other field,
                // the login included, is written as it is. This string is built only when Info
                // logging is enabled.
                m_Logger.Info("CameraBo [ {Id : " + camera.Id + "} , {InstallationId : " + camera.InstallationId + "} , {Name : " + camera.Name + "} , {Login : " + camera.Login + "} , {Password : ****} , {Manufacturer : " + camera.Manufacturer + "} , {Reference : " + camera.Reference + "} , {Uuid : " + camera.Uuid + "} , {IpAddress : " + camera.IpAddress + "} , {RemotePort : " + camera.RemotePort + "} , {StillImageUrl : " + camera.StillImageUrl + "} , {StillImageStreamingType : " + camera.StillImageStreamingType + "} , {HighDefinitionStreamingUrl : " + camera.HighDefinitionStreamingUrl + "} , {HighDefinitionStreamingType : " + camera.HighDefinitionStreamingType + "} , {LowDefinitionStreamingUrl : " + camera.LowDefinitionStreamingUrl + "} , {LowDefinitionStreamingType : " + camera.LowDefinitionStreamingType + "} , {Snapshot : " + camera.Snapshot + "} , {ImageSettings : " + camera.ImageSettings + "}  ].");
            }

            // The eighteen values are passed by position. Several neighbours share the string
            // type, so if the CameraDO constructor's parameter order changes, a swap such as Login
            // with Password would still compile. Keep this list in the same order as that
            // constructor.
            CameraDO retValue = new CameraDO(camera.Id, camera.InstallationId, camera.Name, camera.Login, camera.Password, camera.Manufacturer, camera.Reference, camera.Uuid, camera.IpAddress, camera.RemotePort, camera.StillImageUrl, camera.StillImageStreamingType, camera.HighDefinitionStreamingUrl, camera.HighDefinitionStreamingType, camera.LowDefinitionStreamingUrl, camera.LowDefinitionStreamingType, camera.Snapshot, camera.ImageSettings);
            return retValue;
        }

        /// <summary>
        /// Convert camera data object to camera business object.
        /// </summary>
        /// <param name="camera">The camera data object. This parameter shouldn't be null.</param>
        /// <returns>The camera business object.</returns>
        /// <exception cref="ArgumentNullException">The parameter 'camera' is null</exception>
        private CameraBo ConvertCameraDOToCameraBo(CameraDO camera)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Method ConvertCameraDOToCameraBo called."); }

            // Check the parameter
            if (camera == null)
            {
                string errorMessage = this.GetType().Name + " - Method ConvertCameraDOToCameraBo - The parameter 'camera' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("camera", "The parameter 'camera' is null");
            }

            // Data convertion
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Convert CameraDO to CameraBo.");
                m_Logger.Info("CameraDO [ {Id : " + camera.Id + "} , {InstallationId : " + camera.InstallationId + "} , {Name : " + camera.Name + "} , {Login : " + camera.Login + "} , {Password : ****} , {Manufacturer : " + camera.Manufacturer + "} , {Reference : " + camera.Reference + "} , {Uuid : " + camera.Uuid + "} , {IpAddress : " + camera.IpAddress + "} , {RemotePort : " + camera.RemotePort + "} , {StillImageUrl : " + camera.StillImageUrl + "} , {StillImageStreamingType : " + camera.StillImageStreamingType + "} , {HighDefinitionStreamingUrl : " + camera.HighDefinitionStreamingUrl + "} , {HighDefinitionStreamingType : " + camera.HighDefinitionStreamingType + "} , {LowDefinitionStreamingUrl : " + camera.LowDefinitionStreamingUrl + "} , {LowDefinitionStreamingType : " + camera.LowDefinitionStreamingType + "} , {Snapshot : " + camera.Snapshot + "} , {ImageSettings : " + camera.ImageSettings + "}  ].");
            }

            // Same positional order as the conversion in the other direction. Both lists must
            // change together so that a round trip puts every field back in the same place.
            CameraBo retValue = new CameraBo(camera.Id, camera.InstallationId, camera.Name, camera.Login, camera.Password, camera.Manufacturer, camera.Reference, camera.Uuid, camera.IpAddress, camera.RemotePort, camera.StillImageUrl, camera.StillImageStreamingType, camera.HighDefinitionStreamingUrl, camera.HighDefinitionStreamingType, camera.LowDefinitionStreamingUrl, camera.LowDefinitionStreamingType, camera.Snapshot, camera.ImageSettings);
            return retValue;
        }

        #endregion

        #region Disposal.
        
        /// <summary>
        /// Dispose the service.
        /// </summary>
        public void Dispose()
        {
            // Dispose the service
            this.Dispose(true);

            // Remove from GC thread
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the service.
        /// </summary>
        /// <param name="disposing">The boolean to indicate a call from Dispose() method.</param>
        private void Dispose(bool disposing)
        {
            // No resources are released here, and the DAO handed to the constructor is not
            // disposed by this service. The flag is set on every call, so calling Dispose more
            // than once has no further effect.
            if (!this.m_Disposed)
            {
                // NOTHING : else, instance must be disposed by the GC
            }

            // Change boolean in order to indicate that the instance has been disposed
            this.m_Disposed = true;
        }

        #endregion
    }
}
