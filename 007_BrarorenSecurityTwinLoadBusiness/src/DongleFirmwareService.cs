using System;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    /// <summary>
    /// Checks the firmware of the dongle plugged in against the minimal version required, and
    /// upgrades it with the dongle firmware file of the program's folder, through the dongle
    /// service.
    /// </summary>
    public class DongleFirmwareService : IDongleFirmwareService, ICompositeService, IDisposable
    {
        #region Attributes

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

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
        /// Initializes a new instance of the class <see cref="DongleFirmwareService"/>.
        /// </summary>
        /// <param name="dongleService">The dongle service.</param>
        public DongleFirmwareService(IDongleService dongleService)
        {
            if (dongleService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'dongleService' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dongleService", "The parameter 'dongleService' is null");
            }

            m_DongleService = dongleService;
        }

        #endregion

        #region IDongleFirmwareService Members

        /// <summary>
        /// Refreshes the state of the dongle connection.
        /// </summary>
        /// <returns>True if a working dongle is connected, otherwise false.</returns>
        public bool RefreshDongleConnected()
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - RefreshDongleConnected called.");

            return m_DongleService.RefreshDongleConnected();
        }

        /// <summary>
        /// Checks that the firmware of the dongle is at least the minimal version required.
        /// </summary>
        /// <returns>True if the dongle firmware is up to date, false otherwise (or no dongle).</returns>
        /// <exception cref="DongleFirmwareServiceException">The dongle version could not be read</exception>
        public bool IsDongleAtTheMinimalVersion()
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - IsDongleAtTheMinimalVersion called.");

            Version version;
            try
            {
                version = m_DongleService.GetDongleVersion();
            }
            catch (CommunicationServiceException commex)
            {
                string message = this.GetType().Name + " - Method IsDongleAtTheMinimalVersion - A communication service exception occurs.";
                m_Logger.Error(message);
                throw new DongleFirmwareServiceException(message, commex);
            }

            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - The dongle version is " + version + ", the minimal version required " + FirmwareVersion.DONGLE_FIRMWARE_MINIMAL_VERSION_REQUIRED + ".");

            return version != null && version >= FirmwareVersion.DONGLE_FIRMWARE_MINIMAL_VERSION_REQUIRED;
        }

        /// <summary>
        /// Upgrades the firmware of the dongle.
        /// </summary>
        /// <returns>True if the upgrade succeeded, false otherwise.</returns>
        /// <exception cref="DongleFirmwareServiceException">The dongle upgrade failed</exception>
        public bool UpgradeDongleFirmwareVersion()
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - UpgradeDongleFirmwareVersion called.");

            try
            {
                return m_DongleService.UpgradeDongleFirmwareVersion();
            }
            catch (CommunicationServiceException commex)
            {
                string message = this.GetType().Name + " - Method UpgradeDongleFirmwareVersion - A communication service exception occurs.";
                m_Logger.Error(message);
                throw new DongleFirmwareServiceException(message, commex);
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose the service. The dongle service is shared, so it is not disposed here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            m_Disposed = true;
        }

        #endregion
    }
}
