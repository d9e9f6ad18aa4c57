using System.Collections;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using log4net;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Inorec
{
    /// <summary>
    ///   This class represents the inorec factory options memory area of index 501.
    /// </summary>
    [TypeDevice(TypeDevice.Inorec)]
    [Descriptor(0x501)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaInorecFactoryOptions501Bo : MemoryAreaInorecFactoryOptionsBo
    {
        ///<summary>
        ///  PARAMETERS LOCKS 1 word offset address.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS1_ADDR = 16;
        ///<summary>
        ///  CANAL 1 RELAY bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS1_CANAL1_BIT = 0;
        ///<summary>
        ///  CANAL 1 RELAY MODE bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS1_MODE1_BIT = 1;
        ///<summary>
        ///  RTC RELAY bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS1_LINESWITCHINGRTC_BIT = 3;
        ///<summary>
        ///  DualBandControl bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS1_DUALBANDCONTROL_BIT = 4;
        ///<summary>
        ///  InhibitionSelfProtectionMagnetoresistive bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS1_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_BIT = 5;
        ///<summary>
        ///  RadioAntiTamperSystem bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS1_RADIOANTITAMPERSYSTEM_BIT = 6;
        ///<summary>
        ///  AcknowledgmentReport bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS1_ACKNOWLEDGMENTREPORT_BIT = 7;
        ///<summary>
        ///  PARAMETERS LOCKS 2 word offset address.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS2_ADDR = 17;
        ///<summary>
        ///  CANAL 5 RELAY bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS2_CANAL5_BIT = 0;
        ///<summary>
        ///  CANAL 5 RELAY MODE bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS2_MODE5_BIT = 1;
        ///<summary>
        ///  CANAL 4 RELAY bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS2_CANAL4_BIT = 2;
        ///<summary>
        ///  CANAL 4 RELAY MODE bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS2_MODE4_BIT = 3;
        ///<summary>
        ///  CANAL 3 RELAY bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS2_CANAL3_BIT = 4;
        ///<summary>
        ///  CANAL 3 RELAY MODE bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS2_MODE3_BIT = 5;
        ///<summary>
        ///  CANAL 2 RELAY bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS2_CANAL2_BIT = 6;
        ///<summary>
        ///  CANAL 2 RELAY MODE bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS2_MODE2_BIT = 7;
        ///<summary>
        ///  PARAMETERS LOCKS 3 word offset address.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS3_ADDR = 18;
        ///<summary>
        ///  CANAL 8 RELAY bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS3_CANAL8_BIT = 2;
        ///<summary>
        ///  CANAL 8 RELAY MODE bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS3_MODE8_BIT = 3;
        ///<summary>
        ///  CANAL 7 RELAY bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS3_CANAL7_BIT = 4;
        ///<summary>
        ///  CANAL 7 RELAY MODE bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS3_MODE7_BIT = 5;
        ///<summary>
        ///  CANAL 6 RELAY bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS3_CANAL6_BIT = 6;
        ///<summary>
        ///  CANAL 6 RELAY MODE bit offset.
        ///</summary>
        protected const int FACTOOP_INOREC_PARAMETERSLOCKS3_MODE6_BIT = 7;


        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationCanal1Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationCanal1Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationCanal1Lock
        {
            // Relay 1's channel lock is bit 0 of lock byte 16. Lock byte 16 also holds relay 1's
            // mode lock and the function locks, which sit at bits 3 to 7. No property here reads
            // bit 2.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS1_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS1_CANAL1_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationMode1Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationMode1Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationMode1Lock
        {
            // Relay 1's mode lock is bit 1 of byte 16, right next to its channel lock at bit 0. A
            // set bit means the factory has locked the mode.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS1_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS1_MODE1_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has LineSwitchingRTCLock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has LineSwitchingRTCLock; otherwise, <c>false</c>.
        /// </value>
        public bool LineSwitchingRTCLock
        {
            // The line switching RTC lock is bit 3 of byte 16. It is separate from the
            // LineSwitchingRTC value, which the user parameters area stores as a whole byte at
            // offset 20.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS1_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS1_LINESWITCHINGRTC_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has DualBandControlLock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has DualBandControlLock; otherwise, <c>false</c>.
        /// </value>
        public bool DualBandControlLock
        {
            // The dual band control lock is bit 4 of byte 16. It guards the DualBandControl byte
            // at offset 19 of the user parameters area.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS1_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS1_DUALBANDCONTROL_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has InhibitionSelfProtectionMagnetoresistiveLock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has InhibitionSelfProtectionMagnetoresistiveLock; otherwise, <c>false</c>.
        /// </value>
        public bool InhibitionSelfProtectionMagnetoresistiveLock
        {
            // The inhibition self protection magnetoresistive lock is bit 5 of byte 16. It guards
            // bit 0 of byte 182 in the user parameters area.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS1_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS1_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RadioAntiTamperSystemLock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RadioAntiTamperSystemLock; otherwise, <c>false</c>.
        /// </value>
        public bool RadioAntiTamperSystemLock
        {
            // The radio anti-tamper system lock is bit 6 of byte 16. It guards byte 17 of the user
            // parameters area.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS1_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS1_RADIOANTITAMPERSYSTEM_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has AcknowledgmentReportLock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has AcknowledgmentReportLock; otherwise, <c>false</c>.
        /// </value>
        public bool AcknowledgmentReportLock
        {
            // The acknowledgment report lock is bit 7 of byte 16, the top bit. It guards byte 16
            // of the user parameters area.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS1_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS1_ACKNOWLEDGMENTREPORT_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationCanal5Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationCanal5Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationCanal5Lock
        {
            // Lock byte 17 holds relays 5 down to 2 in descending order, two bits each: channel
            // lock first, then mode lock. Relay 5 takes bits 0 and 1, and relay 2 takes bits 6 and
            // 7.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS2_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS2_CANAL5_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationMode5Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationMode5Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationMode5Lock
        {
            // Relay 5's mode lock is bit 1 of byte 17, paired with its channel lock at bit 0.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS2_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS2_MODE5_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationCanal4Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationCanal4Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationCanal4Lock
        {
            // Relay 4's channel lock is bit 2 of byte 17. Its position is 2 × (5 − 4), following
            // the descending pair layout.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS2_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS2_CANAL4_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationMode4Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationMode4Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationMode4Lock
        {
            // Relay 4's mode lock is bit 3 of byte 17. The mode bit is always one above the
            // channel bit of the same relay.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS2_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS2_MODE4_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationCanal3Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationCanal3Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationCanal3Lock
        {
            // Relay 3's channel lock is bit 4 of byte 17.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS2_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS2_CANAL3_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationMode3Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationMode3Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationMode3Lock
        {
            // Relay 3's mode lock is bit 5 of byte 17.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS2_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS2_MODE3_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationCanal2Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationCanal2Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationCanal2Lock
        {
            // Relay 2's channel lock is bit 6 of byte 17.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS2_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS2_CANAL2_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationMode2Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationMode2Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationMode2Lock
        {
            // Relay 2's mode lock is bit 7 of byte 17, the last pair in the byte.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS2_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS2_MODE2_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationCanal8Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationCanal8Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationCanal8Lock
        {
            // Lock byte 18 continues the descending layout for relays 8, 7 and 6, but it starts at
            // bit 2. Bits 0 and 1 are not read by any property. Relay 8's channel lock is at bit
            // 2.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS3_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS3_CANAL8_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationMode8Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationMode8Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationMode8Lock
        {
            // Relay 8's mode lock is bit 3 of byte 18.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS3_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS3_MODE8_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationCanal7Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationCanal7Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationCanal7Lock
        {
            // Relay 7's channel lock is bit 4 of byte 18.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS3_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS3_CANAL7_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationMode7Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationMode7Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationMode7Lock
        {
            // Relay 7's mode lock is bit 5 of byte 18.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS3_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS3_MODE7_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationCanal6Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationCanal6Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationCanal6Lock
        {
            // Relay 6's channel lock is bit 6 of byte 18.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS3_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS3_CANAL6_BIT); }

        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfigurationMode6Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfigurationMode6Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfigurationMode6Lock
        {
            // Relay 6's mode lock is bit 7 of byte 18.
            get { return GetBit(FACTOOP_INOREC_PARAMETERSLOCKS3_ADDR, FACTOOP_INOREC_PARAMETERSLOCKS3_MODE6_BIT); }

        }

        #region RelayConfigurationLock
        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfiguration1Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfiguration1Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfiguration1Lock
        {
            // A relay counts as locked if either its channel or its mode is locked. Relay
            // configuration is written as one mode and channel pair, so one lock is enough to
            // block the whole relay.
            get { return RelayConfigurationCanal1Lock || RelayConfigurationMode1Lock; }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfiguration2Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfiguration2Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfiguration2Lock
        {
            // Relay 2 reads bits 6 and 7 of byte 17, combined with OR.
            get { return RelayConfigurationCanal2Lock || RelayConfigurationMode2Lock; }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfiguration3Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfiguration3Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfiguration3Lock
        {
            // Relay 3 reads bits 4 and 5 of byte 17, combined with OR.
            get { return RelayConfigurationCanal3Lock || RelayConfigurationMode3Lock; }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfiguration4Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfiguration4Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfiguration4Lock
        {
            // Relay 4 reads bits 2 and 3 of byte 17, combined with OR.
            get { return RelayConfigurationCanal4Lock || RelayConfigurationMode4Lock; }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfiguration5Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfiguration5Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfiguration5Lock
        {
            // Relay 5 reads bits 0 and 1 of byte 17, combined with OR.
            get { return RelayConfigurationCanal5Lock || RelayConfigurationMode5Lock; }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfiguration6Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfiguration6Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfiguration6Lock
        {
            // Relay 6 reads bits 6 and 7 of byte 18, combined with OR.
            get { return RelayConfigurationCanal6Lock || RelayConfigurationMode6Lock; }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfiguration7Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfiguration7Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfiguration7Lock
        {
            // Relay 7 reads bits 4 and 5 of byte 18, combined with OR.
            get { return RelayConfigurationCanal7Lock || RelayConfigurationMode7Lock; }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance has RelayConfiguration8Lock.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has RelayConfiguration8Lock; otherwise, <c>false</c>.
        /// </value>
        public bool RelayConfiguration8Lock
        {
            // Relay 8 reads bits 2 and 3 of byte 18, combined with OR.
            get { return RelayConfigurationCanal8Lock || RelayConfigurationMode8Lock; }
        }

        #endregion

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecFactoryOptions501Bo" /> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaInorecFactoryOptions501Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecFactoryOptions501Bo" /> class.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        public MemoryAreaInorecFactoryOptions501Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecFactoryOptions501Bo" /> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaInorecFactoryOptions501Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
