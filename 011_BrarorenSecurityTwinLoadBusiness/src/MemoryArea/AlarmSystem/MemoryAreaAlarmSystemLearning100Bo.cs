using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Maps the learning memory area of descriptor 0x100 to typed accessors. Every address is a
    /// fixed byte offset into the area content. Each device family has its own slot tables: InovaId
    /// (3 bytes per slot), ref code and manufacturing date (interleaved, 4 bytes per slot), info (8
    /// bytes per slot) and name (32 bytes per slot). Changing any constant moves every slot of that
    /// family.
    /// </summary>
    [Descriptor(0x100)]
    [TypeDevice(TypeDevice.AlarmSystem)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaAlarmSystemLearning100Bo : MemoryAreaAlarmSystemLearningBo
    {
        #region Properties

        /// <summary>
        /// Single byte holding the plug and input card presence flags, tested bit by bit by
        /// PlugRTC, PlugGSM, PlugIP and InputCard.
        /// </summary>
        protected const int LEARNING_ALARMSYSTEM_INFO_EXT_ADDR = 16;
        protected const int LEARNING_ALARMSYSTEM_INFO_EXT_PLUGRTC_BIT = 0;
        protected const int LEARNING_ALARMSYSTEM_INFO_EXT_PLUGGSM_BIT = 1;
        protected const int LEARNING_ALARMSYSTEM_INFO_EXT_PLUGIP_BIT = 2;
        protected const int LEARNING_ALARMSYSTEM_INFO_EXT_INPUTCARD_BIT = 4;
        /// <summary>
        /// The alarm system's own InovaId sits just before the command InovaId table, which starts
        /// at 987 = 984 + 3.
        /// </summary>
        protected const int LEARNING_ALARMSYSTEM_INOVAID_START = 984;
        protected const int LEARNING_ALARMSYSTEM_INOVAID_LENGTH = 3;
        protected const int LEARNING_ALARMSYSTEM_REFCODE_START = 1387;
        protected const int LEARNING_ALARMSYSTEM_REFCODE_LENGTH = 2;

        /// <summary>
        /// Group names follow one another, 32 bytes each, for up to 8 groups: group 2 starts at
        /// 5717 + 2 * 32 = 5781.
        /// </summary>
        protected const int LEARNING_GROUP_NAME_START = 5717;
        protected const int LEARNING_GROUP_MAXNUMBER = 8;
        protected const int LEARNING_GROUP_NAME_LENGTH = 32;

        /// <summary>
        /// Ref code and manufacturing date share one table with a 4-byte stride: ref code at start
        /// + index * 4, date two bytes later. Alarm 1 has its ref code at 1795 and its date at
        /// 1797.
        /// </summary>
        protected const int LEARNING_ALARMS_REFCODE_START = 1791;
        protected const int LEARNING_ALARMS_REFCODE_LENGTH = 2;
        protected const int LEARNING_ALARMS_MANUFACTURINGDATE_START = 1793;
        protected const int LEARNING_ALARMS_MANUFACTURINGDATE_LENGTH = 2;
        protected const int LEARNING_ALARMS_MANUFACTURINGDATE_STRUCTNUMBER = 2;
        protected const int LEARNING_ALARMS_MANUFACTURINGDATE_BITSTRUCTLENGTH = 6;
        protected const int LEARNING_ALARMS_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH = 2;
        /// <summary>
        /// Gaps are byte offsets inside a device's 8-byte info record: 0 envelope/loop number, 1
        /// subtype flags, 2 info1 (relay number), 3 info2 (flag bits), 4 info3 (zone/type), 5
        /// device number, 7 loop name.
        /// </summary>
        protected const int LEARNING_ALARMS_INFO_DEVICEINFO1_GAP = 2;
        protected const int LEARNING_ALARMS_INFO_DEVICEINFO1_RELAYNUMBER_STRUCTNUMBER = 1;
        protected const int LEARNING_ALARMS_INFO_DEVICEINFO1_RELAYNUMBER_INNERSTRUCTGAP = 4;
        protected const int LEARNING_ALARMS_INFO_DEVICEINFO1_RELAYNUMBER_BITSTRUCTLENGTH = 8;
        protected const int LEARNING_ALARMS_INFO_DEVICEINFO1_RELAYNUMBER_CONVERTEDTRUCTLENGTH = 1;
        protected const int LEARNING_ALARMS_INFO_DEVICEINFO2_GAP = 3;
        /// <summary>
        /// Bit numbers count inside the info2 byte. The inhibited flag is bit 5 for every family
        /// that has one.
        /// </summary>
        protected const int LEARNING_ALARMS_INFO_DEVICEINFO2_INHIBITED_BIT = 5;

        protected const int LEARNING_COMMANDS_REFCODE_START = 1391;
        protected const int LEARNING_COMMANDS_REFCODE_LENGTH = 2;
        protected const int LEARNING_COMMANDS_MANUFACTURINGDATE_START = 1393;
        protected const int LEARNING_COMMANDS_MANUFACTURINGDATE_LENGTH = 2;
        protected const int LEARNING_COMMANDS_MANUFACTURINGDATE_STRUCTNUMBER = 2;
        protected const int LEARNING_COMMANDS_MANUFACTURINGDATE_BITSTRUCTLENGTH = 6;
        protected const int LEARNING_COMMANDS_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH = 2;
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO1_GAP = 2;
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO1_RELAYNUMBER_STRUCTNUMBER = 1;
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO1_RELAYNUMBER_INNERSTRUCTGAP = 4;
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO1_RELAYNUMBER_BITSTRUCTLENGTH = 8;
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO1_RELAYNUMBER_CONVERTEDTRUCTLENGTH = 1;
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO2_GAP = 3;
        /// <summary>
        /// In the command info2 byte, bit 3 is remote configuration and bit 5 is inhibition. Both
        /// live in one byte, so writing one bit must leave the other untouched.
        /// </summary>
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO2_REMOTECONFIGURATION_BIT = 3;
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO2_INHIBITED_BIT = 5;
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO3_GAP = 4;
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO3_COMMANDTYPE_STRUCTNUMBER = 1;
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO3_COMMANDTYPE_BITSTRUCTLENGTH = 4;
        protected const int LEARNING_COMMANDS_INFO_DEVICEINFO3_COMMANDTYPE_CONVERTEDTRUCTLENGTH = 1;

        protected const int LEARNING_DETECTORS_REFCODE_START = 1467;
        protected const int LEARNING_DETECTORS_REFCODE_LENGTH = 2;
        protected const int LEARNING_DETECTORS_MANUFACTURINGDATE_START = 1469;
        protected const int LEARNING_DETECTORS_MANUFACTURINGDATE_LENGTH = 2;
        protected const int LEARNING_DETECTORS_MANUFACTURINGDATE_STRUCTNUMBER = 2;
        protected const int LEARNING_DETECTORS_MANUFACTURINGDATE_BITSTRUCTLENGTH = 6;
        protected const int LEARNING_DETECTORS_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH = 2;
        /// <summary>
        /// Byte 0 of a detector record packs two fields: the envelope in a 4-bit struct, and the
        /// loop number read with a 4-bit inner gap.
        /// </summary>
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO0_GAP = 0;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO0_ENVELOPE_STRUCTNUMBER = 1;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO0_ENVELOPE_BITSTRUCTLENGTH = 4;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO0_ENVELOPE_CONVERTEDTRUCTLENGTH = 1;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO0_LOOPNUMBER_STRUCTNUMBER = 1;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO0_LOOPNUMBER_INNERSTRUCTGAP = 4;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO0_LOOPNUMBER_BITSTRUCTLENGTH = 8;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO0_LOOPNUMBER_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// Byte 1 of a detector record carries the view snapshot flag (bit 0) and the handbadge
        /// visibility flag (bit 1).
        /// </summary>
        protected const int LEARNING_DETECTORS_INFO_SUBTYPE_GAP = 1;
        protected const int LEARNING_DETECTORS_INFO_SUBTYPE_VIEWSNAPSHOT_BIT = 0;
        protected const int LEARNING_DETECTORS_INFO_SUBTYPE_HANDBADGE_VISIBILITY_BIT = 1;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO1_GAP = 2;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO1_RELAYNUMBER_STRUCTNUMBER = 1;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO1_RELAYNUMBER_INNERSTRUCTGAP = 4;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO1_RELAYNUMBER_BITSTRUCTLENGTH = 8;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO1_RELAYNUMBER_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// Byte 3 of a detector record packs doorbell (bit 0), a 3-bit delay after a 1-bit gap,
        /// associated smoke (bit 3), personalized product (bit 4), inhibited (bit 5), ejected (bit
        /// 6) and ejectable (bit 7). The delay width is set by these constants, so widening it
        /// would overlap the flag bits.
        /// </summary>
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP = 3;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO2_DOORBELL_BIT = 0;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO2_DELAY_STRUCTNUMBER = 1;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO2_DELAY_INNERSTRUCTGAP = 1;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO2_DELAY_BITSTRUCTLENGTH = 3;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO2_DELAY_CONVERTEDTRUCTLENGTH = 1;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO2_ASSOCIATEDSMOKE_BIT = 3;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO2_PERSONNALIZEDPRODUCT_BIT = 4;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO2_INHIBITED_BIT = 5;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO2_EJECTED_BIT = 6;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO2_EJECTABLE_BIT = 7;
        /// <summary>
        /// Device number is a whole byte at offset 5 of the detector record.
        /// </summary>
        protected const int LEARNING_DETECTORS_DEVICENUMBER_GAP = 5;
        /// <summary>
        /// Loop name is a whole byte at offset 7 of the detector record and is read as a
        /// DetectorLoopName enum value.
        /// </summary>
        protected const int LEARNING_DETECTORS_LOOPNAME_GAP = 7;

        /// <summary>
        /// Defaults written into the input card record when a wired entry programmation is applied.
        /// The input card uses the detector record just after the last detector slot.
        /// </summary>
        protected const byte LEARNING_INPUTCARD_INFO_DEVICEINFO1_DEFAULT = 0x08;
        protected const byte LEARNING_INPUTCARD_INFO_DEVICEINFO3_ASSOCIATEDZONE_DEFAULT = 0x0;
        protected const byte LEARNING_INPUTCARD_INFO_DEVICEINFO0_LOOPNUMBER_DEFAULT = 0x01;
        /// <summary>
        /// Default device number for the input card, written whole at offset 5 of its record.
        /// </summary>
        protected const byte LEARNING_INPUTCARD_DEVICENUMBER_DEFAULT = 0x51;

        protected const int LEARNING_GENERICTRANSCEIVERS_REFCODE_START = 1831;
        protected const int LEARNING_GENERICTRANSCEIVERS_REFCODE_LENGTH = 2;
        protected const int LEARNING_GENERICTRANSCEIVERS_MANUFACTURINGDATE_START = 1833;
        protected const int LEARNING_GENERICTRANSCEIVERS_MANUFACTURINGDATE_LENGTH = 2;
        protected const int LEARNING_GENERICTRANSCEIVERS_MANUFACTURINGDATE_STRUCTNUMBER = 2;
        protected const int LEARNING_GENERICTRANSCEIVERS_MANUFACTURINGDATE_BITSTRUCTLENGTH = 6;
        protected const int LEARNING_GENERICTRANSCEIVERS_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH = 2;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO2_GAP = 3;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO2_INHIBITED_BIT = 5;

        protected const int LEARNING_GENERICTRANSMITTORS_REFCODE_START = 1455;
        protected const int LEARNING_GENERICTRANSMITTORS_REFCODE_LENGTH = 2;
        protected const int LEARNING_GENERICTRANSMITTORS_MANUFACTURINGDATE_START = 1457;
        protected const int LEARNING_GENERICTRANSMITTORS_MANUFACTURINGDATE_LENGTH = 2;
        protected const int LEARNING_GENERICTRANSMITTORS_MANUFACTURINGDATE_STRUCTNUMBER = 2;
        protected const int LEARNING_GENERICTRANSMITTORS_MANUFACTURINGDATE_BITSTRUCTLENGTH = 6;
        protected const int LEARNING_GENERICTRANSMITTORS_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH = 2;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO1_GAP = 2;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO1_RELAYNUMBER_STRUCTNUMBER = 1;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO1_RELAYNUMBER_INNERSTRUCTGAP = 4;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO1_RELAYNUMBER_BITSTRUCTLENGTH = 8;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO1_RELAYNUMBER_CONVERTEDTRUCTLENGTH = 1;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO2_GAP = 3;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO2_INHIBITED_BIT = 5;

        /// <summary>
        /// The byte at each CONNECTED_ADDR holds how many devices of that family the panel reports
        /// as learned. The slot scan must find exactly that many used slots.
        /// </summary>
        protected const int LEARNING_COMMANDS_CONNECTED_ADDR = 1871;
        /// <summary>
        /// Command slots: info records run from 24 to 24 + 15 * 8 = 144, InovaIds from 987 to 987 +
        /// 15 * 3 = 1032, and names from 1909, 32 bytes each.
        /// </summary>
        protected const int LEARNING_COMMANDS_MAXNUMBER = 15;
        protected const int LEARNING_COMMANDS_INFO_START = 24;
        protected const int LEARNING_COMMANDS_INFO_LENGTH = 8;
        protected const int LEARNING_COMMANDS_INOVAID_START = 987;
        protected const int LEARNING_COMMANDS_INOVAID_LENGTH = 3;
        protected const int LEARNING_COMMANDS_NAME_START = 1909;
        protected const int LEARNING_COMMANDS_NAME_LENGTH = 32;

        protected const int LEARNING_GENERICTRANSMITTORS_CONNECTED_ADDR = 1872;
        /// <summary>
        /// Three generic transmittor slots. Their info records start at 152, so the last one ends
        /// at 152 + 3 * 8 = 176, where the detector records begin.
        /// </summary>
        protected const int LEARNING_GENERICTRANSMITTORS_MAXNUMBER = 3;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_START = 152;
        /// <summary>
        /// Byte 4 of a generic transmittor record holds the device kind, read with a 4-bit inner
        /// gap. This value splits these slots into plugs and transmittors.
        /// </summary>
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_GAP = 4;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_STRUCTNUMBER = 1;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_INNERSTRUCTGAP = 4;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_BITSTRUCTLENGTH = 8;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_CONVERTEDTRUCTLENGTH = 1;
        protected const int LEARNING_GENERICTRANSMITTORS_INFO_LENGTH = 8;
        protected const int LEARNING_GENERICTRANSMITTORS_INOVAID_START = 1035;
        protected const int LEARNING_GENERICTRANSMITTORS_INOVAID_LENGTH = 3;
        protected const int LEARNING_GENERICTRANSMITTORS_NAME_START = 2421;
        protected const int LEARNING_GENERICTRANSMITTORS_NAME_LENGTH = 32;

        protected const int LEARNING_DETECTORS_CONNECTED_ADDR = 1873;
        /// <summary>
        /// Eighty detector slots with info records from 176 to 176 + 80 * 8 = 816. The record at
        /// 816 is treated as slot 80 and holds the input card.
        /// </summary>
        protected const int LEARNING_DETECTORS_MAXNUMBER = 80;
        protected const int LEARNING_DETECTORS_INFO_START = 176;
        protected const int LEARNING_DETECTORS_INFO_LENGTH = 8;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO3_GAP = 4;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO3_ASSOCIATEDZONE_STRUCTNUMBER = 1;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO3_ASSOCIATEDZONE_BITSTRUCTLENGTH = 4;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO3_ASSOCIATEDZONE_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// Lower bound for the associated zone. The upper bound is the working zone count that
        /// callers pass in.
        /// </summary>
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO3_ASSOCIATEDZONE_MINVALUE = 0;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO3_DETECTORTYPE_STRUCTNUMBER = 1;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO3_DETECTORTYPE_INNERSTRUCTGAP = 4;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO3_DETECTORTYPE_BITSTRUCTLENGTH = 8;
        protected const int LEARNING_DETECTORS_INFO_DEVICEINFO3_DETECTORTYPE_CONVERTEDTRUCTLENGTH = 1;
        protected const int LEARNING_DETECTORS_INOVAID_START = 1044;
        protected const int LEARNING_DETECTORS_INOVAID_LENGTH = 3;
        protected const int LEARNING_DETECTORS_NAME_START = 2517;
        protected const int LEARNING_DETECTORS_NAME_LENGTH = 32;

        /// <summary>
        /// Single 3-byte InovaId for the input card. It is read with the detector InovaId length.
        /// </summary>
        protected const int LEARNING_INPUTCARDS_INOVAID_START = 1284;
        /// <summary>
        /// Per-instance array written as the input card InovaId when a programmation marks the card
        /// active. Because it is a field rather than a constant, changes made to it through this
        /// instance affect later writes.
        /// </summary>
        protected byte[] LEARNING_INPUTCARD_INOVAID_ACTIVATED = new byte[3];

        /// <summary>
        /// Ten alarm slots with info records from 824 to 824 + 10 * 8 = 904, where the generic
        /// transceiver records begin.
        /// </summary>
        protected const int LEARNING_ALARMS_CONNECTED_ADDR = 1874;
        protected const int LEARNING_ALARMS_MAXNUMBER = 10;
        protected const int LEARNING_ALARMS_INFO_START = 824;
        protected const int LEARNING_ALARMS_INFO_LENGTH = 8;
        protected const int LEARNING_ALARMS_INOVAID_START = 1287;
        protected const int LEARNING_ALARMS_INOVAID_LENGTH = 3;
        protected const int LEARNING_ALARMS_NAME_START = 5077;
        protected const int LEARNING_ALARMS_NAME_LENGTH = 32;

        protected const int LEARNING_GENERICTRANSCEIVERS_CONNECTED_ADDR = 1875;
        protected const int LEARNING_GENERICTRANSCEIVERS_MAXNUMBER = 10;
        /// <summary>
        /// Generic transceiver slots hold both relays and Inorecs. A 4-bit type field at the start
        /// of each info record tells them apart: 1 is a relay, 2 is an Inorec.
        /// </summary>
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_START = 904;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_TYPE_STRUCTNUMBER = 1;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_TYPE_BITSTRUCTLENGTH = 4;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_TYPE_CONVERTEDTRUCTLENGTH = 1;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_TYPE_INORECS = 2;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_TYPE_RELAYS = 1;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_LENGTH = 8;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO1_GAP = 2;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO1_RELAYNUMBER_STRUCTNUMBER =1;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO1_RELAYNUMBER_INNERSTRUCTGAP = 4;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO1_RELAYNUMBER_BITSTRUCTLENGTH = 8;
        protected const int LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO1_RELAYNUMBER_CONVERTEDTRUCTLENGTH = 1;
        protected const int LEARNING_GENERICTRANSCEIVERS_INOVAID_START = 1317;
        protected const int LEARNING_GENERICTRANSCEIVERS_INOVAID_LENGTH = 3;
        protected const int LEARNING_GENERICTRANSCEIVERS_NAME_START = 5397;
        protected const int LEARNING_GENERICTRANSCEIVERS_NAME_LENGTH = 32;

        /// <summary>
        /// The relay count address comes after the transceiver count. These relay constants are not
        /// read anywhere in this class.
        /// </summary>
        protected const int LEARNING_RELAYS_CONNECTED_ADDR = 1876;
        protected const int LEARNING_RELAYS_MAXNUMBER = 5;

        /// <summary>
        /// Lazily built caches. Each list is filled on first access and then returned as is, so
        /// later edits to the memory content do not show until a new instance is created.
        /// </summary>
        private IList<AlarmSystemLearnedCommandBo> m_ConnectedCommands;
        private IList<AlarmSystemLearnedGenericTransmittorDeviceBo> m_ConnectedGenericTransmittorDevices;
        private IList<AlarmSystemLearnedPlugBo> m_ConnectedPlugDevices;
        private IList<AlarmSystemLearnedTransmittorBo> m_ConnectedTransmittors;
        private IList<AlarmSystemLearnedDetectorBo> m_ConnectedDetectors;
        private IList<AlarmSystemLearnedInputCardBo> m_ConnectedInputCards;
        private IList<AlarmSystemLearnedAlarmBo> m_ConnectedAlarms;
        private IList<AlarmSystemLearnedGenericTransceiverBo> m_ConnectedGenericTransceivers;
        protected IList<AlarmSystemLearnedRelayBo> m_ConnectedRelays;
        protected IList<AlarmSystemLearnedInorecBo> m_ConnectedInorecs;

        /// <summary>
        /// The alarm system name is one 32-byte string at 1877. Writes are bounded by the same
        /// length that NameAlarmSystemMaxLength returns.
        /// </summary>
        protected const int LEARNING_ALARMSYSTEM_NAME_START = 1877;
        protected const int LEARNING_ALARMSYSTEM_NAME_LENGTH = 32;

        /// <summary>
        /// Alarm system Inova ID
        /// </summary>
        public byte[] AlarmSystemInovaId
        {
            get
            {
                // Returns the raw 3 bytes; no conversion is applied.
                return GetBytes(LEARNING_ALARMSYSTEM_INOVAID_START, LEARNING_ALARMSYSTEM_INOVAID_LENGTH);
            }
        }

        /// <summary>
        /// Alarm system reference code
        /// </summary>
        public int AlarmSystemRefCode
        {
            get
            {
                // Stored byte-reversed, like the per-device ref codes.
                return GetNumberFromBytesReversed(LEARNING_ALARMSYSTEM_REFCODE_START, LEARNING_ALARMSYSTEM_REFCODE_LENGTH);
            }
        }

        /// <summary>
        /// The connected commands read from the memory area
        /// </summary>
        public IList<AlarmSystemLearnedCommandBo> ConnectedCommands
        {
            get
            {
                // Built once. Throws MemoryAreaException when the used-slot count differs from the
                // stored command count.
                if (m_ConnectedCommands == null)
                {
                    IEnumerable<Int32> connectedCommandIndexes = GetMemoryAreaAlarmSystemLearningDevicesIndexes(LEARNING_COMMANDS_INOVAID_START, LEARNING_COMMANDS_INOVAID_LENGTH, LEARNING_COMMANDS_MAXNUMBER, LEARNING_COMMANDS_CONNECTED_ADDR);

                    m_ConnectedCommands = new List<AlarmSystemLearnedCommandBo>();

                    foreach (Int32 commandIndex in connectedCommandIndexes)
                    {
                        // The InovaId is kept as a dash-separated hex string, for example
                        // "01-2A-FF".
                        String commandInovaIdHexa = BitConverter.ToString(GetConnectedCommandInovaId(commandIndex));
                        Int32 commandrefCode = GetConnectedCommandRefCode(commandIndex);
                        String commandName = GetNameCommand(commandIndex);
                        Int32 commandManufacturingDate = GetConnectedCommandManufacturingDate(commandIndex);
                        // The slot index is stored in the business object so later edits address
                        // the same memory slot.
                        AlarmSystemLearnedCommandBo connectedCommandBo = new AlarmSystemLearnedCommandBo(commandInovaIdHexa, commandrefCode, commandName, commandManufacturingDate, commandIndex);

                        m_ConnectedCommands.Add(connectedCommandBo);
                    }
                }

                return m_ConnectedCommands;
            }
        }

        /// <summary>
        /// The connected generic transmittor Devices (which could be a plug or a transmittor device) read from the memory area
        /// </summary>
        public IList<AlarmSystemLearnedGenericTransmittorDeviceBo> ConnectedGenericTransmittorDevices
        {
            get
            {
                // Plug and transmittor devices share these slots. This list holds every used slot,
                // and the two typed lists below filter it.
                if (m_ConnectedGenericTransmittorDevices == null)
                {
                    IEnumerable<Int32> connectedGenericTransmittorDeviceIndexes = GetMemoryAreaAlarmSystemLearningDevicesIndexes(LEARNING_GENERICTRANSMITTORS_INOVAID_START, LEARNING_GENERICTRANSMITTORS_INOVAID_LENGTH, LEARNING_GENERICTRANSMITTORS_MAXNUMBER, LEARNING_GENERICTRANSMITTORS_CONNECTED_ADDR);

                    m_ConnectedGenericTransmittorDevices = new List<AlarmSystemLearnedGenericTransmittorDeviceBo>();

                    foreach (Int32 genericTransmittorDeviceIndex in connectedGenericTransmittorDeviceIndexes)
                    {
                        String genericTransmittorDeviceInovaIdHexa = BitConverter.ToString(GetConnectedGenericTransmittorInovaId(genericTransmittorDeviceIndex));
                        Int32 genericTransmittorDevicerefCode = GetConnectedGenericTransmittorRefCode(genericTransmittorDeviceIndex);
                        String genericTransmittorDeviceName = GetNameGenericTransmittor(genericTransmittorDeviceIndex);
                        Int32 genericTransmittorDeviceManufacturingDate = GetConnectedGenericTransmittorManufacturingDate(genericTransmittorDeviceIndex);
                        AlarmSystemLearnedGenericTransmittorDeviceBo connectedGenericTransmittorDeviceBo = new AlarmSystemLearnedGenericTransmittorDeviceBo(genericTransmittorDeviceInovaIdHexa, genericTransmittorDevicerefCode, genericTransmittorDeviceName, genericTransmittorDeviceManufacturingDate, genericTransmittorDeviceIndex);

                        m_ConnectedGenericTransmittorDevices.Add(connectedGenericTransmittorDeviceBo);
                    }
                }

                return m_ConnectedGenericTransmittorDevices;
            }
        }

        /// <summary>
        /// The connected plug Devices read from the memory area
        /// </summary>
        public IList<AlarmSystemLearnedPlugBo> ConnectedPlugDevices
        {
            get
            {
                // Depends on ConnectedGenericTransmittorDevices, so a count mismatch in the shared
                // slots surfaces here as well.
                if (m_ConnectedPlugDevices == null)
                {
                    // Building the list of Plug
                    m_ConnectedPlugDevices = new List<AlarmSystemLearnedPlugBo>();

                    foreach (AlarmSystemLearnedGenericTransmittorDeviceBo connectedGenericTransmittorDevice in ConnectedGenericTransmittorDevices)
                    {
                        // Start of this device's 8-byte info record. For slot 2: 152 + 2 * 8 =
                        // 168, so the type byte is at 172.
                        Int32 connectedGenericTransmittorDeviceStartingPosition = (connectedGenericTransmittorDevice.DeviceIndex * LEARNING_GENERICTRANSMITTORS_INFO_LENGTH) + LEARNING_GENERICTRANSMITTORS_INFO_START;

                        if (GetValueFromBits<TypeGenericTransmittorDevice>((connectedGenericTransmittorDeviceStartingPosition + LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_GAP), LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_STRUCTNUMBER, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_INNERSTRUCTGAP, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_BITSTRUCTLENGTH, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_CONVERTEDTRUCTLENGTH) == TypeGenericTransmittorDevice.Plug)
                        {
                            AlarmSystemLearnedPlugBo connectedPlugBo = new AlarmSystemLearnedPlugBo(connectedGenericTransmittorDevice.InovaId, connectedGenericTransmittorDevice.RefCode, connectedGenericTransmittorDevice.Name, connectedGenericTransmittorDevice.ManufacturingDate, connectedGenericTransmittorDevice.DeviceIndex);

                            m_ConnectedPlugDevices.Add(connectedPlugBo);
                            // Stops at the first plug found, so this list holds at most one entry
                            // even if more slots are typed as plug.
                            break;
                        }
                    }

                    if (m_ConnectedPlugDevices.Count > 1)
                    {
                        String failMessage = GetType().Name + " - Property ConnectedPlugDevices - The actual devices count does not match the expected devices count.";
                        m_Logger.Error(failMessage);
                        throw new MemoryAreaException("The actual devices count does not match the expected devices count");
                    }
                }

                return m_ConnectedPlugDevices;
            }
        }

        /// <summary>
        /// The connected transmittors read from the memory area
        /// </summary>
        public IList<AlarmSystemLearnedTransmittorBo> ConnectedTransmittors
        {
            get
            {
                if (m_ConnectedTransmittors == null)
                {
                    // Computing the expected transmittors count
                    Int32 expectedConnectedTransmittorsCount = ConnectedGenericTransmittorDevices.Count - ConnectedPlugDevices.Count;

                    // Building the list of Transmittor
                    m_ConnectedTransmittors = new List<AlarmSystemLearnedTransmittorBo>();

                    // Slots typed as plug are skipped here. Together with the plug list, every
                    // used slot must be one of the two kinds.
                    foreach (AlarmSystemLearnedGenericTransmittorDeviceBo connectedGenericTransmittorDevice in ConnectedGenericTransmittorDevices)
                    {
                        Int32 connectedGenericTransmittorDeviceStartingPosition = (connectedGenericTransmittorDevice.DeviceIndex * LEARNING_GENERICTRANSMITTORS_INFO_LENGTH) + LEARNING_GENERICTRANSMITTORS_INFO_START;

                        if (GetValueFromBits<TypeGenericTransmittorDevice>((connectedGenericTransmittorDeviceStartingPosition + LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_GAP), LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_STRUCTNUMBER, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_INNERSTRUCTGAP, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_BITSTRUCTLENGTH, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO3_TRANSMITTORTYPE_CONVERTEDTRUCTLENGTH) == TypeGenericTransmittorDevice.Transmittor)
                        {
                            AlarmSystemLearnedTransmittorBo connectedTransmittorBo = new AlarmSystemLearnedTransmittorBo(connectedGenericTransmittorDevice.InovaId, connectedGenericTransmittorDevice.RefCode, connectedGenericTransmittorDevice.Name, connectedGenericTransmittorDevice.ManufacturingDate, connectedGenericTransmittorDevice.DeviceIndex);

                            m_ConnectedTransmittors.Add(connectedTransmittorBo);
                        }
                    }

                    // Also rejects more transmittors than the three slots allow.
                    if ((expectedConnectedTransmittorsCount != m_ConnectedTransmittors.Count) || ( m_ConnectedTransmittors.Count > LEARNING_GENERICTRANSMITTORS_MAXNUMBER))
                    {
                        String failMessage = GetType().Name + " - Property ConnectedTransmittors - The actual devices count does not match the expected devices count.";
                        m_Logger.Error(failMessage);
                        throw new MemoryAreaException("The actual devices count does not match the expected devices count");
                    }
                }

                return m_ConnectedTransmittors;
            }
        }

        /// <summary>
        /// The connected detectors read from the memory area
        /// </summary>
        public IList<AlarmSystemLearnedDetectorBo> ConnectedDetectors
        {
            get
            {
                if (m_ConnectedDetectors == null)
                {
                    IEnumerable<Int32> connectedDetectorIndexes = GetMemoryAreaAlarmSystemLearningDevicesIndexes(LEARNING_DETECTORS_INOVAID_START, LEARNING_DETECTORS_INOVAID_LENGTH, LEARNING_DETECTORS_MAXNUMBER, LEARNING_DETECTORS_CONNECTED_ADDR);

                    m_ConnectedDetectors = new List<AlarmSystemLearnedDetectorBo>();

                    foreach (Int32 detectorIndex in connectedDetectorIndexes)
                    {
                        String detectorInovaIdHexa = BitConverter.ToString(GetConnectedDetectorInovaId(detectorIndex));
                        Int32 detectorrefCode = GetConnectedDetectorRefCode(detectorIndex);
                        String detectorName = GetNameDetector(detectorIndex);
                        Int32 detectorManufacturingDate = GetConnectedDetectorManufacturingDate(detectorIndex);
                        AlarmSystemLearnedDetectorBo connectedDetectorBo = new AlarmSystemLearnedDetectorBo(detectorInovaIdHexa, detectorrefCode, detectorName, detectorManufacturingDate, detectorIndex);

                        m_ConnectedDetectors.Add(connectedDetectorBo);
                    }
                }

                return m_ConnectedDetectors;
            }
        }

        /// <summary>
        /// The connected input cards read from the memory area
        /// </summary>
        public IList<AlarmSystemLearnedInputCardBo> ConnectedInputCards
        {
            get
            {
                // Always exactly one input card entry, whatever the InputCard flag says. It has a
                // ref code of 0, an empty name, a date of 0 and a slot index of -1, because the
                // card has no ref code, date or name slots of its own.
                if (m_ConnectedInputCards == null)
                {
                    m_ConnectedInputCards = new List<AlarmSystemLearnedInputCardBo>();
                    // Uses the detector InovaId length (3) since the input card has no length
                    // constant of its own.
                    String inputCardInovaIdHexa = BitConverter.ToString(GetBytes(LEARNING_INPUTCARDS_INOVAID_START, LEARNING_DETECTORS_INOVAID_LENGTH));
                    AlarmSystemLearnedInputCardBo connectedInputCardBo = new AlarmSystemLearnedInputCardBo(inputCardInovaIdHexa, 0, "", 0, -1);
                    m_ConnectedInputCards.Add(connectedInputCardBo);

                    if (m_ConnectedInputCards.Count > 1)
                    {
                        String failMessage = GetType().Name + " - Property ConnectedInputCards - The actual devices count does not match the expected devices count.";
                        m_Logger.Error(failMessage);
                        throw new MemoryAreaException("The actual devices count does not match the expected devices count");
                    }
                }

                return m_ConnectedInputCards;
            }
        }

        /// <summary>
        /// The connected alarms read from the memory area
        /// </summary>
        public IList<AlarmSystemLearnedAlarmBo> ConnectedAlarms
        {
            get
            {
                if (m_ConnectedAlarms == null)
                {
                    // Alarm slots are scanned like the others: InovaId at 1287 + index * 3, and
                    // the count byte at 1874.
                    IEnumerable<Int32> connectedAlarmIndexes = GetMemoryAreaAlarmSystemLearningDevicesIndexes(LEARNING_ALARMS_INOVAID_START, LEARNING_ALARMS_INOVAID_LENGTH, LEARNING_ALARMS_MAXNUMBER, LEARNING_ALARMS_CONNECTED_ADDR);

                    m_ConnectedAlarms = new List<AlarmSystemLearnedAlarmBo>();

                    foreach (Int32 alarmIndex in connectedAlarmIndexes)
                    {
                        String alarmInovaIdHexa = BitConverter.ToString(GetConnectedAlarmInovaId(alarmIndex));
                        Int32 alarmrefCode = GetConnectedAlarmRefCode(alarmIndex);
                        String alarmName = GetNameAlarm(alarmIndex);
                        Int32 alarmManufacturingDate = GetConnectedAlarmManufacturingDate(alarmIndex);
                        AlarmSystemLearnedAlarmBo connectedAlarmBo = new AlarmSystemLearnedAlarmBo(alarmInovaIdHexa, alarmrefCode, alarmName, alarmManufacturingDate, alarmIndex);

                        m_ConnectedAlarms.Add(connectedAlarmBo);
                    }
                }

                return m_ConnectedAlarms;
            }
        }

        /// <summary>
        /// The connected generic transceivers read from the memory area
        /// </summary>
        public IList<AlarmSystemLearnedGenericTransceiverBo> ConnectedGenericTransceivers
        {
            get
            {
                if (m_ConnectedGenericTransceivers == null)
                {
                    IEnumerable<Int32> connectedGenericTransceiverIndexes = GetMemoryAreaAlarmSystemLearningDevicesIndexes(LEARNING_GENERICTRANSCEIVERS_INOVAID_START, LEARNING_GENERICTRANSCEIVERS_INOVAID_LENGTH, LEARNING_GENERICTRANSCEIVERS_MAXNUMBER, LEARNING_GENERICTRANSCEIVERS_CONNECTED_ADDR);

                    m_ConnectedGenericTransceivers = new List<AlarmSystemLearnedGenericTransceiverBo>();

                    foreach (Int32 genericTransceiverIndex in connectedGenericTransceiverIndexes)
                    {
                        String genericTransceiverInovaIdHexa = BitConverter.ToString(GetConnectedGenericTransceiverInovaId(genericTransceiverIndex));
                        Int32 genericTransceiverRefCode = GetConnectedGenericTransceiverRefCode(genericTransceiverIndex);
                        String genericTransceiverName = GetNameGenericTransceiver(genericTransceiverIndex);
                        Int32 genericTransceiverManufacturingDate = GetConnectedGenericTransceiverManufacturingDate(genericTransceiverIndex);
                        // Type field at the start of the record. Slot 4 reads from 904 + 4 * 8 =
                        // 936.
                        Int32 infoAddress = (genericTransceiverIndex * LEARNING_GENERICTRANSCEIVERS_INFO_LENGTH) + LEARNING_GENERICTRANSCEIVERS_INFO_START;
                        Int32 infoValue = GetNumberFromBits(infoAddress, LEARNING_GENERICTRANSCEIVERS_INFO_TYPE_STRUCTNUMBER, LEARNING_GENERICTRANSCEIVERS_INFO_TYPE_BITSTRUCTLENGTH, LEARNING_GENERICTRANSCEIVERS_INFO_TYPE_CONVERTEDTRUCTLENGTH);
                        // Any stored value other than 1 or 2 leaves the type Undefined instead of
                        // throwing.
                        TypeGenericTransceiverDevice typeGenericTransceiver = TypeGenericTransceiverDevice.Unknow;

                        if (infoValue == LEARNING_GENERICTRANSCEIVERS_INFO_TYPE_RELAYS)
                        {
                            typeGenericTransceiver = TypeGenericTransceiverDevice.Relay;
                        }
                        else if (infoValue == LEARNING_GENERICTRANSCEIVERS_INFO_TYPE_INORECS)
                        {
                            typeGenericTransceiver = TypeGenericTransceiverDevice.Inorec;
                        }

                        AlarmSystemLearnedGenericTransceiverBo connectedGenericTransceiverBo = new AlarmSystemLearnedGenericTransceiverBo(genericTransceiverInovaIdHexa, genericTransceiverRefCode, genericTransceiverName, genericTransceiverManufacturingDate, genericTransceiverIndex, typeGenericTransceiver);

                        m_ConnectedGenericTransceivers.Add(connectedGenericTransceiverBo);
                    }
                }

                return m_ConnectedGenericTransceivers;
            }
        }

        /// <summary>
        /// Indicates if the plug RTC is on the alarm system
        /// </summary>
        public Boolean PlugRTC
        {
            get
            {
                // Bit 0 of byte 16.
                return GetBit(LEARNING_ALARMSYSTEM_INFO_EXT_ADDR, LEARNING_ALARMSYSTEM_INFO_EXT_PLUGRTC_BIT);
            }
        }

        /// <summary>
        /// Indicates if the plug GSM is on the alarm system
        /// </summary>
        public Boolean PlugGSM
        {
            get
            {
                return GetBit(LEARNING_ALARMSYSTEM_INFO_EXT_ADDR, LEARNING_ALARMSYSTEM_INFO_EXT_PLUGGSM_BIT);
            }
        }

        /// <summary>
        /// Indicates if the plug IP is on the alarm system
        /// </summary>
        public Boolean PlugIP
        {
            get
            {
                return GetBit(LEARNING_ALARMSYSTEM_INFO_EXT_ADDR, LEARNING_ALARMSYSTEM_INFO_EXT_PLUGIP_BIT);
            }
        }

        /// <summary>
        /// Indicates if the input card is on the alarm system
        /// </summary>
        public Boolean InputCard
        {
            get
            {
                // Bit 4 of byte 16. ConnectedInputCards does not check this flag.
                return GetBit(LEARNING_ALARMSYSTEM_INFO_EXT_ADDR, LEARNING_ALARMSYSTEM_INFO_EXT_INPUTCARD_BIT);
            }
        }

        /// <summary>
        /// tell the MTE null or present
        /// </summary>
        public virtual Boolean BatteryPresence
        {
            // This descriptor always reports a battery as present. The property is virtual so
            // other layouts can return a read value.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The name of the alarm system
        /// </summary>
        public String NameAlarmSystem
        {
            get
            {
                // Reads the fixed 32-byte field at 1877.
                return GetString(LEARNING_ALARMSYSTEM_NAME_START, LEARNING_ALARMSYSTEM_NAME_LENGTH);
            }
            set
            {
                SetString(LEARNING_ALARMSYSTEM_NAME_START, value, LEARNING_ALARMSYSTEM_NAME_LENGTH);
            }
        }

        /// <summary>
        /// Returns the maximum length of the alarm system name.
        /// </summary>
        public static Int32 NameAlarmSystemMaxLength
        {
            get
            {
                // Matches the field size used by the getter and setter, so callers can bound input
                // before writing.
                return LEARNING_ALARMSYSTEM_NAME_LENGTH;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Wraps raw area bytes. Every accessor reads and writes this content at the fixed offsets
        /// above.
        /// </summary>
        public MemoryAreaAlarmSystemLearning100Bo(Byte[] content) : base(content)
        {
        }

        public MemoryAreaAlarmSystemLearning100Bo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
        }

        /// <summary>
        /// Resolves the memory area from the parameter dictionary and then uses the MemoryAreaBo
        /// constructor.
        /// </summary>
        public MemoryAreaAlarmSystemLearning100Bo(IDictionary<String, Object> parameters): this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion

        #region Methods - Private

        /// <summary>
        /// Get the indexes of the devices of a specified per type.
        /// This will help because the inovaId are memorised contiguous, even if the devices were learnt in a random order.
        /// </summary>
        /// <param name="inovaIdIndex">the start address of the inovaId matrix of a specific type of device</param>
        /// <param name="inovaIdLength">the length of a InovaId (usually 3)</param>
        /// <param name="maximumCount">the count maximum of devices reachable</param>
        /// <param name="expectedCountIndex">the index containing the expected device count</param>
        /// <returns></returns>
        private IEnumerable<Int32> GetMemoryAreaAlarmSystemLearningDevicesIndexes(Int32 inovaIdIndex, Int32 inovaIdLength, Int32 maximumCount, Int32 expectedCountIndex)
        {
            // Slots are filled in learning order but not packed. Every slot up to maximumCount is
            // checked, and an index is returned for each one whose InovaId is not all 0xFF.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetMemoryAreaAlarmSystemLearningDevicesIndexes called.");
            }

            // Without content no slot or count byte can be read, so an exception is thrown instead
            // of returning an empty list.
            if (!HasContent)
            {
                String failMessage = GetType().Name + " - Method GetMemoryAreaAlarmSystemLearningDevicesIndexes - The memory area does not have any content";
                m_Logger.Error(failMessage);
                throw new MemoryAreaException("The memory area does not have any content");
            }

            Int32 expectedDevicesCount;
            // Reported count, compared with the scan result below.
            expectedDevicesCount = GetByte(expectedCountIndex);

            IList<Int32> indexes = new List<Int32>();
            Int32 inovaIdMaxLength;
            // Scan span in bytes. For detectors: 80 * 3 = 240 bytes from 1044, ending before 1284,
            // where the input card InovaId sits.
            inovaIdMaxLength = maximumCount * inovaIdLength;

            for (Int32 inovaIdAddress = inovaIdIndex; inovaIdAddress < (inovaIdIndex + inovaIdMaxLength); inovaIdAddress = inovaIdAddress + inovaIdLength)
            {
                // A 3-byte slot reading 0xFFFFFF counts as empty. Any other value, zero included,
                // counts as a learned device.
                if (GetNumberFromBytes(inovaIdAddress, inovaIdLength) != 0x0FFFFFF)
                {
                    // Converts the byte address back into a slot index. Address 1050 in the
                    // detector table gives (1050 - 1044) / 3 = 2.
                    indexes.Add((inovaIdAddress - inovaIdIndex) / inovaIdLength); 
                }
            }

            // Fails when the panel's count byte and the used slots disagree, for example after a
            // partial write, rather than returning a list the panel does not match.
            if ((expectedDevicesCount != indexes.Count) || (indexes.Count > maximumCount))
            {
                String failMessage = GetType().Name + " - Method GetMemoryAreaAlarmSystemLearningDevicesIndexes - The actual devices count does not match the expected devices count.";
                m_Logger.Error(failMessage);
                throw new MemoryAreaException("The actual devices count does not match the expected devices count");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetMemoryAreaAlarmSystemLearningDevicesIndexes returns " + indexes.Count.ToString(CultureInfo.InvariantCulture) + " int.");
            }

            // Indexes come back in ascending slot order, which may leave gaps, for example 0, 2,
            // 5.
            return indexes;
        }

        #endregion

        #region Methods - Public

        #region Generic transmittors

        /// <summary>
        /// Get the name of a connected generic transmittor.
        /// </summary>
        /// <param name="connectedGenericTransmittorIndex">the connected generic transmittor index</param>
        /// <returns>the generic transmittor name.</returns>
        private String GetNameGenericTransmittor(Int32 connectedGenericTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameGenericTransmittor called.");
            }

            // Slot 1 name starts at 2421 + 32 = 2453.
            Int32 commandStartingPosition = LEARNING_GENERICTRANSMITTORS_NAME_START + (connectedGenericTransmittorIndex * LEARNING_GENERICTRANSMITTORS_NAME_LENGTH);

            return GetString(commandStartingPosition, LEARNING_GENERICTRANSMITTORS_NAME_LENGTH);
        }

        /// <summary>
        /// Set the name of a connected generic transmittor.
        /// </summary>
        /// <param name="connectedGenericTransmittorIndex">the connected generic transmitotr index</param>
        /// <param name="name">the new generic transmitotr name</param>
        private void SetNameGenericTransmittor(Int32 connectedGenericTransmittorIndex, String name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameGenericTransmittor called.");
            }

            Int32 commandStartingPosition = LEARNING_GENERICTRANSMITTORS_NAME_START + (connectedGenericTransmittorIndex * LEARNING_GENERICTRANSMITTORS_NAME_LENGTH);

            // The name field is 32 bytes. How longer or shorter input is fitted is decided by
            // SetString.
            SetString(commandStartingPosition, name, LEARNING_GENERICTRANSMITTORS_NAME_LENGTH);
        }

        /// <summary>
        /// Get the InovaId of a connected generic transmittor.
        /// </summary>
        /// <param name="connectedGenericTransmittorIndex">the connected generic transmitotr index</param>
        /// <returns>the generic transmitotr InovaId, represented in BCD Decimal.</returns>
        private Byte[] GetConnectedGenericTransmittorInovaId(Int32 connectedGenericTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorInovaId called.");
            }

            // The InovaId stride is 3 bytes, so slot 2 starts at 1035 + 6 = 1041.
            Int32 commandStartingPosition = LEARNING_GENERICTRANSMITTORS_INOVAID_START + (connectedGenericTransmittorIndex * LEARNING_GENERICTRANSMITTORS_INOVAID_LENGTH);

            return GetBytes(commandStartingPosition, LEARNING_GENERICTRANSMITTORS_INOVAID_LENGTH);
        }

        /// <summary>
        /// Get the ref code of a connected generic transmittor.
        /// </summary>
        /// <param name="connectedGenericTransmittorIndex">the connected generic transmitotr index</param>
        /// <returns>the generic transmitotr ref code.</returns>
        private Int32 GetConnectedGenericTransmittorRefCode(Int32 connectedGenericTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorRefCode called.");
            }

            // The stride is twice the ref code length because each slot holds a ref code followed
            // by a 2-byte manufacturing date. Slot 1 ref code is at 1455 + 4 = 1459.
            Int32 commandStartingPosition = LEARNING_GENERICTRANSMITTORS_REFCODE_START + (connectedGenericTransmittorIndex * LEARNING_GENERICTRANSMITTORS_REFCODE_LENGTH * 2);

            // In a LendianLendian array, the value of 1 is represented 0x0100.
            // In order to convert 0x0100 to 1, it is necessary to reverse the array.
            return GetNumberFromBytesReversed(commandStartingPosition, LEARNING_GENERICTRANSMITTORS_REFCODE_LENGTH);
        }

        /// <summary>
        /// Get the manufacturing date of a connected generic transmittor.
        /// </summary>
        /// <param name="connectedGenericTransmittorIndex">the connected generic transmitotr index</param>
        /// <returns>the generic transmitotr manufacturing date.</returns>
        private Int32 GetConnectedGenericTransmittorManufacturingDate(Int32 connectedGenericTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorManufacturingDate called.");
            }

            // Same 4-byte stride, offset by 2 from the ref code. Slot 1 date is at 1461.
            Int32 commandStartingPosition = LEARNING_GENERICTRANSMITTORS_MANUFACTURINGDATE_START + (connectedGenericTransmittorIndex * LEARNING_GENERICTRANSMITTORS_MANUFACTURINGDATE_LENGTH * 2);

            // The date is unpacked from bit structs (2 structs of 6 bits) into a single number.
            // The packing is defined by GetNumberFromBits.
            return GetNumberFromBits(commandStartingPosition, LEARNING_GENERICTRANSMITTORS_MANUFACTURINGDATE_STRUCTNUMBER, LEARNING_GENERICTRANSMITTORS_MANUFACTURINGDATE_BITSTRUCTLENGTH, LEARNING_GENERICTRANSMITTORS_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Get the relay number of a connected generic transmittor.
        /// </summary>
        /// <param name="connectedGenericTransmittorIndex">the connected generic transmitotr index</param>
        /// <returns>the generic transmitotr relay number.</returns>
        private Int32 GetConnectedGenericTransmittorRelayNumber(Int32 connectedGenericTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorRelayNumber called.");
            }

            Int32 commandStartingPosition = (connectedGenericTransmittorIndex * LEARNING_GENERICTRANSMITTORS_INFO_LENGTH) + LEARNING_GENERICTRANSMITTORS_INFO_START;

            // Relay number is in byte 2 of the info record, read with a 4-bit inner gap.
            return GetNumberFromBits(commandStartingPosition + LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO1_GAP, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO1_RELAYNUMBER_STRUCTNUMBER, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO1_RELAYNUMBER_INNERSTRUCTGAP, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO1_RELAYNUMBER_BITSTRUCTLENGTH, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO1_RELAYNUMBER_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Get the inhibited status of a connected generic transmittor.
        /// </summary>
        /// <param name="connectedGenericTransmittorIndex">the connected generic transmitotr index</param>
        /// <returns>the generic transmitotr inhibited status.</returns>
        private Boolean GetConnectedGenericTransmittorInhibited(Int32 connectedGenericTransmittorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedGenericTransmittorInhibited called.");
            }

            // Byte 3 of the info record. Slot 1 gives 152 + 8 + 3 = 163, bit 5.
            Int32 commandStartingPosition = LEARNING_GENERICTRANSMITTORS_INFO_START + connectedGenericTransmittorIndex * LEARNING_GENERICTRANSMITTORS_INFO_LENGTH + LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO2_GAP;

            return GetBit(commandStartingPosition, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO2_INHIBITED_BIT);
        }

        /// <summary>
        /// Sets the inhibited status of a connected generic transmittor.
        /// </summary>
        /// <param name="connectedGenericTransmittorIndex">the connected generic transmitotr index</param>
        /// <param name="isInhibited">the generic transmitotr inhibited status.</param>
        private void SetConnectedGenericTransmittorInhibitionState(Int32 connectedGenericTransmittorIndex, Boolean isInhibited)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedGenericTransmittorInhibitionState called.");
            }

            Int32 commandStartingPosition = LEARNING_GENERICTRANSMITTORS_INFO_START + connectedGenericTransmittorIndex * LEARNING_GENERICTRANSMITTORS_INFO_LENGTH + LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO2_GAP;

            // Only bit 5 changes; the other bits of the byte are left as they were.
            SetBit(commandStartingPosition, LEARNING_GENERICTRANSMITTORS_INFO_DEVICEINFO2_INHIBITED_BIT, isInhibited);
        }

        #endregion

        #region Generic transceivers

        /// <summary>
        /// Get the name of a connected generic transceiver.
        /// </summary>
        /// <param name="connectedGenericTransceiverIndex">the connected generic transceiver index</param>
        /// <returns>the generic transceiver name.</returns>
        public String GetNameGenericTransceiver(Int32 connectedGenericTransceiverIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameGenericTransceiver called.");
            }

            // Transceiver names are 32 bytes from 5397. Relay and Inorec names use the same slot.
            Int32 commandStartingPosition = LEARNING_GENERICTRANSCEIVERS_NAME_START + (connectedGenericTransceiverIndex * LEARNING_GENERICTRANSCEIVERS_NAME_LENGTH);

            return GetString(commandStartingPosition, LEARNING_GENERICTRANSCEIVERS_NAME_LENGTH);
        }

        /// <summary>
        /// Set the name of a connected generic transceiver.
        /// </summary>
        /// <param name="connectedGenericTransceiverIndex">the connected generic transceiver index</param>
        /// <param name="name">the new generic transceiver name</param>
        public void SetNameGenericTransceiver(Int32 connectedGenericTransceiverIndex, String name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameGenericTransceiver called.");
            }

            Int32 commandStartingPosition = LEARNING_GENERICTRANSCEIVERS_NAME_START + (connectedGenericTransceiverIndex * LEARNING_GENERICTRANSCEIVERS_NAME_LENGTH);

            SetString(commandStartingPosition, name, LEARNING_GENERICTRANSCEIVERS_NAME_LENGTH);
        }

        /// <summary>
        /// Get the InovaId of a connected generic transceiver.
        /// </summary>
        /// <param name="connectedGenericTransceiverIndex">the connected generic transceiver index</param>
        /// <returns>the generic transceiver InovaId, represented in BCD Decimal.</returns>
        private Byte[] GetConnectedGenericTransceiverInovaId(Int32 connectedGenericTransceiverIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedGenericTransceiverInovaId called.");
            }

            Int32 commandStartingPosition = LEARNING_GENERICTRANSCEIVERS_INOVAID_START + (connectedGenericTransceiverIndex * LEARNING_GENERICTRANSCEIVERS_INOVAID_LENGTH);

            return GetBytes(commandStartingPosition, LEARNING_GENERICTRANSCEIVERS_INOVAID_LENGTH);
        }

        /// <summary>
        /// Get the ref code of a connected generic transceiver.
        /// </summary>
        /// <param name="connectedGenericTransceiverIndex">the connected generic transceiver index</param>
        /// <returns>the generic transceiver ref code.</returns>
        private Int32 GetConnectedGenericTransceiverRefCode(Int32 connectedGenericTransceiverIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedGenericTransceiverRefCode called.");
            }

            // 4-byte stride shared with the manufacturing date. Slot 3 ref code is at 1831 + 12 =
            // 1843.
            Int32 commandStartingPosition = LEARNING_GENERICTRANSCEIVERS_REFCODE_START + (connectedGenericTransceiverIndex * LEARNING_GENERICTRANSCEIVERS_REFCODE_LENGTH * 2);

            // In a LendianLendian array, the value of 1 is represented 0x0100.
            // In order to convert 0x0100 to 1, it is necessary to reverse the array.
            return GetNumberFromBytesReversed(commandStartingPosition, LEARNING_GENERICTRANSCEIVERS_REFCODE_LENGTH);
        }

        /// <summary>
        /// Get the manufacturing date of a connected generic transceiver.
        /// </summary>
        /// <param name="connectedGenericTransceiverIndex">the connected generic transceiver index</param>
        /// <returns>the generic transceiver manufacturing date.</returns>
        private Int32 GetConnectedGenericTransceiverManufacturingDate(Int32 connectedGenericTransceiverIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedGenericTransceiverManufacturingDate called.");
            }

            // Slot 3 date is at 1833 + 12 = 1845.
            Int32 commandStartingPosition = LEARNING_GENERICTRANSCEIVERS_MANUFACTURINGDATE_START + (connectedGenericTransceiverIndex * LEARNING_GENERICTRANSCEIVERS_MANUFACTURINGDATE_LENGTH * 2);

            return GetNumberFromBits(commandStartingPosition, LEARNING_GENERICTRANSCEIVERS_MANUFACTURINGDATE_STRUCTNUMBER, LEARNING_GENERICTRANSCEIVERS_MANUFACTURINGDATE_BITSTRUCTLENGTH, LEARNING_GENERICTRANSCEIVERS_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Get the relay number of a connected generic transceiver.
        /// </summary>
        /// <param name="connectedGenericTransceiverIndex">the connected generic transceiver index</param>
        /// <returns>the generic transceiver relay number.</returns>
        public Int32 GetConnectedGenericTransceiverRelayNumber(Int32 connectedGenericTransceiverIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedGenericTransceiverRelayNumber called.");
            }

            // Slot 2 record starts at 904 + 16 = 920, and the relay number byte is at 922.
            Int32 commandStartingPosition = (connectedGenericTransceiverIndex * LEARNING_GENERICTRANSCEIVERS_INFO_LENGTH) + LEARNING_GENERICTRANSCEIVERS_INFO_START;

            return GetNumberFromBits(commandStartingPosition + LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO1_GAP, LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO1_RELAYNUMBER_STRUCTNUMBER, LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO1_RELAYNUMBER_INNERSTRUCTGAP, LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO1_RELAYNUMBER_BITSTRUCTLENGTH, LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO1_RELAYNUMBER_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Get the inhibited status of a connected generic transceiver.
        /// </summary>
        /// <param name="connectedGenericTransceiverIndex">the connected generic transceiver index</param>
        /// <returns>the generic transceiver inhibited status.</returns>
        public Boolean GetConnectedGenericTransceiverInhibited(Int32 connectedGenericTransceiverIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedGenericTransceiverInhibited called.");
            }

            // Inhibited flag at bit 5 of byte 3. Slot 0 uses byte 907.
            Int32 commandStartingPosition = LEARNING_GENERICTRANSCEIVERS_INFO_START + connectedGenericTransceiverIndex * LEARNING_GENERICTRANSCEIVERS_INFO_LENGTH + LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO2_GAP;

            return GetBit(commandStartingPosition, LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO2_INHIBITED_BIT);
        }

        /// <summary>
        /// Sets the inhibited status of a connected generic transceiver.
        /// </summary>
        /// <param name="connectedGenericTransceiverIndex">the connected generic transceiver index</param>
        /// <param name="isInhibited">the generic transceiver inhibited status.</param>
        public void SetConnectedGenericTransceiverInhibitionState(Int32 connectedGenericTransceiverIndex, Boolean isInhibited)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedGenericTransceiverInhibited called.");
            }

            Int32 commandStartingPosition = LEARNING_GENERICTRANSCEIVERS_INFO_START + connectedGenericTransceiverIndex * LEARNING_GENERICTRANSCEIVERS_INFO_LENGTH + LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO2_GAP;

            // Sets or clears only bit 5.
            SetBit(commandStartingPosition, LEARNING_GENERICTRANSCEIVERS_INFO_DEVICEINFO2_INHIBITED_BIT, isInhibited);
        }

        #endregion

        #region group methods

        /// <summary>
        /// Get the name of the specified alarm group.
        /// </summary>
        /// <param name="group">the alarm group</param>
        /// <returns>the alarm group name.</returns>
        public String GetNameGroup(NumberGroup group)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameGroup called.");
            }

            // The NumberGroup enum value is used directly as the slot index, so the enum values
            // must stay 0 to 7 to remain inside the 8 group names.
            Int32 commandStartingPosition = LEARNING_GROUP_NAME_START + (((Int32)group) * LEARNING_GROUP_NAME_LENGTH);

            return GetString(commandStartingPosition, LEARNING_GROUP_NAME_LENGTH);
        }

        /// <summary>
        /// Set the name of the specified alarm group.
        /// </summary>
        /// <param name="group">the alarm group</param>
        /// <param name="name">the new group name</param>
        public void SetNameGroup(NumberGroup group, String name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameGroup called.");
            }

            // Same address rule as GetNameGroup. A group value past 7 would write beyond the group
            // name table.
            Int32 groupAddressStart = LEARNING_GROUP_NAME_START + (((Int32)group) * LEARNING_GROUP_NAME_LENGTH);

            SetString(groupAddressStart, name, LEARNING_GROUP_NAME_LENGTH);
        }

        #endregion

        #region alarm methods

        /// <summary>
        /// Get the name of a connected alarm.
        /// </summary>
        /// <param name="connectedAlarmIndex">the connected alarm index</param>
        /// <returns>the alarm name.</returns>
        public String GetNameAlarm(Int32 connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameAlarm called.");
            }

            // Alarm names from 5077, 32 bytes each. Slot 9 ends at 5077 + 320 = 5397, where
            // transceiver names begin.
            Int32 commandStartingPosition = LEARNING_ALARMS_NAME_START + (connectedAlarmIndex * LEARNING_ALARMS_NAME_LENGTH);

            return GetString(commandStartingPosition, LEARNING_ALARMS_NAME_LENGTH);
        }

        /// <summary>
        /// Set the name of a connected alarm.
        /// </summary>
        /// <param name="connectedAlarmIndex">the connected alarm index</param>
        /// <param name="name">the new alarm name</param>
        public void SetNameAlarm(Int32 connectedAlarmIndex, String name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameAlarm called.");
            }

            // No index check here. An index past 9 overwrites transceiver names.
            Int32 alarmStartingPosition = LEARNING_ALARMS_NAME_START + (connectedAlarmIndex * LEARNING_ALARMS_NAME_LENGTH);

            SetString(alarmStartingPosition, name, LEARNING_ALARMS_NAME_LENGTH);
        }

        /// <summary>
        /// Returns the maximum length of an name alarm.
        /// </summary>
        public static Int32 NameAlarmMaxLength
        {
            get
            {
                return LEARNING_ALARMS_NAME_LENGTH;
            }
        }

        /// <summary>
        /// Get the InovaId of a connected alarm.
        /// </summary>
        /// <param name="connectedAlarmIndex">the connected alarm index</param>
        /// <returns>the alarm InovaId, represented in BCD Decimal.</returns>
        public Byte[] GetConnectedAlarmInovaId(Int32 connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmInovaId called.");
            }

            // Alarm slot 4 InovaId is at 1287 + 12 = 1299.
            Int32 commandStartingPosition = LEARNING_ALARMS_INOVAID_START + (connectedAlarmIndex * LEARNING_ALARMS_INOVAID_LENGTH);

            return GetBytes(commandStartingPosition, LEARNING_ALARMS_INOVAID_LENGTH);
        }

        /// <summary>
        /// Get the ref code of a connected alarm.
        /// </summary>
        /// <param name="connectedAlarmIndex">the connected alarm index</param>
        /// <returns>the alarm ref code.</returns>
        public Int32 GetConnectedAlarmRefCode(Int32 connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmRefCode called.");
            }

            // Alarm slot 2 ref code is at 1791 + 8 = 1799.
            Int32 commandStartingPosition = LEARNING_ALARMS_REFCODE_START + (connectedAlarmIndex * LEARNING_ALARMS_REFCODE_LENGTH * 2);

            // In a Lendian array, the value of 1 is represented 0x0100.
            // In order to convert 0x0100 to 1, it is necessary to reverse the array.
            return GetNumberFromBytesReversed(commandStartingPosition, LEARNING_ALARMS_REFCODE_LENGTH);
        }

        /// <summary>
        /// Get the manufacturing date of a connected alarm.
        /// </summary>
        /// <param name="connectedAlarmIndex">the connected alarm index</param>
        /// <returns>the alarm manufacturing date.</returns>
        public Int32 GetConnectedAlarmManufacturingDate(Int32 connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmManufacturingDate called.");
            }

            // Alarm slot 2 date is at 1793 + 8 = 1801.
            Int32 commandStartingPosition = LEARNING_ALARMS_MANUFACTURINGDATE_START + (connectedAlarmIndex * LEARNING_ALARMS_MANUFACTURINGDATE_LENGTH * 2);

            return GetNumberFromBits(commandStartingPosition, LEARNING_ALARMS_MANUFACTURINGDATE_STRUCTNUMBER, LEARNING_ALARMS_MANUFACTURINGDATE_BITSTRUCTLENGTH, LEARNING_ALARMS_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Get the relay number of a connected alarm.
        /// </summary>
        /// <param name="connectedAlarmIndex">the connected alarm index</param>
        /// <returns>the alarm relay number.</returns>
        public Int32 GetConnectedAlarmRelayNumber(Int32 connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmRelayNumber called.");
            }

            // Alarm slot 1 record starts at 824 + 8 = 832, and the relay number is at 834.
            Int32 commandStartingPosition = (connectedAlarmIndex * LEARNING_ALARMS_INFO_LENGTH) + LEARNING_ALARMS_INFO_START;

            return GetNumberFromBits(commandStartingPosition + LEARNING_ALARMS_INFO_DEVICEINFO1_GAP, LEARNING_ALARMS_INFO_DEVICEINFO1_RELAYNUMBER_STRUCTNUMBER, LEARNING_ALARMS_INFO_DEVICEINFO1_RELAYNUMBER_INNERSTRUCTGAP, LEARNING_ALARMS_INFO_DEVICEINFO1_RELAYNUMBER_BITSTRUCTLENGTH, LEARNING_ALARMS_INFO_DEVICEINFO1_RELAYNUMBER_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Get the inhibited status of a connected alarm.
        /// </summary>
        /// <param name="connectedAlarmIndex">the connected alarm index</param>
        /// <returns>the alarm inhibited status.</returns>
        public Boolean GetConnectedAlarmInhibited(Int32 connectedAlarmIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmInhibited called.");
            }

            // Byte 3 of the alarm record, bit 5.
            Int32 commandStartingPosition = LEARNING_ALARMS_INFO_START + connectedAlarmIndex * LEARNING_ALARMS_INFO_LENGTH + LEARNING_ALARMS_INFO_DEVICEINFO2_GAP;

            return GetBit(commandStartingPosition, LEARNING_ALARMS_INFO_DEVICEINFO2_INHIBITED_BIT);
        }

        /// <summary>
        /// Sets the inhibited status of a connected alarmed.
        /// </summary>
        /// <param name="connectedAlarmIndex">the connected alarmed index</param>
        /// <param name="isInhibited">the alarmed inhibited status.</param>
        public void SetConnectedAlarmInhibitionState(Int32 connectedAlarmIndex, Boolean isInhibited)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedAlarmInhibited called.");
            }

            Int32 commandStartingPosition = LEARNING_ALARMS_INFO_START + connectedAlarmIndex * LEARNING_ALARMS_INFO_LENGTH + LEARNING_ALARMS_INFO_DEVICEINFO2_GAP;

            SetBit(commandStartingPosition, LEARNING_ALARMS_INFO_DEVICEINFO2_INHIBITED_BIT, isInhibited);
        }

        #endregion

        #region command methods
        
        /// <summary>
        /// Get the name of a connected command.
        /// </summary>
        /// <param name="connectedCommandIndex">the connected command index</param>
        /// <returns>the command name.</returns>
        public String GetNameCommand(Int32 connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameCommand called.");
            }

            // Command names from 1909, 32 bytes each. Slot 14 ends at 1909 + 480 = 2389.
            Int32 commandStartingPosition = LEARNING_COMMANDS_NAME_START + (connectedCommandIndex * LEARNING_COMMANDS_NAME_LENGTH);

            return GetString(commandStartingPosition, LEARNING_COMMANDS_NAME_LENGTH);
        }

        /// <summary>
        /// Set the name of a connected command.
        /// </summary>
        /// <param name="connectedCommandIndex">the connected command index</param>
        /// <param name="name">the new command name</param>
        public void SetNameCommand(Int32 connectedCommandIndex, String name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameCommand called.");
            }

            Int32 commandStartingPosition = LEARNING_COMMANDS_NAME_START + (connectedCommandIndex * LEARNING_COMMANDS_NAME_LENGTH);

            SetString(commandStartingPosition, name, LEARNING_COMMANDS_NAME_LENGTH);
        }

        /// <summary>
        /// Returns the maximum length of an name command.
        /// </summary>
        public static Int32 NameCommandMaxLength
        {
            get
            {
                return LEARNING_COMMANDS_NAME_LENGTH;
            }
        }


        /// <summary>
        /// Get the InovaId of a connected command.
        /// </summary>
        /// <param name="connectedCommandIndex">the connected command index</param>
        /// <returns>the command InovaId, represented in BCD Decimal.</returns>
        public Byte[] GetConnectedCommandInovaId(Int32 connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandInovaId called.");
            }

            Int32 commandStartingPosition = LEARNING_COMMANDS_INOVAID_START + (connectedCommandIndex * LEARNING_COMMANDS_INOVAID_LENGTH);

            return GetBytes(commandStartingPosition, LEARNING_COMMANDS_INOVAID_LENGTH);
        }

        /// <summary>
        /// Get the ref code of a connected command.
        /// </summary>
        /// <param name="connectedCommandIndex">the connected command index</param>
        /// <returns>the command ref code.</returns>
        public Int32 GetConnectedCommandRefCode(Int32 connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandRefCode called.");
            }

            // Command slot 1 ref code is at 1391 + 4 = 1395.
            Int32 commandStartingPosition = LEARNING_COMMANDS_REFCODE_START + (connectedCommandIndex * LEARNING_COMMANDS_REFCODE_LENGTH * 2);

            // In a LendianLendian array, the value of 1 is represented 0x0100.
            // In order to convert 0x0100 to 1, it is necessary to reverse the array.
            return GetNumberFromBytesReversed(commandStartingPosition, LEARNING_COMMANDS_REFCODE_LENGTH);
        }

        /// <summary>
        /// Get the manufacturing date of a connected command.
        /// </summary>
        /// <param name="connectedCommandIndex">the connected command index</param>
        /// <returns>the command manufacturing date.</returns>
        public Int32 GetConnectedCommandManufacturingDate(Int32 connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandManufacturingDate called.");
            }

            Int32 commandStartingPosition = LEARNING_COMMANDS_MANUFACTURINGDATE_START + (connectedCommandIndex * LEARNING_COMMANDS_MANUFACTURINGDATE_LENGTH * 2);

            return GetNumberFromBits(commandStartingPosition, LEARNING_COMMANDS_MANUFACTURINGDATE_STRUCTNUMBER, LEARNING_COMMANDS_MANUFACTURINGDATE_BITSTRUCTLENGTH, LEARNING_COMMANDS_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Get the relay number of a connected command.
        /// </summary>
        /// <param name="connectedCommandIndex">the connected command index</param>
        /// <returns>the command relay number.</returns>
        public Int32 GetConnectedCommandRelayNumber(Int32 connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandRelayNumber called.");
            }

            // Command slot 3 record is 24 + 24 = 48, and the relay number is at 50.
            Int32 commandStartingPosition = (connectedCommandIndex * LEARNING_COMMANDS_INFO_LENGTH) + LEARNING_COMMANDS_INFO_START;

            return GetNumberFromBits(commandStartingPosition + LEARNING_COMMANDS_INFO_DEVICEINFO1_GAP, LEARNING_COMMANDS_INFO_DEVICEINFO1_RELAYNUMBER_STRUCTNUMBER, LEARNING_COMMANDS_INFO_DEVICEINFO1_RELAYNUMBER_INNERSTRUCTGAP, LEARNING_COMMANDS_INFO_DEVICEINFO1_RELAYNUMBER_BITSTRUCTLENGTH, LEARNING_COMMANDS_INFO_DEVICEINFO1_RELAYNUMBER_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Get the remote configuration status of a connected command.
        /// </summary>
        /// <param name="connectedCommandIndex">the connected command index</param>
        /// <returns>the command remote configuration status.</returns>
        public Boolean GetConnectedCommandRemoteConfiguration(Int32 connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandRemoteConfiguration called.");
            }

            // Command slot 0 uses byte 27, bit 3.
            Int32 commandStartingPosition = LEARNING_COMMANDS_INFO_START + connectedCommandIndex * LEARNING_COMMANDS_INFO_LENGTH + LEARNING_COMMANDS_INFO_DEVICEINFO2_GAP;

            return GetBit(commandStartingPosition, LEARNING_COMMANDS_INFO_DEVICEINFO2_REMOTECONFIGURATION_BIT);
        }

        /// <summary>
        /// Get the inhibited status of a connected command.
        /// </summary>
        /// <param name="connectedCommandIndex">the connected command index</param>
        /// <returns>the command inhibited status.</returns>
        public Boolean GetConnectedCommandInhibited(Int32 connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandInhibited called.");
            }

            Int32 commandStartingPosition = LEARNING_COMMANDS_INFO_START + connectedCommandIndex * LEARNING_COMMANDS_INFO_LENGTH + LEARNING_COMMANDS_INFO_DEVICEINFO2_GAP;

            return GetBit(commandStartingPosition, LEARNING_COMMANDS_INFO_DEVICEINFO2_INHIBITED_BIT);
        }

        /// <summary>
        /// Sets the inhibited status of a connected command.
        /// </summary>
        /// <param name="connectedCommandIndex">the connected command index</param>
        /// <param name="isInhibited">the command inhibited status.</param>
        public void SetConnectedCommandInhibitionState(Int32 connectedCommandIndex, Boolean isInhibited)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedCommandInhibitionState called.");
            }

            Int32 commandStartingPosition = LEARNING_COMMANDS_INFO_START + connectedCommandIndex * LEARNING_COMMANDS_INFO_LENGTH + LEARNING_COMMANDS_INFO_DEVICEINFO2_GAP;

            SetBit(commandStartingPosition, LEARNING_COMMANDS_INFO_DEVICEINFO2_INHIBITED_BIT, isInhibited);
        }

        /// <summary>
        /// Get the command type of a connected command.
        /// </summary>
        /// <param name="connectedCommandIndex">the connected command index</param>
        /// <returns>the command type.</returns>
        public CommandType GetConnectedCommandDeviceType(Int32 connectedCommandIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedCommandDeviceType called.");
            }

            // Type is a 4-bit struct in byte 4 of the command record.
            Int32 commandStartingPosition = (connectedCommandIndex * LEARNING_COMMANDS_INFO_LENGTH) + LEARNING_COMMANDS_INFO_START;

            return GetValueFromBits<CommandType>(commandStartingPosition + LEARNING_COMMANDS_INFO_DEVICEINFO3_GAP, LEARNING_COMMANDS_INFO_DEVICEINFO3_COMMANDTYPE_STRUCTNUMBER, LEARNING_COMMANDS_INFO_DEVICEINFO3_COMMANDTYPE_BITSTRUCTLENGTH, LEARNING_COMMANDS_INFO_DEVICEINFO3_COMMANDTYPE_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Sets the command type of a connected command.
        /// </summary>
        /// <param name="connectedCommandIndex">the connected command index</param>
        /// <param name="connectedCommandDeviceType">the command type.</param>
        public void SetConnectedCommandDeviceType(Int32 connectedCommandIndex, CommandType connectedCommandDeviceType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedCommandDeviceType called.");
            }

            Int32 commandStartingPosition = (connectedCommandIndex * LEARNING_COMMANDS_INFO_LENGTH) + LEARNING_COMMANDS_INFO_START;

            // Writes the type into the same 4-bit field the getter reads. The cast to Byte keeps
            // only the enum's low byte.
            SetBitsFromNumber(commandStartingPosition + LEARNING_COMMANDS_INFO_DEVICEINFO3_GAP, LEARNING_COMMANDS_INFO_DEVICEINFO3_COMMANDTYPE_BITSTRUCTLENGTH, (Byte)connectedCommandDeviceType);
        }

        #endregion

        #region detector methods

        /// <summary>
        /// Get the name of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector name.</returns>
        public String GetNameDetector(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNameDetector called.");
            }

            // Detector slot 10 name is at 2517 + 320 = 2837.
            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_NAME_START + (connectedDetectorIndex * LEARNING_DETECTORS_NAME_LENGTH);

            return GetString(connectedDeviceStartingPosition, LEARNING_DETECTORS_NAME_LENGTH);
        }

        /// <summary>
        /// Set the name of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="name">the new detector name</param>
        public void SetNameDetector(Int32 connectedDetectorIndex, String name)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNameDetector called.");
            }

            Int32 detectorStartingPosition = LEARNING_DETECTORS_NAME_START + (connectedDetectorIndex * LEARNING_DETECTORS_NAME_LENGTH);

            SetString(detectorStartingPosition, name, LEARNING_DETECTORS_NAME_LENGTH);
        }

        /// <summary>
        /// Returns the maximum length of an name detector.
        /// </summary>
        public static Int32 NameDetectorMaxLength
        {
            get
            {
                return LEARNING_DETECTORS_NAME_LENGTH;
            }
        }

        /// <summary>
        /// Get the InovaId of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector InovaId, represented in BCD Decimal.</returns>
        public Byte[] GetConnectedDetectorInovaId(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorInovaId called.");
            }

            // Detector slot 10 InovaId is at 1044 + 30 = 1074.
            Int32 detectorStartingPosition = LEARNING_DETECTORS_INOVAID_START + (connectedDetectorIndex * LEARNING_DETECTORS_INOVAID_LENGTH);

            return GetBytes(detectorStartingPosition, LEARNING_DETECTORS_INOVAID_LENGTH);
        }

        /// <summary>
        /// Get the ref code of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector ref code.</returns>
        public Int32 GetConnectedDetectorRefCode(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorRefCode called.");
            }

            // Detector slot 10 ref code is at 1467 + 40 = 1507.
            Int32 detectorStartingPosition = LEARNING_DETECTORS_REFCODE_START + (connectedDetectorIndex * LEARNING_DETECTORS_REFCODE_LENGTH * 2);

            // In a LendianLendian array, the value of 1 is represented 0x0100.
            // In order to convert 0x0100 to 1, it is necessary to reverse the array.
            return GetNumberFromBytesReversed(detectorStartingPosition, LEARNING_DETECTORS_REFCODE_LENGTH);
        }

        /// <summary>
        /// Get the manufacturing date of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector manufacturing date.</returns>
        public Int32 GetConnectedDetectorManufacturingDate(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorManufacturingDate called.");
            }

            // Detector slot 10 date is at 1469 + 40 = 1509.
            Int32 detectorStartingPosition = LEARNING_DETECTORS_MANUFACTURINGDATE_START + (connectedDetectorIndex * LEARNING_DETECTORS_MANUFACTURINGDATE_LENGTH * 2);

            return GetNumberFromBits(detectorStartingPosition, LEARNING_DETECTORS_MANUFACTURINGDATE_STRUCTNUMBER, LEARNING_DETECTORS_MANUFACTURINGDATE_BITSTRUCTLENGTH, LEARNING_DETECTORS_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Get the relay number of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector relay number.</returns>
        public Int32 GetConnectedDetectorRelayNumber(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorRelayNumber called.");
            }

            // Detector slot 10 record starts at 176 + 80 = 256, and the relay number is at 258.
            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            return GetNumberFromBits(connectedDeviceStartingPosition + LEARNING_DETECTORS_INFO_DEVICEINFO1_GAP, LEARNING_DETECTORS_INFO_DEVICEINFO1_RELAYNUMBER_STRUCTNUMBER, LEARNING_DETECTORS_INFO_DEVICEINFO1_RELAYNUMBER_INNERSTRUCTGAP, LEARNING_DETECTORS_INFO_DEVICEINFO1_RELAYNUMBER_BITSTRUCTLENGTH, LEARNING_DETECTORS_INFO_DEVICEINFO1_RELAYNUMBER_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Get the inhibited status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector inhibited status.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorInhibited(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorInhibited called.");
            }

            // Enable here means the inhibition bit is set, so the returned state describes
            // inhibition, not operation.
            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;

            // A clear bit gives Disable, meaning not inhibited.
            if (!GetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_INHIBITED_BIT))
            {
                return AlarmSystemFunctionState.Inactive;
            }
            else
            {
                return AlarmSystemFunctionState.Active;
            }
        }

        /// <summary>
        /// Sets the inhibited status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="isInhibited">the detector inhibited status.</param>
        public void SetConnectedDetectorInhibitionState(Int32 connectedDetectorIndex, Boolean isInhibited)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorInhibitionState called.");
            }

            // Boolean counterpart of SetConnectedDetectorInhibited; both write bit 5.
            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;

            SetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_INHIBITED_BIT, isInhibited);
        }

        /// <summary>
        /// Sets the inhibited status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="functionState">the detector inhibited status.</param>
        public void SetConnectedDetectorInhibited(Int32 connectedDetectorIndex, AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorInhibited called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;
            // Enable maps to a set bit, mirroring the getter.
            Boolean isInhibited = functionState == AlarmSystemFunctionState.Active;

            SetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_INHIBITED_BIT, isInhibited);
        }

        /// <summary>
        /// Get the associate zone number of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="workingZonesNumber">the current working zone number</param>
        /// <returns>the detector associated zone.</returns>
        public Byte GetConnectedDetectorAssociatedZone(Int32 connectedDetectorIndex, Int32 workingZonesNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorAssociatedZone called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;
            // Zone is a 4-bit struct in byte 4 of the record. With 4 bits, values range from 0 to
            // 15 before the bound check.
            Byte result = (byte)GetNumberFromBits(connectedDeviceStartingPosition + LEARNING_DETECTORS_INFO_DEVICEINFO3_GAP, LEARNING_DETECTORS_INFO_DEVICEINFO3_ASSOCIATEDZONE_STRUCTNUMBER, LEARNING_DETECTORS_INFO_DEVICEINFO3_ASSOCIATEDZONE_BITSTRUCTLENGTH, LEARNING_DETECTORS_INFO_DEVICEINFO3_ASSOCIATEDZONE_CONVERTEDTRUCTLENGTH);

            // Throws when the stored zone is outside 0 to workingZonesNumber. The record start is
            // passed to identify the failing location.
            AssertValueIsBetweenBounds(connectedDeviceStartingPosition, workingZonesNumber, LEARNING_DETECTORS_INFO_DEVICEINFO3_ASSOCIATEDZONE_MINVALUE, result);

            return result;
        }

        /// <summary>
        /// Sets the associate zone of a connected detectord.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="connectedDetectorAssociatedZone">the connected detector associated zone</param>
        /// <param name="workingZonesNumber">the current working zone number</param>
        public void SetConnectedDetectorAssociatedZone(Int32 connectedDetectorIndex, Byte connectedDetectorAssociatedZone, Int32 workingZonesNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorAssociatedZone called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            // Checked before writing, so an out-of-range zone leaves memory unchanged.
            AssertValueIsBetweenBounds(connectedDeviceStartingPosition, workingZonesNumber, LEARNING_DETECTORS_INFO_DEVICEINFO3_ASSOCIATEDZONE_MINVALUE, connectedDetectorAssociatedZone);

            // Writes 4 bits into byte 4. The detector type shares this byte above the 4-bit inner
            // gap, so the width must stay 4.
            SetBitsFromNumber(connectedDeviceStartingPosition + LEARNING_DETECTORS_INFO_DEVICEINFO3_GAP, LEARNING_DETECTORS_INFO_DEVICEINFO3_ASSOCIATEDZONE_BITSTRUCTLENGTH, connectedDetectorAssociatedZone);
        }
        
        /// <summary>
        /// Get the detector type of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector type.</returns>
        public DetectorType GetConnectedDetectorDeviceType(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorDeviceType called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            // Type is in the upper part of byte 4, past a 4-bit inner gap, so it does not overlap
            // the associated zone.
            return GetValueFromBits<DetectorType>(connectedDeviceStartingPosition + LEARNING_DETECTORS_INFO_DEVICEINFO3_GAP, LEARNING_DETECTORS_INFO_DEVICEINFO3_DETECTORTYPE_STRUCTNUMBER, LEARNING_DETECTORS_INFO_DEVICEINFO3_DETECTORTYPE_INNERSTRUCTGAP, LEARNING_DETECTORS_INFO_DEVICEINFO3_DETECTORTYPE_BITSTRUCTLENGTH, LEARNING_DETECTORS_INFO_DEVICEINFO3_DETECTORTYPE_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Sets the detector type of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="connectedDetectorDeviceType">the connected detector device type</param>
        public void SetConnectedDetectorDeviceType(Int32 connectedDetectorIndex, DetectorType connectedDetectorDeviceType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorDeviceType called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            // Writes with the inner gap so the zone bits in the same byte are kept.
            SetBitsFromNumber(connectedDeviceStartingPosition + LEARNING_DETECTORS_INFO_DEVICEINFO3_GAP, LEARNING_DETECTORS_INFO_DEVICEINFO3_DETECTORTYPE_INNERSTRUCTGAP, LEARNING_DETECTORS_INFO_DEVICEINFO3_DETECTORTYPE_BITSTRUCTLENGTH, (Byte)connectedDetectorDeviceType);
        }

       
        /// <summary>
        /// Get the detector delay of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector delay.</returns>
        public DetectorDelay GetConnectedDetectorDelay(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorDelay called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            // Delay is 3 bits after a 1-bit gap in byte 3, so it sits between the doorbell bit and
            // the associated smoke bit.
            return GetValueFromBits<DetectorDelay>(connectedDeviceStartingPosition + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP, LEARNING_DETECTORS_INFO_DEVICEINFO2_DELAY_STRUCTNUMBER, LEARNING_DETECTORS_INFO_DEVICEINFO2_DELAY_INNERSTRUCTGAP, LEARNING_DETECTORS_INFO_DEVICEINFO2_DELAY_BITSTRUCTLENGTH, LEARNING_DETECTORS_INFO_DEVICEINFO2_DELAY_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Sets the delay of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="connectedDetectorDelay">the detector delay.</param>
        public void SetConnectedDetectorDelay(Int32 connectedDetectorIndex, DetectorDelay connectedDetectorDelay)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorDelay called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            // The struct number constant is passed where the detector type setter passes the inner
            // gap. Both equal 1 for this field.
            SetBitsFromNumber(connectedDeviceStartingPosition + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP, LEARNING_DETECTORS_INFO_DEVICEINFO2_DELAY_STRUCTNUMBER, LEARNING_DETECTORS_INFO_DEVICEINFO2_DELAY_BITSTRUCTLENGTH, (Byte)connectedDetectorDelay);
        }

        /// <summary>
        /// Get the associated to a smoke device status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector associated to a smoke device status.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorAssociatedSmoke(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorAssociatedSmoke called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;

            // A set bit gives Enable.
            if (!GetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_ASSOCIATEDSMOKE_BIT))
            {
                return AlarmSystemFunctionState.Inactive;
            }
            else
            {
                return AlarmSystemFunctionState.Active;
            }
        }

        /// <summary>
        /// Sets the associated to a smoke device status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="functionState">the detector associated to a smoke device status.</param>
        public void SetConnectedDetectorAssociatedSmoke(Int32 connectedDetectorIndex, AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorAssociatedSmoke called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;
            Boolean isAssociatedSmoke = functionState == AlarmSystemFunctionState.Active;

            SetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_ASSOCIATEDSMOKE_BIT, isAssociatedSmoke);
        }

        /// <summary>
        /// Get the personnalized product status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector personnalized product status.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorPersonnalizedProduct(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorPersonnalizedProduct called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;

            // Bit 4 of byte 3.
            if (!GetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_PERSONNALIZEDPRODUCT_BIT))
            {
                return AlarmSystemFunctionState.Inactive;
            }
            else
            {
                return AlarmSystemFunctionState.Active;
            }
        }

        /// <summary>
        /// Sets the personnalized product of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="functionState">the detector personnalized product status.</param>
        public void SetConnectedDetectorPersonnalizedProduct(Int32 connectedDetectorIndex, AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorPersonnalizedProduct called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;
            Boolean isPersonnalizedProduct = functionState == AlarmSystemFunctionState.Active;

            SetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_PERSONNALIZEDPRODUCT_BIT, isPersonnalizedProduct);
        }

        /// <summary>
        /// Get the ejected device status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector ejected device status.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorEjected(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorEjected called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;

            // Bit 6 of byte 3.
            if (!GetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_EJECTED_BIT))
            {
                return AlarmSystemFunctionState.Inactive;
            }
            else
            {
                return AlarmSystemFunctionState.Active;
            }
        }

        /// <summary>
        /// Sets the ejected device status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="functionState">the detector ejected device status.</param>
        public void SetConnectedDetectorEjected(Int32 connectedDetectorIndex, AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorEjected called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;
            Boolean isEjected = functionState == AlarmSystemFunctionState.Active;

            SetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_EJECTED_BIT, isEjected);
        }

        /// <summary>
        /// Get the ejectable device status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector ejectable device status.</returns>
        public DetectorEjectableState GetConnectedDetectorEjectable(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorEjectable called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;

            // Bit 7 of byte 3. The state type is DetectorEjectableState, not
            // AlarmSystemFunctionState.
            if (!GetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_EJECTABLE_BIT))
            {
                return DetectorEjectableState.Unejectable;
            }
            else
            {
                return DetectorEjectableState.Ejectable;
            }
        }

        /// <summary>
        /// Sets the ejectable device status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="ejectableState">the detector ejectable device status.</param>
        public void SetConnectedDetectorEjectable(Int32 connectedDetectorIndex, DetectorEjectableState ejectableState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorEjectable called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;
            // Able maps to a set bit.
            Boolean isEjected = ejectableState == DetectorEjectableState.Ejectable;

            SetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_EJECTABLE_BIT, isEjected);
        }

        /// <summary>
        /// Get the doorbell device status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector doorbell device status.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorDoorbell(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorDoorbell called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;

            // Bit 0 of byte 3. The delay field begins at bit 1.
            if (!GetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_DOORBELL_BIT))
            {
                return AlarmSystemFunctionState.Inactive;
            }
            else
            {
                return AlarmSystemFunctionState.Active;
            }
        }

        /// <summary>
        /// Sets the doorbell device status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="functionState">the detector doorbell device status.</param>
        public void SetConnectedDetectorDoorbell(Int32 connectedDetectorIndex, AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorDoorbell called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO2_GAP;
            Boolean isDoorbell = functionState == AlarmSystemFunctionState.Active;

            SetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_DEVICEINFO2_DOORBELL_BIT, isDoorbell);
        }

        /// <summary>
        /// Get the envelope number of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector envelope number.</returns>
        public DetectorEnvelopeNumber GetConnectedDetectorEnvelopeNumber(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorEnvelopeNumber called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            // Envelope is in the 4-bit struct of byte 0. The loop number shares the byte past a
            // 4-bit gap.
            return GetValueFromBits<DetectorEnvelopeNumber>(connectedDeviceStartingPosition + LEARNING_DETECTORS_INFO_DEVICEINFO0_GAP, LEARNING_DETECTORS_INFO_DEVICEINFO0_ENVELOPE_STRUCTNUMBER, LEARNING_DETECTORS_INFO_DEVICEINFO0_ENVELOPE_BITSTRUCTLENGTH, LEARNING_DETECTORS_INFO_DEVICEINFO0_ENVELOPE_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Sets the envelope number of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="connectedDetectorEnvelopeNumber">the connected detector envelope number</param>
        public void SetConnectedDetectorEnvelopeNumber(Int32 connectedDetectorIndex, DetectorEnvelopeNumber connectedDetectorEnvelopeNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorEnvelopeNumber called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            // Writes only the envelope bits so the loop number in the same byte is kept.
            SetBitsFromNumber(connectedDeviceStartingPosition + LEARNING_DETECTORS_INFO_DEVICEINFO0_GAP, LEARNING_DETECTORS_INFO_DEVICEINFO0_ENVELOPE_BITSTRUCTLENGTH, (Byte)connectedDetectorEnvelopeNumber);
        }

        /// <summary>
        /// Get the loop number of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector loop number device status.</returns>
        public Byte GetConnectedDetectorLoopNumber(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorLoopNumber called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            // Loop number is the upper part of byte 0, past the 4-bit inner gap.
            return (Byte) GetNumberFromBits(connectedDeviceStartingPosition + LEARNING_DETECTORS_INFO_DEVICEINFO0_GAP, LEARNING_DETECTORS_INFO_DEVICEINFO0_LOOPNUMBER_STRUCTNUMBER, LEARNING_DETECTORS_INFO_DEVICEINFO0_LOOPNUMBER_INNERSTRUCTGAP, LEARNING_DETECTORS_INFO_DEVICEINFO0_LOOPNUMBER_BITSTRUCTLENGTH, LEARNING_DETECTORS_INFO_DEVICEINFO0_LOOPNUMBER_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Sets the loop number of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="connectedDetectorLoopNumber">the connected detector loop number</param>
        public void SetConnectedDetectorLoopNumber(Int32 connectedDetectorIndex, Byte connectedDetectorLoopNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorLoopNumber called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            // Writes with the inner gap so the envelope bits are kept.
            SetBitsFromNumber(connectedDeviceStartingPosition + LEARNING_DETECTORS_INFO_DEVICEINFO0_GAP, LEARNING_DETECTORS_INFO_DEVICEINFO0_LOOPNUMBER_INNERSTRUCTGAP, LEARNING_DETECTORS_INFO_DEVICEINFO0_LOOPNUMBER_BITSTRUCTLENGTH, connectedDetectorLoopNumber);
        }

        /// <summary>
        /// Get the device number of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector device number.</returns>
        public Byte GetConnectedDetectorDeviceNumber(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorDeviceNumber called.");
            }

            // Whole byte at offset 5. Slot 0 gives 176 + 5 = 181.
            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_DEVICENUMBER_GAP;

            return GetByte(connectedDeviceStartingPosition);
        }

        /// <summary>
        /// Sets the device number of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="connectedDetectorDeviceNumber">the connected detector device number</param>
        public void SetConnectedDetectorDeviceNumber(Int32 connectedDetectorIndex, Byte connectedDetectorDeviceNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorDeviceNumber called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_DEVICENUMBER_GAP;

            SetByte(connectedDeviceStartingPosition, (Byte)connectedDetectorDeviceNumber);
        }

        /// <summary>
        /// Get the loop name of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector loop name.</returns>
        public DetectorLoopName GetConnectedDetectorLoopName(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorLoopName called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            // Byte 7 of the record is cast straight to the enum. Values outside the enum are
            // returned as they are.
            return GetByteAsEnum<DetectorLoopName>(connectedDeviceStartingPosition + LEARNING_DETECTORS_LOOPNAME_GAP);
        }

        /// <summary>
        /// Sets the loop name for a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="connectedDetectorLoopName">the connected detector loop name</param>
        public void SetConnectedDetectorLoopName(Int32 connectedDetectorIndex, DetectorLoopName connectedDetectorLoopName)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorLoopName called.");
            }

            Int32 connectedDeviceStartingPosition = (connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH) + LEARNING_DETECTORS_INFO_START;

            SetByte(connectedDeviceStartingPosition + LEARNING_DETECTORS_LOOPNAME_GAP, (Byte)connectedDetectorLoopName);
        }

        /// <summary>
        /// Gets if this connected detector is an intrusion detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector state.</returns>
        public Boolean GetConnectedDetectorIsIntrusion(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorIsIntrusion called.");
            }

            // Relies on the values: every loop name below the fire range counts as intrusion.
            return GetConnectedDetectorLoopName(connectedDetectorIndex) < DetectorLoopName.appGEN_INCENDIE;
        }

        /// <summary>
        /// Gets if this connected detector is a technical or a fire detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector state.</returns>
        public Boolean GetConnectedDetectorIsTechnicalOrFire(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorIsTechnicalOrFire called.");
            }

            DetectorLoopName detectorLoopName = GetConnectedDetectorLoopName(connectedDetectorIndex);

            // Relies on the values: fire (from appGEN_INCENDIE) through domestic up to appFIN_ZONE
            // inclusive count as technical or fire.
            return ((detectorLoopName >= DetectorLoopName.appGEN_INCENDIE) && (detectorLoopName <= DetectorLoopName.appFIN_ZONE));
        }

        /// <summary>
        /// Gets if this connected detector is an opening detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector state.</returns>
        public Boolean GetConnectedDetectorIsOpening(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorIsOpening called.");
            }

            return (GetConnectedDetectorLoopName(connectedDetectorIndex) == DetectorLoopName.appISSUE);
        }

        /// <summary>
        /// Gets if this connected detector is a shared room detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector state.</returns>
        public Boolean GetConnectedDetectorIsCarir(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorIsCarir called.");
            }

            DetectorLoopName detectorLoopName = GetConnectedDetectorLoopName(connectedDetectorIndex);

            // Both Carir and CarirIndoor count. CarirOutdoor is tested separately below.
            return ((detectorLoopName == DetectorLoopName.appCAMERA_CARIR) || (detectorLoopName == DetectorLoopName.appCAMERA_CARIR));
        }

        /// <summary>
        /// Gets if this connected detector is a outdoor detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector state.</returns>
        public Boolean GetConnectedDetectorIsCarirOutdoor(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorIsCarirOutdoor called.");
            }

            return (GetConnectedDetectorLoopName(connectedDetectorIndex) == DetectorLoopName.appCARIR_OUTDOOR);
        }

        /// <summary>
        /// Get the view snapshot device status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector view snapshot device status.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorViewSnapshot(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorViewSnapshot called.");
            }

            // Byte 1 of the record (subtype), bit 0.
            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_SUBTYPE_GAP;

            if (!GetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_SUBTYPE_VIEWSNAPSHOT_BIT))
            {
                return AlarmSystemFunctionState.Inactive;
            }
            else
            {
                return AlarmSystemFunctionState.Active;
            }
        }

        /// <summary>
        /// Sets the view snapshot of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="functionState">the detector view snapshot device status.</param>
        public void SetConnectedDetectorViewSnapshot(Int32 connectedDetectorIndex, AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorViewSnapshot called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_SUBTYPE_GAP;
            Boolean isViewBtnsVideoActive = functionState == AlarmSystemFunctionState.Active;

            SetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_SUBTYPE_VIEWSNAPSHOT_BIT, isViewBtnsVideoActive);
        }

        /// <summary>
        /// Get the associated to a handbadge device status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector associated to a handbadge device status.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorAssociatedHandbadge(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorAssociatedHandbadge called.");
            }

            //The associated to a handbadge function is found on the associated to a smoke bit.
            return GetConnectedDetectorAssociatedSmoke(connectedDetectorIndex);
        }

        /// <summary>
        /// Set the associated to a handbadge device status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="functionState">the detector associated to a handbadge device status.</param>
        public void SetConnectedDetectorAssociatedHandbadge(Int32 connectedDetectorIndex, AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorAssociatedHandbadge called.");
            }

            //The associated to a handbadge function is found on the associated to a smoke bit.
            SetConnectedDetectorAssociatedSmoke(connectedDetectorIndex, functionState);
        }

        /// <summary>
        /// Get the handbadge visibility status of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <returns>the detector handbadge visibility status.</returns>
        public AlarmSystemFunctionState GetConnectedDetectorAssociatedHandbadgeVisibility(Int32 connectedDetectorIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedDetectorAssociatedHandbadgeVisibility called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_SUBTYPE_GAP;
            // Bit 1 is stored inverted: a set bit means visibility is off.
            Boolean isHandbadgeVisibilityActive = GetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_SUBTYPE_HANDBADGE_VISIBILITY_BIT);

            // A set bit returns Disable. This is the opposite of the other flag getters.
            if (isHandbadgeVisibilityActive)
            {
                return AlarmSystemFunctionState.Inactive;
            }
            else
            {
                return AlarmSystemFunctionState.Active;
            }
        }

        /// <summary>
        /// Sets the handbadge visibility of a connected detector.
        /// </summary>
        /// <param name="connectedDetectorIndex">the connected detector index</param>
        /// <param name="functionState">the detector handbadge visibility device status.</param>
        public void SetConnectedDetectorAssociatedHandbadgeVisibility(Int32 connectedDetectorIndex, AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetConnectedDetectorAssociatedHandbadgeVisibility called.");
            }

            Int32 connectedDeviceStartingPosition = LEARNING_DETECTORS_INFO_START + connectedDetectorIndex * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_SUBTYPE_GAP;
            // Enable clears the bit and any other state sets it, matching the inverted getter.
            Boolean isHandbadgeVisibilityInactive = functionState != AlarmSystemFunctionState.Active;

            SetBit(connectedDeviceStartingPosition, LEARNING_DETECTORS_INFO_SUBTYPE_HANDBADGE_VISIBILITY_BIT, isHandbadgeVisibilityInactive);
        }

        #endregion

        #region Input card methods

        /// <summary>
        /// Gets the inputcard InovaId.
        /// </summary>
        /// <returns>Zone B inputcard InovaId.</returns>
        public Byte[] GetInputCardInovaId()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardInovaId called.");
            }

            // Reads the 3 bytes at 1284, right after the 80 detector InovaIds.
            return GetBytes(LEARNING_INPUTCARDS_INOVAID_START, LEARNING_DETECTORS_INOVAID_LENGTH);
        }

        /// <summary>
        /// Sets the inputcard InovaId.
        /// </summary>
        /// <param name="inputCardInovaId">inovaId</param>
        private void SetInputCardInovaId(Byte[] inputCardInovaId)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardInovaId called.");
            }

            // Writes the whole array given, so its length decides how many bytes change from 1284.
            SetBytes(LEARNING_INPUTCARDS_INOVAID_START, inputCardInovaId);
        }

        /// <summary>
        /// Sets the inputcard InovaId..
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardInovaId(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardInovaId called.");
            }

            // Only the listed programmations write the InovaId. Others, Disabled included, leave
            // the memory unchanged.
            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        // This InovaId indicates that the device linked to the input card is activated
                        SetInputCardInovaId(LEARNING_INPUTCARD_INOVAID_ACTIVATED);
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets the inputcard info1.
        /// </summary>
        /// <returns>Zone B inputcard info1.</returns>
        public Byte GetInputCardInfo1()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardInfo1 called.");
            }

            // Byte 2 of the input card record: 176 + 80 * 8 + 2 = 818.
            return GetByte(LEARNING_DETECTORS_INFO_START + LEARNING_DETECTORS_MAXNUMBER * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO1_GAP);
        }

        /// <summary>
        /// Sets the inputcard info1.
        /// </summary>
        /// <param name="info1">info1</param>
        private void SetInputCardInfo1(Byte info1)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardInfo1 called.");
            }

            SetByte(LEARNING_DETECTORS_INFO_START + LEARNING_DETECTORS_MAXNUMBER * LEARNING_DETECTORS_INFO_LENGTH + LEARNING_DETECTORS_INFO_DEVICEINFO1_GAP, info1);
        }

        /// <summary>
        /// Sets the inputcard info1.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardInfo1(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardInfo1 called.");
            }

            // Listed programmations write the whole info1 byte with the default. Others leave it
            // unchanged.
            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        SetInputCardInfo1(LEARNING_INPUTCARD_INFO_DEVICEINFO1_DEFAULT);
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets the inhibited status of the input card.
        /// </summary>
        /// <returns>the inputcard inhibited status.</returns>
        public AlarmSystemFunctionState GetInputCardInhibited()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardInhibited called.");
            }

            // Slot 80 is the input card record at 816, reached through the detector accessors.
            return GetConnectedDetectorInhibited(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the inhibited status of the input card.
        /// </summary>
        /// <param name="inhibition">the inputcard inhibited status.</param>
        private void SetInputCardInhibited(AlarmSystemFunctionState inhibition)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardInhibited called.");
            }


            SetConnectedDetectorInhibited(LEARNING_DETECTORS_MAXNUMBER, inhibition);
        }

        /// <summary>
        /// Sets the inhibited status of the input card.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardInhibited(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardInhibited called.");
            }

            // Every listed programmation clears inhibition. Other values write nothing.
            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        SetInputCardInhibited(AlarmSystemFunctionState.Inactive);
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets the associate zone number of the input card.
        /// </summary>
        /// <param name="workingZonesNumber">the current working zone number</param>
        /// <returns>the inputcard associated zone.</returns>
        public Byte GetInputCardAssociatedZone(Int32 workingZonesNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardAssociatedZone called.");
            }

            // The zone is range-checked against workingZonesNumber like a detector zone.
            return GetConnectedDetectorAssociatedZone(LEARNING_DETECTORS_MAXNUMBER, workingZonesNumber);
        }

        /// <summary>
        /// Sets the associate zone of a the input card.
        /// </summary>
        /// <param name="inputCardAssociatedZone">the input card associated zone</param>
        /// <param name="workingZonesNumber">the current working zone number</param>
        public void SetInputCardAssociatedZone(Byte inputCardAssociatedZone, Int32 workingZonesNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardAssociatedZone called.");
            }

            SetConnectedDetectorAssociatedZone(LEARNING_DETECTORS_MAXNUMBER, inputCardAssociatedZone, workingZonesNumber);
        }

        /// <summary>
        /// Sets the associate zone of a the input card.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        /// <param name="workingZonesNumber">the current working zone number</param>
        public void SetInputCardAssociatedZone(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation, Int32 workingZonesNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardAssociatedZone called.");
            }

            // Technical, fire, tamper and panic programmations reset the zone to the default.
            // Intrusion, PEC and Disabled keep the stored zone.
            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                {
                    // Still range-checked, so a workingZonesNumber below the default throws here.
                    SetInputCardAssociatedZone(LEARNING_INPUTCARD_INFO_DEVICEINFO3_ASSOCIATEDZONE_DEFAULT, workingZonesNumber);
                    break;
                }
                case InputCardWiredEntryProgrammation.Inactive:
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                    break;
            }
        }

        /// <summary>
        /// Gets the detector type of the inputcard.
        /// </summary>
        /// <returns>the inputcard device type.</returns>
        public DetectorType GetInputCardDeviceType()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardDeviceType called.");
            }

            return GetConnectedDetectorDeviceType(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the detector type of the inputcard.
        /// </summary>
        /// <param name="inputCardDeviceType">the inputcard device type.</param>
        private void SetInputCardDeviceType(DetectorType inputCardDeviceType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardDeviceType called.");
            }

            SetConnectedDetectorDeviceType(LEARNING_DETECTORS_MAXNUMBER, inputCardDeviceType);
        }

        /// <summary>
        /// Sets the detector type of the inputcard.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardDeviceType(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardDeviceType called.");
            }

            // Listed programmations mark the record as an InputCard type. The zone in the same
            // byte is kept.
            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        SetInputCardDeviceType(DetectorType.InputCard);
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets the detector delay of the inputcard.
        /// </summary>
        /// <returns>the input card delay.</returns>
        public DetectorDelay GetInputCardDelay()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardDelay called.");
            }

            return GetConnectedDetectorDelay(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the detector delay of the inputcard.
        /// </summary>
        /// <param name="inputCardDelay">the inputcard delay.</param>
        public void SetInputCardDelay(DetectorDelay inputCardDelay)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardDelay called.");
            }

            SetConnectedDetectorDelay(LEARNING_DETECTORS_MAXNUMBER, inputCardDelay);
        }

        /// <summary>
        /// Sets the detector delay of the inputcard.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardDelay(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardDelay called.");
            }

            // Only technical, fire, tamper and panic programmations force the fast delay.
            // Intrusion and PEC keep the configured delay.
            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        SetInputCardDelay(DetectorDelay.FastDetector);
                        break;
                    }
            }
        }

        /// <summary>
        /// Get the associated to a smoke device status of the inputcard.
        /// </summary>
        /// <returns>the inputcard associated to a smoke device status.</returns>
        public AlarmSystemFunctionState GetInputCardAssociatedSmoke()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardAssociatedSmoke called.");
            }

            return GetConnectedDetectorAssociatedSmoke(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the associated to a smoke device status of the inputcard.
        /// </summary>
        /// <param name="functionState">the inputcard associated to a smoke device status.</param>
        private void SetInputCardAssociatedSmoke(AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardAssociatedSmoke called.");
            }

            SetConnectedDetectorAssociatedSmoke(LEARNING_DETECTORS_MAXNUMBER, functionState);
        }

        /// <summary>
        /// Sets the associated to a smoke device status of the inputcard.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardAssociatedSmoke(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardAssociatedSmoke called.");
            }

            // Every listed programmation clears the smoke bit, which also clears the handbadge
            // association because the two share that bit.
            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        SetInputCardAssociatedSmoke(AlarmSystemFunctionState.Inactive);
                        break;
                    }
            }
        }

        /// <summary>
        /// Get the personnalized product status of the inputcard.
        /// </summary>
        /// <returns>the inputcard personnalized product status.</returns>
        public AlarmSystemFunctionState GetInputCardPersonnalizedProduct()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardPersonnalizedProduct called.");
            }

            return GetConnectedDetectorPersonnalizedProduct(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the personnalized product of the input card.
        /// </summary>
        /// <param name="functionState">the inputcard personnalized product status.</param>
        private void SetInputCardPersonnalizedProduct(AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardPersonnalizedProduct called.");
            }

            SetConnectedDetectorPersonnalizedProduct(LEARNING_DETECTORS_MAXNUMBER, functionState);
        }

        /// <summary>
        /// Sets the personnalized product of the input card.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardPersonnalizedProduct(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardPersonnalizedProduct called.");
            }

            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        SetInputCardPersonnalizedProduct(AlarmSystemFunctionState.Inactive);
                        break;
                    }
            }
        }

        /// <summary>
        /// Get the ejected device status of the inputcard.
        /// </summary>
        /// <returns>the inputcard ejected device status.</returns>
        public AlarmSystemFunctionState GetInputCardEjected()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardEjected called.");
            }

            return GetConnectedDetectorEjected(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the ejected device status of the inputcard.
        /// </summary>
        /// <param name="functionState">the inputcard ejected device status.</param>
        private void SetInputCardEjected(AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardEjected called.");
            }

            SetConnectedDetectorEjected(LEARNING_DETECTORS_MAXNUMBER, functionState);
        }

        /// <summary>
        /// Sets the ejected device status of the inputcard.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardEjected(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardEjected called.");
            }

            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        SetInputCardEjected(AlarmSystemFunctionState.Inactive);
                        break;
                    }
            }
        }

        /// <summary>
        /// Get the ejectable device status of the inputcard.
        /// </summary>
        /// <returns>the inputcard ejectable device status.</returns>
        public DetectorEjectableState GetInputCardEjectable()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardEjectable called.");
            }

            return GetConnectedDetectorEjectable(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the ejectable device status of the inputcard.
        /// </summary>
        /// <param name="ejectableState">the inputcard ejectable device status.</param>
        private void SetInputCardEjectable(DetectorEjectableState ejectableState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardEjectable called.");
            }

            SetConnectedDetectorEjectable(LEARNING_DETECTORS_MAXNUMBER, ejectableState);
        }

        /// <summary>
        /// Sets the ejectable device status of the inputcard.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardEjectable(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardEjectable called.");
            }

            // Listed programmations make the input card ejectable, unlike the other flags, which
            // they clear.
            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        SetInputCardEjectable(DetectorEjectableState.Ejectable);
                        break;
                    }
            }
        }

        /// <summary>
        /// Get the doorbell device status of the inputcard.
        /// </summary>
        /// <returns>the inputcard doorbell device status.</returns>
        public AlarmSystemFunctionState GetInputCardDoorbell()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardDoorbell called.");
            }

            return GetConnectedDetectorDoorbell(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the doorbell device status of the inputcard.
        /// </summary>
        /// <param name="functionState">the inputcard doorbell device status.</param>
        private void SetInputCardDoorbell(AlarmSystemFunctionState functionState)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardDoorbell called.");
            }

            SetConnectedDetectorDoorbell(LEARNING_DETECTORS_MAXNUMBER, functionState);
        }

        /// <summary>
        /// Sets the doorbell device status of the inputcard.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardDoorbell(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardDoorbell called.");
            }

            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        SetInputCardDoorbell(AlarmSystemFunctionState.Inactive);
                        break;
                    }
            }
        }

        /// <summary>
        /// Get the envelope number of the inputcard.
        /// </summary>
        /// <returns>the inputcard envelope number.</returns>
        public DetectorEnvelopeNumber GetInputCardEnvelopeNumber()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardEnvelopeNumber called.");
            }

            return GetConnectedDetectorEnvelopeNumber(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the envelope number of the inputcard.
        /// </summary>
        /// <param name="inputCardEnvelopeNumber">the input card envelope number</param>
        private void SetInputCardEnvelopeNumber(DetectorEnvelopeNumber inputCardEnvelopeNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardEnvelopeNumber called.");
            }

            SetConnectedDetectorEnvelopeNumber(LEARNING_DETECTORS_MAXNUMBER, inputCardEnvelopeNumber);
        }

        /// <summary>
        /// Sets the envelope number of the inputcard.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardEnvelopeNumber(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardEnvelopeNumber called.");
            }

            // Envelope depends on the PEC wiring: no envelope for non-PEC programmations, one of
            // the two PEC envelopes otherwise. Disabled writes nothing.
            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        SetInputCardEnvelopeNumber(DetectorEnvelopeNumber.Inactive);
                        break;
                    }
                case InputCardWiredEntryProgrammation.PecClosed:
                    {
                        SetInputCardEnvelopeNumber(DetectorEnvelopeNumber.WithoutShockPec); //without shock -> WithoutShockPec as the PEC is close
                        break;
                    }
                case InputCardWiredEntryProgrammation.PecOpen:
                    {
                        SetInputCardEnvelopeNumber(DetectorEnvelopeNumber.WithShockPec); //With shock -> WithShockPec as the PEC is open
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets the loop number of the inputcard.
        /// </summary>
        /// <returns>the inputcard loop number.</returns>
        public Byte GetInputCardLoopNumber()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardLoopNumber called.");
            }

            return GetConnectedDetectorLoopNumber(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the loop number for the inputcard.
        /// </summary>
        /// <param name="inputCardLoopNumber">the input card loop number</param>
        private void SetInputCardLoopNumber(Byte inputCardLoopNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardLoopNumber called.");
            }

            SetConnectedDetectorLoopNumber(LEARNING_DETECTORS_MAXNUMBER, inputCardLoopNumber);
        }

        /// <summary>
        /// Sets the loop number for the inputcard.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardLoopNumber(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardLoopNumber called.");
            }

            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        // Default loop number goes into the upper bits of byte 0, leaving the
                        // envelope written by SetInputCardEnvelopeNumber untouched.
                        SetInputCardLoopNumber(LEARNING_INPUTCARD_INFO_DEVICEINFO0_LOOPNUMBER_DEFAULT);
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets the device number of the inputcard.
        /// </summary>
        /// <returns>the inputcard device number.</returns>
        public Byte GetInputCardDeviceNumber()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardDeviceNumber called.");
            }

            return GetConnectedDetectorDeviceNumber(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the device number of the inputcard.
        /// </summary>
        /// <param name="inputCardDeviceNumber">the input card device number</param>
        private void SetInputCardDeviceNumber(Byte inputCardDeviceNumber)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardDeviceNumber called.");
            }

            SetConnectedDetectorDeviceNumber(LEARNING_DETECTORS_MAXNUMBER, inputCardDeviceNumber);
        }

        /// <summary>
        /// Sets the device number of the inputcard.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardDeviceNumber(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardDeviceNumber called.");
            }

            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.Intrusion:
                case InputCardWiredEntryProgrammation.Technical:
                case InputCardWiredEntryProgrammation.Fire:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        // Whole byte at 816 + 5 = 821.
                        SetInputCardDeviceNumber(LEARNING_INPUTCARD_DEVICENUMBER_DEFAULT);
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets the loop name of the inputcard.
        /// </summary>
        /// <returns>the inputcard device loop name.</returns>
        public DetectorLoopName GetInputCardLoopName()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetInputCardLoopName called.");
            }

            return GetConnectedDetectorLoopName(LEARNING_DETECTORS_MAXNUMBER);
        }

        /// <summary>
        /// Sets the loop name for the input card.
        /// </summary>
        /// <param name="inputCardLoopName">the input card loop name</param>
        private void SetInputCardLoopName(DetectorLoopName inputCardLoopName)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardLoopName called.");
            }

            SetConnectedDetectorLoopName(LEARNING_DETECTORS_MAXNUMBER, inputCardLoopName);
        }

        /// <summary>
        /// Sets the loop name for the input card.
        /// </summary>
        /// <param name="inputCardWiredEntryProgrammation">the wired entry programmation</param>
        public void SetInputCardLoopName(InputCardWiredEntryProgrammation inputCardWiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetInputCardLoopName called.");
            }

            // Intrusion_Open maps to the Opening loop, which GetConnectedDetectorIsOpening tests.
            // Closed, PEC, combined technical and fire, tamper and panic all map to Intrusion.
            switch (inputCardWiredEntryProgrammation)
            {
                case InputCardWiredEntryProgrammation.Intrusion:
                    {
                        SetInputCardLoopName(DetectorLoopName.appISSUE);
                        break;
                    }
                case InputCardWiredEntryProgrammation.Technical:
                    {
                        SetInputCardLoopName(DetectorLoopName.appGEN_DOMESTIQUE);
                        break;
                    }
                case InputCardWiredEntryProgrammation.Fire:
                    {
                        SetInputCardLoopName(DetectorLoopName.appGEN_INCENDIE);
                        break;
                    }
                case InputCardWiredEntryProgrammation.Intrusion_Closed:
                case InputCardWiredEntryProgrammation.PecOpen:
                case InputCardWiredEntryProgrammation.PecClosed:
                case InputCardWiredEntryProgrammation.TechnicalAndFire:
                case InputCardWiredEntryProgrammation.AlarmTamper:
                case InputCardWiredEntryProgrammation.KeypadPanicAlarm:
                    {
                        SetInputCardLoopName(DetectorLoopName.appGEN_INTRUSION);
                        break;
                    }
            }
        }

        #endregion

        #region Relay methods

        /// <summary>
        /// Get the name of a connected relay.
        /// </summary>
        /// <param name="connectedRelayIndex">the connected relay index</param>
        /// <returns>the relay name.</returns>
        public String GetNameRelay(Int32 connectedRelayIndex)
        {
            // Relays use generic transceiver slots, so a relay index is a transceiver slot index.
            return GetNameGenericTransceiver(connectedRelayIndex);
        }

        /// <summary>
        /// Set the name of a connected relay.
        /// </summary>
        /// <param name="connectedRelayIndex">the connected relay index</param>
        /// <param name="name">the new relay name</param>
        public void SetNameRelay(Int32 connectedRelayIndex, String name)
        {
            SetNameGenericTransceiver(connectedRelayIndex, name);
        }

        /// <summary>
        /// Returns the maximum length of an name transceiver.
        /// </summary>
        public static Int32 NameRelayMaxLength
        {
            get
            {
                return LEARNING_GENERICTRANSCEIVERS_NAME_LENGTH;
            }
        }

        /// <summary>
        /// Get the InovaId of a connected relay.
        /// </summary>
        /// <param name="connectedRelayIndex">the connected relay index</param>
        /// <returns>the relay InovaId, represented in BCD Decimal.</returns>
        public Byte[] GetConnectedRelayInovaId(Int32 connectedRelayIndex)
        {
            return GetConnectedGenericTransceiverInovaId(connectedRelayIndex);
        }

        /// <summary>
        /// Get the ref code of a connected relay.
        /// </summary>
        /// <param name="connectedRelayIndex">the connected relay index</param>
        /// <returns>the relay ref code.</returns>
        public Int32 GetConnectedRelayRefCode(Int32 connectedRelayIndex)
        {
            return GetConnectedGenericTransceiverRefCode(connectedRelayIndex);
        }

        /// <summary>
        /// Get the manufacturing date of a connected relay.
        /// </summary>
        /// <param name="connectedRelayIndex">the connected relay index</param>
        /// <returns>the relay manufacturing date.</returns>
        public Int32 GetConnectedRelayManufacturingDate(Int32 connectedRelayIndex)
        {
            return GetConnectedGenericTransceiverManufacturingDate(connectedRelayIndex);
        }

        /// <summary>
        /// Get the inhibited status of a connected relay.
        /// </summary>
        /// <param name="connectedRelayIndex">the connected relay index</param>
        /// <returns>the relay inhibited status.</returns>
        public Boolean GetConnectedRelayInhibited(Int32 connectedRelayIndex)
        {
            return GetConnectedGenericTransceiverInhibited(connectedRelayIndex);
        }

        /// <summary>
        /// Sets the inhibited status of a connected relay.
        /// </summary>
        /// <param name="connectedRelayIndex">the connected relay index</param>
        /// <param name="isInhibited">the relay inhibited status.</param>
        public void SetConnectedRelayInhibitionState(Int32 connectedRelayIndex, Boolean isInhibited)
        {
            SetConnectedGenericTransceiverInhibitionState(connectedRelayIndex, isInhibited);
        }

        #endregion

        #region Transmittor Methods

        /// <summary>
        /// Get the name of a connected transmittor.
        /// </summary>
        /// <param name="connectedTransmittorIndex">the connected transmittor index</param>
        /// <returns>the transmittor name.</returns>
        public String GetNameTransmittor(Int32 connectedTransmittorIndex)
        {
            // Transmittors use generic transmittor slots, so the index is the slot index shared
            // with plugs.
            return GetNameGenericTransmittor(connectedTransmittorIndex);
        }

        /// <summary>
        /// Set the name of a connected transmittor.
        /// </summary>
        /// <param name="connectedTransmittorIndex">the connected transmittor index</param>
        /// <param name="name">the new generic transmitotr name</param>
        public void SetNameTransmittor(Int32 connectedTransmittorIndex, String name)
        {
            SetNameGenericTransmittor(connectedTransmittorIndex, name);
        }

        /// <summary>
        /// Returns the maximum length of an name transmitotr.
        /// </summary>
        public static Int32 NameTransmittorMaxLength
        {
            get
            {
                return LEARNING_GENERICTRANSMITTORS_NAME_LENGTH;
            }
        }

        /// <summary>
        /// Get the InovaId of a connected transmittor.
        /// </summary>
        /// <param name="connectedTransmittorIndex">the connected transmittor index</param>
        /// <returns>the transmittor InovaId.</returns>
        public Byte[] GetConnectedTransmittorInovaId(Int32 connectedTransmittorIndex)
        {
            return GetConnectedGenericTransmittorInovaId(connectedTransmittorIndex);
        }

        /// <summary>
        /// Get the ref code of a connected transmittor.
        /// </summary>
        /// <param name="connectedTransmittorIndex">the connected transmittor index</param>
        /// <returns>the transmittor ref code.</returns>
        public Int32 GetConnectedTransmittorRefCode(Int32 connectedTransmittorIndex)
        {
            return GetConnectedGenericTransmittorRefCode(connectedTransmittorIndex);
        }

        /// <summary>
        /// Get the manufacturing date of a connected transmittor.
        /// </summary>
        /// <param name="connectedTransmittorIndex">the connected transmittor index</param>
        /// <returns>the transmittor manufacturing date.</returns>
        public Int32 GetConnectedTransmittorManufacturingDate(Int32 connectedTransmittorIndex)
        {
            return GetConnectedGenericTransmittorManufacturingDate(connectedTransmittorIndex);
        }

        /// <summary>
        /// Get the relay number of a connected transmittor.
        /// </summary>
        /// <param name="connectedTransmittorIndex">the connected transmittor index</param>
        /// <returns>the transmittor relay number.</returns>
        public Int32 GetConnectedTransmittorRelayNumber(Int32 connectedTransmittorIndex)
        {
            return GetConnectedGenericTransmittorRelayNumber(connectedTransmittorIndex);
        }

        /// <summary>
        /// Get the inhibited status of a connected transmittor.
        /// </summary>
        /// <param name="connectedTransmittorIndex">the connected transmittor index</param>
        /// <returns>the transmittor inhibited status.</returns>
        public Boolean GetConnectedTransmittorInhibited(Int32 connectedTransmittorIndex)
        {
            return GetConnectedGenericTransmittorInhibited(connectedTransmittorIndex);
        }

        /// <summary>
        /// Sets the inhibited status of a connected transmittor.
        /// </summary>
        /// <param name="connectedTransmittorIndex">the connected transmittor index</param>
        /// <param name="isInhibited">the transmittor inhibited status.</param>
        public void SetConnectedTransmittorInhibitionState(Int32 connectedTransmittorIndex, Boolean isInhibited)
        {
            SetConnectedGenericTransmittorInhibitionState(connectedTransmittorIndex, isInhibited);
        }
        
        #endregion

        #region Inorec Methods

        /// <summary>
        /// Get the name of a connected inorec.
        /// </summary>
        /// <param name="connectedInorecIndex">the connected inorec index</param>
        /// <returns>the inorec name.</returns>
        public String GetNameInorec(Int32 connectedInorecIndex)
        {
            // Inorecs use generic transceiver slots, so relay and Inorec indexes refer to the same
            // slot table.
            return GetNameGenericTransceiver(connectedInorecIndex);
        }

        /// <summary>
        /// Set the name of a connected inorec.
        /// </summary>
        /// <param name="connectedInorecIndex">the connected inorec index</param>
        /// <param name="name">the new inorec name</param>
        public void SetNameInorec(Int32 connectedInorecIndex, String name)
        {
            SetNameGenericTransceiver(connectedInorecIndex, name);
        }

        /// <summary>
        /// Returns the maximum length of an name transceiver.
        /// </summary>
        public static Int32 NameInorecMaxLength
        {
            get
            {
                return LEARNING_GENERICTRANSCEIVERS_NAME_LENGTH;
            }
        }

        /// <summary>
        /// Get the InovaId of a connected inorec.
        /// </summary>
        /// <param name="connectedInorecIndex">the connected inorec index</param>
        /// <returns>the inorec InovaId, represented in BCD Decimal.</returns>
        public Byte[] GetConnectedInorecInovaId(Int32 connectedInorecIndex)
        {
            return GetConnectedGenericTransceiverInovaId(connectedInorecIndex);
        }

        /// <summary>
        /// Get the ref code of a connected inorec.
        /// </summary>
        /// <param name="connectedInorecIndex">the connected inorec index</param>
        /// <returns>the inorec ref code.</returns>
        public Int32 GetConnectedInorecRefCode(Int32 connectedInorecIndex)
        {
            return GetConnectedGenericTransceiverRefCode(connectedInorecIndex);
        }

        /// <summary>
        /// Get the manufacturing date of a connected inorec.
        /// </summary>
        /// <param name="connectedInorecIndex">the connected inorec index</param>
        /// <returns>the inorec manufacturing date.</returns>
        public Int32 GetConnectedInorecManufacturingDate(Int32 connectedInorecIndex)
        {
            return GetConnectedGenericTransceiverManufacturingDate(connectedInorecIndex);
        }

        /// <summary>
        /// Get the relay number of a connected inorec.
        /// </summary>
        /// <param name="connectedInorecIndex">the connected inorec index</param>
        /// <returns>the inorec relay number.</returns>
        public Int32 GetConnectedInorecRelayNumber(Int32 connectedInorecIndex)
        {
            return GetConnectedGenericTransceiverRelayNumber(connectedInorecIndex);
        }

        /// <summary>
        /// Get the inhibited status of a connected inorec.
        /// </summary>
        /// <param name="connectedInorecIndex">the connected inorec index</param>
        /// <returns>the inorec inhibited status.</returns>
        public Boolean GetConnectedInorecInhibited(Int32 connectedInorecIndex)
        {
            return GetConnectedGenericTransceiverInhibited(connectedInorecIndex);
        }

        /// <summary>
        /// Sets the inhibited status of a connected inorec.
        /// </summary>
        /// <param name="connectedInorecIndex">the connected inorec index</param>
        /// <param name="isInhibited">the inorec inhibited status.</param>
        public void SetConnectedInorecInhibitionState(Int32 connectedInorecIndex, Boolean isInhibited)
        {
            SetConnectedGenericTransceiverInhibitionState(connectedInorecIndex, isInhibited);
        }

        #endregion

        #endregion
    }
}
