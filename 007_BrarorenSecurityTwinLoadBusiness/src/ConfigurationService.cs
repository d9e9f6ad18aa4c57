using System;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Specialized;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Helpers.Threading;
using log4net;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
	/// <summary>
	/// Defines the <b>ConfigurationService</b>.
	/// </summary>
	public class ConfigurationService : IConfigurationService, ICompositeService, IDisposable
	{
		#region Constants

		/// <summary>
		/// Represents the <b>UNIVERSAL_ADDRESS</b> of a Inova.
		/// </summary>
		private readonly byte[] UNIVERSAL_ADDRESS_INOVA_ALARM_SYSTEM = { 0xff, 0xff, 0xff };

		#endregion

		#region Variables

		/// <summary>
		/// Device type to have no memory areas
		/// </summary>
		private int DEVICE_TYPE_HAS_NO_MEMORY_AREAS;

		/// <summary>
		/// Represents the <b>IsBusy</b>.
		/// </summary>
		private bool m_IsBusy = false;

		/// <summary>
		/// Represents the object <b>InstallationService</b>.
		/// </summary>
		private IInstallationService m_InstallationService;

		/// <summary>
		/// Represents the object <b>DeviceService</b>.
		/// </summary>
		private IDeviceService m_DeviceService;

		/// <summary>
		/// Represents the object <b>CameraService</b>.
		/// </summary>
		private ICameraService m_CameraService;

		/// <summary>
		/// Represents the object <b>CommunicationService</b>.
		/// </summary>
		private ICommunicationService m_CommunicationService;

		/// <summary>
		/// Represents the object <b>DeviceFactoryService</b>.
		/// </summary>
		private IDeviceFactoryService m_DeviceFactoryService;

		/// <summary>
		/// Represents the object <b>DeviceCatalogService</b>.
		/// </summary>
		private IDeviceCatalogService m_DeviceCatalogService;

		/// <summary>
		/// Represents the object <b>CurrentTimeService</b>.
		/// </summary>
		private ICurrentTimeService m_CurrentTimeService;

		/// <summary>
		/// Represents the addresInova of current <b>AlarmSystemInova</b>.
		/// </summary>
		private byte[] m_AlarmSystemInovaId = null;

		/// <summary>
		/// Represents the addresInova of current <b>AlarmSystemInova</b> concatened in one string.
		/// </summary>
		private string m_CurrentAlarmSystemInovaId = null;

		/// <summary>
		/// Represents the addresInova of <b>Transmittor</b> connected by webservice
		/// </summary>
		private string m_ConnectedByWebServiceTransmittorMainInovaId = null;

		/// <summary>
		/// Represents the list of the <b>devices</b> loaded. LoadDeviceAsync writes it from a pool
		/// thread while the UI thread reads it, hence a concurrent dictionary.
		/// </summary>
		private IDictionary<Tuple<TypeDevice, string>, DeviceBo> m_DevicesLoaded = new System.Collections.Concurrent.ConcurrentDictionary<Tuple<TypeDevice, string>, DeviceBo>();

		/// <summary>
		/// Represents the list of the <b>cameras</b> loaded.
		/// </summary>
		private IDictionary<string, CameraBo> m_CamerasLoaded = new Dictionary<string, CameraBo>();

		/// <summary>
		/// Represents the <b>Disposed</b> property.
		/// </summary>
		private bool m_Disposed = false;

		/// <summary>
		/// Represents the <b>m_Logger</b>.
		/// </summary>
		private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

		#endregion

		#region Properties

		public InstallationBo InstallationConfiguration
		{
			get;
			private set;
		}

		public bool IsBusy
		{
			get
			{
				return m_IsBusy;
			}

			private set
			{
				// Listeners are notified only on an actual change, so repeated sets to the same
				// value stay silent.
				if (m_IsBusy != value)
				{
					m_IsBusy = value;
					this.FireIsBusyChanged();
				}
			}
		}

		public bool IsEdited
		{
			get
			{
				// The configuration counts as edited as soon as any single cached device is.
				if (m_DevicesLoaded != null && m_DevicesLoaded.Any(x => x.Value != null && x.Value.IsEdited))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Gets the current alarm system.
		/// </summary>
		public AlarmSystemDeviceBo CurrentAlarmSystem
		{
			get
			{
				// The panel is looked up under the address resolved by LoadCurrentAlarmSystem. It
				// is null before a load and after Cleanup.
				if (!string.IsNullOrEmpty(m_CurrentAlarmSystemInovaId))
				{
					if (m_DevicesLoaded != null && m_DevicesLoaded.ContainsKey(Tuple.Create(TypeDevice.AlarmSystem, m_CurrentAlarmSystemInovaId)))
					{
						return m_DevicesLoaded[Tuple.Create(TypeDevice.AlarmSystem, m_CurrentAlarmSystemInovaId)] as AlarmSystemDeviceBo;
					}
				}
				return null;
			}
		}

		public bool IsFirmwareSoftwareVersionDeprecatedWarningDisplayed
		{
			get;
			set;
		}

		public bool IsSaveVocalMessagesWarningWarningDisplayed
		{
			get;
			set;
		}

		public bool IsInstallationDeviceWithUserParametersVideoLoaded
		{
			get;
			set;
		}

		public bool IsCamerasConfigurationPlugsDiscovered
		{
			get;
			set;
		}

		public bool IsSameLocalNetworkAsInstallation
		{
			get;
			set;
		}

		public bool IsCarirOutdoorVideoCodeSet
		{
			get;
			set;
		}

		public PlugNetworkAddress InstallationDeviceWithUserParametersVideoLocalNetworkAddress
		{
			get;
			set;
		}
			
		#endregion

		#region Events

		/// <summary>
		/// Occurs when the configuration is reloaded.
		/// </summary>
		public event Action ConfigurationReloaded;

		/// <summary>
		/// Occurs when the "Is Busy" attribute changed.
		/// </summary>
		public event Action IsBusyChanged;

		/// <summary>
		/// Occurs when a saving failed.
		/// </summary>
		public event Action SavingFailed;

		/// <summary>
		/// Occurs when a saving finished.
		/// </summary>
		public event Action SavingFinished;

		/// <summary>
		/// Occurs when the is Cleanup.
		/// </summary>
		public event Action IsCleanup;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the class <see cref="ConfigurationService"/>.
		/// </summary>
		/// <param name="installationService">The <b>InstallationService</b>.</param>
		/// <param name="deviceService">The <b>DeviceService</b>.</param>
		public ConfigurationService(ICommunicationService communicationService, IInstallationService installationService, IDeviceService deviceService, IDeviceFactoryService deviceFactoryService, IDeviceCatalogService deviceCatalogService, ICameraService cameraService, ICurrentTimeService currentTimeService)
		{
			if (installationService == null)
			{
				string exceptionMessage = this.GetType().Name + " - Constructor 'ConfigurationService' - The parameter 'installationService' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
			}
			if (deviceService == null)
			{
				string exceptionMessage = this.GetType().Name + " - Constructor 'ConfigurationService' - The parameter 'deviceService' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("deviceService", "The parameter 'deviceService' is null");
			}
			if (communicationService == null)
			{
				string exceptionMessage = this.GetType().Name + " - Constructor 'ConfigurationService' - The parameter 'communicationService' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
			}
			if (deviceFactoryService == null)
			{
				string exceptionMessage = this.GetType().Name + " - Constructor 'ConfigurationService' - The parameter 'deviceFactoryService' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("deviceFactoryService", "The parameter 'deviceFactoryService' is null");
			}
			if (deviceCatalogService == null)
			{
				string exceptionMessage = this.GetType().Name + " - Constructor 'ConfigurationService' - The parameter 'deviceCatalogService' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("deviceCatalogService", "The parameter 'deviceCatalogService' is null");
			}
			if (cameraService == null)
			{
				string exceptionMessage = this.GetType().Name + " - Constructor 'ConfigurationService' - The parameter 'cameraService' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("cameraService", "The parameter 'cameraService' is null");
			}
			if (currentTimeService == null)
			{
				string exceptionMessage = this.GetType().Name + " - Constructor 'ConfigurationService' - The parameter 'currentTimeService' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("currentTimeService", "The parameter 'currentTimeService' is null");
			}

			m_InstallationService = installationService;
			m_CommunicationService = communicationService;
			m_DeviceFactoryService = deviceFactoryService;
			m_DeviceCatalogService = deviceCatalogService;
			m_DeviceService = deviceService;
			m_CameraService = cameraService;
			m_CurrentTimeService = currentTimeService;
			m_CurrentAlarmSystemInovaId = null;
			m_ConnectedByWebServiceTransmittorMainInovaId = null;
			// The handler is removed in Dispose. Without that, the communication service would
			// keep this instance alive and keep calling Cleanup on it.
			m_CommunicationService.Disconnecting += OnCommunicationServiceDisconnecting;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Reloads configuration.
		/// </summary>
		public void ReloadConfiguration()
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadConfiguration called.");

			if (m_DevicesLoaded != null && m_DevicesLoaded.Any())
			{
				KeyValuePair<Tuple<TypeDevice, string>, DeviceBo>[] devices = new KeyValuePair<Tuple<TypeDevice, string>, DeviceBo>[m_DevicesLoaded.Count];
				m_DevicesLoaded.CopyTo(devices, 0);

				// Every device is cleaned up and the cache cleared before reloading, because
				// LoadDevice skips keys that are already present. The snapshot taken above is what
				// drives the reload.
				foreach (DeviceBo device in m_DevicesLoaded.Values)
				{
					if (device != null)
					{
						device.Cleanup();
					}
				}

				m_DevicesLoaded.Clear();

				foreach (KeyValuePair<Tuple<TypeDevice, string>, DeviceBo> d in devices)
				{
					if (d.Value != null)
					{
						Tuple<TypeDevice, string> keyDevice = d.Key;
						// The reload reads only from the database. refCode is ignored in that
						// mode, and the key's address is reused so each device returns under the
						// same key.
						LoadDevice(keyDevice.Item2, d.Value.CodedReference, d.Value.DeviceIndex, keyDevice.Item1, false);
						DeviceBo deviceLoaded = GetDevice(keyDevice.Item2, keyDevice.Item1);

						if (deviceLoaded != null)
						{
							// The Loaded flag of the old instance is carried over, so a device
							// that was only consulted stays eligible for a later full load.
							deviceLoaded.Loaded = d.Value.Loaded;
						}
					}
				}
			}

			if (m_CamerasLoaded != null && m_CamerasLoaded.Any())
			{
				KeyValuePair<string, CameraBo>[] cameras = new KeyValuePair<string, CameraBo>[m_CamerasLoaded.Count];
				m_CamerasLoaded.CopyTo(cameras, 0);
				// Cameras are cleared first for the same reason: LoadCamera does nothing for a
				// uuid already present.
				m_CamerasLoaded.Clear();

				foreach (KeyValuePair<string, CameraBo> c in cameras)
				{
					if (c.Value != null)
					{
						string uuid = c.Key;
						LoadCamera(uuid);
					}
				}
			}

			// Fired even when nothing was cached and nothing reloaded.
			this.FireConfigurationReloaded();
		}

		/// <summary>
		/// Loads configuration.
		/// </summary>
		public void LoadConfiguration()
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadConfiguration called.");

			LoadConfiguration(m_InstallationService.CurrentInstallation);
		}

		/// <summary>
		/// Consults the configuration of an installation without communication.
		/// </summary>
		/// <param name="currentInstallation">The current installation.</param>
		public void ConsultConfiguration(InstallationBo currentInstallation)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadConfiguration called.");

			// Reads only from the database: no device is contacted, and input card rows are not
			// deleted.
			LoadConfiguration(currentInstallation, false);
		}

		/// <summary>
		/// Loads the configuration of a installation.
		/// </summary>
		/// <param name="currentInstallation">The current installation.</param>
		private void LoadConfiguration(InstallationBo currentInstallation)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadConfiguration called.");

			LoadConfiguration(currentInstallation, true);
		}

		/// <summary>
		/// Loads the configuration of a installation
		/// </summary>
		private void LoadConfiguration(InstallationBo currentInstallation, bool loadWithCommunication)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadConfiguration called.");

			IsBusy = true;
			try
			{

			if (currentInstallation == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadConfiguration - The parameter 'currentInstallation' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("currentInstallation", "The parameter 'currentInstallation' is null");
			}

			// Cleanup runs before InstallationConfiguration is assigned because Cleanup sets it to
			// null. It also drops the cached web-service alarm system address, so the address is
			// resolved again.
			Cleanup();
			InstallationConfiguration = currentInstallation;

			try
			{
				// The alarm system must be loaded first, because commands, detectors, input cards
				// and the video device are all read from CurrentAlarmSystem.
				LoadCurrentAlarmSystem(loadWithCommunication);
			}
			catch (Services.ServicesContract.Exception.CommunicationRestrictedException comrestex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadConfiguration - A CommunicationRestrictedException occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, comrestex);
			}
			catch (NotImplementedException notimplex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadConfiguration - A NotImplementedException occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, notimplex);
			}
			catch (Services.ServicesContract.Exception.UnexpectedDisconnectionException disconex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadConfiguration - A UnexpectedDisconnectionException occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, disconex);
			}

			// The serial number read from the panel wins over the stored one, and the installation
			// record is updated to match it.
			if (this.CurrentAlarmSystem != null && currentInstallation.LocalSerialNumber != CurrentAlarmSystem.SerialNumber)
			{
				currentInstallation.LocalSerialNumber = CurrentAlarmSystem.SerialNumber;
				m_InstallationService.Set(currentInstallation);
			}

			LoadCommands(loadWithCommunication);
			LoadDetectors(loadWithCommunication);
			LoadInputCard(loadWithCommunication);

			try
			{
				// The video device and the panel clock are touched only with a live connection.
				// ConsultConfiguration skips both.
				if (loadWithCommunication)
				{
					LoadInstallationDeviceWithUserParametersVideo(InstallationConfiguration.Id);
				}

				if (this.CurrentAlarmSystem != null && loadWithCommunication)
				{
					// The panel's clock becomes the shared current time for the session.
					m_CurrentTimeService.CurrentTime = this.GetDate();
				}
			}
			catch (Services.ServicesContract.Exception.CommunicationRestrictedException comrestex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadConfiguration - A CommunicationRestrictedException occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, comrestex);
			}
			catch (NotImplementedException notimplex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadConfiguration - A NotImplementedException occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, notimplex);
			}
			catch (Services.ServicesContract.Exception.UnexpectedDisconnectionException disconex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadConfiguration - A UnexpectedDisconnectionException occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, disconex);
			}

			}
			finally
			{
				IsBusy = false;
			}
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadConfiguration finished.");
		}

		/// <summary>
		/// Saves the configuration.
		/// </summary>
		public void SaveConfiguration()
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SaveConfiguration called.");

			SaveConfiguration(m_InstallationService.CurrentInstallation);
		}

		/// <summary>
		/// Saves the configuration.
		/// </summary>
		/// <param name="currentInstallation">The current installation.</param>
		public void SaveConfiguration(InstallationBo currentInstallation)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SaveConfiguration called.");

			IsBusy = true;

			if (currentInstallation == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveConfiguration - The parameter 'currentInstallation' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("currentInstallation", "The parameter 'currentInstallation' is null");
			}

			if (m_DevicesLoaded != null)
			{
				// Only devices flagged as edited are written. Each is written at the address it is
				// cached under.
				foreach (KeyValuePair<Tuple<TypeDevice, string>, DeviceBo> deviceLoaded in m_DevicesLoaded)
				{
					if (deviceLoaded.Value != null)
					{
						if (deviceLoaded.Value.IsEdited)
						{
							// SaveDevice does not change m_DevicesLoaded, so iterating the
							// dictionary while saving is allowed.
							SaveDevice(deviceLoaded.Key.Item2, deviceLoaded.Value);
						}
					}
				}
			}

			IsBusy = false;
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SaveConfiguration finished.");
		}

		/// <summary>
		/// Set the serial number used for the communication with the installation if needed
		/// </summary>
		/// <param name="device">The device</param>
		public void SetRemoteSerialNumber(DeviceBo device)
		{
			if (device != null && m_InstallationService != null && m_InstallationService.CurrentInstallation != null)
			{
				switch (device.Type)
				{
					case TypeDevice.TT:
						// Only a remote serial number starting with 'X' is replaced. Once it has
						// been replaced, later calls leave it unchanged.
						if (m_InstallationService.CurrentInstallation.RemoteSerialNumber.StartsWith('X'.ToString(CultureInfo.InvariantCulture))
							&& device is TransmittorDeviceBo)
						{
							// A transmittor supplies the serial number of its plug, while a plug
							// supplies its own serial number.
							m_InstallationService.CurrentInstallation.RemoteSerialNumber = ((TransmittorDeviceBo)device).SerialNumberPlug;
							m_InstallationService.Set(m_InstallationService.CurrentInstallation);
						}
						break;
					case TypeDevice.Plug:
						if (m_InstallationService.CurrentInstallation.RemoteSerialNumber.StartsWith('X'.ToString(CultureInfo.InvariantCulture))
							&& device is PlugDeviceBo)
						{
							m_InstallationService.CurrentInstallation.RemoteSerialNumber = device.SerialNumber;
							m_InstallationService.Set(m_InstallationService.CurrentInstallation);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Gets the address Inova of the Alarm System.
		/// </summary>
		private byte[] GetAddressInovaAlarmSystem()
		{
			byte[] adresseInovaAlarmSystem = null;

			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetAddressInovaAlarmSystem called.");
			if (InstallationConfiguration != null)
			{
				switch (m_CommunicationService.Type)
				{
					// With no link or a dongle link, the panel address is derived from the stored
					// local serial number without any exchange with the device.
					case CommunicationType.None:
					case CommunicationType.Dongle:
						adresseInovaAlarmSystem = m_CommunicationService.ConvertLocalSerialNumberToAddressInova(InstallationConfiguration.LocalSerialNumber);
						break;
					case CommunicationType.WebService:
						// Over the web service the address has to be asked from the device, which
						// may load devices into the cache as a side effect.
						adresseInovaAlarmSystem = GetAddressInovaAlarmSystemByWebService();
						break;
				}
			}
			return adresseInovaAlarmSystem;
		}

		/// <summary>
		/// Gets the address Inova of the Alarm System by Web Service
		/// </summary>
		private byte[] GetAddressInovaAlarmSystemByWebService()
		{
			// The web-service lookup runs once per session. The result is cached in
			// m_AlarmSystemInovaId and cleared only by Cleanup.
			if (m_AlarmSystemInovaId == null)
			{
				// BitConverter.ToString writes each byte as two uppercase hex digits joined by
				// dashes, for example "01-AB". Removing the dashes gives "01AB", the string form
				// used for cache keys.
				string addressInova = BitConverter.ToString(UNIVERSAL_ADDRESS_INOVA_ALARM_SYSTEM).Replace("-", string.Empty);
				//Browse all TypeMemoryAreaForRecognizeDevice and fill m_DevicesLoaded
				LoadDevice(addressInova, 0, -1, TypeDevice.AlarmSystem, new List<TypeDevice>() { TypeDevice.AlarmSystem, TypeDevice.TT }, true);
				//Get data from m_DevicesLoaded
				DeviceBo device = GetDevice(addressInova, TypeDevice.AlarmSystem);
				if (device is IDeviceWithAlarmSystemInovaId)
				{
					m_AlarmSystemInovaId = ((IDeviceWithAlarmSystemInovaId)device).AlarmSystemInovaId;
					string alarmSystemInovaId = BitConverter.ToString(((IDeviceWithAlarmSystemInovaId)device).AlarmSystemInovaId).Replace("-", string.Empty);
					//Check if the device is a AlarmSystem and not a Transmittor and replace 
					//the new AlarmSystem device in m_DevicesLoaded indexed by the new addressInova 
					if (device.AddressInova == alarmSystemInovaId)
					{
						// Tuple equality compares the items, so this new tuple matches keys built
						// with Tuple.Create elsewhere.
						Tuple<TypeDevice, string> alarmSystemModified = new Tuple<TypeDevice, string>(TypeDevice.AlarmSystem, alarmSystemInovaId);
						if (m_DevicesLoaded.ContainsKey(alarmSystemModified))
						{
							m_DevicesLoaded.Remove(alarmSystemModified);
						}
						m_DevicesLoaded.Add(alarmSystemModified, device);
					}
					else
					{
						//the device is connected by Web Service so m_InstallationData.RemoteSerialNumber has to be match with AlarmSystemMainInovaId
						m_ConnectedByWebServiceTransmittorMainInovaId = device.AddressInova;
						//Delete memoryareas which are read only for refresh databse database anyway
						if (device.MemoryBlocks.Count(x => !EnumHelperTypeMemoryArea.IsOptional(x.Key)) != device.DeviceDefaultMemoryAreas.Count)
						{
							m_DeviceService.Remove(device);
						}
					}
					// The universal-address entry is removed in both branches, so after success no
					// device stays cached under that key.
					Tuple<TypeDevice, string> keyUniversalAddress = new Tuple<TypeDevice, string>(TypeDevice.AlarmSystem, addressInova);
					if (m_DevicesLoaded.ContainsKey(keyUniversalAddress))
					{
						m_DevicesLoaded.Remove(keyUniversalAddress);
					}
				}
				else
				{
					// Reached when the device is null or does not carry an alarm system address.
					// m_AlarmSystemInovaId stays null, so the next call tries the universal
					// address again.
					throw new SystemNotCompatibleException(GetType().Name + " - GetAddressInovaAlarmSystemByWebService - The device has the descriptor " + (device != null ? device.Descriptor.ToString(CultureInfo.InvariantCulture) : "null") + ".");
				}
			}
			return m_AlarmSystemInovaId;
		}

		/// <summary>
		/// Converts ByteArrays to memory areas
		/// </summary>
		private IDictionary<TypeMemoryArea, MemoryAreaBo> ConvertByteArraysToMemoryAreasBo(IDictionary<TypeMemoryArea, byte[]> memoryAreas)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - ConvertByteArraysToMemoryAreasBo called.");
			IDictionary<TypeMemoryArea, MemoryAreaBo> convertedMemoryAreas = null;
			if (memoryAreas == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method ConvertByteArraysToMemoryAreasBo - The parameter 'memoryAreas' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("memoryAreas", "The parameter 'memoryAreas' is null");
			}
			// Empty input gives an empty dictionary. Each byte array is wrapped in its own
			// MemoryAreaBo under the same key.
			convertedMemoryAreas = new Dictionary<TypeMemoryArea, MemoryAreaBo>();
			foreach (TypeMemoryArea key in memoryAreas.Keys)
			{
				convertedMemoryAreas.Add(key, new MemoryAreaBo(memoryAreas[key]));
			}

			return convertedMemoryAreas;
		}

		/// <summary>
		/// Gets the date.
		/// </summary>
		/// <returns>The date.</returns>
		public DateTime GetDate()
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetDate called.");

			try
			{
				// Catch clauses are tried in order, so the three specific types are rethrown
				// unchanged and keep their stack trace. Any other CommunicationServiceException is
				// wrapped.
				return m_CommunicationService.GetDate();
			}
			catch (Services.ServicesContract.Exception.CommunicationRestrictedException)
			{
				string exceptionMessage = this.GetType().Name + " - Method GetDate - A CommunicationRestrictedException occurs.";
				m_Logger.Error(exceptionMessage);
				throw;
			}
			catch (NotImplementedException)
			{
				string exceptionMessage = this.GetType().Name + " - Method GetDate - A NotImplementedException occurs.";
				m_Logger.Error(exceptionMessage);
				throw;
			}
			catch (Services.ServicesContract.Exception.UnexpectedDisconnectionException)
			{
				string exceptionMessage = this.GetType().Name + " - Method GetDate - A UnexpectedDisconnectionException occurs.";
				m_Logger.Error(exceptionMessage);
				throw;
			}
			catch (Services.ServicesContract.Exception.CommunicationServiceException commex)
			{
				string exceptionMessage = this.GetType().Name + " - Method GetDate - A communication service exception occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, commex);
			}
		}

		/// <summary>
		/// Sets the date.
		/// </summary>
		/// <param name="date">The date.</param>
		public void SetDate(DateTime date)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SetDate called.");

			// MinValue and MaxValue are rejected before any communication happens.
			if (date == DateTime.MinValue || date == DateTime.MaxValue)
			{
				string exceptionMessage = this.GetType().Name + " - Method SetDate - The parameter 'date' is incorrect.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentException("The parameter 'date' is incorrect", "date");
			}

			try
			{
				m_CommunicationService.SetDate(date);
			}
			catch (Services.ServicesContract.Exception.DisconnectionFailedException)
			{
				string exceptionMessage = this.GetType().Name + " - Method SetDate - A DisconnectionFailedException occurs.";
				m_Logger.Error(exceptionMessage);
				throw;
			}
			catch (Services.ServicesContract.Exception.UnexpectedDisconnectionException)
			{
				string exceptionMessage = this.GetType().Name + " - Method SetDate - A UnexpectedDisconnectionException occurs.";
				m_Logger.Error(exceptionMessage);
				throw;
			}
			catch (Services.ServicesContract.Exception.CommunicationRestrictedException)
			{
				string exceptionMessage = this.GetType().Name + " - Method SetDate - A CommunicationRestrictedException occurs.";
				m_Logger.Error(exceptionMessage);
				throw;
			}
			catch (NotImplementedException)
			{
				string exceptionMessage = this.GetType().Name + " - Method SetDate - A NotImplementedException occurs.";
				m_Logger.Error(exceptionMessage);
				throw;
			}
			catch (Services.ServicesContract.Exception.CommunicationServiceException commex)
			{
				string exceptionMessage = this.GetType().Name + " - Method SetDate - A communication service exception occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, commex);
			}
		}

		/// <summary>
		/// Loads the current alarm system.
		/// </summary>
		/// <param name="loadWithCommunication">A value indicating whether load device with communication.</param>
		private void LoadCurrentAlarmSystem(bool loadWithCommunication)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadCurrentAlarmSystem called.");

			try
			{
				// GetAddressInovaAlarmSystem returns null for communication types other than None,
				// Dongle and WebService, or when no installation is set. BitConverter.ToString then
				// throws ArgumentNullException, which is not caught here.
				m_CurrentAlarmSystemInovaId = BitConverter.ToString(GetAddressInovaAlarmSystem()).Replace("-", string.Empty);
			}
			catch (Services.ServicesContract.Exception.MemoryAreaOutOfBoundsException mematoutex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadCurrentAlarmSystem - A memory area out of bounds exception occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, mematoutex);
			}
			catch (Services.ServicesContract.Exception.MemoryAreaException memaex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadCurrentAlarmSystem - A memory area exception occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, memaex);
			}

			// refCode 0 and deviceIndex -1 still let the panel be read, because
			// GetDeviceHasMemoryAreas treats AlarmSystem as having memory areas when refCode is 0.
			LoadDevice(m_CurrentAlarmSystemInovaId, 0, -1, TypeDevice.AlarmSystem, loadWithCommunication);

			// The configuration cannot continue without a panel, so a failed load stops here
			// instead of returning an empty configuration.
			if (GetDevice(m_CurrentAlarmSystemInovaId, TypeDevice.AlarmSystem) == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadCurrentAlarmSystem - The installation has not current alarm system.";
				m_Logger.Error(exceptionMessage);
				throw new NoCurrentAlarmSystemException(exceptionMessage);
			}
		}

		/// <summary>
		/// Loads the commands.
		/// </summary>
		/// <param name="loadWithCommunication">A value indicating whether load device with communication.</param>
		private void LoadCommands(bool loadWithCommunication)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadCommands called.");

            if (CurrentAlarmSystem != null && CurrentAlarmSystem.CommandDevices != null)
			{
				foreach (var commandDevice in CurrentAlarmSystem.CommandDevices)
				{
					// Commands whose connected remote configuration flag is set are not loaded
					// here.
					if (!GetCommandHasMemoryAreas(commandDevice.DeviceIndex))
					{
						LoadDevice(commandDevice.InovaId, commandDevice.RefCode, commandDevice.DeviceIndex, TypeDevice.Command, loadWithCommunication);
					}
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether command has memory areas.
		/// </summary>
		/// <param name="deviceIndex">The device index.</param>
		/// <returns>True if command has memory areas; otherwise false.</returns>
		private bool GetCommandHasMemoryAreas(int deviceIndex)
		{
			IAlarmSystemDeviceBo alarmSystemDevice = CurrentAlarmSystem as IAlarmSystemDeviceBo;
			if (alarmSystemDevice != null)
			{
				return alarmSystemDevice.GetConnectedCommandRemoteConfiguration(deviceIndex);
			}
			return false;
		}

		/// <summary>
		/// Loads the detectors.
		/// </summary>
		/// <param name="loadWithCommunication">A value indicating whether load device with communication.</param>
		private void LoadDetectors(bool loadWithCommunication)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadDetectors called.");

			try
			{
                if (CurrentAlarmSystem != null && CurrentAlarmSystem.DetectorDevices != null)
				{
					foreach (var detectorDevice in CurrentAlarmSystem.DetectorDevices)
					{
						// Detectors flagged as Carir outdoor are not loaded here.
						if (!GetDetectorHasMemoryAreas(detectorDevice.DeviceIndex))
						{
							LoadDevice(detectorDevice.InovaId, detectorDevice.RefCode, detectorDevice.DeviceIndex, TypeDevice.Detector, loadWithCommunication);
						}
					}
				}
			}
			catch (Services.ServicesContract.Exception.MemoryAreaOutOfBoundsException mematoutex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadDetectors - A memory area out of bounds exception occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, mematoutex);
			}
			catch (Services.ServicesContract.Exception.MemoryAreaException memaex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadDetectors - A memory area exception occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, memaex);
			}
		}

		/// <summary>
		/// Gets a value indicating whether detector has memory areas.
		/// </summary>
		/// <param name="deviceIndex">The device index.</param>
		/// <returns>True if detector has memory areas; otherwise false.</returns>
		private bool GetDetectorHasMemoryAreas(int deviceIndex)
		{
			IAlarmSystemDeviceBo alarmSystemDevice = CurrentAlarmSystem as IAlarmSystemDeviceBo;
			if (alarmSystemDevice != null)
			{

				return alarmSystemDevice.GetConnectedDetectorIsCarirOutdoor(deviceIndex);
			}
			return false;
		}

		/// <summary>
		/// Load devices and sub devices of type input card.
		/// </summary>
		/// <param name="loadWithCommunication">A value indicating whether load device with communication.</param>
		private void LoadInputCard(bool loadWithCommunication)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadInputCard called.");

			try
			{
				//Reinit the announcers device fictives in the database
				if (loadWithCommunication && m_DeviceService != null)
				{
					foreach (DeviceBo deviceDatabase in m_DeviceService.FindByInstallationIdAndTypeDevice(this.InstallationConfiguration.Id, TypeDevice.InputCard))
					{
						m_DeviceService.Remove(deviceDatabase);
					}
				}

				if (this.CurrentAlarmSystem != null)
				{
					// Input cards are loaded only while the panel reports an input card as
					// connected.
					if (this.CurrentAlarmSystem.IsInputCardConnected && CurrentAlarmSystem.InputCardDevices != null)
					{
						foreach (var inputCardDevice in CurrentAlarmSystem.InputCardDevices)
						{
							// Input card sub devices are stored and cached under
							// TypeDevice.InputCard.
							LoadDevice(inputCardDevice.InovaId, inputCardDevice.RefCode, inputCardDevice.DeviceIndex, TypeDevice.InputCard, loadWithCommunication);
						}
					}
				}
			}
			catch (Services.ServicesContract.Exception.MemoryAreaOutOfBoundsException mematoutex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadInputCard - A memory area out of bounds exception occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, mematoutex);
			}
			catch (Services.ServicesContract.Exception.MemoryAreaException memaex)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadInputCard - A memory area exception occurs.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage, memaex);
			}
		}

		/// <summary>
		/// Gets a device with a specific adress inova from the configuration.
		/// </summary>
		/// <param name="addressInova">The address inova.</param>
		/// <param name="type">The type of device.</param>
		/// <returns>The device.</returns>
		public DeviceBo GetDevice(string addressInova, TypeDevice type)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetDevice called.");

			if (!string.IsNullOrEmpty(addressInova) && m_DevicesLoaded != null)
			{
				if (m_DevicesLoaded.ContainsKey(Tuple.Create(type, addressInova)))
				{					
					return m_DevicesLoaded[Tuple.Create(type, addressInova)];
				}
				// Falls back to a match that ignores the first character of both addresses. For
				// example, "A1B2C3" finds a key stored as "01B2C3". When several keys match, the
				// one returned depends on dictionary enumeration order.
				IList<Tuple<TypeDevice, string>> keyDevice = m_DevicesLoaded.Keys.Where(k => k.Item1.Equals(type) && k.Item2.Substring(1).Equals(addressInova.Substring(1))).ToList();
				if (keyDevice.Count > 0)
				{
					return m_DevicesLoaded[keyDevice[0]];
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the camera with the specifix <b>id</b>.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The camera.</returns>
		public CameraBo GetCamera(string uuid)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetCamera called.");

			if (!string.IsNullOrEmpty(uuid) && m_CamerasLoaded != null)
			{
				if (m_CamerasLoaded.ContainsKey(uuid))
				{
					return m_CamerasLoaded[uuid];
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the device with user parameters who have a camera. This device may be transmission load or a device connected to the alarm system.
		/// </summary>
		/// <param name="installationId">The id of installation</param>
		/// <returns>The device</returns>
		public IPluggableDevice003Bo GetInstallationDeviceWithUserParametersVideo(Guid currentInstallationId)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetInstallationDeviceWithUserParametersVideo called.");
			
			// Only the first installation returned for the id is used. An unknown id gives null.
			InstallationBo currentInstallation = m_InstallationService.FindByIds(new List<Guid>() { currentInstallationId }).FirstOrDefault();
			if(currentInstallation != null)
			{
				string installationRemoteSerialNumber = currentInstallation.RemoteSerialNumber;
				//Browse devices of type plug connected to the alarm system to find the device with user parameters video
				List<AlarmSystemLearnedDeviceBo> deviceConnectedToAlarmSystem = CurrentAlarmSystem.PlugDevices.Where(x => (installationRemoteSerialNumber.EndsWith(x.InovaId))).ToList();

				if (deviceConnectedToAlarmSystem.Any())
				{
					AlarmSystemLearnedDeviceBo plugDeviceConnected = deviceConnectedToAlarmSystem.First();
					ConsultDevice(plugDeviceConnected.InovaId, plugDeviceConnected.RefCode, plugDeviceConnected.DeviceIndex, TypeDevice.Plug);
					return GetDevice(plugDeviceConnected.InovaId, TypeDevice.Plug) as IPluggableDevice003Bo;
				}
				else
				{
					IList<Tuple<string, ITransmittorDeviceBo>> transmittorDevicesConnected = new List<Tuple<string, ITransmittorDeviceBo>>();
					// Without a matching plug, every learned transmittor is consulted from the
					// database only. A transmittor matches when its plug serial number equals the
					// remote serial number exactly.
					foreach (AlarmSystemLearnedDeviceBo transmittorConnected in CurrentAlarmSystem.TransmittorDevices)
					{
						ConsultDevice(transmittorConnected.InovaId, transmittorConnected.RefCode, transmittorConnected.DeviceIndex, TypeDevice.TT);
						ITransmittorDeviceBo consultedTransmitorConnected = GetDevice(transmittorConnected.InovaId, TypeDevice.TT) as ITransmittorDeviceBo;
						// Transmittors not found in the database give null here and are skipped.
						if (consultedTransmitorConnected != null && consultedTransmitorConnected.SerialNumberPlug == installationRemoteSerialNumber)
						{
							transmittorDevicesConnected.Add(new Tuple<string, ITransmittorDeviceBo>(transmittorConnected.InovaId, consultedTransmitorConnected));
						}
					}

					if (transmittorDevicesConnected.Any())
					{
						Tuple<string, ITransmittorDeviceBo> transmittorDeviceConnected = transmittorDevicesConnected.First();
						return GetDevice(transmittorDeviceConnected.Item1, TypeDevice.TT) as IPluggableDevice003Bo;
					}
				}
			}
			return null; 
		}

		/// <summary>
		/// Gets the transmittor firstly connected with LAN
		/// </summary>
		/// <returns>The transmittor</returns>
		public ITransmittorDeviceBo GetConnectedByWebServiceTransmittor()
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetConnectedByWebServiceTransmittor called.");

			ITransmittorDeviceBo transmittorConnectedByWebService = null;
			AlarmSystemLearnedDeviceBo transmittorConnectedByWebServiceLearned = this.GetConnectedByWebServiceLearnedTransmittor();
			// Other learned device types, and null, give null.
			if (transmittorConnectedByWebServiceLearned is AlarmSystemLearnedTransmittorBo)
			{
				ConsultDevice(transmittorConnectedByWebServiceLearned.InovaId, transmittorConnectedByWebServiceLearned.RefCode, transmittorConnectedByWebServiceLearned.DeviceIndex, TypeDevice.TT);
				transmittorConnectedByWebService = GetDevice(transmittorConnectedByWebServiceLearned.InovaId, TypeDevice.TT) as ITransmittorDeviceBo; 
			}
			return transmittorConnectedByWebService;
		}

		/// <summary>
		/// Gets all the devices.
		/// </summary>
		/// <returns>The devices.</returns>
		public IList<DeviceBo> GetDevices()
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetDevices called.");

			if (m_DevicesLoaded != null)
			{
				return m_DevicesLoaded.Values.ToList();
			}
			return null;
		}

		/// <summary>
		/// Gets all the cameras.
		/// </summary>
		/// <returns>The cameras.</returns>
		public IList<CameraBo> GetCameras()
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetCameras called.");

			if (m_CamerasLoaded != null)
			{
				return m_CamerasLoaded.Values.ToList();
			}
			return null;
		}

		#region Lazy Load

		public void ConsultDevice(string addressInova, int refCode, int deviceIndex, TypeDevice type)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - ConsultDevice called.");

			LoadDevice(addressInova, refCode, deviceIndex, type, false);
		}

		public void LoadDevice(string addressInova, int refCode, int deviceIndex, TypeDevice type)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadDevice called.");

			LoadDevice(addressInova, refCode, deviceIndex, type, true);
		}

		/// <summary>
		/// Loads a device.
		/// </summary>
		/// <param name="addressInova">The address inova.</param>
		/// <param name="refCode">The reference codee.</param>
		/// <param name="deviceIndex">>The device index.</param>
		/// <param name="type">The type of device.</param>
		public void LoadDeviceAsync(string addressInova, int refCode, int deviceIndex, TypeDevice type, Action callback, Action<Exception> errorCallback = null)
		{
			// The load runs off the UI thread, and both callbacks are marshalled back to the UI
			// thread.
			ThreadingHelper.ExecuteAsyncAction(() =>
			{
				LoadDevice(addressInova, refCode, deviceIndex, type);
				ThreadingHelper.ExecuteOnUiThread(() =>
				{
					if (callback != null) callback();
				}
				);
			}, (Exception exception) =>
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadDeviceAsync - An exception occurs: " + exception.Message;
				m_Logger.Error(exceptionMessage);
				if (errorCallback != null)
				{
					ThreadingHelper.ExecuteOnUiThread(() =>
					{
						errorCallback(exception);
					}
					);
				}
				else
				{
					// Without errorCallback the exception is thrown again inside the error handler
					// of ThreadingHelper.
					throw exception;
				}
			});
		}

		/// <summary>
		/// Loads a device.
		/// </summary>
		/// <param name="addressInova">The address inova.</param>
		/// <param name="refCode">The reference code.</param>
		/// <param name="deviceIndex">The device index.</param>
		/// <param name="loadWithCommunication">A value indicating whether load device with communication.</param>
		/// <param name="type">The type of device.</param>
		private void LoadDevice(string addressInova, int refCode, int deviceIndex, TypeDevice type, bool loadWithCommunication)
		{
			LoadDevice(addressInova, refCode, deviceIndex, type, new List<TypeDevice>() { type }, loadWithCommunication);
		}

		/// <summary>
		/// Loads a device.
		/// </summary>
		/// <param name="addressInova">The address inova.</param>
		/// <param name="refCode">The reference code.</param>
		/// <param name="deviceIndex">The device index.</param>
		/// <param name="loadWithCommunication">A value indicating whether load device with communication.</param>
		/// <param name="type">The type of device.</param>
		private void LoadDevice(string addressInova, int refCode, int deviceIndex, TypeDevice type, IList<TypeDevice> typesToSearch, bool loadWithCommunication)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadDevice called.");

			string addressInovaToLoad = addressInova;

			IsBusy = true;
			DeviceBo deviceBo = null;
			Tuple<TypeDevice, string> keyDevice = Tuple.Create(type, addressInovaToLoad);
			// A device is fetched only when its key is missing or its cached device is not yet
			// marked Loaded. A key that maps to null is treated as done and is skipped until the
			// cache is cleared.
			if (!m_DevicesLoaded.ContainsKey(keyDevice) || (m_DevicesLoaded[keyDevice] != null && !m_DevicesLoaded[keyDevice].Loaded))
			{
				if (loadWithCommunication)
				{
					// This may rewrite addressInovaToLoad to the address the device reports about
					// itself, so the database lookup below searches under the device's real
					// address.
					LoadUnversionedDeviceByCommunication(ref addressInovaToLoad, refCode, deviceIndex, type);
				}

				if (InstallationConfiguration != null)
				{
					try
					{
						// The database is read even after a live read, because the live read has
						// just stored its result there. The device that enters the cache is always
						// the database copy.
						deviceBo = LoadDevicesByDatabase(InstallationConfiguration.Id, typesToSearch, addressInovaToLoad).FirstOrDefault();
					}
					catch (DeviceServiceException devicex)
					{
						string exceptionMessage = this.GetType().Name + " - Method LoadDevice - A device service exception occurs.";
						m_Logger.Error(exceptionMessage);
						throw new ConfigurationServiceException(exceptionMessage, devicex);
					}
				}

				if (deviceBo != null)
				{
					//load device
					DeviceBo newDeviceLoaded = GetVersionedDeviceByDatabase(deviceBo, addressInovaToLoad, deviceIndex, type, loadWithCommunication);
					// The cache key uses the address the caller asked for, not addressInovaToLoad.
					// A transmittor reached through the alarm system's address is therefore still
					// found by the address it was requested with, even though the database row
					// carries its own address.
					Tuple<TypeDevice, string> newKeyDevice = Tuple.Create(type, addressInova);
					if (m_DevicesLoaded.ContainsKey(newKeyDevice))
					{
						m_DevicesLoaded.Remove(newKeyDevice);
					}
					// newDeviceLoaded can be null when GetVersionedDeviceByDatabase declines to
					// build the device. The null is still cached and blocks later loads of that
					// key until Cleanup or ReloadConfiguration.
					m_DevicesLoaded.Add(newKeyDevice, newDeviceLoaded);
				}
			}

			IsBusy = false;
		}

		/// <summary>
		/// Loads the device by communication (unversionned)
		/// </summary>
		/// <param name="addressInovaToLoad">The address inova of the device to load. It can be changed after the load if the device connected is not of the same type.</param>
		/// <param name="refCode">The device reference</param>
		/// <param name="type">The type of the device to load</param>
		private void LoadUnversionedDeviceByCommunication(ref string addressInovaToLoad, int refCode, int deviceIndex, TypeDevice type)
		{
			DeviceBo deviceBo = null;
			// Outside the Connected state nothing is read and the address is left
			// unchanged, so the caller falls back to whatever the database already holds.
			if (m_CommunicationService.State == CommunicationState.Connected)
			{
				// For example, an AlarmSystem with refCode 0 counts as having memory areas. A
				// Detector with refCode 0 does not, so nothing is read, the cut dictionary is
				// empty, the descriptor is 0, and the factory is still called.
				bool deviceHasMemoryAreas = GetDeviceHasMemoryAreas(type, refCode, deviceIndex);
				try
				{
					//get all the memory
					byte[] addressInova = GetAddressInovaForLoading(type, addressInovaToLoad);
					IDictionary<TypeMemoryArea, byte[]> allMemoryAreas = GetAllMemoryAreas(type, deviceHasMemoryAreas, addressInova);
					//cut the memory
					IDictionary<TypeMemoryArea, byte[]> cutMemoryAreas = CutAllMemoryAreas(allMemoryAreas);
					//get the memory area for the descriptor
					MemoryAreaBo memoryAreaDescriptor = GetMemoryAreaForDescriptor(cutMemoryAreas, type);
					//get the descriptor
					int descriptor = GetDescriptor(memoryAreaDescriptor, type, deviceHasMemoryAreas);
					//get the unversionned device
					deviceBo = m_DeviceFactoryService.GetVersionedDevice(ConvertByteArraysToMemoryAreasBo(cutMemoryAreas), descriptor, addressInovaToLoad, type, deviceIndex, this.CurrentAlarmSystem as IAlarmSystemDeviceBo, true, DateTime.Now);
					if (deviceBo != null)
					{
						//If addressInova of device is different from addressInova in the database
						//Example: A transmittor plugged on a alarm system but connected by the telephone network.
						//the addressInova used to connected is the one of the alarm system
						//but the addressInova is the one of the transmittor.
						addressInovaToLoad = deviceBo.AddressInova;
					}
				}
				catch (MemoryAreaOutOfBoundsException mematoutex)
				{
					string exceptionMessage = this.GetType().Name + " - Method LoadUnversionedDeviceByCommunication - A memory area out of bounds exception occurs.";
					m_Logger.Error(exceptionMessage);
					throw new ConfigurationServiceException(exceptionMessage, mematoutex);
				}
				catch (MemoryAreaException memaex)
				{
					string exceptionMessage = this.GetType().Name + " - Method LoadUnversionedDeviceByCommunication - A memory area exception occurs.";
					m_Logger.Error(exceptionMessage);
					throw new ConfigurationServiceException(exceptionMessage, memaex);
				}
				catch (DeviceException devex)
				{
					string exceptionMessage = this.GetType().Name + " - Method LoadUnversionedDeviceByCommunication - A device exception occurs.";
					m_Logger.Error(exceptionMessage);
					throw new ConfigurationServiceException(exceptionMessage, devex);
				}
				catch (DeviceFactoryServiceException devicefex)
				{
					string exceptionMessage = this.GetType().Name + " - Method LoadUnversionedDeviceByCommunication - A device factory service exception occurs.";
					m_Logger.Error(exceptionMessage);
					throw new ConfigurationServiceException(exceptionMessage, devicefex);
				}

				if (deviceBo != null)
				{
					// The device read from the link is persisted here before LoadDevice reads it
					// back from the database. Reversing this order would cache the stale database
					// copy.
					SaveDeviceInDatabase(deviceBo, deviceBo.MemoryBlocks);
				}
			}
		}

		/// <summary>
		/// Gets the learned transmittor connected by web service
		/// </summary>
		/// <returns></returns>
		private AlarmSystemLearnedDeviceBo GetConnectedByWebServiceLearnedTransmittor()
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetConnectedByWebServiceLearnedTransmittor called.");

			AlarmSystemLearnedDeviceBo transmittorConnectedByWebService = null;
			// Stays null until the web-service lookup has found that a transmittor, not the panel,
			// answered on the universal address.
			if (this.CurrentAlarmSystem != null && !string.IsNullOrEmpty(m_ConnectedByWebServiceTransmittorMainInovaId))
			{
				//Browse devices to find the transmitter with matching addressInova in CurrentAlarmSystem.
                transmittorConnectedByWebService = CurrentAlarmSystem.GetLearnedDeviceWithMatchingAddressInova(m_ConnectedByWebServiceTransmittorMainInovaId, TypeDevice.TT);
			}
			return transmittorConnectedByWebService;
		}

		/// <summary>
		/// Gets the versioned device by database.
		/// </summary>
		/// <param name="unversionedDevice">The unversioned device.</param>
		/// <param name="addressInovaToLoad">The address Inova to load.</param>
		/// <param name="deviceIndex">The device index.</param>
		/// <param name="type">The type to load.</param>
		/// <returns>The device loaded.</returns>
		private DeviceBo GetVersionedDeviceByDatabase(DeviceBo unversionedDevice, string addressInovaToLoad, int deviceIndex, TypeDevice type, bool loadDeviceWithCommunication)
		{
			DeviceBo deviceLoaded = null;
			if (unversionedDevice != null && unversionedDevice.MemoryBlocks != null)
			{
				// A device is built from the database only if it has no blocks at all, or at least
				// one block with a header whose type is not optional. A row holding only optional
				// areas gives null.
				if (unversionedDevice.MemoryBlocks.Count == 0 || unversionedDevice.MemoryBlocks.Values.Any(x => x != null && x.Header != null && !EnumHelperTypeMemoryArea.IsOptional(x.Header.Type)))
				{
					//Load device
					try
					{
						deviceLoaded = m_DeviceFactoryService.GetVersionedDevice(unversionedDevice.MemoryBlocks, unversionedDevice.Descriptor, addressInovaToLoad, type, deviceIndex, this.CurrentAlarmSystem as IAlarmSystemDeviceBo, loadDeviceWithCommunication, unversionedDevice.DateLastLogin);
					}
					catch (MemoryAreaException memaex)
					{
						string exceptionMessage = this.GetType().Name + " - Method GetVersionedDeviceByDatabase - A memory area exception occurs.";
						m_Logger.Error(exceptionMessage);
						throw new ConfigurationServiceException(exceptionMessage, memaex);
					}
					catch (DeviceException devicex)
					{
						string exceptionMessage = this.GetType().Name + " - Method GetVersionedDeviceByDatabase - A device exception occurs.";
						m_Logger.Error(exceptionMessage);
						throw new ConfigurationServiceException(exceptionMessage, devicex);
					}
					catch (DeviceFactoryServiceException devicefex)
					{
						string exceptionMessage = this.GetType().Name + " - Method GetVersionedDeviceByDatabase - A device factory service exception occurs.";
						m_Logger.Error(exceptionMessage);
						throw new ConfigurationServiceException(exceptionMessage, devicefex);
					}
					//Force ids, version, name, commercial reference and commercial designations from Database
					deviceLoaded.Id = unversionedDevice.Id;
					deviceLoaded.InstallationId = unversionedDevice.InstallationId;
					// Commercial names come from the catalog by coded reference. If the catalog
					// has no entry, the reference and designations stay as the factory set them.
					ProductXmlBo dataProduct = m_DeviceCatalogService.GetProduct(deviceLoaded.CodedReference);
					if (dataProduct != null)
					{
						deviceLoaded.CommercialReference = dataProduct.RefCom;
						deviceLoaded.CommercialDesignations.Add("de-DE", dataProduct.NameDe);
						deviceLoaded.CommercialDesignations.Add("es-ES", dataProduct.NameEs);
						deviceLoaded.CommercialDesignations.Add("fr-FR", dataProduct.NameFr);
						deviceLoaded.CommercialDesignations.Add("it-IT", dataProduct.NameIt);
						deviceLoaded.CommercialDesignations.Add("nl-NL", dataProduct.NameNl);
						deviceLoaded.CommercialDesignations.Add("en-US", dataProduct.NameGb);
					}
				}
			}
			return deviceLoaded;
		}

		/// <summary>
		/// Loads a camera.
		/// </summary>
		/// <param name="uuid">The uuid.</param>
		public void LoadCamera(string uuid)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadCamera called.");

			IsBusy = true;
			CameraBo cameraBo = null;
			// Cameras are read only from the database. A uuid with no database row is not cached,
			// so each call asks the database again.
			if (!m_CamerasLoaded.ContainsKey(uuid))
			{
				if (InstallationConfiguration != null)
				{
					try
					{
						cameraBo = LoadCamerasByDatabase(InstallationConfiguration.Id, uuid).FirstOrDefault();
					}
					catch (CameraServiceException cameraex)
					{
						string exceptionMessage = this.GetType().Name + " - Method LoadCamera - A camera service exception occurs.";
						m_Logger.Error(exceptionMessage);
						throw new ConfigurationServiceException(exceptionMessage, cameraex);
					}
				}

				if (cameraBo != null)
				{
					if (m_CamerasLoaded.ContainsKey(uuid))
					{
						m_CamerasLoaded.Remove(uuid);
					}
					m_CamerasLoaded.Add(uuid, cameraBo);
				}
			}

			IsBusy = false;
		}

		/// <summary>
		/// Load the device with user parameters who have a camera. This device may be transmission load or a device connected to the alarm system.
		/// </summary>
		/// <param name="installationId">The id of installation</param>
		public void LoadInstallationDeviceWithUserParametersVideo(Guid currentInstallationId)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadInstallationDeviceWithUserParametersVideo called.");

			InstallationBo currentInstallation = m_InstallationService.FindByIds(new List<Guid>() { currentInstallationId }).FirstOrDefault();
			if (currentInstallation != null)
			{
				string installationRemoteSerialNumber = currentInstallation.RemoteSerialNumber;
				//Browse devices of type plug connected to the alarm system to find the device with user parameters video
				List<AlarmSystemLearnedDeviceBo> deviceConnectedToAlarmSystem = CurrentAlarmSystem.PlugDevices.Where(x => (installationRemoteSerialNumber.EndsWith(x.InovaId))).ToList();

				if (deviceConnectedToAlarmSystem.Any())
				{
					AlarmSystemLearnedDeviceBo plugDeviceConnected = deviceConnectedToAlarmSystem.First();
					LoadDevice(plugDeviceConnected.InovaId, plugDeviceConnected.RefCode, plugDeviceConnected.DeviceIndex, TypeDevice.Plug);
				}
				else
				{
					IList<Tuple<string, ITransmittorDeviceBo>> transmittorDevicesConnected = new List<Tuple<string, ITransmittorDeviceBo>>();
					foreach (AlarmSystemLearnedDeviceBo transmittorConnected in CurrentAlarmSystem.TransmittorDevices)
					{
						ConsultDevice(transmittorConnected.InovaId, transmittorConnected.RefCode, transmittorConnected.DeviceIndex, TypeDevice.TT);
						ITransmittorDeviceBo consultedTransmitorConnected = GetDevice(transmittorConnected.InovaId, TypeDevice.TT) as ITransmittorDeviceBo;
						if (consultedTransmitorConnected != null && consultedTransmitorConnected.SerialNumberPlug == installationRemoteSerialNumber)
						{
							transmittorDevicesConnected.Add(new Tuple<string, ITransmittorDeviceBo>(transmittorConnected.InovaId, consultedTransmitorConnected));
						}
					}

					if (transmittorDevicesConnected.Any())
					{
						Tuple<string, ITransmittorDeviceBo> transmittorDeviceConnected = transmittorDevicesConnected.First();
						// The match was only consulted from the database above. This call loads it
						// with communication, using the coded reference and index of the consulted
						// copy.
						this.LoadDevice(transmittorDeviceConnected.Item1, transmittorDeviceConnected.Item2.CodedReference, transmittorDeviceConnected.Item2.DeviceIndex, TypeDevice.TT);
					}
					else
					{
						// As a last resort, the transmittor that answered the web-service lookup
						// is loaded, if the panel has learned it.
						AlarmSystemLearnedDeviceBo transmittorConnectedByWebService = GetConnectedByWebServiceLearnedTransmittor();
						if (transmittorConnectedByWebService is AlarmSystemLearnedTransmittorBo)
						{
							LoadDevice(transmittorConnectedByWebService.InovaId, transmittorConnectedByWebService.RefCode, transmittorConnectedByWebService.DeviceIndex, TypeDevice.TT);
						}
					}
				}
			}
		}

		/// <summary>
		/// Load the device with user parameters who have a camera asynchronously. This device may be transmission load or a device connected to the alarm system.
		/// </summary>
		/// <param name="installationId">The id of installation</param>
		public void LoadInstallationDeviceWithUserParametersVideoAsync(Guid currentInstallationId, Action callback)
		{
			ThreadingHelper.ExecuteAsyncAction(() =>
			{
				LoadInstallationDeviceWithUserParametersVideo(currentInstallationId);
				ThreadingHelper.ExecuteOnUiThread(() =>
				{
					if (callback != null) callback();
				});
			},
			(Exception exception) =>
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadInstallationDeviceWithUserParametersVideoAsync - An exception occurs: " + exception.Message;
				m_Logger.Error(exceptionMessage);
				throw exception;
			});
		}

		
		/// <summary>
		/// Gets the alarm system connected in this installation.
		/// </summary>
		/// <returns>The device.</returns>
		private IAlarmSystemDeviceBo GetAlarmSystemConnected(Guid currentInstallationId)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetAlarmSystemConnected called.");

			IAlarmSystemDeviceBo alarmSystemDeviceConsulted = null;
			InstallationBo currentInstallation = m_InstallationService.FindByIds(new List<Guid>() { currentInstallationId }).FirstOrDefault();
			if (currentInstallation != null)
			{
				string installationRemoteSerialNumber = currentInstallation.RemoteSerialNumber;
				//Browse deviceas of type plug connected to the alarm system to find the alarm system connected
				List<AlarmSystemLearnedDeviceBo> deviceConnectedToAlarmSystem = CurrentAlarmSystem.PlugDevices.Where(x => (installationRemoteSerialNumber.EndsWith(x.InovaId))).ToList();

				// The panel is returned only when one of its learned plugs matches the remote
				// serial number. A match through a transmittor gives null.
				if (deviceConnectedToAlarmSystem.Any())
				{
					alarmSystemDeviceConsulted = CurrentAlarmSystem as IAlarmSystemDeviceBo;
				}
			}

			return alarmSystemDeviceConsulted;
		}

		/// <summary>
		/// Gets the alarm system connected in this installation asynchronously.
		/// </summary>
		/// <returns>The device.</returns>
		public void GetAlarmSystemConnectedAsync(Guid currentInstallationId, Action<IAlarmSystemDeviceBo> callback, Action<Exception> errorCallback = null)
		{
			ThreadingHelper.ExecuteAsyncAction(() =>
			{
				IAlarmSystemDeviceBo device = this.GetAlarmSystemConnected(currentInstallationId);
				ThreadingHelper.ExecuteOnUiThread(() =>
				{
					if (callback != null) callback(device);
				}
				);
			}, (Exception exception) =>
			{
				string exceptionMessage = this.GetType().Name + " - Method GetAlarmSystemConnectedAsync - An exception occurs: " + exception.Message;
				m_Logger.Error(exceptionMessage);
				if (errorCallback != null)
				{
					ThreadingHelper.ExecuteOnUiThread(() =>
					{
						errorCallback(exception);
					}
					);
				}
				else
				{
					throw exception;
				}
			});
		}

		/// <summary>
		/// Gets the transmittor connected in this installation.
		/// </summary>
		/// <returns>The device.</returns>
		private ITransmittorDeviceBo GetTransmittorConnected(Guid currentInstallationId)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetTransmittorConnected called.");

			ITransmittorDeviceBo transmittorDeviceConsulted = null;
			InstallationBo currentInstallation = m_InstallationService.FindByIds(new List<Guid>() { currentInstallationId }).FirstOrDefault();
			if (currentInstallation != null)
			{
				string installationRemoteSerialNumber = currentInstallation.RemoteSerialNumber;
				IList<Tuple<string, ITransmittorDeviceBo>> transmittorDevicesConnected = new List<Tuple<string, ITransmittorDeviceBo>>();
				foreach (AlarmSystemLearnedDeviceBo transmittorConnected in CurrentAlarmSystem.TransmittorDevices)
				{
					ConsultDevice(transmittorConnected.InovaId, transmittorConnected.RefCode, transmittorConnected.DeviceIndex, TypeDevice.TT);
					ITransmittorDeviceBo consultedTransmitorConnected = GetDevice(transmittorConnected.InovaId, TypeDevice.TT) as ITransmittorDeviceBo;
					if (consultedTransmitorConnected != null && consultedTransmitorConnected.SerialNumberPlug == installationRemoteSerialNumber)
					{
						transmittorDevicesConnected.Add(new Tuple<string, ITransmittorDeviceBo>(transmittorConnected.InovaId, consultedTransmitorConnected));
					}
				}

				if (transmittorDevicesConnected.Any())
				{
					Tuple<string, ITransmittorDeviceBo> transmittorDeviceConnected = transmittorDevicesConnected.First();
					// The matching transmittor is loaded with communication only after all of them
					// have been consulted. The cached entry is then returned.
					this.LoadDevice(transmittorDeviceConnected.Item1, transmittorDeviceConnected.Item2.CodedReference, transmittorDeviceConnected.Item2.DeviceIndex, TypeDevice.TT);
					transmittorDeviceConsulted = GetDevice(transmittorDeviceConnected.Item1, TypeDevice.TT) as ITransmittorDeviceBo;
				}
				else
				{
					AlarmSystemLearnedDeviceBo transmittorConnectedByWebService = this.GetConnectedByWebServiceLearnedTransmittor();
					if (transmittorConnectedByWebService is AlarmSystemLearnedTransmittorBo)
					{
						LoadDevice(transmittorConnectedByWebService.InovaId, transmittorConnectedByWebService.RefCode, transmittorConnectedByWebService.DeviceIndex, TypeDevice.TT);
						transmittorDeviceConsulted = GetDevice(transmittorConnectedByWebService.InovaId, TypeDevice.TT) as ITransmittorDeviceBo;
					}
				}
			}

			return transmittorDeviceConsulted;
		}

		/// <summary>
		/// Gets the transmittor connected in this installation asynchronously.
		/// </summary>
		/// <returns>The device.</returns>
		public void GetTransmittorConnectedAsync(Guid currentInstallationId, Action<ITransmittorDeviceBo> callback, Action<Exception> errorCallback = null)
		{
			ThreadingHelper.ExecuteAsyncAction(() =>
			{
				ITransmittorDeviceBo device = this.GetTransmittorConnected(currentInstallationId);
				ThreadingHelper.ExecuteOnUiThread(() =>
				{
					if (callback != null) callback(device);
				}
				);
			}, (Exception exception) =>
			{
				string exceptionMessage = this.GetType().Name + " - Method GetTransmittorConnectedAsync - An exception occurs: " + exception.Message;
				m_Logger.Error(exceptionMessage);
				if (errorCallback != null)
				{
					ThreadingHelper.ExecuteOnUiThread(() =>
					{
						errorCallback(exception);
					}
					);
				}
				else
				{
					throw exception;
				}
			});
		}

		#endregion

		/// <summary>
		/// Gets the address inova for reading.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="addressInovaToLoad">The address inova to load.</param>
		/// <returns>Byte array</returns>
		private byte[] GetAddressInovaForLoading(TypeDevice type, string addressInovaToLoad)
		{
			// Types that are reached through the alarm system are read at the panel's address.
			// Every other type is read at its own address.
			if (!EnumHelperTypeDevice.UseAddressInovaAlarmSystem(type))
			{
				return m_CommunicationService.ConvertToAddressReference(addressInovaToLoad);
			}
			else
			{
				return m_CommunicationService.ConvertToAddressReference(CurrentAlarmSystem.AddressInova);
			}
		}

		/// <summary>
		/// Gets all memory areas.
		/// </summary>
		private IDictionary<TypeMemoryArea, byte[]> GetAllMemoryAreas(TypeDevice type, bool deviceHasMemoryAreas, byte[] addressInova)
		{
			if (deviceHasMemoryAreas)
			{
				// When the device has no memory areas, null is returned and no read happens.
				// CutAllMemoryAreas turns that null into an empty dictionary.
				IList<TypeMemoryArea> memoryAreasToRead = EnumHelperTypeDevice.GetTypeMemoryAreaForAll(type);
				return LoadMemoryAreasByCommunication(addressInova, memoryAreasToRead);
			}
			return null;
		}

		/// <summary>
		/// Cuts the memory areas.
		/// </summary>
		/// <param name="memoryAreasRead">The memory areas read.</param>
		/// <returns>The cutted memory areas.</returns>
		private IDictionary<TypeMemoryArea, byte[]> CutAllMemoryAreas(IDictionary<TypeMemoryArea, byte[]> memoryAreasRead)
		{
			IDictionary<TypeMemoryArea, byte[]> memoryAreasCutted = new Dictionary<TypeMemoryArea, byte[]>();
			if (memoryAreasRead != null)
			{
				foreach (KeyValuePair<TypeMemoryArea, byte[]> memoryArea in memoryAreasRead)
				{
					MemoryAreaBo memoryAreaBoInProcess = new MemoryAreaBo(memoryArea.Value, true, true);
					byte[] memoryAreaCutted = null;
					byte[] memoryAreaIterated = null;
					while (memoryAreaBoInProcess != null)
					{
						// Each raw read can hold several memory areas back to back. A slice of
						// Header.Size bytes is copied from the start of Content and filed under
						// Header.Type, and parsing restarts on what is left. For example, a
						// 100-byte read whose first header gives size 40 yields a 40-byte area and
						// a 60-byte remainder. If the next header gives size 50, a 50-byte area is
						// stored and the last 10 bytes are dropped.
						if (memoryAreaBoInProcess.Content.Length >= memoryAreaBoInProcess.Header.Size)
						{
							memoryAreaCutted = new byte[memoryAreaBoInProcess.Header.Size];
							Array.Copy(memoryAreaBoInProcess.Content, 0, memoryAreaCutted, 0, memoryAreaBoInProcess.Header.Size);
							// Dictionary.Add throws ArgumentException if the same memory area type
							// appears twice across the reads of one device.
							memoryAreasCutted.Add(memoryAreaBoInProcess.Header.Type, memoryAreaCutted);

							memoryAreaIterated = new byte[memoryAreaBoInProcess.Content.Length - memoryAreaBoInProcess.Header.Size];
							Array.Copy(memoryAreaBoInProcess.Content, memoryAreaBoInProcess.Header.Size, memoryAreaIterated, 0, memoryAreaBoInProcess.Content.Length - memoryAreaBoInProcess.Header.Size);
							// A remainder shorter than 16 bytes is not parsed again, so trailing
							// bytes below that length are discarded without any error.
							memoryAreaBoInProcess = memoryAreaIterated.Length >= 16 ? new MemoryAreaBo(memoryAreaIterated, true, true) : null;
						}
						else
						{
							// When a header declares more bytes than remain, the rest of that read
							// is abandoned silently and earlier slices are kept.
							memoryAreaBoInProcess = null;
						}
					}
				}
			}

			return memoryAreasCutted;
		}

		/// <summary>
		/// Gets the memory area used for the descriptor.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="memoryAreas">The memory areas.</param>
		/// <returns>The memory area.</returns>
		private MemoryAreaBo GetMemoryAreaForDescriptor(IDictionary<TypeMemoryArea, byte[]> memoryAreas, TypeDevice type)
		{
			MemoryAreaBo memoryAreaBo = null;
			if (memoryAreas != null && memoryAreas.ContainsKey(EnumHelperTypeDevice.GetTypeMemoryAreaForDescriptor(type)))
			{
				memoryAreaBo = new MemoryAreaBo(memoryAreas[EnumHelperTypeDevice.GetTypeMemoryAreaForDescriptor(type)]);
			}
			return memoryAreaBo;
		}

		/// <summary>
		/// Gets the descriptor.
		/// </summary>
		/// <param name="memoryArea">The memory area.</param>
		/// <param name="type">The type.</param>
		/// <param name="deviceHasMemoryAreas">A value indicating whether the device has memory areas.</param>
		/// <returns>The descriptor.</returns>
		private int GetDescriptor(MemoryAreaBo memoryArea, TypeDevice type, bool deviceHasMemoryAreas)
		{
			int descriptor = 0;
			if (memoryArea != null)
			{
				descriptor = memoryArea.Header.Descriptor;
			}
			else if (EnumHelperTypeDevice.GetTypeMemoryAreaForDescriptor(type) != 0 && deviceHasMemoryAreas)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadDevice - The memory area required for the descriptor is null.";
				m_Logger.Error(exceptionMessage);
				throw new ConfigurationServiceException(exceptionMessage);
			}
			return descriptor;
		}

		/// <summary>
		/// Gets a value indicating whether the device has memory areas or not.
		/// </summary>
		/// <param name="productXml">The product xml.</param>
		/// <param name="type">The type of device.</param>
		/// <param name="deviceIndex">The device index.</param>
		/// <returns>True if the device has memory areas; otherwise false.</returns>
		private bool GetDeviceHasMemoryAreas(ProductXmlBo productXml, TypeDevice type, int deviceIndex)
		{
			bool deviceHasMemoryAreas = false;
			if (productXml != null)
			{
				bool isPlug = type == TypeDevice.Plug;
				bool hasCommandMemoryAreas = type == TypeDevice.Command && this.GetCommandHasMemoryAreas(deviceIndex);
				bool hasDetectorMemoryAreas = type == TypeDevice.Detector && this.GetDetectorHasMemoryAreas(deviceIndex);
				// A device has memory areas when its product type differs from
				// DEVICE_TYPE_HAS_NO_MEMORY_AREAS, or when it is a plug, or a command or detector
				// whose flag on the panel is set.
				deviceHasMemoryAreas = !(productXml.ProductType == DEVICE_TYPE_HAS_NO_MEMORY_AREAS) || isPlug || hasCommandMemoryAreas || hasDetectorMemoryAreas;
			}

			return deviceHasMemoryAreas;
		}

		/// <summary>
		/// Gets a value indicating whether the device has memory areas or not.
		/// </summary>
		/// <param name="type">The type of the device.</param> 
		/// <param name="refCode">The refCode of the device.</param>
		/// <param name="deviceIndex">The deviceIndex of the device.</param>
		/// <returns>True if i have memory areas; otherwise false</returns>
		public bool GetDeviceHasMemoryAreas(TypeDevice type, int refCode, int deviceIndex)
		{
			// Only AlarmSystem defaults to true. When refCode is 0, when the catalog has no
			// product for refCode, or when the type is emitter-only, this default is returned
			// unchanged.
			bool deviceHasMemoryAreas = (type == TypeDevice.AlarmSystem);
			if (refCode != 0)
			{
				ProductXmlBo productXml = m_DeviceCatalogService.GetProduct(refCode);
				if (productXml != null && !EnumHelperTypeDevice.IsEmettorOnly(type))
				{
					deviceHasMemoryAreas = GetDeviceHasMemoryAreas(productXml, type, deviceIndex);
				}
			}
			return deviceHasMemoryAreas;
		}

		/// <summary>
		/// Checks if the number of all transmittors connected to AlarmSystemInova's corresponds to the number of transmittors loaded
		/// </summary>
		/// <returns>True if the count is ok or false</returns>
		public bool CheckIfAllTransmittorsAreLoaded()
		{
			// True when every learned transmittor has a cached Transmittor device. It is also true
			// when the panel has learned none.
			if (CurrentAlarmSystem.TransmittorDevices.Select(transmittor => GetDevice(transmittor.InovaId, TypeDevice.TT) as ITransmittorDeviceBo).Any(retreivedTransmittor => retreivedTransmittor == null))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Load the devices present in the database for the installation and the type.
		/// </summary>
		/// <param name="installationId">The id of installation.</param>
		/// <param name="type">The type of device.</param>
		/// <returns>The list of device.</returns>
		private IEnumerable<DeviceBo> LoadDevicesByDatabase(Guid installationId, IList<TypeDevice> deviceTypes, string addressInova)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadDevicesByDatabase called.");

			if (m_DeviceService != null)
			{
				return m_DeviceService.FindByInstallationIdAndTypeDevicesAndAddressInova(installationId, deviceTypes, addressInova);
			}

			return null;
		}

		/// <summary>
		/// Load the cameras present in the database for the installation and the uuid.
		/// </summary>
		/// <param name="installationId">The id of installation.</param>
		/// <param name="uuid">The uuid.</param>
		/// <returns>The cameras.</returns>
		private IEnumerable<CameraBo> LoadCamerasByDatabase(Guid installationId, string uuid)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadCamerasByDatabase called.");

			if (m_CameraService != null)
			{
				return m_CameraService.FindByInstallationIdAndUuid(installationId, uuid);
			}

			return null;
		}

		#region Configuration saving

		/// <summary>
		/// Saves the device.
		/// </summary>
		/// <param name="device">The device.</param>
		private IDictionary<TypeMemoryArea, MemoryAreaBo> SaveDevice(string addressInovaSelected, DeviceBo device)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SaveDevice called.");

			if (string.IsNullOrEmpty(addressInovaSelected))
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveDevice - The parameter 'addressInovaSelected' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("addressInovaSelected", "The parameter 'addressInovaSelected' is null");
			}
			if (device == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveDevice - The parameter 'device' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("device", "The parameter 'device' is null");
			}

			IsBusy = true;
			IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreasSaved = null;
			// Devices are written only while connected. Otherwise memoryAreasSaved stays
			// null, nothing reaches the database, and the device keeps its edited flags.
			if (m_CommunicationService.State == CommunicationState.Connected)
			{
				memoryAreasSaved = SaveDeviceByCommunication(addressInovaSelected, device);
			}
			if (memoryAreasSaved != null)
			{
				// The database receives only the areas the device accepted, so the stored copy
				// never gets ahead of the device.
				if (SaveDeviceInDatabase(device, memoryAreasSaved))
				{
					device.FlagMemoryAreasAsSaved(memoryAreasSaved);
				}
				else
				{
					//we flag as restarded
					memoryAreasSaved.Clear();
				}
			}
			IsBusy = false;
			// Fired on every call, including when nothing was written or some areas failed.
			FireSavingFinished();
			return memoryAreasSaved;
		}

		/// <summary>
		/// Save the device in database.
		/// </summary>
		/// <param name="device">The device.</param>
		public void SaveDeviceInDatabase(DeviceBo device)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SaveDeviceInDatabase called.");

			if (device == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveDeviceInDatabase - The parameter 'device' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("device", "The parameter 'device' is null");
			}

			//Device's MemoryArea initialized localy has MemoryAreaBo null
			//For example when we add a new boiler on database
			if (device.MemoryBlocks != null && device.MemoryBlocks.Any(x => x.Value != null && x.Value.IsEdited))
			{
				// Only edited areas that are not null are saved and then flagged, so areas that
				// are not edited keep their state.
				Dictionary<TypeMemoryArea, MemoryAreaBo> editedMemoryArea = device.MemoryBlocks.Where(x => x.Value != null && x.Value.IsEdited).ToDictionary(x => x.Key, x => x.Value);
				if (SaveDeviceInDatabase(device, editedMemoryArea))
				{
					device.FlagMemoryAreasAsSaved(editedMemoryArea);
				}
			}
		}

		/// <summary>
		/// Save memory areas in database
		/// </summary>
		/// <param name="device">The device</param>
		/// <param name="newMemoryAreas">The new memory areas</param>
		public bool SaveDeviceInDatabase(DeviceBo device, IDictionary<TypeMemoryArea, MemoryAreaBo> newMemoryAreas)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SaveDeviceInDatabase called.");

			if (device == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveDeviceInDatabase - The parameter 'device' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("device", "The parameter 'device' is null");
			}
			if (newMemoryAreas == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveDeviceInDatabase - The parameter 'newMemoryAreas' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("newMemoryAreas", "The parameter 'newMemoryAreas' is null");
			}

			bool saved = false;
			if (m_DeviceService != null && InstallationConfiguration != null)
			{
				try
				{
					//Check if the device already exist, then run the finMemoryAreasByXXX function which will return an empty (not a null) set
					//With the set retrieved, we will be able to determine the action to take : run the Add or Update.
					DeviceBo deviceConsulted = LoadDevicesByDatabase(InstallationConfiguration.Id, new List<TypeDevice>() { device.Type }, device.AddressInova).FirstOrDefault();
					if (deviceConsulted != null)
					{
						device.Id = deviceConsulted.Id;
						device.InstallationId = deviceConsulted.InstallationId;
						// Only the given areas are passed to Set. An empty dictionary still calls
						// Set, with an empty list.
						m_DeviceService.Set(device, newMemoryAreas.Select(i => i.Value).ToList());
						saved = true;
					}
					else
					{
						device.InstallationId = InstallationConfiguration.Id;
						// A new row is created from the whole device, and newMemoryAreas is not
						// used on this path.
						m_DeviceService.Add(device);
						saved = true;
					}
				}
				catch (ArgumentNullException argnullex)
				{
					string exceptionMessage = this.GetType().Name + " - Method SaveDeviceInDatabase - An argument null exception occurs: " + argnullex.Message;
					m_Logger.Error(exceptionMessage, argnullex);
					saved = false;
				}
				catch (DeviceServiceException devicex)
				{
					string exceptionMessage = this.GetType().Name + " - Method SaveDeviceInDatabase - A device service exception occurs.";
					m_Logger.Error(exceptionMessage, devicex);
					saved = false;
				}
			}
			return saved;
		}

		/// <summary>
		/// Saves the device by communication.
		/// </summary>
		/// <param name="addressInovaSelected">The address inova selected.</param>
		/// <param name="device">The device.</param>
		private IDictionary<TypeMemoryArea, MemoryAreaBo> SaveDeviceByCommunication(string addressInovaSelected, DeviceBo device)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SaveDeviceByCommunication called.");

			if (string.IsNullOrEmpty(addressInovaSelected))
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveDeviceByCommunication - The parameter 'addressInovaSelected' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("addressInovaSelected", "The parameter 'addressInovaSelected' is null");
			}
			if (device == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveDeviceByCommunication - The parameter 'device' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("device", "The parameter 'device' is null");
			}

			byte[] addressInova;
			addressInova = null;
			if (EnumHelperTypeDevice.UseAddressInovaAlarmSystem(device.Type))
			{
				// The target address is chosen as when loading: types reached through the alarm
				// system are written at the panel's address.
				addressInova = m_CommunicationService.ConvertToAddressReference(CurrentAlarmSystem.AddressInova);
			}
			else
			{
				addressInova = m_CommunicationService.ConvertToAddressReference(addressInovaSelected);
			}

			return SaveMemoryAreasByCommunication(addressInova, device.GetEditedMemoryAreas());
		}

		/// <summary>
		/// Save camera in database.
		/// </summary>
		/// <param name="camera">The camera.</param>
		/// <returns>True if the camera was saved; false otherwise.</returns>
		public bool SaveCameraInDatabase(CameraBo camera)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SaveCameraInDatabase called.");

			if (camera == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveCameraInDatabase - The parameter 'camera' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("camera", "The parameter 'camera' is null");
			}

			IsBusy = true;
			bool saved = false;
			if (m_CameraService != null && InstallationConfiguration != null)
			{
				try
				{
					//Check if the camera already exist, then run the finCamerasByXXX function which will return an empty (not a null) set
					//With the set retrieved, we will be able to determine the action to take : run the Add or Update.
					CameraBo cameraConsulted = LoadCamerasByDatabase(InstallationConfiguration.Id, camera.Uuid).FirstOrDefault();
					if (cameraConsulted != null)
					{
						camera.Id = cameraConsulted.Id;
						camera.InstallationId = cameraConsulted.InstallationId;
						m_CameraService.Set(camera);
						saved = true;
					}
					else
					{
						camera.InstallationId = InstallationConfiguration.Id;
						m_CameraService.Add(camera);
						saved = true;
					}
				}
				catch (ArgumentNullException argnullex)
				{
					string exceptionMessage = this.GetType().Name + " - Method SaveCameraInDatabase - An argument null exception occurs: " + argnullex.Message;
					m_Logger.Error(exceptionMessage, argnullex);
					saved = false;
				}
				catch (CameraServiceException cameraex)
				{
					string exceptionMessage = this.GetType().Name + " - Method SaveCameraInDatabase - A camera service exception occurs.";
					m_Logger.Error(exceptionMessage, cameraex);
					saved = false;
				}
			}
			IsBusy = false;
			return saved;
		}

		/// <summary>
		/// Remove camera from configuration.
		/// </summary>
		/// <param name="camera">The camera.</param>
		/// <returns>True if the camera has been removed; otherwise false.</returns>
		public bool RemoveCamera(CameraBo camera)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - RemoveCamera called.");

			if (camera == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method RemoveCamera - The parameter 'camera' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("camera", "The parameter 'camera' is null");
			}

			IsBusy = true;
			bool removed = false;
			// The camera leaves the cache only after the database removal succeeded. Otherwise it
			// stays cached and false is returned.
			if (RemoveCameraInDatabase(camera) && !string.IsNullOrEmpty(camera.Uuid) && m_CamerasLoaded != null && m_CamerasLoaded.ContainsKey(camera.Uuid))
			{
				removed = m_CamerasLoaded.Remove(camera.Uuid);
			}
			IsBusy = false;
			return removed;
		}

		/// <summary>
		/// Remove camera in database.
		/// </summary>
		/// <param name="camera">The camera to remove.</param>
		/// <returns>True if camera has been removed; otherwise false.</returns>
		private bool RemoveCameraInDatabase(CameraBo camera)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - RemoveCameraInDatabase called.");

			if (camera == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method RemoveCameraInDatabase - The parameter 'camera' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("camera", "The parameter 'camera' is null");
			}

			bool removed = false;
			// Returns false without any removal when there is no camera service or no installation
			// loaded.
			if (m_CameraService != null && InstallationConfiguration != null)
			{
				try
				{
					CameraBo cameraConsulted = LoadCamerasByDatabase(InstallationConfiguration.Id, camera.Uuid).FirstOrDefault();
					if (cameraConsulted != null)
					{
						camera.Id = cameraConsulted.Id;
						camera.InstallationId = cameraConsulted.InstallationId;
						m_CameraService.Remove(camera);
						removed = true;
					}
					else
					{
						// A camera with no database row counts as removed.
						removed = true;
					}
				}
				catch (ArgumentNullException argnullex)
				{
					string exceptionMessage = this.GetType().Name + " - Method RemoveCameraInDatabase - An argument null exception occurs: " + argnullex.Message;
					m_Logger.Error(exceptionMessage, argnullex);
					removed = false;
				}
				catch (CameraServiceException cameraex)
				{
					string exceptionMessage = this.GetType().Name + " - Method RemoveCameraInDatabase - A camera service exception occurs.";
					m_Logger.Error(exceptionMessage, cameraex);
					removed = false;
				}
			}
			return removed;
		}

		/// <summary>
		/// Gets a serial number displayed from a serial number used.
		/// </summary>
		/// <returns>The serial number displayed.</returns>
		public string GetSerialNumberDisplayed(string serialNumber)
		{
			if (m_CommunicationService != null)
			{
				// Conversion is delegated to the communication service. Without one, the serial
				// number is returned unchanged.
				return m_CommunicationService.GetSerialNumberDisplayed(serialNumber);
			}
			return serialNumber;
		}

		/// <summary>
		/// Gets a serial number used from a serial number displayed.
		/// </summary>
		/// <returns>The serial number used.</returns>
		public string GetSerialNumberUsed(string serialNumber)
		{
			if (m_CommunicationService != null)
			{
				return m_CommunicationService.GetSerialNumberUsed(serialNumber);
			}
			return serialNumber;
		}
		#endregion

		#region Communication
		/// <summary>
		/// Loads the memory areas by the communication.
		/// </summary>
		/// <param name="addressInova">The address inova.</param>
		/// <param name="memoryAreasToRead">The memory areas to read.</param>
		/// <returns>The memory areas.</returns>
		private IDictionary<TypeMemoryArea, byte[]> LoadMemoryAreasByCommunication(byte[] addressInova, IList<TypeMemoryArea> memoryAreasToRead)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadMemoryAreasByCommunication called.");

			if (addressInova == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadMemoryAreasByCommunication - The parameter 'addressInova' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
			}
			if (addressInova.Length == 0)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadMemoryAreasByCommunication - The parameter 'addressInova' is empty.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
			}

			IDictionary<TypeMemoryArea, byte[]> memoryAreas = new Dictionary<TypeMemoryArea, byte[]>();

			if (memoryAreasToRead != null)
			{
				foreach (TypeMemoryArea typeMemoryArea in memoryAreasToRead)
				{
					byte[] newMemoryArea = LoadMemoryAreaByCommunication(addressInova, typeMemoryArea);
					// Areas that could not be read are left out, so a missing key in the result
					// means a failed read, not an empty area.
					if (newMemoryArea != null)
					{
						memoryAreas.Add(typeMemoryArea, newMemoryArea);
					}
				}
			}

			return memoryAreas;
		}

		/// <summary>
		/// Loads the memory area by communication.
		/// </summary>
		/// <param name="addressInova">The address inova.</param>
		/// <param name="typeMemoryArea">The type of memory area.</param>
		/// <returns>The memory area.</returns>
		public byte[] LoadMemoryAreaByCommunication(byte[] addressInova, TypeMemoryArea typeMemoryArea)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - LoadMemoryAreaByCommunication called.");

			if (addressInova == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadMemoryAreaByCommunication - The parameter 'addressInova' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
			}
			if (addressInova.Length == 0)
			{
				string exceptionMessage = this.GetType().Name + " - Method LoadMemoryAreaByCommunication - The parameter 'addressInova' is empty.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
			}

			byte[] memoryAreaRead = null;
			// Interval, retry count and session time-out are chosen per memory area type.
			ReadActionCommunicationBo actionRead = m_CommunicationService.Read(addressInova, typeMemoryArea, EnumHelperTypeMemoryArea.GetIntervalPendingRequest(typeMemoryArea), EnumHelperTypeMemoryArea.GetNumberPendingRequest(typeMemoryArea), EnumHelperTypeMemoryArea.GetTimeOutSession(typeMemoryArea));
			// null means the read was not completed or not answered with Ok. In both cases the
			// reason is only logged, at Info level.
			if (actionRead != null && actionRead.Status == ActionCommunicationStatus.Done)
			{
				if (actionRead.Result.Code == ResultCommunicationCode.Done)
				{
					memoryAreaRead = actionRead.Data;
				}
				else
				{
					if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - Unable to read the MemoryArea called.");
					if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + actionRead.Result.Message);
				}
			}
			else if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - An error occured during the read operation.");

			return memoryAreaRead;
		}

		/// <summary>
		/// Saves the memory areas by communication.
		/// </summary>
		/// <param name="addressInova">The address inova.</param>
		/// <param name="memoryAreas">The memory areas.</param>
		private IDictionary<TypeMemoryArea, MemoryAreaBo> SaveMemoryAreasByCommunication(byte[] addressInova, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SaveMemoryAreasByCommunication called.");

			if (addressInova == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveMemoryAreasByCommunication - The parameter 'addressInova' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
			}
			if (addressInova.Length == 0)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveMemoryAreasByCommunication - The parameter 'addressInova' is empty.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
			}
			if (memoryAreas == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveMemoryAreasByCommunication - The parameter 'memoryAreas' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("memoryAreas", "The parameter 'memoryAreas' is null");
			}

			IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreasSaved = new Dictionary<TypeMemoryArea, MemoryAreaBo>();

			// CardReader is always written last. Any other order is the enumeration order of the
			// edited areas.
			foreach (DictionaryEntry memoryArea in OrderMemoryAreas(memoryAreas))
			{
				TypeMemoryArea type = (TypeMemoryArea)memoryArea.Key;
				MemoryAreaBo memoryAreaBo = (MemoryAreaBo)memoryArea.Value;
				// A failed area does not stop the loop. Each failure fires SavingFailed once, and
				// only the areas written successfully are returned.
				if (SaveMemoryAreaByCommunication(addressInova, type, memoryAreaBo.Content))
				{
					memoryAreasSaved.Add(type, memoryAreaBo);
				}
				else
				{
					FireSavingFailed();
				}
			}

			return memoryAreasSaved;
		}

		/// <summary>
		/// Saves the memory area by communication.
		/// </summary>
		/// <param name="addressInova">The address inova.</param>
		/// <param name="typeMemoryArea">The type of memory area.</param>
		public bool SaveMemoryAreaByCommunication(byte[] addressInova, TypeMemoryArea typeMemoryArea, byte[] data)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SaveMemoryAreaByCommunication called.");

			if (addressInova == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveMemoryAreaByCommunication - The parameter 'addressInova' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("addressInova", "The parameter 'addressInova' is null");
			}
			if (addressInova.Length == 0)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveMemoryAreaByCommunication - The parameter 'addressInova' is empty.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentException("The parameter 'addressInova' is empty", "addressInova");
			}
			if (data == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method SaveMemoryAreaByCommunication - The parameter 'data' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("data", "The parameter 'data' is null");
			}

			bool saved = false;
			WriteActionCommunicationBo actionWrite = m_CommunicationService.Write(addressInova, typeMemoryArea, data, EnumHelperTypeMemoryArea.GetIntervalPendingRequest(typeMemoryArea), EnumHelperTypeMemoryArea.GetNumberPendingRequest(typeMemoryArea), EnumHelperTypeMemoryArea.GetTimeOutSession(typeMemoryArea));
			// Returns false both when the write did not complete and when the device answered with
			// something other than Ok.
			if (actionWrite != null && actionWrite.Status == ActionCommunicationStatus.Done)
			{
				if (actionWrite.Result.Code == ResultCommunicationCode.Done)
				{
					saved = true;
				}
				else
				{
					if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - Unable to write the MemoryArea called.");
					if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + actionWrite.Result.Message);
				}
			}
			else if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - An error occured during the write operation.");

			return saved;
		}

		#endregion

		/// <summary>
		/// Reorders the memory areas.
		/// </summary>
		/// <param name="memoryAreas">The memory areas.</param>
		/// <returns>The ordered memory areas.</returns>
		private OrderedDictionary OrderMemoryAreas(IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas)
		{
			if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - OrderMemoryAreas called.");

			if (memoryAreas == null)
			{
				string exceptionMessage = this.GetType().Name + " - Method OrderMemoryAreas - The parameter 'memoryAreas' is null.";
				m_Logger.Error(exceptionMessage);
				throw new ArgumentNullException("memoryAreas", "The parameter 'memoryAreas' is null");
			}

			OrderedDictionary memoryAreasOrdered = new OrderedDictionary();

			foreach (KeyValuePair<TypeMemoryArea, MemoryAreaBo> memoryArea in memoryAreas)
			{
				// Every area except CardReader keeps the source dictionary's enumeration order.
				// CardReader is appended at the end only if it is present and not null.
				if (memoryArea.Key != TypeMemoryArea.CardReader)
				{
					memoryAreasOrdered.Add(memoryArea.Key, memoryArea.Value);
				}
			}

			MemoryAreaBo memCardReader;
			memoryAreas.TryGetValue(TypeMemoryArea.CardReader, out memCardReader);
			if (memCardReader != null)
			{
				memoryAreasOrdered.Add(TypeMemoryArea.CardReader, memCardReader);
			}

			return memoryAreasOrdered;
		}

		/// <summary>
		/// Resets the global attributes affected by the current session.
		/// </summary>
		public void ResetCurrentSessionGlobals()
		{
			// Only these session flags are reset. The caches and the loaded installation are left
			// untouched, and Cleanup does not reset these flags.
			this.IsFirmwareSoftwareVersionDeprecatedWarningDisplayed = false;
			this.IsSaveVocalMessagesWarningWarningDisplayed = false;
			this.IsInstallationDeviceWithUserParametersVideoLoaded = false;
			this.IsCamerasConfigurationPlugsDiscovered = false;
			this.IsSameLocalNetworkAsInstallation = false;
			this.IsCarirOutdoorVideoCodeSet = false;
			this.InstallationDeviceWithUserParametersVideoLocalNetworkAddress = null;
		}

		#region Firing Events

		/// <summary>
		/// Fires the <see cref="ConfigurationReloaded"/> event.
		/// </summary>
		private void FireConfigurationReloaded()
		{
			if (this.ConfigurationReloaded != null)
			{
				this.ConfigurationReloaded();
			}
		}

		/// <summary>
		/// Fires the <see cref="IsBusyChanged"/> event.
		/// </summary>
		private void FireIsBusyChanged()
		{
			if (this.IsBusyChanged != null)
			{
				this.IsBusyChanged();
			}
		}

		/// <summary>
		/// Fires the <see cref="SavingFailed"/> event.
		/// </summary>
		private void FireSavingFailed()
		{
			if (this.SavingFailed != null)
			{
				this.SavingFailed();
			}
		}

		/// <summary>
		/// Fires the <see cref="SavingFinished"/> event.
		/// </summary>
		private void FireSavingFinished()
		{
			if (this.SavingFinished != null)
			{
				this.SavingFinished();
			}
		}

		/// <summary>
		/// Fires the <see cref="IsCleanup"/> event.
		/// </summary>
		private void FireIsCleanup()
		{
			if (this.IsCleanup != null)
			{
				this.IsCleanup();
			}
		}

		#endregion

		#region Events methods

		/// <summary>
		/// Called when a communication services send a disconnecting event.
		/// </summary>
		private void OnCommunicationServiceDisconnecting()
		{
			// On disconnection everything cached is dropped and InstallationConfiguration becomes
			// null, so later loads skip the database until a configuration is loaded again.
			this.Cleanup();
		}

		#endregion

		#region Cleanup methods
		/// <summary>
		/// Clean the class 
		/// </summary>
		private void Cleanup()
		{
			if (m_DevicesLoaded != null)
			{
				foreach (DeviceBo device in m_DevicesLoaded.Values)
				{
					if (device != null)
					{
						device.Cleanup();
					}
				}
				m_DevicesLoaded.Clear();
			}
			if (m_CamerasLoaded != null)
			{
				m_CamerasLoaded.Clear();
			}
			// m_CurrentAlarmSystemInovaId is kept, but CurrentAlarmSystem still returns null
			// because the cache is now empty.
			this.InstallationConfiguration = null;
			// Clearing these makes the next web-service load ask the device again for the panel
			// address and the connected transmittor.
			this.m_AlarmSystemInovaId = null;
			this.m_ConnectedByWebServiceTransmittorMainInovaId = null;
			this.FireIsCleanup();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Dispose the class
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// There is no finalizer work, so finalization is suppressed.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose of class.
		/// </summary>
		/// <param name="disposing">A value indicating whether to dispose.</param>
		private void Dispose(bool disposing)
		{
			if (!m_Disposed)
			{
				if (disposing)
				{
					if (m_CommunicationService != null)
					{
						// Unsubscribing releases the handler, so a later disconnection no longer
						// clears the caches of a disposed instance.
						m_CommunicationService.Disconnecting -= OnCommunicationServiceDisconnecting;
					}
					if (m_DevicesLoaded != null)
					{
						foreach (DeviceBo device in m_DevicesLoaded.Values)
						{
							if (device != null)
							{
								device.Cleanup();
							}
						}
						m_DevicesLoaded.Clear();
					}
					if (m_CamerasLoaded != null)
					{
						m_CamerasLoaded.Clear();
					}
				}
			}
			m_Disposed = true;
		}
		#endregion

		#endregion
	}
}
