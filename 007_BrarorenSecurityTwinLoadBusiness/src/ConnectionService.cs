using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Communication.Generic.Communicator;
using log4net;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    /// <summary>
    /// Connects the program to an installation through the communication service: by the dongle
    /// with the local serial number, or by the web service with the remote one. The installation
    /// connected becomes the current installation, which the configuration service then loads.
    /// </summary>
    public class ConnectionService : IConnectionService, ICompositeService, IDisposable
    {
        #region Attributes

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

        /// <summary>
        /// The communication service.
        /// </summary>
        private ICommunicationService m_CommunicationService;

        /// <summary>
        /// The installation service.
        /// </summary>
        private IInstallationService m_InstallationService;

        /// <summary>
        /// The dongle service.
        /// </summary>
        private IDongleService m_DongleService;

        /// <summary>
        /// Boolean if the object has been already disposed.
        /// </summary>
        private bool m_Disposed = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the class <see cref="ConnectionService"/>.
        /// </summary>
        /// <param name="communicationService">The communication service.</param>
        /// <param name="installationService">The installation service.</param>
        /// <param name="dongleService">The dongle service.</param>
        public ConnectionService(ICommunicationService communicationService, IInstallationService installationService, IDongleService dongleService)
        {
            if (communicationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'communicationService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            if (installationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'installationService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }
            if (dongleService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'dongleService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dongleService", "The parameter 'dongleService' is null");
            }

            m_CommunicationService = communicationService;
            m_InstallationService = installationService;
            m_DongleService = dongleService;

            // The handlers are removed in Dispose.
            m_CommunicationService.Connecting += OnCommunicationServiceConnecting;
            m_CommunicationService.Connected += OnCommunicationServiceConnected;
            m_CommunicationService.Disconnecting += OnCommunicationServiceDisconnecting;
            m_CommunicationService.Disconnected += OnCommunicationServiceDisconnected;
        }

        #endregion

        #region IConnectionService Members

        /// <summary>
        /// Gets the user connected, Unknow when there is no communication.
        /// </summary>
        public CommunicationUserType UserTypeConnected
        {
            get { return m_CommunicationService.UserTypeConnected; }
        }

        /// <summary>
        /// Gets the type of the communication in progress, None when there is none.
        /// </summary>
        public CommunicationType Type
        {
            get { return m_CommunicationService.Type; }
        }

        /// <summary>
        /// Gets the state of the communication.
        /// </summary>
        public CommunicationState State
        {
            get { return m_CommunicationService.State; }
        }

        /// <summary>
        /// Fires when the communication is connecting.
        /// </summary>
        public event Action Connecting;

        /// <summary>
        /// Fires when the communication is connected.
        /// </summary>
        public event Action Connected;

        /// <summary>
        /// Fires when the communication is disconnecting.
        /// </summary>
        public event Action Disconnecting;

        /// <summary>
        /// Fires when the communication is disconnected.
        /// </summary>
        public event Action Disconnected;

        /// <summary>
        /// Connects to a new installation on the communication asked. Once connected, the
        /// installation is added in the database and becomes the current installation.
        /// </summary>
        /// <param name="installationBo">The new installation.</param>
        /// <param name="communicationType">The type of communication.</param>
        /// <returns>The communication session.</returns>
        /// <exception cref="ArgumentNullException">The parameter 'installationBo' is null</exception>
        /// <exception cref="ConnectionServiceException">A communication or installation service exception occurs</exception>
        public CommunicationSession ConnectToNewInstallation(InstallationBo installationBo, CommunicationType communicationType)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - ConnectToNewInstallation called with the type " + communicationType + ".");

            if (installationBo == null)
            {
                string message = this.GetType().Name + " - Method ConnectToNewInstallation - The parameter 'installationBo' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installationBo", "The parameter 'installationBo' is null");
            }

            CommunicationSession session = Open(installationBo, communicationType);

            if (session.IsOpen)
            {
                installationBo.DateLastConnection = DateTime.Now;
                try
                {
                    m_InstallationService.Add(installationBo);
                }
                catch (ExistingLocalSerialNumberException existex)
                {
                    string message = this.GetType().Name + " - Method ConnectToNewInstallation - The installation is already existing.";
                    m_Logger.Error(message);
                    throw new ConnectionServiceException(message, existex);
                }
                catch (InstallationServiceException installex)
                {
                    string message = this.GetType().Name + " - Method ConnectToNewInstallation - An installation service exception occurs.";
                    m_Logger.Error(message);
                    throw new ConnectionServiceException(message, installex);
                }
            }

            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - ConnectToNewInstallation returns " + session + ".");

            return session;
        }

        /// <summary>
        /// Connects to an installation: by the dongle when one is plugged in and the installation
        /// has a local serial number, else (or if the dongle session is not opened) by the web
        /// service when it has a remote serial number. Once connected, the installation becomes
        /// the current installation.
        /// </summary>
        /// <param name="installationBo">The installation.</param>
        /// <returns>The sessions tried, empty when no communication could be tried.</returns>
        /// <exception cref="ArgumentNullException">The parameter 'installationBo' is null</exception>
        /// <exception cref="ConnectionServiceException">A communication or installation service exception occurs</exception>
        public IList<CommunicationSession> Connect(InstallationBo installationBo)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - Connect called.");

            if (installationBo == null)
            {
                string message = this.GetType().Name + " - Method Connect - The parameter 'installationBo' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installationBo", "The parameter 'installationBo' is null");
            }

            IList<CommunicationSession> sessions = new List<CommunicationSession>();
            CommunicationSession session = null;

            if (!string.IsNullOrEmpty(installationBo.LocalSerialNumber) && m_DongleService.HasDongleConnected())
            {
                session = Open(installationBo, CommunicationType.Dongle);
                sessions.Add(session);
            }

            if ((session == null || !session.IsOpen) && !string.IsNullOrEmpty(installationBo.RemoteSerialNumber))
            {
                session = Open(installationBo, CommunicationType.WebService);
                sessions.Add(session);
            }

            if (session != null && session.IsOpen)
            {
                installationBo.DateLastConnection = DateTime.Now;
                try
                {
                    m_InstallationService.Set(installationBo);
                }
                catch (ExistingLocalSerialNumberException existex)
                {
                    string message = this.GetType().Name + " - Method Connect - The local serial number is existing.";
                    m_Logger.Error(message);
                    throw new ConnectionServiceException(message, existex);
                }
                catch (InstallationServiceException installex)
                {
                    string message = this.GetType().Name + " - Method Connect - An installation service exception occurs.";
                    m_Logger.Error(message);
                    throw new ConnectionServiceException(message, installex);
                }
            }

            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - Connect returns " + sessions.Count + " sessions.");

            return sessions;
        }

        /// <summary>
        /// Disconnects the communication in progress.
        /// </summary>
        /// <exception cref="Services.ServicesContract.Exception.DisconnectionFailedException">The disconnection failed</exception>
        /// <exception cref="ConnectionServiceException">A communication service exception occurs</exception>
        public void Disconnect()
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - Disconnect called.");

            try
            {
                m_CommunicationService.Close();
            }
            catch (Services.ServicesContract.Exception.DisconnectionFailedException)
            {
                string message = this.GetType().Name + " - Method Disconnect - A disconnection failed exception occurs.";
                m_Logger.Error(message);
                throw;
            }
            catch (CommunicationServiceException commex)
            {
                string message = this.GetType().Name + " - Method Disconnect - A communication service exception occurs.";
                m_Logger.Error(message);
                throw new ConnectionServiceException(message, commex);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Opens a session with the access code of the installation and its serial number for the
        /// communication: the local one for the dongle, the remote one for the web service. A
        /// serial number the communication cannot use gives a session not opened with the code
        /// InvalidSerialNumber.
        /// </summary>
        private CommunicationSession Open(InstallationBo installationBo, CommunicationType communicationType)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add(ACommunicator.PARAMETER_KEY_ACCESS_CODES, new List<string>() { installationBo.AccessCode });
            parameters.Add(ACommunicator.PARAMETER_KEY_SERIAL_NUMBER, communicationType == CommunicationType.WebService ? installationBo.RemoteSerialNumber : installationBo.LocalSerialNumber);

            CommunicationSession session;
            try
            {
                session = m_CommunicationService.Open(parameters, communicationType);
            }
            catch (ArgumentException argex)
            {
                string message = this.GetType().Name + " - Method Open - The installation can not be reached by " + communicationType + ": " + argex.Message;
                m_Logger.Error(message);
                session = new CommunicationSession(false, communicationType, CommunicationSessionCode.InvalidSerialNumber);
            }
            catch (CommunicationServiceException commex)
            {
                string message = this.GetType().Name + " - Method Open - A communication service exception occurs.";
                m_Logger.Error(message);
                throw new ConnectionServiceException(message, commex);
            }

            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - Open by " + communicationType + " returns " + session + ".");

            return session;
        }

        #endregion

        #region Events methods

        private void OnCommunicationServiceConnecting()
        {
            Action handler = Connecting;
            if (handler != null)
            {
                handler();
            }
        }

        private void OnCommunicationServiceConnected()
        {
            Action handler = Connected;
            if (handler != null)
            {
                handler();
            }
        }

        private void OnCommunicationServiceDisconnecting()
        {
            Action handler = Disconnecting;
            if (handler != null)
            {
                handler();
            }
        }

        private void OnCommunicationServiceDisconnected()
        {
            Action handler = Disconnected;
            if (handler != null)
            {
                handler();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose the service.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the service: the communication service events are no longer relayed.
        /// </summary>
        /// <param name="disposing">true to release the managed resources.</param>
        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing && m_CommunicationService != null)
                {
                    m_CommunicationService.Connecting -= OnCommunicationServiceConnecting;
                    m_CommunicationService.Connected -= OnCommunicationServiceConnected;
                    m_CommunicationService.Disconnecting -= OnCommunicationServiceDisconnecting;
                    m_CommunicationService.Disconnected -= OnCommunicationServiceDisconnected;
                }
            }
            m_Disposed = true;
        }

        #endregion
    }
}
