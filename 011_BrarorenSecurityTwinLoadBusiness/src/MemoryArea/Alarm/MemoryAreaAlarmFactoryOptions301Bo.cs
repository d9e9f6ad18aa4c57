using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Object representing a memory area about the factory options of an alarm.
    /// Profile : 301
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(0x0301)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaAlarmFactoryOptions301Bo : MemoryAreaAlarmFactoryOptionsBo
    {
        #region Constants

        // Parameters locks

        protected const int FACTOOP_ALARM_PARAMETERSLOCKS1_ADDR = 16;
        /// <summary>
        /// Bits are numbered from the least significant end of the byte, so bit 0 here is the mask
        /// 0x01 and bit 7 is 0x80, assuming GetBit follows the usual convention.
        /// </summary>
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS1_ANTIMASKSYSTEM_BIT = 0;
        /// <summary>
        /// Each lock byte packs up to eight independent flags; reordering these bit numbers would
        /// make every lock read from another parameter's position.
        /// </summary>
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS1_RADIOANTITAMPERSYSTEM_BIT = 1;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS1_TRIGGERONMEDICALALERT_BIT = 2;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS1_TRIGGERONTECHNICALALARMS_BIT = 3;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS1_BELLSOUNDINGATTENUATEDPOWER_BIT = 4;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS1_DUALBANDCONTROLININSTALLATIONMODE_BIT = 5;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS1_ACTIVATIONONAUDIBLESIGNALANDDOORBELL_BIT = 6;
        /// <summary>
        /// Bit 7 is the last slot in byte 16, so further locks continue in the next byte at offset
        /// 17.
        /// </summary>
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS1_MODULATIONTYPE_BIT = 7;

        /// <summary>
        /// Only bits 6 and 7 of byte 17 are read by this profile; bits 0 to 5 are never exposed
        /// here.
        /// </summary>
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS2_ADDR = 17;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS2_FIREALARMSIGNALIZATION_BIT = 6;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS2_SELFPROTECTIONSIGNALIZATION_BIT = 7;

        /// <summary>
        /// Byte 18 uses all eight bits, one lock per intrusion or signalling parameter.
        /// </summary>
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS3_ADDR = 18;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS3_INTRUSIONBELLSOUNDINGDELAY_BIT = 0;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS3_INTRUSIONBELLSOUNDINGDURATION_BIT = 1;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS3_INTRUSIONFLASHDURATION_BIT = 2;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS3_ACKNOWLEDGMENTSOUNDLEVEL_BIT = 3;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS3_ONOFFSIGNALIZATIONTYPE_BIT = 4;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS3_VOCALLANGUAGE_BIT = 5;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS3_INTRUSIONTRIGGERTYPE_BIT = 6;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS3_ACTIVEPROTECTIONWARNING_BIT = 7;

        /// <summary>
        /// Byte 19 is also fully used; the two partially active zone locks sit on adjacent bits 5
        /// and 6.
        /// </summary>
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS4_ADDR = 19;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS4_TRIGGERINGINARMEDPRESENCE_BIT = 0;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS4_SELFMONITORINGDISCONNECTIONHANDLING_BIT = 1;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS4_INTRUSIONPRESENCEINDICATION_BIT = 2;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS4_INTRUSIONLOCALIZATION_BIT = 3;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS4_ACTIVEZONES_BIT = 4;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS4_PARTACTIVEZONES1_BIT = 5;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS4_PARTACTIVEZONES2_BIT = 6;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS4_INDICATIONTYPEWARNING_BIT = 7;

        /// <summary>
        /// Byte 20 holds only two locks, on bits 0 and 1; the rest of the byte is not read by this
        /// class.
        /// </summary>
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS5_ADDR = 20;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS5_INDICATIONTYPEDETERRENCE_BIT = 0;
        protected const int FACTOOP_ALARM_PARAMETERSLOCKS5_INDICATIONTYPEPREALARM_BIT = 1;

        // Factory options

        protected const int FACTOOP_ALARM_FACTORYOPTIONS_ADDR = 22;
        /// <summary>
        /// The factory option flags start at bit 4 of byte 22; bits 0 to 3 of that byte are not
        /// read here.
        /// </summary>
        protected const int FACTOOP_ALARM_FACTORYOPTIONS_FLASH_BIT = 4;
        protected const int FACTOOP_ALARM_FACTORYOPTIONS_VOCAL_BIT = 5;
        protected const int FACTOOP_ALARM_FACTORYOPTIONS_EXTERIOR_BIT = 6;
        /// <summary>
        /// Offset 21 falls between the last lock byte and this byte and is not read by this class.
        /// </summary>
        protected const int FACTOOP_ALARM_FACTORYOPTIONS_ALKALINE_BIT = 7;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the lock of the antimask system parameter.
        /// </summary>
        public bool AntiMaskSystemLock
        {
            // All lock properties are read only; this profile gives no way to change a lock from
            // here.
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS1_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS1_ANTIMASKSYSTEM_BIT); }
        }

        /// <summary>
        /// Gets the lock of the radio antitamper system parameter.
        /// </summary>
        public bool RadioAntiTamperSystemLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS1_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS1_RADIOANTITAMPERSYSTEM_BIT); }
        }

        /// <summary>
        /// Gets the lock of the trigger on medical alert parameter.
        /// </summary>
        public bool TriggerOnMedicalAlertLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS1_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS1_TRIGGERONMEDICALALERT_BIT); }
        }

        /// <summary>
        /// Gets the lock of the trigger on technical alarms parameter.
        /// </summary>
        public bool TriggerOnTechnicalAlarmsLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS1_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS1_TRIGGERONTECHNICALALARMS_BIT); }
        }

        /// <summary>
        /// Gets the lock of the bell sounding attenuated power parameter.
        /// </summary>
        public bool BellSoundingAttenuatedPowerLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS1_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS1_BELLSOUNDINGATTENUATEDPOWER_BIT); }
        }

        /// <summary>
        /// Gets the lock of the dual band control in installation mod parameter.
        /// </summary>
        public bool DualBandControlInInstallationModeLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS1_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS1_DUALBANDCONTROLININSTALLATIONMODE_BIT); }
        }

        /// <summary>
        /// Gets the lock of the activation on audible signal and doorbell parameter.
        /// </summary>
        public bool ActivationOnAudibleSignalAndDoorbellLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS1_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS1_ACTIVATIONONAUDIBLESIGNALANDDOORBELL_BIT); }
        }

        /// <summary>
        /// Gets the lock of the modulation type parameter.
        /// </summary>
        public bool ModulationTypeLock
        {
            // This reads the top bit of byte 16, with mask 0x80.
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS1_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS1_MODULATIONTYPE_BIT); }
        }

        /// <summary>
        /// Gets the lock of the fire alarm signalization parameter.
        /// </summary>
        public bool FireAlarmSignalizationLock
        {
            // Both locks in byte 17 come from its upper two bits, masks 0x40 and 0x80.
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS2_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS2_FIREALARMSIGNALIZATION_BIT); }
        }

        /// <summary>
        /// Gets the lock of the self protection signalization parameter.
        /// </summary>
        public bool SelfProtectionSignalizationLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS2_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS2_SELFPROTECTIONSIGNALIZATION_BIT); }
        }

        /// <summary>
        /// Gets the lock of the intrusion bell sounding delay parameter.
        /// </summary>
        public bool IntrusionBellSoundingDelayLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS3_INTRUSIONBELLSOUNDINGDELAY_BIT); }
        }

        /// <summary>
        /// Gets the lock of the intrusion bell sounding duration parameter.
        /// </summary>
        public bool IntrusionBellSoundingDurationLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS3_INTRUSIONBELLSOUNDINGDURATION_BIT); }
        }

        /// <summary>
        /// Gets the lock of the intrusion flash duration parameter.
        /// </summary>
        public bool IntrusionFlashDurationLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS3_INTRUSIONFLASHDURATION_BIT); }
        }

        /// <summary>
        /// Gets the lock of the acknowledgment sound level parameter.
        /// </summary>
        public bool AcknowledgmentSoundLevelLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS3_ACKNOWLEDGMENTSOUNDLEVEL_BIT); }
        }

        /// <summary>
        /// Gets the lock of the on/off signalization type parameter.
        /// </summary>
        public bool OnOffSignalizationTypeLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS3_ONOFFSIGNALIZATIONTYPE_BIT); }
        }

        /// <summary>
        /// Gets the lock of the vocal language parameter.
        /// </summary>
        public bool VocalLanguageLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS3_VOCALLANGUAGE_BIT); }
        }

        /// <summary>
        /// Gets the lock of the intrusion trigger type parameter.
        /// </summary>
        public bool IntrusionTriggerTypeLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS3_INTRUSIONTRIGGERTYPE_BIT); }
        }

        /// <summary>
        /// Gets the lock of the active protection warning parameter.
        /// </summary>
        public bool ActiveProtectionWarningLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS3_ACTIVEPROTECTIONWARNING_BIT); }
        }

        /// <summary>
        /// Gets the lock of the triggering in armed presence parameter.
        /// </summary>
        public bool TriggeringInArmedPresenceLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS4_TRIGGERINGINARMEDPRESENCE_BIT); }
        }

        /// <summary>
        /// Gets the lock of the self monitoring disconnection handling parameter.
        /// </summary>
        public bool SelfMonitoringDisconnectionHandlingLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS4_SELFMONITORINGDISCONNECTIONHANDLING_BIT); }
        }

        /// <summary>
        /// Gets the lock of the intrusion presence indication parameter.
        /// </summary>
        public bool IntrusionPresenceIndicationLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS4_INTRUSIONPRESENCEINDICATION_BIT); }
        }

        /// <summary>
        /// Gets the lock of the intrusion localization parameter.
        /// </summary>
        public bool IntrusionLocalizationLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS4_INTRUSIONLOCALIZATION_BIT); }
        }

        /// <summary>
        /// Gets the lock of the active zones parameter.
        /// </summary>
        public bool ActiveZonesLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS4_ACTIVEZONES_BIT); }
        }

        /// <summary>
        /// Gets the lock of the partially active zones 1 parameter.
        /// </summary>
        public bool PartiallyActiveZones1Lock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS4_PARTACTIVEZONES1_BIT); }
        }

        /// <summary>
        /// Gets the lock of the partially active zones 2 parameter.
        /// </summary>
        public bool PartiallyActiveZones2Lock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS4_PARTACTIVEZONES2_BIT); }
        }

        /// <summary>
        /// Gets the lock of the indication type warning parameter.
        /// </summary>
        public bool IndicationTypeWarningLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS4_INDICATIONTYPEWARNING_BIT); }
        }

        /// <summary>
        /// Gets the lock of the indication type deterrence parameter.
        /// </summary>
        public bool IndicationTypeDeterrenceLock
        {
            // Byte 20 is the last lock byte that is read; deterrence uses mask 0x01.
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS5_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS5_INDICATIONTYPEDETERRENCE_BIT); }
        }

        /// <summary>
        /// Gets the lock of the indication type prealarm parameter.
        /// </summary>
        public bool IndicationTypePrealarmLock
        {
            get { return GetBit(FACTOOP_ALARM_PARAMETERSLOCKS5_ADDR, FACTOOP_ALARM_PARAMETERSLOCKS5_INDICATIONTYPEPREALARM_BIT); }
        }

        /// <summary>
        /// Gets a value indicating if the alarm has a flash.
        /// </summary>
        public bool AlarmHasFlash
        {
            // The four hardware flags all come from byte 22, with masks 0x10, 0x20, 0x40 and 0x80
            // for flash, vocal, exterior and alkaline.
            get { return GetBit(FACTOOP_ALARM_FACTORYOPTIONS_ADDR, FACTOOP_ALARM_FACTORYOPTIONS_FLASH_BIT); }
        }

        /// <summary>
        /// Gets a value indicating if the alarm has a diffuser of vocal messages.
        /// </summary>
        public bool AlarmHasVocal
        {
            get { return GetBit(FACTOOP_ALARM_FACTORYOPTIONS_ADDR, FACTOOP_ALARM_FACTORYOPTIONS_VOCAL_BIT); }
        }

        /// <summary>
        /// Gets a value indicating if the alarm has an exterior exit.
        /// </summary>
        public bool AlarmHasExterior
        {
            get { return GetBit(FACTOOP_ALARM_FACTORYOPTIONS_ADDR, FACTOOP_ALARM_FACTORYOPTIONS_EXTERIOR_BIT); }
        }

        /// <summary>
        /// Gets a value indicating if the alarm uses alkaline batteries.
        /// </summary>
        public bool AlarmHasAlkaline
        {
            // This is the top bit of byte 22, mask 0x80.
            get { return GetBit(FACTOOP_ALARM_FACTORYOPTIONS_ADDR, FACTOOP_ALARM_FACTORYOPTIONS_ALKALINE_BIT); }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Initializes a new instance of the MemoryAreaAlarmFactoryOptions301Bo class.
        /// </summary>
        /// <param name="content">The content of the memory area</param>
        public MemoryAreaAlarmFactoryOptions301Bo(byte[] content)
            : base(content)
        { }

        /// <summary>
        /// Initializes a new instance of the MemoryAreaAlarmFactoryOptions301Bo class.
        /// </summary>
        /// <param name="memoryArea">The parent memory area</param>
        public MemoryAreaAlarmFactoryOptions301Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        { }

        /// <summary>
        /// Initializes a new instance of the MemoryAreaAlarmFactoryOptions301Bo class.
        /// </summary>
        /// <param name="parameters">The parameters</param>
        public MemoryAreaAlarmFactoryOptions301Bo(IDictionary<string, object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        { }

        #endregion
    }
}
