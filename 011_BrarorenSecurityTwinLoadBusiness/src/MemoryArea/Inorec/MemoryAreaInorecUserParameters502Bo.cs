/*
 * Maps the Inorec user parameters memory area, whose descriptor 1282 is 0x502, onto typed
 * properties. There are single-byte enum settings at fixed offsets, one inverted bit, and eight
 * relay configurations stored as consecutive 20-byte records. All reads and writes go through the
 * base class accessors GetByteAsEnum, SetByte, GetBit and SetBit. GetRelayConfiguration builds and
 * caches all eight relay configurations on its first call. SetRelayConfiguration writes the two
 * bytes of one record and drops that cache, so the next read rebuilds it from the written content.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec;
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Inorec
{
    /// <summary>
    ///   This class represents the inorec customer parameters memory area of index 502.
    /// </summary>
    [TypeDevice(TypeDevice.Inorec)]
    [Descriptor(1282)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaInorecUserParameters502Bo : MemoryAreaInorecUserParametersBo
    {
        /// <summary>
        /// Byte offsets of settings that each occupy one whole byte holding an enum value; offsets
        /// 18 and 21 are not read or written by this class.
        /// </summary>
        protected const int USERPARAMS_ACKNOWLEDGMENTREPORT_ADDR = 16;
        protected const int USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR = 17;

        protected const int USERPARAMS_DUALBANDCONTROL_ADDR = 19;
        protected const int USERPARAMS_LINESWITCHINGRTC_ADDR = 20;

        /// <summary>
        /// Relay n's record starts at 22 + n * 20, with mode in its first byte and canal in its
        /// second; relay 3 gives mode at 82 and canal at 83, and the eighth record (index 7) ends
        /// at 181, so the records fill 22..181.
        /// </summary>
        protected const int USERPARAMS_RELAYCONFIGURATION_START = 22;
        protected const int USERPARAMS_RELAYCONFIGURATION_LENGTH = 20;

        /// <summary>
        /// These gaps equal the +0 and +1 written as literals in GetRelayConfiguration and
        /// SetRelayConfiguration, so changing the constants alone does not move the mode or canal
        /// bytes.
        /// </summary>
        protected const int USERPARAMS_RELAYCONFIGURATION_MODE_GAP = 0;
        protected const int USERPARAMS_RELAYCONFIGURATION_CANAL_GAP = 1;

        /// <summary>
        /// Bit 0 of byte 182, the first byte after the eight relay records (22 + 8 * 20 = 182).
        /// </summary>
        protected const int USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_ADDR = 182;
        protected const int USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_BIT = 0;
        /// <summary>
        ///   Gets the acknowledgment report system.
        /// </summary>
        /// <value>The acknowledgment report system.</value>
        public AlarmSystemFunctionState AcknowledgmentReport
        {
            // The raw byte is returned as the enum even if it matches no defined member; the
            // setter keeps only the low byte of the value.
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_ACKNOWLEDGMENTREPORT_ADDR); }

            set { SetByte(USERPARAMS_ACKNOWLEDGMENTREPORT_ADDR, (byte)value); }
        }

        /// <summary>
        ///   Gets the radio anti-tamper system.
        /// </summary>
        /// <value>The radio anti-tamper system.</value>
        public AlarmSystemFunctionState RadioAntiTamperSystem
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR); }

            set { SetByte(USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR, (byte)value); }
        }



        /// <summary>
        ///   Gets the DualBandControl
        /// </summary>
        /// <value>
        ///   DualBandControl.
        /// </value>
        public DualBandControlType DualBandControl
        {
            get { return GetByteAsEnum<DualBandControlType>(USERPARAMS_DUALBANDCONTROL_ADDR); }

            set { SetByte(USERPARAMS_DUALBANDCONTROL_ADDR, (byte)value); }
        }

        /// <summary>
        ///   Gets the LineSwitchingRTC value.
        /// </summary>
        /// <value>The LineSwitchingRTC.</value>
        public AlarmSystemFunctionState LineSwitchingRTC
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_LINESWITCHINGRTC_ADDR); }

            set { SetByte(USERPARAMS_LINESWITCHINGRTC_ADDR, (byte)value); }
        }

        /// <summary>
        ///   Gets the InhibitionSelfProtectionMagnetoresistive value.
        /// </summary>
        public AlarmSystemFunctionState InhibitionSelfProtectionMagnetoresistive
        {
            get
            {
                // Reads the single flag bit rather than a whole byte, unlike the other settings.
                bool tmpValue = GetBit(USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_ADDR, USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_BIT);
                // The bit is inverted: set means Inactive and cleared means Active.
                return tmpValue ? AlarmSystemFunctionState.Inactive : AlarmSystemFunctionState.Active;
            }

            // Only Inactive sets the bit; every other state, not just Active, clears it.
            set { SetBit(USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_ADDR, USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_BIT, value == AlarmSystemFunctionState.Inactive); }
        }

        /// <summary>
        /// Cache of the eight relay configurations in relay order; null until the first
        /// GetRelayConfiguration and again after each SetRelayConfiguration.
        /// </summary>
        IList<InorecRelayConfiguration> m_RelayConfiguration;

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecUserParameters502Bo" /> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaInorecUserParameters502Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecUserParameters502Bo" /> class.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        public MemoryAreaInorecUserParameters502Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecUserParameters502Bo" /> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaInorecUserParameters502Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        /// <summary>
        ///   Gets the <see cref="Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec.InorecRelayConfiguration" /> with the specified relay number.
        /// </summary>
        /// <value>Relay configuration.</value>
        public InorecRelayConfiguration GetRelayConfiguration(InorecRelayNumber relayNumber)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(GetType().Name + " - GetRelayConfiguration called."); }

            // Builds the whole list once, so later calls return the same objects without rereading
            // the content.
            if (m_RelayConfiguration == null)
            {
                m_RelayConfiguration = new List<InorecRelayConfiguration>();
                // Indices 0 to 7 cover eight relays, and each configuration's position in the list
                // equals its relay index.
                for (int relayIndex = 0; relayIndex <= 7; relayIndex++)
                {
                    // Relay 0 reads mode at 22 and canal at 23; relay 7 reads mode at 162 and
                    // canal at 163.
                    int modeOffset = (relayIndex * USERPARAMS_RELAYCONFIGURATION_LENGTH) + USERPARAMS_RELAYCONFIGURATION_START + 0;
                    int canalOffset = (relayIndex * USERPARAMS_RELAYCONFIGURATION_LENGTH) + USERPARAMS_RELAYCONFIGURATION_START + 1;

                    InorecRelayConfigurationMode mode = GetByteAsEnum<InorecRelayConfigurationMode>(modeOffset);
                    InorecRelayConfigurationCanal canal = GetByteAsEnum<InorecRelayConfigurationCanal>(canalOffset);
                    InorecRelayConfiguration relayConfiguration = new InorecRelayConfiguration(mode, canal);

                    m_RelayConfiguration.Add(relayConfiguration);
                }
            }

            // The relay number's byte value is used as the list index, so a value above 7 makes
            // the list indexer throw ArgumentOutOfRangeException.
            return m_RelayConfiguration[(byte)relayNumber];
        }

        /// <summary>
        ///   Sets the <see cref="Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec.InorecRelayConfiguration" /> with the specified
        ///   relay number.
        /// </summary>
        /// <param name="relayNumber">The relay number.</param>
        /// <param name="relayConfiguration">The relay configuration.</param>
        public void SetRelayConfiguration(InorecRelayNumber relayNumber, InorecRelayConfiguration relayConfiguration)
        {
            // Rejected before any byte is written, so a null argument leaves both the content and
            // the cache unchanged.
            if (relayConfiguration == null)
            {
                string tmpErrorMessage = GetType().Name + " - Method SetRelayConfiguration - The parameter 'relayConfiguration' is null.";
                m_Logger.Error(tmpErrorMessage);
                throw new ArgumentNullException("relayConfiguration", "The parameter 'relayConfiguration' is null");
            }
            // Same offset formula as the read path, so a value written here is read back from the
            // same two bytes.
            int modeOffset = ((byte)relayNumber * USERPARAMS_RELAYCONFIGURATION_LENGTH) + USERPARAMS_RELAYCONFIGURATION_START + 0;
            int canalOffset = ((byte)relayNumber * USERPARAMS_RELAYCONFIGURATION_LENGTH) + USERPARAMS_RELAYCONFIGURATION_START + 1;

            SetByte(modeOffset, (byte)relayConfiguration.Mode);
            SetByte(canalOffset, (byte)relayConfiguration.Canal);
            // Clearing the cache forces the next GetRelayConfiguration to rebuild all eight
            // entries from content; without it the old object for this relay would still be
            // returned.
            m_RelayConfiguration = null;
        }
    }
}
