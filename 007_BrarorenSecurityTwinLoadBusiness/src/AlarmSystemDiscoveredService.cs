using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    /// <summary>
    /// The class Alarm System Discovered Service of the composite services implementation of twin load.
    /// </summary>
    public class AlarmSystemDiscoveredService : IAlarmSystemDiscoveredService, ICompositeService, IDisposable
    {
        /// <summary>
        /// The log variable.
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

        /// <summary>
        /// The mask for a serial number.
        /// </summary>
        public const char MASK_SERIAL_NUMBER = 'X';

        /// <summary>
        /// The size in byte of a local serial number.
        /// </summary>
        private const int LOCALSERIALNUMBER_LENGTH = 14;

        /// <summary>
        /// The size in byte of a remote serial number.
        /// </summary>
        private const int REMOTESERIALNUMBER_LENGTH = 14;

        /// <summary>
        /// The size in byte of an address from dongle.
        /// </summary>
        private const int SIZE_ADDRESS_INOVA = 3;

        #region Attributes

        /// <summary>
        /// The dongle service.
        /// </summary>
        private IDongleService m_DongleService = null;

        /// <summary>
        /// The communication service.
        /// </summary>
        private ICommunicationService m_CommunicationService = null;

        /// <summary>
        /// The installation service.
        /// </summary>
        private IInstallationService m_InstallationService = null;

        /// <summary>
        /// The flag which indicates if the instance is disposed.
        /// </summary>
        private bool m_Disposed = false;

        /// <summary>
        /// The list of the alarm systems of the dongle.
        /// </summary>
        private IList<AlarmSystemDiscoveredBo> m_AlarmSystemsDiscovered = null;

        #endregion

        #region Properties

        /// <summary>
        /// The flag which indicates if the search is in progress.
        /// </summary>
        public bool IsDiscovering { get; private set; }

        #endregion

        #region Events

        /// <summary>
        /// Triggered when the alarm systems are discovered.
        /// </summary>
        public event Action<IList<AlarmSystemDiscoveredBo>> AlarmSystemsDiscovered;

        /// <summary>
        /// Triggered when the process of seaching discovery alarm systems is in progress.
        /// </summary>
        public event Action DiscoveringAlarmSystems;

        /// <summary>
        /// Trigered when a new connection has been detected.
        /// </summary>
        public event Action DongleConnected;

        /// <summary>
        /// Trigered when the established connection is no longer detected.
        /// </summary>
        public event Action DongleDisconnected;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemDiscoveredService"/> class.
        /// </summary>
        /// <param name="dongleService">
        /// The dongle service.
        /// </param>
        /// <param name="installationService">
        /// The installation service.
        /// </param>
        /// <param name="communicationService">
        /// The communication service.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// the parameter dongleService is null
        /// the parameter installationService is null
        /// the parameter communicationService is null
        /// </exception>
        public AlarmSystemDiscoveredService(IDongleService dongleService, IInstallationService installationService, ICommunicationService communicationService)
        {
            // Each dependency is checked in turn, and the first null one is logged and thrown
            // before any field is assigned or event is subscribed.
            if (dongleService == null)
            {
                string message = this.GetType().Name + " - Constructor AlarmSystemDiscoveredService - the parameter dongleService is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("dongleService", "the parameter dongleService is null");
            }

            if (installationService == null)
            {
                string message = this.GetType().Name + " - Constructor AlarmSystemDiscoveredService - the parameter installationService is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("installationService", "the parameter installationService is null");
            }

            if (communicationService == null)
            {
                string message = this.GetType().Name + " - Constructor AlarmSystemDiscoveredService - the parameter communicationService is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("communicationService", "the parameter communicationService is null");
            }
            m_DongleService = dongleService;
            // Connection changes from the dongle service are relayed through this service's own
            // events.
            m_DongleService.Connected += OnDongleConnected;
            m_DongleService.Disconnected += OnDongleDisconnected;
            m_InstallationService = installationService;
            m_CommunicationService = communicationService;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether the current dongle is connected.
        /// </summary>
        /// <returns>true if the current dongle is connected, false otherwise</returns>
        public bool HasDongleConnected()
        {
            bool isDongleConnected = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + "HasDongleConnected called.");
            }

            isDongleConnected = m_DongleService.HasDongleConnected();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + "HasDongleConnected returns " + isDongleConnected.ToString() + " .");
            }
            return isDongleConnected;
        }

        /// <summary>
        /// Searches the alarm systems discovered on the current twin load.
        /// </summary>
        public void SearchAlarmSystemsDiscovered()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + "SearchAlarmSystemsDiscovered called.");
            }

            // IsDiscovering is set and listeners are notified before the dongle is queried, so
            // they see the search state during the GetAlarmSystems call.
            FireDiscoveringAlarmSystems();
            // The previous results are dropped before querying the dongle. IsDiscovering is
            // cleared only by FireAlarmSystemsDiscovered or by a disconnection, so if
            // GetAlarmSystems throws, the flag keeps its true value.
            m_AlarmSystemsDiscovered = new List<AlarmSystemDiscoveredBo>();
            IList<AlarmSystemBo> alarmSystems = m_DongleService.GetAlarmSystems();

            if (alarmSystems != null)
            {
                alarmSystems.ToList().ForEach(delegate(AlarmSystemBo alarmSystem)
                {
                    // A null entry from the dongle makes the conversion throw
                    // ArgumentNullException, which ends the search without firing
                    // AlarmSystemsDiscovered.
                    m_AlarmSystemsDiscovered.Add(this.ConvertAlarmSystemBoToAlarmSystemDiscoveredBo(alarmSystem));
                });
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + "SearchAlarmSystemsDiscovered returns " + (m_AlarmSystemsDiscovered != null ? m_AlarmSystemsDiscovered.Count.ToString(CultureInfo.InvariantCulture) : "0") + " AlarmSystemDiscoveredBo.");
            }
            // Handlers receive the cached list itself, not clones as GetDiscoveredAlarmSystems
            // returns.
            FireAlarmSystemsDiscovered(m_AlarmSystemsDiscovered);
        }

        /// <summary>
        /// Gets the discovered alarm systems.
        /// </summary>
        /// <returns>A list of alarm system discovered, null otherwise</returns>
        public IList<AlarmSystemDiscoveredBo> GetDiscoveredAlarmSystems()
        {
            IList<AlarmSystemDiscoveredBo> businessObjects = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + "GetDiscoveredAlarmSystems called.");
            }

            // The cache is null before the first search and after a disconnection, and in those
            // cases this method returns null.
            if (m_AlarmSystemsDiscovered != null)
            {
                // The copies are enriched and returned, so neither the caller nor the enrichment
                // below changes the cached list. Each call therefore starts again from the bare
                // discovered data.
                businessObjects = m_AlarmSystemsDiscovered.Select(i => i.Clone() as AlarmSystemDiscoveredBo).ToList();

                // With no discovered systems the lookup is skipped and an empty list, not null, is
                // returned.
                if (businessObjects != null && businessObjects.Count > 0)
                {
                    try
                    {
                        // All saved installations are fetched in one query using the "used" form
                        // of every partial serial number. The same conversion must be applied in
                        // the EndsWith match below or no installation will be found.
                        IList<InstallationBo> installations = m_InstallationService.FindByPartialLocalSerialNumbers(businessObjects.Select(a => m_CommunicationService.GetSerialNumberUsed(a.PartialLocalSerialNumber)).ToList());

                        // Alarm systems with no matching installation are returned exactly as
                        // cloned, with IsKnown left as the clone has it.
                        if (installations != null && installations.Count > 0)
                        {
                            foreach (AlarmSystemDiscoveredBo alarm in businessObjects)
                            {
                                // The stored local serial number must end with the form used for
                                // the detected partial number. This suffix match links a partial
                                // number to a full one, and when several installations match, the
                                // first one returned wins.
                                InstallationBo installation = installations.FirstOrDefault(i => i.LocalSerialNumber.EndsWith(m_CommunicationService.GetSerialNumberUsed(alarm.PartialLocalSerialNumber)));

                                if (installation != null)
                                {
                                    alarm.InstallationId = installation.Id;
                                    alarm.IsKnown = true;
                                    alarm.InstallationName = installation.Name;
                                    // This replaces the detected partial number with the display
                                    // form of the installation's full serial number.
                                    alarm.LocalSerialNumber = m_CommunicationService.GetSerialNumberDisplayed(installation.LocalSerialNumber);
                                    alarm.IsAccessCodeSaved = installation.DisplayAccessCode;
                                }
                            }
                        }
                    }
                    catch (InstallationServiceException exception)
                    {
                        string message = this.GetType().Name + " - Method GetDiscoveredAlarmSystems - An installation service exception occurs.";
                        m_Logger.Error(message);
                        throw new AlarmSystemDiscoveredServiceException(message, exception);
                    }
                }
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + "GetDiscoveredAlarmSystems returns " + (businessObjects != null ? businessObjects.Count.ToString(CultureInfo.InvariantCulture) + " AlarmSystemDiscoveredBo" : "null") + ".");
            }
            return businessObjects;
        }

        /// <summary>
        /// Determines whether the specified access code is valid.
        /// </summary>
        /// <param name="accessCode">
        /// The access code.
        /// </param>
        /// <returns>
        /// true if the specified access code is valid, false otherwise.
        /// </returns>
        public bool IsValidAccessCode(string accessCode)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + "IsValidAccessCode called.");
            }
            
            return m_InstallationService.IsValidAccessCode(accessCode);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Converts an alarm system bo to an alarm system discovered bo.
        /// </summary>
        /// <param name="alarmSystem">
        /// The alarm system.
        /// </param>
        /// <returns>
        /// An alarm system discovered.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// the parameter alarmSystem is null
        /// </exception>
        private AlarmSystemDiscoveredBo ConvertAlarmSystemBoToAlarmSystemDiscoveredBo(AlarmSystemBo alarmSystem)
        {
            AlarmSystemDiscoveredBo businessObject = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + "Convert AlarmSystemBo to AlarmSystemDiscoveredBo.");
            }

            if (alarmSystem == null)
            {
                string message = this.GetType().Name + " - Method ConvertAlarmSystemBoToAlarmSystemDiscoveredBo - the parameter alarmSystem is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("alarmSystem", "the parameter 'alarmSystem' is null");
            }

            // The raw radio address is padded into a local serial number first and then converted
            // to its display form.
            businessObject = new AlarmSystemDiscoveredBo(m_CommunicationService.GetSerialNumberDisplayed(this.ConvertAddressInovaToLocalSerialNumber(alarmSystem.AddressInova)));

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + "AlarmSystemDiscoveredBo [ {LocalSerialNumber : " + businessObject.LocalSerialNumber.ToString() + "}  ].");
            }
            return businessObject;
        }

        /// <summary>
        /// Converts an address inova to a local serial number.
        /// </summary>
        /// <param name="address">
        /// The address inova.
        /// </param>
        /// <returns>
        /// The local serial number.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// the parameter address is null
        /// </exception>
        /// <exception cref="ArgumentException">
        /// the parameter address is empty
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// the parameter address is greater than SIZE_ADDRESS_INOVA.
        /// </exception>
        private string ConvertAddressInovaToLocalSerialNumber(byte[] address)
        {
            if (address == null)
            {
                string message = this.GetType().Name + " - Method ConvertAdressInovaToLocalSerialNumber - the parameter address is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("address", "the parameter address is null");
            }

            if (address.Length == 0)
            {
                string message = this.GetType().Name + " - Method ConvertAdressInovaToLocalSerialNumber - the parameter address is empty.";
                m_Logger.Error(message);
                throw new ArgumentException("the parameter address is empty", "address");
            }

            // Capping the address at SIZE_ADDRESS_INOVA bytes keeps the hex part at no more than 6
            // characters, so the padding always yields exactly LOCALSERIALNUMBER_LENGTH characters
            // and never truncates.
            if (address.Length > SIZE_ADDRESS_INOVA)
            {
                string message = this.GetType().Name + " - Method ConvertAdressInovaToLocalSerialNumber - the parameter address is greater than " + SIZE_ADDRESS_INOVA + ".";
                m_Logger.Error(message);
                throw new ArgumentOutOfRangeException("address", "the parameter address is greater than " + SIZE_ADDRESS_INOVA);
            }
            // BitConverter.ToString writes each byte as two uppercase hex digits joined by dashes.
            // Removing the dashes leaves 2 characters per byte, and PadLeft fills the rest up to
            // 14 with 'X'. For example, bytes 01 2A FF give "012AFF" and then "XXXXXXXX012AFF"; a
            // single byte 0A gives twelve 'X' followed by "0A".
            return BitConverter.ToString(address).Replace("-", string.Empty).PadLeft(LOCALSERIALNUMBER_LENGTH, MASK_SERIAL_NUMBER);
        }

        /// <summary>
        /// Fires the event for alarm system search completion.
        /// </summary>
        /// <param name="alarmSystems">
        /// the alarm systems discovered
        /// </param>
        private void FireAlarmSystemsDiscovered(IList<AlarmSystemDiscoveredBo> alarmSystems)
        {
            // The flag is cleared before handlers run, so they observe that the search is
            // finished.
            IsDiscovering = false;

            if (AlarmSystemsDiscovered != null && alarmSystems != null)
            {
                AlarmSystemsDiscovered.Invoke(alarmSystems);
            }
        }

        /// <summary>
        /// Fires the event for discovering alarm system.
        /// </summary>
        private void FireDiscoveringAlarmSystems()
        {
            IsDiscovering = true;

            if (DiscoveringAlarmSystems != null)
            {
                DiscoveringAlarmSystems.Invoke();
            }
        }

        /// <summary>
        /// Fires the event for dongle that is no longer connected.
        /// </summary>
        private void FireDongleDisconnected()
        {
            // Unplugging the dongle also ends the discovering state, whether or not a search
            // completed.
            IsDiscovering = false;

            if (DongleDisconnected != null)
            {
                DongleDisconnected.Invoke();
            }
        }

        /// <summary>
        /// Fires the event for dongle that is connected.
        /// </summary>
        private void FireDongleConnected()
        {
            if (DongleConnected != null)
            {
                DongleConnected.Invoke();
            }
        }

        /// <summary>
        /// Handler event for the disconnection of a dongle.
        /// </summary>
        private void OnDongleDisconnected()
        {
            // The cache is cleared before listeners are notified, so a handler querying
            // GetDiscoveredAlarmSystems already gets null.
            m_AlarmSystemsDiscovered = null;
            FireDongleDisconnected();
        }

        /// <summary>
        /// Handler event for the connection of a dongle.
        /// </summary>
        private void OnDongleConnected()
        {
            FireDongleConnected();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources. 
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    // free managed ressources

                    if (m_DongleService != null)
                    {
                        m_DongleService.Dispose();
                    }

                    if (m_InstallationService != null)
                    {
                        m_InstallationService.Dispose();
                    }
                }
            }
            // The flag is set outside the check, so repeated calls to Dispose release nothing
            // twice.
            m_Disposed = true;
        }
        #endregion
    }
}
