using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Communication.Generic.Communicator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    /// <summary>
    /// Manage the USB dongles plugged in: their detection, their firmware and the alarm systems
    /// they hear. The dongles are looked for periodically, and Connected / Disconnected fire
    /// (on a pool thread) when the first one is plugged in or the last one removed.
    /// </summary>
    public class DongleService : DataServiceBase, IDongleService
    {
        #region Constants.

        // Period of the dongle detection, in milliseconds
        private const int DETECTION_PERIOD = 2000;

        #endregion

        #region Events

        /// <summary>
        /// Fires when a dongle is plugged in.
        /// </summary>
        public event Action Connected;

        /// <summary>
        /// Fires when the dongle is removed.
        /// </summary>
        public event Action Disconnected;

        #endregion

        #region Attributes.

        // Timer of the dongle detection
        private Timer m_DetectionTimer;

        // Lock of the detection, so that one detection runs at a time
        private readonly Object m_DetectionLock = new Object();

        // Dongle state known by the last detection; none before the first one
        private bool m_IsDongleConnected = false;

        // Boolean if the object has been already disposed
        private bool m_Disposed = false;

        #endregion

        #region Constructors / Destructor.

        /// <summary>
        /// Constructor. Starts the dongle detection.
        /// </summary>
        public DongleService()
        : base()
        {
            // The first detection comes one period later, when the subscribers are set
            m_DetectionTimer = new Timer(OnDetectionTimerTick, null, DETECTION_PERIOD, DETECTION_PERIOD);
        }

        #endregion

        #region IDongleService Members

        /// <summary>
        /// Check if a working Dongle firmware is connected
        /// </summary>
        public bool IsWorkingDongleFirmware
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether a dongle is plugged in.
        /// </summary>
        /// <returns>True if a dongle is connected, otherwise false</returns>
        public bool HasDongleConnected()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - HasDongleConnected called."); }

            return CommunicatorFactory.GetUsbDongles() != null;
        }

        /// <summary>
        /// Refreshes the dongle connected: detects the dongle (firing Connected / Disconnected on
        /// a change) and checks that its firmware answers.
        /// </summary>
        /// <returns>True if a dongle connected is working, otherwise false</returns>
        public bool RefreshDongleConnected()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - RefreshDongleConnected called."); }

            bool isWorking = false;

            lock (m_DetectionLock)
            {
                if (this.DetectDongle())
                {
                    try
                    {
                        isWorking = this.GetDongleVersion() != null;
                    }
                    catch (CommunicationServiceException communicationex)
                    {
                        m_Logger.Error(this.GetType().Name + " - Method RefreshDongleConnected - The dongle firmware does not answer.", communicationex);
                    }
                }
            }

            this.IsWorkingDongleFirmware = isWorking;
            return isWorking;
        }

        /// <summary>
        /// Gets the firmware version of the dongle.
        /// </summary>
        /// <returns>The dongle version, null when no dongle is plugged in</returns>
        /// <exception cref="CommunicationServiceException">A communicator exception occurs</exception>
        public Version GetDongleVersion()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - GetDongleVersion called."); }

            Version version = null;
            UsbDongle dongle = GetUsbDongle();

            if (dongle != null)
            {
                try
                {
                    version = CommunicatorFactory.GetDongleVersion(dongle.Id);
                }
                catch (CommunicatorException communicatorex)
                {
                    string errorMessage = this.GetType().Name + " - Method GetDongleVersion - A communicator exception occurs.";
                    m_Logger.Error(errorMessage, communicatorex);
                    throw new CommunicationServiceException(errorMessage, communicatorex);
                }
            }

            return version;
        }

        /// <summary>
        /// Upgrades the dongle firmware with the firmware file of the program's folder.
        /// </summary>
        /// <returns>True if upgrade is succeed, otherwise False</returns>
        /// <exception cref="CommunicationServiceException">A communicator exception occurs</exception>
        public bool UpgradeDongleFirmwareVersion()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - UpgradeDongleFirmwareVersion called."); }

            bool isSucceed = false;
            UsbDongle dongle = GetUsbDongle();

            if (dongle != null)
            {
                try
                {
                    isSucceed = CommunicatorFactory.UpgradeDongleFirmwareVersion(dongle.Id);
                }
                catch (CommunicatorException communicatorex)
                {
                    string errorMessage = this.GetType().Name + " - Method UpgradeDongleFirmwareVersion - A communicator exception occurs.";
                    m_Logger.Error(errorMessage, communicatorex);
                    this.IsWorkingDongleFirmware = false;
                    throw new CommunicationServiceException(errorMessage, communicatorex);
                }
            }

            this.IsWorkingDongleFirmware = isSucceed;
            return isSucceed;
        }

        /// <summary>
        /// Finds all the alarm systems heard by the dongles.
        /// </summary>
        /// <returns>The alarm systems, empty when none is heard or no dongle is plugged in.</returns>
        public IList<AlarmSystemBo> GetAlarmSystems()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - GetAlarmSystems called."); }

            IList<AlarmSystemBo> alarmSystems = new List<AlarmSystemBo>();
            IList<UsbDongle> dongles = CommunicatorFactory.GetUsbDongles();

            if (dongles != null)
            {
                foreach (UsbDongle dongle in dongles)
                {
                    IList<Device> devices = CommunicatorFactory.GetDevices(dongle.Id);
                    if (devices != null)
                    {
                        devices.ToList().ForEach(device => alarmSystems.Add(new AlarmSystemBo(device.Id, device.AddressInova, device.SerialNumber)));
                    }
                }
            }

            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - GetAlarmSystems returns " + alarmSystems.Count + " alarm systems."); }

            return alarmSystems;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns the first dongle plugged in, null when none.
        /// </summary>
        private static UsbDongle GetUsbDongle()
        {
            IList<UsbDongle> dongles = CommunicatorFactory.GetUsbDongles();
            return dongles != null ? dongles.FirstOrDefault() : null;
        }

        /// <summary>
        /// Detects the dongle and fires Connected / Disconnected when its state changes.
        /// </summary>
        /// <returns>True if a dongle is connected</returns>
        private bool DetectDongle()
        {
            bool isDongleConnected = this.HasDongleConnected();

            if (isDongleConnected != m_IsDongleConnected)
            {
                m_IsDongleConnected = isDongleConnected;

                if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - The dongle is " + (isDongleConnected ? "connected." : "disconnected.")); }

                Action handler = isDongleConnected ? Connected : Disconnected;
                if (handler != null)
                {
                    handler();
                }
            }

            return isDongleConnected;
        }

        #endregion

        #region Events handlers

        /// <summary>
        /// Detects the dongle, unless a detection is already running.
        /// </summary>
        private void OnDetectionTimerTick(object state)
        {
            if (Monitor.TryEnter(m_DetectionLock))
            {
                try
                {
                    if (!m_Disposed)
                    {
                        this.DetectDongle();
                    }
                }
                catch (Exception exception)
                {
                    // A pool thread must not let an exception escape
                    m_Logger.Error(this.GetType().Name + " - Method OnDetectionTimerTick - An exception occurs.", exception);
                }
                finally
                {
                    Monitor.Exit(m_DetectionLock);
                }
            }
        }

        #endregion

        #region IDisposable Members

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
            if (!this.m_Disposed)
            {
                if (disposing && m_DetectionTimer != null)
                {
                    // Stops the dongle detection
                    m_DetectionTimer.Dispose();
                    m_DetectionTimer = null;
                }
            }

            // Change boolean in order to indicate that the instance has been disposed
            this.m_Disposed = true;
        }

        #endregion
    }
}
