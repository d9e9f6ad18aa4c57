/*
 * Reads a raw alarm-system status memory image as named flags, zone bytes, a system mode and
 * per-device anomaly bits, using the inherited byte and bit accessors on the content passed to the
 * base class. The system's own status byte, the two active-zone bytes and the mode byte sit at
 * fixed addresses. Each kind of connected device has its own region of 5-byte records, and an
 * accessor finds a flag at start + index * 5 + gap, then reads one bit there. Plug and transmittor
 * wrappers share the generic-transmittor records, relay and Inorec wrappers share the transceiver
 * records, and the input card reuses detector record 80.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
  #region Class MemoryAreaAlarmSystemStatus101Bo
  /// <summary>
  /// The three attributes attach metadata to the type: the alarm-system device kind, a descriptor
  /// of 256 + 1, which evaluates to 257, and the status memory area kind.
  /// </summary>
  [TypeDeviceAttribute(TypeDevice.AlarmSystem)]
  [DescriptorAttribute(256 + 1)]
  [TypeMemoryAreaAttribute(TypeMemoryArea.Status)]
  public class MemoryAreaAlarmSystemStatus101Bo : MemoryAreaAlarmSystemStatusBo
  {
    #region Members
    /// <summary>
    /// The system's own status flags sit one byte past this start (STATUS_GAP), so every
    /// alarm-system flag property below reads byte 0x11; the bit constants are positions within
    /// that byte, and bit 3 is not read.
    /// </summary>
    protected const int STATUS_ALARMSYSTEMS_START = 0x10;
    protected const int STATUS_ALARMSYSTEMS_STATUS_GAP = 1;
    protected const int STATUS_ALARMSYSTEMS_STATUS_POWERSUPPLY1_BIT = 0;
    protected const int STATUS_ALARMSYSTEMS_STATUS_POWERSUPPLY2_BIT = 1;
    protected const int STATUS_ALARMSYSTEMS_STATUS_SELFMONITORING_BIT = 2;
    protected const int STATUS_ALARMSYSTEMS_STATUS_DEFAULTMEDIA_BIT = 4;
    protected const int STATUS_ALARMSYSTEMS_STATUS_SELFPROTECTION_BIT = 5;
    protected const int STATUS_ALARMSYSTEMS_STATUS_SELFPROTECTIONWIRED_BIT = 6;
    protected const int STATUS_ALARMSYSTEMS_STATUS_DEFAULTRADIO_BIT = 7;

    /// <summary>
    /// ActiveZones, ActiveZonesDelayed and SystemMode each occupy one whole byte, at the
    /// consecutive addresses 0x12, 0x13 and 0x14.
    /// </summary>
    protected const int STATUS_ACTIVEZONES_ADDR = 0x12;

    protected const int STATUS_ACTIVEZONESDELAYED_ADDR = 0x13;

    protected const int STATUS_SYSTEMMODE_ADDR = 0x14;

    /// <summary>
    /// Generic-transmittor records start at 0x66 (102) and are 5 bytes each. The detector region at
    /// 0x75 (117) begins 15 bytes later, which leaves room for 3 records, so index 3 would land on
    /// detector 0's first byte.
    /// </summary>
    protected const int STATUS_GENERICTRANSMITTORS_START = 0x66;
    protected const int STATUS_GENERICTRANSMITTORS_LENGTH = 5;
    /// <summary>
    /// Gaps are byte offsets within one record: STATUS1 is the record's first byte and STATUS2 its
    /// second, and bytes 2 to 4 of a transmittor record are not read here.
    /// </summary>
    protected const int STATUS_GENERICTRANSMITTORS_STATUS1_GAP = 0;
    protected const int STATUS_GENERICTRANSMITTORS_STATUS2_GAP = 1;
    protected const int STATUS_GENERICTRANSMITTORS_STATUS1_IP_BIT = 0;
    protected const int STATUS_GENERICTRANSMITTORS_STATUS1_GSM_BIT = 1;
    protected const int STATUS_GENERICTRANSMITTORS_STATUS1_RTC_BIT = 2;
    protected const int STATUS_GENERICTRANSMITTORS_STATUS1_OUTOFSERVICE_BIT = 3;
    protected const int STATUS_GENERICTRANSMITTORS_STATUS2_POWERSUPPLY1_BIT = 0;
    protected const int STATUS_GENERICTRANSMITTORS_STATUS2_POWERSUPPLY2_BIT = 1;
    protected const int STATUS_GENERICTRANSMITTORS_STATUS2_SELFMONITORING_BIT = 2;
    protected const int STATUS_GENERICTRANSMITTORS_STATUS2_DEFAULTMEDIA_BIT = 4;
    protected const int STATUS_GENERICTRANSMITTORS_STATUS2_DEFAULTRADIO_BIT = 7;

    /// <summary>
    /// Transceiver records start at 0x23C (572) with the same 5-byte stride, and only their second
    /// byte is read here, at bits 0, 2 and 7.
    /// </summary>
    protected const int STATUS_GENERICTRANSCEIVERS_START = 0x23C;
    protected const int STATUS_GENERICTRANSCEIVERS_LENGTH = 5;
    protected const int STATUS_GENERICTRANSCEIVERS_STATUS2_GAP = 1;
    protected const int STATUS_GENERICTRANSCEIVERS_STATUS2_POWERSUPPLY1_BIT = 0;
    protected const int STATUS_GENERICTRANSCEIVERS_STATUS2_SELFMONITORING_BIT = 2;
    protected const int STATUS_GENERICTRANSCEIVERS_STATUS2_DEFAULTRADIO_BIT = 7;

    /// <summary>
    /// Alarm records start at 0x20A (522), exactly where detector slot 81 would begin (117 + 81 *
    /// 5). They span 50 bytes up to the transceiver start at 0x23C, which is room for 10 records.
    /// </summary>
    protected const int STATUS_ALARMS_START = 0x20A;
    protected const int STATUS_ALARMS_LENGTH = 5;
    protected const int STATUS_ALARMS_STATUS2_GAP = 1;
    protected const int STATUS_ALARMS_STATUS2_POWERSUPPLY1_BIT = 0;
    protected const int STATUS_ALARMS_STATUS2_SELFMONITORING_BIT = 2;
    /// <summary>
    /// Unlike the other regions, the alarm record's radio flag is read from bit 4 of its second
    /// byte rather than bit 7.
    /// </summary>
    protected const int STATUS_ALARMS_STATUS2_DEFAULTRADIO_BIT = 4;

    /// <summary>
    /// Command records start at 0x16 (22), and the 80 bytes up to the transmittor start at 0x66
    /// leave room for 16 records.
    /// </summary>
    protected const int STATUS_COMMANDS_START = 0x16;
    protected const int STATUS_COMMANDS_LENGTH = 5;
    protected const int STATUS_COMMANDS_STATUS2_GAP = 1;
    protected const int STATUS_COMMANDS_STATUS2_POWERSUPPLY1_BIT = 0;
    protected const int STATUS_COMMANDS_STATUS2_SELFMONITORING_BIT = 2;
    protected const int STATUS_COMMANDS_STATUS2_DEFAULTRADIO_BIT = 7;

    /// <summary>
    /// Detector records start at 0x75 (117). Byte 1 of each record holds the status flags (bits 0,
    /// 2, 3 and 7), byte 2 holds a whole-byte supervision number, and bytes 3 and 4 are not read.
    /// </summary>
    protected const int STATUS_DETECTORS_START = 0x75;
    protected const int STATUS_DETECTORS_LENGTH = 5;
    protected const int STATUS_DETECTORS_STATUS2_GAP = 1;
    protected const int STATUS_DETECTORS_STATUS2_POWERSUPPLY1_BIT = 0;
    protected const int STATUS_DETECTORS_STATUS2_SELFMONITORING_BIT = 2;
    protected const int STATUS_DETECTORS_STATUS2_SDCARD_BIT = 3;
    protected const int STATUS_DETECTORS_STATUS2_DEFAULTRADIO_BIT = 7;
    protected const int STATUS_DETECTORS_SUPERVISIONNUMBER_GAP = 2;
		
    /// <summary>
    /// Value that the enum overload of SetInputCardSupervisionNumber writes into the input card's
    /// supervision byte for each wired programmation it lists.
    /// </summary>
    protected const byte STATUS_INPUTCARD_SUPERVISIONNUMBER_DEFAULT = 0xFF;
    #endregion

    #region Properties
    public bool PowerSupply1Anomaly
    {
      // GetBit takes an absolute byte address and a bit position within that byte; here the
      // address is 0x10 + 1 = 0x11 and the bit is 0.
      get { return GetBit(STATUS_ALARMSYSTEMS_START + STATUS_ALARMSYSTEMS_STATUS_GAP, STATUS_ALARMSYSTEMS_STATUS_POWERSUPPLY1_BIT); }
    }
    public bool PowerSupply2Anomaly
    {
      get { return GetBit(STATUS_ALARMSYSTEMS_START + STATUS_ALARMSYSTEMS_STATUS_GAP, STATUS_ALARMSYSTEMS_STATUS_POWERSUPPLY2_BIT); }
    }
    public bool SelfMonitoringAnomaly
    {
      get { return GetBit(STATUS_ALARMSYSTEMS_START + STATUS_ALARMSYSTEMS_STATUS_GAP, STATUS_ALARMSYSTEMS_STATUS_SELFMONITORING_BIT); }
    }
    public bool DefaultMediaAnomaly
    {
      get { return GetBit(STATUS_ALARMSYSTEMS_START + STATUS_ALARMSYSTEMS_STATUS_GAP, STATUS_ALARMSYSTEMS_STATUS_DEFAULTMEDIA_BIT); }
    }
    public bool SelfProtectionAnomaly
    {
      get { return GetBit(STATUS_ALARMSYSTEMS_START + STATUS_ALARMSYSTEMS_STATUS_GAP, STATUS_ALARMSYSTEMS_STATUS_SELFPROTECTION_BIT); }
    }
    public bool SelfProtectionWiredAnomaly
    {
      get { return GetBit(STATUS_ALARMSYSTEMS_START + STATUS_ALARMSYSTEMS_STATUS_GAP, STATUS_ALARMSYSTEMS_STATUS_SELFPROTECTIONWIRED_BIT); }
    }
    public bool DefaultRadioAnomaly
    {
      get { return GetBit(STATUS_ALARMSYSTEMS_START + STATUS_ALARMSYSTEMS_STATUS_GAP, STATUS_ALARMSYSTEMS_STATUS_DEFAULTRADIO_BIT); }
    }

    /// <summary>
    /// Each read builds a new container from the byte at 0x12, and the setter stores the
    /// container's Content at the same address.
    /// </summary>
    public BinaryZoneContainer ActiveZones
    {
      get { return new BinaryZoneContainer(GetByte(STATUS_ACTIVEZONES_ADDR)); }
      set { SetByte(STATUS_ACTIVEZONES_ADDR, value.Content); }
    }
    /// <summary>
    /// Read-only counterpart for byte 0x13; unlike ActiveZones it has no setter.
    /// </summary>
    public BinaryZoneContainer ActiveZonesDelayed
    {
      get { return new BinaryZoneContainer(GetByte(STATUS_ACTIVEZONESDELAYED_ADDR)); }
    }

    /// <summary>
    /// The inherited GetByteAsEnum converts the byte at 0x14 to AlarmSystemSystemMode, and the
    /// setter stores the enum cast to byte.
    /// </summary>
    public AlarmSystemSystemMode SystemMode
    {
      get { return GetByteAsEnum<AlarmSystemSystemMode>(STATUS_SYSTEMMODE_ADDR); }
      set { SetByte(STATUS_SYSTEMMODE_ADDR, (byte)value); }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// The first two constructors hand their argument unchanged to the base constructor.
    /// </summary>
    public MemoryAreaAlarmSystemStatus101Bo(byte[] content)
      : base(content) { }

    public MemoryAreaAlarmSystemStatus101Bo(MemoryAreaBo memoryArea)
      : base(memoryArea) { }

    /// <summary>
    /// Extracts a MemoryAreaBo from the dictionary with the inherited GetParameterMemoryArea, then
    /// chains to the MemoryAreaBo constructor, so dictionary-based creation ends on the same base
    /// path.
    /// </summary>
    public MemoryAreaAlarmSystemStatus101Bo(IDictionary<string, object> parameters)
      : this(GetParameterMemoryArea(parameters)) { }
    #endregion

    #region Logical state
    /// <summary>
    /// The generic-transmittor accessors are private; callers reach them through the Plug and
    /// Transmittor wrappers, which pass the index through unchanged, so plug n and transmittor n
    /// read the same record.
    /// </summary>
    private bool GetConnectedGenericTransmittorIPAnomaly(int connectedGenericTransmittorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorIPAnomaly called.");
      // Reads the STATUS1 byte of the record at 0x66 + index * 5 + 0. For index 2 this is 102 + 10
      // = 112 (0x70), and the IP flag is bit 0.
      return GetBit(STATUS_GENERICTRANSMITTORS_START + connectedGenericTransmittorIndex * STATUS_GENERICTRANSMITTORS_LENGTH, STATUS_GENERICTRANSMITTORS_STATUS1_IP_BIT);
    }
    private bool GetConnectedGenericTransmittorGSMAnomaly(int connectedGenericTransmittorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorGSMAnomaly called.");
      return GetBit(STATUS_GENERICTRANSMITTORS_START + connectedGenericTransmittorIndex * STATUS_GENERICTRANSMITTORS_LENGTH, STATUS_GENERICTRANSMITTORS_STATUS1_GSM_BIT);
    }
    private bool GetConnectedGenericTransmittorRTCAnomaly(int connectedGenericTransmittorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorRTCAnomaly called.");
      return GetBit(STATUS_GENERICTRANSMITTORS_START + connectedGenericTransmittorIndex * STATUS_GENERICTRANSMITTORS_LENGTH, STATUS_GENERICTRANSMITTORS_STATUS1_RTC_BIT);
    }
    private bool GetConnectedGenericTransmittorOutOfServiceAnomaly(int connectedGenericTransmittorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorOutOfServiceAnomaly called.");
      return GetBit(STATUS_GENERICTRANSMITTORS_START + connectedGenericTransmittorIndex * STATUS_GENERICTRANSMITTORS_LENGTH, STATUS_GENERICTRANSMITTORS_STATUS1_OUTOFSERVICE_BIT);
    }
    /// <summary>
    /// This accessor and the four that follow read the record's second byte, which exposes bits 0,
    /// 1, 2, 4 and 7 but not bits 3, 5 and 6.
    /// </summary>
    private bool GetConnectedGenericTransmittorPowerSupply1Anomaly(int connectedGenericTransmittorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorPowerSupply1Anomaly called.");
      // For index 2 the address is 102 + 10 + 1 = 113 (0x71), and the flag is bit 0.
      return GetBit(STATUS_GENERICTRANSMITTORS_START + connectedGenericTransmittorIndex * STATUS_GENERICTRANSMITTORS_LENGTH + STATUS_GENERICTRANSMITTORS_STATUS2_GAP, STATUS_GENERICTRANSMITTORS_STATUS2_POWERSUPPLY1_BIT);
    }
    private bool GetConnectedGenericTransmittorPowerSupply2Anomaly(int connectedGenericTransmittorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorPowerSupply2Anomaly called.");
      return GetBit(STATUS_GENERICTRANSMITTORS_START + connectedGenericTransmittorIndex * STATUS_GENERICTRANSMITTORS_LENGTH + STATUS_GENERICTRANSMITTORS_STATUS2_GAP, STATUS_GENERICTRANSMITTORS_STATUS2_POWERSUPPLY2_BIT);
    }
    private bool GetConnectedGenericTransmittorSelfMonitoringAnomaly(int connectedGenericTransmittorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorSelfMonitoringAnomaly called.");
      return GetBit(STATUS_GENERICTRANSMITTORS_START + connectedGenericTransmittorIndex * STATUS_GENERICTRANSMITTORS_LENGTH + STATUS_GENERICTRANSMITTORS_STATUS2_GAP, STATUS_GENERICTRANSMITTORS_STATUS2_SELFMONITORING_BIT);
    }
    private bool GetConnectedGenericTransmittorDefaultMediaAnomaly(int connectedGenericTransmittorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorDefaultMediaAnomaly called.");
      return GetBit(STATUS_GENERICTRANSMITTORS_START + connectedGenericTransmittorIndex * STATUS_GENERICTRANSMITTORS_LENGTH + STATUS_GENERICTRANSMITTORS_STATUS2_GAP, STATUS_GENERICTRANSMITTORS_STATUS2_DEFAULTMEDIA_BIT);
    }
    private bool GetConnectedGenericTransmittorDefaultRadioAnomaly(int connectedGenericTransmittorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorDefaultRadioAnomaly called.");
      return GetBit(STATUS_GENERICTRANSMITTORS_START + connectedGenericTransmittorIndex * STATUS_GENERICTRANSMITTORS_LENGTH + STATUS_GENERICTRANSMITTORS_STATUS2_GAP, STATUS_GENERICTRANSMITTORS_STATUS2_DEFAULTRADIO_BIT);
    }

    /// <summary>
    /// The transceiver accessors are public and also back the Relay and Inorec wrappers, so relay n
    /// and Inorec n read the same record. For example, index 1 reads byte 572 + 5 + 1 = 578
    /// (0x242).
    /// </summary>
    public bool GetConnectedGenericTransceiverPowerSupply1Anomaly(int connectedGenericTransceiverIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransceiverPowerSupply1Anomaly called.");
      return GetBit(STATUS_GENERICTRANSCEIVERS_START + connectedGenericTransceiverIndex * STATUS_GENERICTRANSCEIVERS_LENGTH + STATUS_GENERICTRANSCEIVERS_STATUS2_GAP, STATUS_GENERICTRANSCEIVERS_STATUS2_POWERSUPPLY1_BIT);
    }
    public bool GetConnectedGenericTransceiverSelfMonitoringAnomaly(int connectedGenericTransceiverIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransceiverSelfMonitoringAnomaly called.");
      return GetBit(STATUS_GENERICTRANSCEIVERS_START + connectedGenericTransceiverIndex * STATUS_GENERICTRANSCEIVERS_LENGTH + STATUS_GENERICTRANSCEIVERS_STATUS2_GAP, STATUS_GENERICTRANSCEIVERS_STATUS2_SELFMONITORING_BIT);
    }
    public bool GetConnectedGenericTransceiverDefaultRadioAnomaly(int connectedGenericTransceiverIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedGenericTransceiverDefaultRadioAnomaly called.");
      return GetBit(STATUS_GENERICTRANSCEIVERS_START + connectedGenericTransceiverIndex * STATUS_GENERICTRANSCEIVERS_LENGTH + STATUS_GENERICTRANSCEIVERS_STATUS2_GAP, STATUS_GENERICTRANSCEIVERS_STATUS2_DEFAULTRADIO_BIT);
    }

    /// <summary>
    /// For example, alarm index 0 reads byte 522 + 0 + 1 = 523 (0x20B).
    /// </summary>
    public bool GetConnectedAlarmPowerSupply1Anomaly(int connectedAlarmIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedAlarmPowerSupply1Anomaly called.");
      return GetBit(STATUS_ALARMS_START + connectedAlarmIndex * STATUS_ALARMS_LENGTH + STATUS_ALARMS_STATUS2_GAP, STATUS_ALARMS_STATUS2_POWERSUPPLY1_BIT);
    }
    public bool GetConnectedAlarmSelfMonitoringAnomaly(int connectedAlarmIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedAlarmSelfMonitoringAnomaly called.");
      return GetBit(STATUS_ALARMS_START + connectedAlarmIndex * STATUS_ALARMS_LENGTH + STATUS_ALARMS_STATUS2_GAP, STATUS_ALARMS_STATUS2_SELFMONITORING_BIT);
    }
    public bool GetConnectedAlarmDefaultRadioAnomaly(int connectedAlarmIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedAlarmDefaultRadioAnomaly called.");
      return GetBit(STATUS_ALARMS_START + connectedAlarmIndex * STATUS_ALARMS_LENGTH + STATUS_ALARMS_STATUS2_GAP, STATUS_ALARMS_STATUS2_DEFAULTRADIO_BIT);
    }

    /// <summary>
    /// For example, command index 3 reads byte 22 + 15 + 1 = 38 (0x26). No range check is made
    /// here, so an index beyond a region's room reads bytes belonging to the next region.
    /// </summary>
    public bool GetConnectedCommandPowerSupply1Anomaly(int connectedCommandIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedCommandPowerSupply1Anomaly called.");
      return GetBit(STATUS_COMMANDS_START + connectedCommandIndex * STATUS_COMMANDS_LENGTH + STATUS_COMMANDS_STATUS2_GAP, STATUS_COMMANDS_STATUS2_POWERSUPPLY1_BIT);
    }
    public bool GetConnectedCommandSelfMonitoringAnomaly(int connectedCommandIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedCommandSelfMonitoringAnomaly called.");
      return GetBit(STATUS_COMMANDS_START + connectedCommandIndex * STATUS_COMMANDS_LENGTH + STATUS_COMMANDS_STATUS2_GAP, STATUS_COMMANDS_STATUS2_SELFMONITORING_BIT);
    }
    public bool GetConnectedCommandDefaultRadioAnomaly(int connectedCommandIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedCommandDefaultRadioAnomaly called.");
      return GetBit(STATUS_COMMANDS_START + connectedCommandIndex * STATUS_COMMANDS_LENGTH + STATUS_COMMANDS_STATUS2_GAP, STATUS_COMMANDS_STATUS2_DEFAULTRADIO_BIT);
    }

    /// <summary>
    /// For example, detector index 1 reads byte 117 + 5 + 1 = 123 (0x7B).
    /// </summary>
    public bool GetConnectedDetectorPowerSupply1Anomaly(int connectedDetectorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedDetectorPowerSupply1Anomaly called.");
      return GetBit(STATUS_DETECTORS_START + connectedDetectorIndex * STATUS_DETECTORS_LENGTH + STATUS_DETECTORS_STATUS2_GAP, STATUS_DETECTORS_STATUS2_POWERSUPPLY1_BIT);
    }
    public bool GetConnectedDetectorSelfMonitoringAnomaly(int connectedDetectorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedDetectorSelfMonitoringAnomaly called.");
      return GetBit(STATUS_DETECTORS_START + connectedDetectorIndex * STATUS_DETECTORS_LENGTH + STATUS_DETECTORS_STATUS2_GAP, STATUS_DETECTORS_STATUS2_SELFMONITORING_BIT);
    }
    public bool GetConnectedDetectorDefaultRadioAnomaly(int connectedDetectorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedDetectorDefaultRadioAnomaly called.");
      return GetBit(STATUS_DETECTORS_START + connectedDetectorIndex * STATUS_DETECTORS_LENGTH + STATUS_DETECTORS_STATUS2_GAP, STATUS_DETECTORS_STATUS2_DEFAULTRADIO_BIT);
    }
    public bool GetConnectedDetectorSdCardAnomaly(int connectedDetectorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedDetectorSdCardAnomaly called.");
      return GetBit(STATUS_DETECTORS_START + connectedDetectorIndex * STATUS_DETECTORS_LENGTH + STATUS_DETECTORS_STATUS2_GAP, STATUS_DETECTORS_STATUS2_SDCARD_BIT);
    }
    /// <summary>
    /// The supervision number is the whole third byte of the detector record; for example, index 0
    /// reads 117 + 0 + 2 = 119 (0x77).
    /// </summary>
    public byte GetConnectedDetectorSupervisionNumber(int connectedDetectorIndex)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetConnectedDetectorSupervisionNumber called.");
      return GetByte(STATUS_DETECTORS_START + connectedDetectorIndex * STATUS_DETECTORS_LENGTH + STATUS_DETECTORS_SUPERVISIONNUMBER_GAP);
    }
    /// <summary>
    /// Writes the same byte the getter reads, so after a set, a get with the same index returns the
    /// stored value unless something else writes that byte.
    /// </summary>
    public void SetConnectedDetectorSupervisionNumber(int connectedDetectorIndex, byte supervisionNumber)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetConnectedDetectorSupervisionNumber called.");
      SetByte(STATUS_DETECTORS_START + connectedDetectorIndex * STATUS_DETECTORS_LENGTH + STATUS_DETECTORS_SUPERVISIONNUMBER_GAP, supervisionNumber);
    }
	  
    /// <summary>
    /// The Plug wrappers add no logging of their own; the log line comes from the private generic
    /// method they call.
    /// </summary>
    public bool GetConnectedPlugIPAnomaly(int connectedPlugIndex)
    {
      return GetConnectedGenericTransmittorIPAnomaly(connectedPlugIndex);
    }
    public bool GetConnectedPlugGSMAnomaly(int connectedPlugIndex)
    {
      return GetConnectedGenericTransmittorGSMAnomaly(connectedPlugIndex);
    }
    public bool GetConnectedPlugRTCAnomaly(int connectedPlugIndex)
    {
      return GetConnectedGenericTransmittorRTCAnomaly(connectedPlugIndex);
    }
    public bool GetConnectedPlugOutOfServiceAnomaly(int connectedPlugIndex)
    {
      return GetConnectedGenericTransmittorOutOfServiceAnomaly(connectedPlugIndex);
    }

    /// <summary>
    /// Reads the supervision byte of detector slot 80: 117 + 80 * 5 + 2 = 519 (0x207). Slot 80 is
    /// the last detector record that ends before the alarm region at 0x20A. When Info logging is
    /// enabled, each call writes two log lines, this one and the detector accessor's.
    /// </summary>
    public byte GetInputCardSupervisionNumber()
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetInputCardSupervisionNumber called.");
      return GetConnectedDetectorSupervisionNumber(80);
    }
    /// <summary>
    /// Private byte overload that writes the same byte 0x207 that GetInputCardSupervisionNumber
    /// reads.
    /// </summary>
    private void SetInputCardSupervisionNumber(byte supervisionNumber)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetInputCardSupervisionNumber called.");
      SetConnectedDetectorSupervisionNumber(80, supervisionNumber);
    }
	  
    /// <summary>
    /// Public overload that decides from the wired-entry programmation whether to reset the input
    /// card's supervision byte.
    /// </summary>
    public void SetInputCardSupervisionNumber(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
    {
      if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetInputCardSupervisionNumber called.");
      switch (inputCardWiredEntryProgrammation)
      {
        // Inactive, and any value not listed, only break, so the stored supervision byte is left
        // unchanged.
        case InputCardWiredEntryProgrammation.Inactive:
          break;
        case InputCardWiredEntryProgrammation.CC3:
        case InputCardWiredEntryProgrammation.CC2A:
        case InputCardWiredEntryProgrammation.CC2B:
        case InputCardWiredEntryProgrammation.CC3_OFI_POWERSUPPLYDELAY:
        case InputCardWiredEntryProgrammation.CC2A_OFI_POWERSUPPLYDELAY:
        case InputCardWiredEntryProgrammation.CC2B_OFI_POWERSUPPLYDELAY:
        case InputCardWiredEntryProgrammation.OF28:
        case InputCardWiredEntryProgrammation.OF55:
        case InputCardWiredEntryProgrammation.OF82:
          // The byte constant binds to the private byte overload rather than back to this method,
          // because a nonzero byte has no implicit conversion to the enum; the call therefore does
          // not recurse.
          SetInputCardSupervisionNumber(STATUS_INPUTCARD_SUPERVISIONNUMBER_DEFAULT);
          break;
        default:
          break;
      }
    }


    /// <summary>
    /// The Relay wrappers read the transceiver records by the same index, so they share those
    /// records with the Inorec wrappers below.
    /// </summary>
    public bool GetConnectedRelayPowerSupply1Anomaly(int connectedRelayIndex)
    {
      return GetConnectedGenericTransceiverPowerSupply1Anomaly(connectedRelayIndex);
    }
    public bool GetConnectedRelaySelfMonitoringAnomaly(int connectedRelayIndex)
    {
      return GetConnectedGenericTransceiverSelfMonitoringAnomaly(connectedRelayIndex);
    }
    public bool GetConnectedRelayDefaultRadioAnomaly(int connectedRelayIndex)
    {
      return GetConnectedGenericTransceiverDefaultRadioAnomaly(connectedRelayIndex);
    }


    /// <summary>
    /// The Transmittor wrappers expose all nine generic-transmittor flags, while the Plug wrappers
    /// expose only the four STATUS1 flags; both read the same records.
    /// </summary>
    public bool GetConnectedTransmittorIPAnomaly(int connectedTransmittorIndex)
    {
      return GetConnectedGenericTransmittorIPAnomaly(connectedTransmittorIndex);
    }
    public bool GetConnectedTransmittorGSMAnomaly(int connectedTransmittorIndex)
    {
      return GetConnectedGenericTransmittorGSMAnomaly(connectedTransmittorIndex);
    }
    public bool GetConnectedTransmittorRTCAnomaly(int connectedTransmittorIndex)
    {
      return GetConnectedGenericTransmittorRTCAnomaly(connectedTransmittorIndex);
    }
    public bool GetConnectedTransmittorOutOfServiceAnomaly(int connectedTransmittorIndex)
    {
      return GetConnectedGenericTransmittorOutOfServiceAnomaly(connectedTransmittorIndex);
    }
    public bool GetConnectedTransmittorPowerSupply1Anomaly(int connectedTransmittorIndex)
    {
      return GetConnectedGenericTransmittorPowerSupply1Anomaly(connectedTransmittorIndex);
    }
    public bool GetConnectedTransmittorPowerSupply2Anomaly(int connectedTransmittorIndex)
    {
      return GetConnectedGenericTransmittorPowerSupply2Anomaly(connectedTransmittorIndex);
    }
    public bool GetConnectedTransmittorSelfMonitoringAnomaly(int connectedTransmittorIndex)
    {
      return GetConnectedGenericTransmittorSelfMonitoringAnomaly(connectedTransmittorIndex);
    }
    public bool GetConnectedTransmittorDefaultMediaAnomaly(int connectedTransmittorIndex)
    {
      return GetConnectedGenericTransmittorDefaultMediaAnomaly(connectedTransmittorIndex);
    }
    public bool GetConnectedTransmittorDefaultRadioAnomaly(int connectedTransmittorIndex)
    {
      return GetConnectedGenericTransmittorDefaultRadioAnomaly(connectedTransmittorIndex);
    }

    /// <summary>
    /// The Inorec wrappers pass the index to the same transceiver accessors as the Relay wrappers.
    /// </summary>
    public bool GetConnectedInorecPowerSupply1Anomaly(int connectedInorecIndex)
    {
      return GetConnectedGenericTransceiverPowerSupply1Anomaly(connectedInorecIndex);
    }
    public bool GetConnectedInorecSelfMonitoringAnomaly(int connectedInorecIndex)
    {
      return GetConnectedGenericTransceiverSelfMonitoringAnomaly(connectedInorecIndex);
    }
    public bool GetConnectedInorecDefaultRadioAnomaly(int connectedInorecIndex)
    {
      return GetConnectedGenericTransceiverDefaultRadioAnomaly(connectedInorecIndex);
    }
    #endregion
  }
  #endregion
}
