using System;
using System.Collections.Generic;
using TS = Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using TSBo = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using TSBm = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using TSBmas = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using TSBma = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm.MemoryAreaAlarmUserParameters300Bo 
    /// </summary>
    [TSBo.DescriptorAttribute(0x300)]
    [TSBo.TypeMemoryArea(TS.Enumeration.TypeMemoryArea.UserParameters)]
    [TSBo.TypeDevice(TS.Enumeration.TypeDevice.Alarm)]
    public abstract class MemoryAreaAlarmUserParameters300Bo : TSBma.MemoryAreaAlarmUserParametersBo
    {
        #region POSITIONS

        #region GROUPS INDEX

        #region Second Group

        /// <summary>
        /// Position of the flash duration alarm parameter
        /// </summary>
        protected const int USERPARAMS_INTRUSIONFLASHDURATION_ADDR = 20;

        /// <summary>
        /// Maximum value od the flash dulation alarm parameter
        /// </summary>
        protected const int USERPARAMS_INTRUSIONFLASHDURATION_MAXVALUE = 60;

        /// <summary>
        /// Minimum value of the flash duration alarm parameter
        /// </summary>
        protected const int USERPARAMS_INTRUSIONFLASHDURATION_MINVALUE = 1;

        /// <summary>
        /// Position of the renew arming nad vocal  general information alarm parameter
        /// </summary>
        protected const int USERPARAMS_ACKNOWLEDGMENTSOUNDLEVEL_ADDR = 21;

        /// <summary>
        /// Maximum value of the renew arming anddd vocal general information alarm parameter
        /// </summary>
        protected const int USERPARAMS_ACKNOWLEDGMENTSOUNDLEVEL_MAXVALUE = 8;

        /// <summary>
        /// Minimum value of the renew arming nad vocal  general information alarm parameter
        /// </summary>
        protected const int USERPARAMS_ACKNOWLEDGMENTSOUNDLEVEL_MINVALUE = 1;

        /// <summary>
        /// Position of the on off signalization type alarm parameter
        /// </summary>
        protected const int USERPARAMS_ONOFFSIGNALIZATIONTYPE_ADDR = 22;

        /// <summary>
        /// Position of the vocal language alarm parameter
        /// </summary>
        protected const int USERPARAMS_VOCALLANGUAGE_ADDR = 23;

        /// <summary>
        /// Position of the inclusion into the balanced complete alarm system
        /// </summary>
        protected const int USERPARAMS_INTRUSIONTRIGGERTYPE_ADDR = 24;

        /// <summary>
        /// Position of the anti mask/opening alarm about active protection warning alarm parameter
        /// </summary>
        protected const int USERPARAMS_ACTIVEPROTECTIONWARNING_ADDR = 25;

        /// <summary>
        /// Position of the anti mask/opening alarm about triggering in armed or presence alarm parameter
        /// </summary>
        protected const int USERPARAMS_TRIGGERINGINARMEDPRESENCE_ADDR = 26;

        /// <summary>
        /// Position of the self monitoring disconnection handling alarm parameter
        /// </summary>
        protected const int USERPARAMS_SELFMONITORINGDISCONNECTIONHANDLING_ADDR = 27;

        /// <summary>
        /// Position of the indication in presence intrusion or ambiance control presence indication alarm parameter
        /// </summary>
        protected const int USERPARAMS_INTRUSIONPRESENCEINDICATION_ADDR = 28;

        /// <summary>
        /// Position of the ringing and flash of the siren after an intrusion or call assistance localization alarm parameter
        /// </summary>
        protected const int USERPARAMS_INTRUSIONLOCALIZATION_ADDR = 29;

        /// <summary>
        /// Position of the active zones alarm parameter
        /// </summary>
        protected const int USERPARAMS_ACTIVEZONES_ADDR = 30;

        /// <summary>
        /// Position of the partially active zones 1 alarm parameter
        /// </summary>
        protected const int USERPARAMS_PARTACTIVEZONES1_ADDR = 31;

        /// <summary>
        /// Position of the partially active zones 2 alarm parameter
        /// </summary>
        protected const int USERPARAMS_PARTACTIVEZONES2_ADDR = 32;

        /// <summary>
        /// Position of the indication type warding alarm parameter
        /// </summary>
        protected const int USERPARAMS_INDICATIONTYPEWARNING_ADDR = 33;


        /// <summary>
        /// Position of the indication type deterrence alarm parameter
        /// </summary>
        protected const int USERPARAMS_INDICATIONTYPEDETERRENCE_ADDR = 34;

        /// <summary>
        /// Position of the indication type pre alarm alarm parameter
        /// </summary>
        protected const int USERPARAMS_INDICATIONTYPEPREALARM_ADDR = 35;

        /// <summary>
        /// Position of the alarm function mode alarm parameter
        /// </summary>
        protected const int USERPARAMS_ALARMFUNCTIONMODE_ADDR = 36;

        #endregion

        #region First Group

        /// <summary>
        /// Position of the first booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_FIRSTBOOLEANS_ADDR = 16;

        /// <summary>
        /// Bit position of the trigger call function on medical alert boolean in the first booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_FIRSTBOOLEANS_TRIGGERONMEDICALALERT_BIT = 2;

        /// <summary>
        /// Bit position of the tigger call function on technical alarms boolean in the first booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_FIRSTBOOLEANS_TRIGGERONTECHNICALALARMS_BIT = 3;

        /// <summary>
        /// Bit position of the radio anti tamper system boolean in the first booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_FIRSTBOOLEANS_RADIOANTITAMPERSYSTEM_BIT = 1;

        /// <summary>
        /// Bit position of the anti mask system boolean in the first booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_FIRSTBOOLEANS_ANTIMASKSYSTEM_BIT = 0;

        /// <summary>
        /// Bit position of the modulation type boolean in the first booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_FIRSTBOOLEANS_MODULATIONTYPE_BIT = 7;

        /// <summary>
        /// Bit position of the dual band control in installation mode in the first booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_FIRSTBOOLEANS_DUALBANDCONTROLININSTALLATIONMODE_BIT = 5;

        /// <summary>
        /// Bit position of the bell sounding attenuated power in the first booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_FIRSTBOOLEANS_BELLSOUNDINGATTENUATEDPOWER_BIT = 4;

        /// <summary>
        /// Bit position of the activation on audible signal and doorbell in the first booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_FIRSTBOOLEANS_ACTIVATIONONAUDIBLESIGNALANDDOORBELL_ADDR = 6;

        #endregion

        #region Third Group

        /// <summary>
        /// Position of the second booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_SECONDBOOLEANS_ADDR = 17;

        /// <summary>
        /// Bit position of the self protection signalization boolean in the second booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_SECONDBOOLEANS_SELFPROTECTIONSIGNALIZATION_BIT = 7;

        /// <summary>
        /// Bit position of the fire alarm signalization boolean in the second booleans alarm parameter
        /// </summary>
        protected const int USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATION_BIT = 6;

        #endregion

        #region Fourth Group

        /// <summary>
        /// Position of the intrusion bell sounding delay alarm parameter
        /// </summary>
        protected const int USERPARAMS_INTRUSIONBELLSOUNDINGDELAY_ADDR = 18;
        /// <summary>
        /// Maximum value of the intrusion bell sounding delay alarm parameter
        /// </summary>       
        protected const int USERPARAMS_INTRUSIONBELLSOUNDINGDELAY_MAXVALUE = 60;
        /// <summary>
        /// Minimum value of the intrusion bell sounding delay alarm parameter
        /// </summary>
        protected const int USERPARAMS_INTRUSIONBELLSOUNDINGDELAY_MINVALUE = 0;

        /// <summary>
        /// Position of the intrusion sounding duration alarm parameter
        /// </summary>
        protected const int USERPARAMS_INTRUSIONBELLSOUNDINGDURATION_ADDR = 19;
        /// <summary>
        /// Maximum value of the intrusion sounding duration alarm parameter
        /// </summary>       
        protected const int USERPARAMS_INTRUSIONBELLSOUNDINGDURATION_MAXVALUE = 180;
        /// <summary>
        /// Minimum value of the intrusion sounding duration alarm parameter
        /// </summary>
        protected const int USERPARAMS_INTRUSIONBELLSOUNDINGDURATION_MINVALUE = 20;

        #endregion

        #endregion
        #endregion

        #region GETTER SETTER

        #region Abstract

        /// <summary>
        /// FireAlarmSignalization
        /// </summary>
        public abstract TS.Enumeration.Alarm.AlarmVariableFireAlarmSignalization FireAlarmSignalization { get; set; }

        /// <summary>
        /// Get the Alarm Variable On Off Signalization Types
        /// </summary>
        /// <param name="hasFlash">Has Flash</param>
        /// <param name="hasVocal">Has Vocal</param>
        /// <returns>Gets the Alarm Variable On Off Signalization Type</returns>
        public abstract IList<TS.Enumeration.Alarm.AlarmVariableOnOffSignalizationType> GetAlarmVariableOnOffSignalizationTypes(bool hasFlash, bool hasVocal);

        /// <summary>
        /// Get the Alarm Variable Protection Warnings
        /// </summary>
        /// <param name="hasVocal">Has Vocal</param>
        /// <returns>Gets the Alarm Variable Protection Warning</returns>
        public abstract IList<TS.Enumeration.Alarm.AlarmVariableProtectionWarning> GetAlarmVariableProtectionWarnings(bool hasVocal);

        /// <summary>
        /// Get the Alarm Variable Triggering in Armed Presences
        /// </summary>
        /// <param name="hasFlash">Has Flash</param>
        /// <param name="hasVocal">Has Vocal</param>
        /// <returns>Gets the Alarm Variable Triggering in Armed Presence</returns>
        public abstract IList<TS.Enumeration.Alarm.AlarmVariableTriggeringInArmedPresence> GetAlarmVariableTriggeringsInArmedPresence(bool hasFlash, bool hasVocal);

        /// <summary>
        /// Gets the Alarm Variable Indication Types
        /// </summary>
        /// <param name="hasFlash">Has Flash</param>
        /// <param name="hasVocal">Has Vocal</param>
        /// <returns>Gets the Alarm Variable Indication Type</returns>
        public abstract IList<TS.Enumeration.Alarm.AlarmVariableIndicationType> GetAlarmVariableIndicationTypes(bool hasFlash, bool hasVocal);

        /// <summary>
        /// Gets the Alarm Variable Fire Alarm Signalization Types
        /// </summary>
        /// <param name="hasFlash">Has Flash</param>
        /// <param name="hasVocal">Has Vocal</param>
        /// <returns>Gets the Alarm Variable Fire Alarm Signalization Types</returns>
        public abstract IList<TS.Enumeration.Alarm.AlarmVariableFireAlarmSignalization> GetAlarmVariableFireAlarmSignalizationTypes(bool hasFlash, bool hasVocal);

        #endregion
        #region Vocal Language

        /// <summary>
        /// Get / Set property value of the vocal language alarm parameter
        /// </summary>
        public TS.Enumeration.AlarmSystem.AlarmSystemVocalLanguage VocalLanguage
        {
            // The raw byte at offset 23 is turned into the enum. A byte with no matching member
            // still yields an enum value, because C# enums accept any value of their underlying
            // type.
            get { return GetByteAsEnum<TS.Enumeration.AlarmSystem.AlarmSystemVocalLanguage>(USERPARAMS_VOCALLANGUAGE_ADDR); }
            // An explicit cast to byte keeps only the low eight bits of the enum value in an
            // unchecked context. Members above 255 would be stored as a different number.
            set { SetByte(USERPARAMS_VOCALLANGUAGE_ADDR, (byte)value); }
        }

        #endregion
        #region Active and Partially Active Zones

        /// <summary>
        /// Get / Set Active zones full
        /// </summary>
        public TSBmas.BinaryZoneContainer ActiveZones
        {
            // The whole byte at offset 30 is wrapped in a fresh container on each read. Changing
            // the returned container does not write back until it is assigned to the property.
            get { return new TSBmas.BinaryZoneContainer(GetByte(USERPARAMS_ACTIVEZONES_ADDR)); }
            // Assigning null throws a NullReferenceException when Content is read, before anything
            // is written.
            set { SetByte(USERPARAMS_ACTIVEZONES_ADDR, value.Content); }
        }

        /// <summary>
        /// Get / Set Partially Active zones1 full
        /// </summary>
        public TSBmas.BinaryZoneContainer PartiallyActiveZones1
        {
            // Offset 31 holds the first partial zone set. It is independent of the full active
            // zone byte at 30.
            get { return new TSBmas.BinaryZoneContainer(GetByte(USERPARAMS_PARTACTIVEZONES1_ADDR)); }
            set { SetByte(USERPARAMS_PARTACTIVEZONES1_ADDR, value.Content); }
        }

        /// <summary>
        /// Get / Set Partially Active zones2 full
        /// </summary>
        public TSBmas.BinaryZoneContainer PartiallyActiveZones2
        {
            // Offset 32 holds the second partial zone set. It is read and written exactly like
            // offsets 30 and 31.
            get { return new TSBmas.BinaryZoneContainer(GetByte(USERPARAMS_PARTACTIVEZONES2_ADDR)); }
            set { SetByte(USERPARAMS_PARTACTIVEZONES2_ADDR, value.Content); }
        }

        #endregion

        #region Triggertype

        /// <summary>
        /// Get or set the IntrusionTriggerType
        /// </summary>
        public TS.Enumeration.Alarm.AlarmIntrusionTriggerType IntrusionTriggerType
        {
            // The trigger type lives in its own byte at offset 24, so it is stored as a full enum
            // value rather than a bit.
            get { return GetByteAsEnum<TS.Enumeration.Alarm.AlarmIntrusionTriggerType>(USERPARAMS_INTRUSIONTRIGGERTYPE_ADDR); }
            set { SetByte(USERPARAMS_INTRUSIONTRIGGERTYPE_ADDR, (byte)value); }
        }

        #endregion

        #region Interrupt

        #region Selfprotection Signalization

        /// <summary>
        /// Get or set the SelfProtectionSignalization
        /// </summary>
        public TS.Enumeration.Alarm.AlarmSelfProtectionSignalization SelfProtectionSignalization
        {
            // A set bit reads as UninterruptedCycle and a clear bit as MomentaryCycles. No other
            // value of the enum can be represented here.
            get { return GetBit(USERPARAMS_SECONDBOOLEANS_ADDR, USERPARAMS_SECONDBOOLEANS_SELFPROTECTIONSIGNALIZATION_BIT) ? TS.Enumeration.Alarm.AlarmSelfProtectionSignalization.UninterruptedCycle : TS.Enumeration.Alarm.AlarmSelfProtectionSignalization.MomentaryCycles; }
            // Any value other than UninterruptedCycle clears the bit, so it reads back as
            // MomentaryCycles.
            set { SetBit(USERPARAMS_SECONDBOOLEANS_ADDR, USERPARAMS_SECONDBOOLEANS_SELFPROTECTIONSIGNALIZATION_BIT, value.Equals(TS.Enumeration.Alarm.AlarmSelfProtectionSignalization.UninterruptedCycle)); }
        }

        #endregion

        #region Technical Alarm Signalization

        /// <summary>
        /// Get or set the TriggerOnMedicalAlert
        /// </summary>
        public TS.Enumeration.AlarmSystemFunctionState TriggerOnMedicalAlert
        {
            // Byte 16 packs eight independent flags: bit 0 anti mask, 1 radio anti tamper, 2
            // medical alert, 3 technical alarms, 4 attenuated bell power, 5 dual band control, 6
            // audible signal and doorbell, 7 modulation type. Only the addressed bit may change,
            // or the other seven settings are lost.
            get { return GetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_TRIGGERONMEDICALALERT_BIT) ? TS.Enumeration.AlarmSystemFunctionState.Active : TS.Enumeration.AlarmSystemFunctionState.Inactive; }
            // Any value other than Active clears the bit, so the round trip reads Inactive.
            set { SetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_TRIGGERONMEDICALALERT_BIT, value.Equals(TS.Enumeration.AlarmSystemFunctionState.Active)); }
        }

        #endregion

        #region Function State Bits

        #region Trigger On Technical Alarms

        /// <summary>
        /// Get or set the TriggerOnTechnicalAlarms
        /// </summary>
        public TS.Enumeration.AlarmSystemFunctionState TriggerOnTechnicalAlarms
        {
            get { return GetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_TRIGGERONTECHNICALALARMS_BIT) ? TS.Enumeration.AlarmSystemFunctionState.Active : TS.Enumeration.AlarmSystemFunctionState.Inactive; }
            set { SetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_TRIGGERONTECHNICALALARMS_BIT, value.Equals(TS.Enumeration.AlarmSystemFunctionState.Active)); }
        }

        #endregion
        #region Installation Mode

        /// <summary>
        /// Get or set the SelfMonitoringDisconnectionHandling
        /// </summary>
        public TS.Enumeration.Alarm.AlarmSelfMonitoringDisconnectionHandling SelfMonitoringDisconnectionHandling
        {
            // This is a whole byte at offset 27, not a bit in the boolean bytes, so it can hold
            // more than two states.
            get { return GetByteAsEnum<TS.Enumeration.Alarm.AlarmSelfMonitoringDisconnectionHandling>(USERPARAMS_SELFMONITORINGDISCONNECTIONHANDLING_ADDR); }
            set { SetByte(USERPARAMS_SELFMONITORINGDISCONNECTIONHANDLING_ADDR, (byte)value); }
        }

        #endregion
        #region Radio Antitamper System

        /// <summary>
        /// Get or set the RadioAntiTamperSystem
        /// </summary>
        public TS.Enumeration.AlarmSystemFunctionState RadioAntiTamperSystem
        {
            get { return GetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_RADIOANTITAMPERSYSTEM_BIT) ? TS.Enumeration.AlarmSystemFunctionState.Active : TS.Enumeration.AlarmSystemFunctionState.Inactive; }
            set { SetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_RADIOANTITAMPERSYSTEM_BIT, value.Equals(TS.Enumeration.AlarmSystemFunctionState.Active)); }
        }

        #endregion
        #region Anti Mask

        /// <summary>
        /// Get or set the AntiMaskSystem
        /// </summary>
        public TS.Enumeration.AlarmSystemFunctionState AntiMaskSystem
        {
            get { return GetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_ANTIMASKSYSTEM_BIT) ? TS.Enumeration.AlarmSystemFunctionState.Active : TS.Enumeration.AlarmSystemFunctionState.Inactive; }
            set { SetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_ANTIMASKSYSTEM_BIT, value.Equals(TS.Enumeration.AlarmSystemFunctionState.Active)); }
        }

        #endregion
        #region Modulation Type

        /// <summary>
        /// Get or set the ModulationType
        /// </summary>
        public TS.Enumeration.Alarm.AlarmModulationType ModulationType
        {
            // A set bit means BasedOnChallenge and a clear bit means Fixed. Both values share byte
            // 16 with the seven function state flags.
            get { return GetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_MODULATIONTYPE_BIT) ? TS.Enumeration.Alarm.AlarmModulationType.BasedOnChallenge : TS.Enumeration.Alarm.AlarmModulationType.Fixed; }
            // Any value other than BasedOnChallenge is stored as Fixed.
            set { SetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_MODULATIONTYPE_BIT, value.Equals(TS.Enumeration.Alarm.AlarmModulationType.BasedOnChallenge)); }
        }

        #endregion
        #region Dual Band Control

        /// <summary>
        /// Get or set the DualBandControlInInstallationMode
        /// </summary>
        public TS.Enumeration.DualBandControlType DualBandControlInInstallationMode
        {
            // A set bit means Complete and a clear bit means NotActive. Other DualBandControlType
            // values cannot be kept in one bit.
            get { return GetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_DUALBANDCONTROLININSTALLATIONMODE_BIT) ? TS.Enumeration.DualBandControlType.DualBandControl : TS.Enumeration.DualBandControlType.SingleBandControl; }
            // Any value other than Complete clears the bit and reads back as NotActive.
            set { SetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_DUALBANDCONTROLININSTALLATIONMODE_BIT, value.Equals(TS.Enumeration.DualBandControlType.DualBandControl)); }
        }

        #endregion
        #region Sounding Attenuated Power

        /// <summary>
        /// Get or set the BellSoundingAttenuatedPower
        /// </summary>
        public TS.Enumeration.AlarmSystemFunctionState BellSoundingAttenuatedPower
        {
            get { return GetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_BELLSOUNDINGATTENUATEDPOWER_BIT) ? TS.Enumeration.AlarmSystemFunctionState.Active : TS.Enumeration.AlarmSystemFunctionState.Inactive; }
            set { SetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_BELLSOUNDINGATTENUATEDPOWER_BIT, value.Equals(TS.Enumeration.AlarmSystemFunctionState.Active)); }
        }

        #endregion
        #region Audible Signal and Doorbell

        /// <summary>
        /// Get or set the ActivationOnAudibleSignalAndDoorbell
        /// </summary>
        public TS.Enumeration.AlarmSystemFunctionState ActivationOnAudibleSignalAndDoorbell
        {
            // Bit 6 of byte 16 holds this flag, even though the constant's name ends in _ADDR like
            // the byte offsets do. It is a bit index, not an offset, so it must stay within 0 to
            // 7.
            get { return GetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_ACTIVATIONONAUDIBLESIGNALANDDOORBELL_ADDR) ? TS.Enumeration.AlarmSystemFunctionState.Active : TS.Enumeration.AlarmSystemFunctionState.Inactive; }
            set { SetBit(USERPARAMS_FIRSTBOOLEANS_ADDR, USERPARAMS_FIRSTBOOLEANS_ACTIVATIONONAUDIBLESIGNALANDDOORBELL_ADDR, value.Equals(TS.Enumeration.AlarmSystemFunctionState.Active)); }
        }

        #endregion


        #endregion

        #region Bell Sounding Delay

        /// <summary>
        /// Get / Set bell sounding delay alarm parameter as byte
        /// </summary>
        public byte IntrusionBellSoundingDelay
        {
            // The bounds are passed maximum first, then minimum. Swapping them would reverse the
            // allowed range of 0 to 60.
            get { return GetByteAsBoundedValue(USERPARAMS_INTRUSIONBELLSOUNDINGDELAY_ADDR, USERPARAMS_INTRUSIONBELLSOUNDINGDELAY_MAXVALUE, USERPARAMS_INTRUSIONBELLSOUNDINGDELAY_MINVALUE); }
            // The same constants bound both read and write, so a stored value and the value
            // offered for editing use the one range of 0 to 60.
            set { SetByteAsBoundedValue(USERPARAMS_INTRUSIONBELLSOUNDINGDELAY_ADDR, USERPARAMS_INTRUSIONBELLSOUNDINGDELAY_MAXVALUE, USERPARAMS_INTRUSIONBELLSOUNDINGDELAY_MINVALUE, value); }
        }

        /// <summary>
        /// Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm.MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDelayMin
        /// </summary>
        public static int IntrusionBellSoundingDelayMin
        {
            // The public static bounds return the same constants the property uses, so callers can
            // show the valid range without an instance.
            get { return USERPARAMS_INTRUSIONBELLSOUNDINGDELAY_MINVALUE; }
        }

        /// <summary>
        /// Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm.MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDelayMax
        /// </summary>
        public static int IntrusionBellSoundingDelayMax
        {
            get { return USERPARAMS_INTRUSIONBELLSOUNDINGDELAY_MAXVALUE; }
        }

        #endregion
        #region Bell Sounding Duration

        /// <summary>
        /// Get / Set  bell sounding duration alarm parameter as byte
        /// </summary>
        public byte IntrusionBellSoundingDuration
        {
            // The range is 20 to 180. The maximum still fits in one byte (180 ≤ 255), so no wider
            // field is needed at offset 19.
            get { return GetByteAsBoundedValue(USERPARAMS_INTRUSIONBELLSOUNDINGDURATION_ADDR, USERPARAMS_INTRUSIONBELLSOUNDINGDURATION_MAXVALUE, USERPARAMS_INTRUSIONBELLSOUNDINGDURATION_MINVALUE); }
            // Maximum comes before minimum here as in the getter. Both use the 20 to 180 range.
            set { SetByteAsBoundedValue(USERPARAMS_INTRUSIONBELLSOUNDINGDURATION_ADDR, USERPARAMS_INTRUSIONBELLSOUNDINGDURATION_MAXVALUE, USERPARAMS_INTRUSIONBELLSOUNDINGDURATION_MINVALUE, value); }
        }

        /// <summary>
        /// Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm.MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDurationMin
        /// </summary>
        public static int IntrusionBellSoundingDurationMin
        {
            // This mirrors the constant used by IntrusionBellSoundingDuration. Changing the
            // constant changes both at once.
            get { return USERPARAMS_INTRUSIONBELLSOUNDINGDURATION_MINVALUE; }
        }

        /// <summary>
        /// Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm.MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDurationMax
        /// </summary>
        public static int IntrusionBellSoundingDurationMax
        {
            get { return USERPARAMS_INTRUSIONBELLSOUNDINGDURATION_MAXVALUE; }
        }

        #endregion
        #region Flash Duration

        /// <summary>
        /// Get / Set Flash duration alarm parameter value
        /// </summary>
        public byte IntrusionFlashDuration
        {
            // The flash duration range is 1 to 60, so zero is outside the allowed values at offset
            // 20, unlike the sounding delay.
            get { return GetByteAsBoundedValue(USERPARAMS_INTRUSIONFLASHDURATION_ADDR, USERPARAMS_INTRUSIONFLASHDURATION_MAXVALUE, USERPARAMS_INTRUSIONFLASHDURATION_MINVALUE); }
            set { SetByteAsBoundedValue(USERPARAMS_INTRUSIONFLASHDURATION_ADDR, USERPARAMS_INTRUSIONFLASHDURATION_MAXVALUE, USERPARAMS_INTRUSIONFLASHDURATION_MINVALUE, value); }
        }

        /// <summary>
        /// Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm.MemoryAreaAlarmUserParameters300Bo.IntrusionFlashDurationMin
        /// </summary>
        public static int IntrusionFlashDurationMin
        {
            get { return USERPARAMS_INTRUSIONFLASHDURATION_MINVALUE; }
        }

        /// <summary>
        /// Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm.MemoryAreaAlarmUserParameters300Bo.IntrusionFlashDurationMax
        /// </summary>
        public static int IntrusionFlashDurationMax
        {
            get { return USERPARAMS_INTRUSIONFLASHDURATION_MAXVALUE; }
        }

        #endregion

        #region General Informations

        /// <summary>
        /// Get / Set arming and vocal acknowledgment sound level alarm parameter
        /// </summary>
        public byte AcknowledgmentSoundLevel
        {
            // The sound level range is 1 to 8 at offset 21, and zero lies outside it.
            get { return GetByteAsBoundedValue(USERPARAMS_ACKNOWLEDGMENTSOUNDLEVEL_ADDR, USERPARAMS_ACKNOWLEDGMENTSOUNDLEVEL_MAXVALUE, USERPARAMS_ACKNOWLEDGMENTSOUNDLEVEL_MINVALUE); }
            set { SetByteAsBoundedValue(USERPARAMS_ACKNOWLEDGMENTSOUNDLEVEL_ADDR, USERPARAMS_ACKNOWLEDGMENTSOUNDLEVEL_MAXVALUE, USERPARAMS_ACKNOWLEDGMENTSOUNDLEVEL_MINVALUE, value); }
        }

        /// <summary>
        /// Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm.MemoryAreaAlarmUserParameters300Bo.AcknowledgmentSoundLevelMin
        /// </summary>
        public static int AcknowledgmentSoundLevelMin
        {
            get { return USERPARAMS_ACKNOWLEDGMENTSOUNDLEVEL_MINVALUE; }
        }

        /// <summary>
        /// Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm.MemoryAreaAlarmUserParameters300Bo.AcknowledgmentSoundLevelMax
        /// </summary>
        public static int AcknowledgmentSoundLevelMax
        {
            get { return USERPARAMS_ACKNOWLEDGMENTSOUNDLEVEL_MAXVALUE; }
        }

        /// <summary>
        /// Get / Set on off signalization type
        /// </summary>
        public TS.Enumeration.Alarm.AlarmVariableOnOffSignalizationType OnOffSignalizationType
        {
            // The valid members offered to a user come from
            // GetAlarmVariableOnOffSignalizationTypes. The byte itself is stored without checking
            // against that list.
            get { return GetByteAsEnum<TS.Enumeration.Alarm.AlarmVariableOnOffSignalizationType>(USERPARAMS_ONOFFSIGNALIZATIONTYPE_ADDR); }
            set { SetByte(USERPARAMS_ONOFFSIGNALIZATIONTYPE_ADDR, (byte)value); }
        }

        #endregion

        #region Anti Mask / Opening

        /// <summary>
        /// Get / Set active protection warning
        /// </summary>
        public TS.Enumeration.Alarm.AlarmVariableProtectionWarning ActiveProtectionWarning
        {
            // Offset 25 is stored as a raw enum byte. The choices for a device come from
            // GetAlarmVariableProtectionWarnings.
            get { return GetByteAsEnum<TS.Enumeration.Alarm.AlarmVariableProtectionWarning>(USERPARAMS_ACTIVEPROTECTIONWARNING_ADDR); }
            set { SetByte(USERPARAMS_ACTIVEPROTECTIONWARNING_ADDR, (byte)value); }
        }

        /// <summary>
        /// Get / Set triggering in armed presence of anti mask / aopening
        /// </summary>
        public TS.Enumeration.Alarm.AlarmVariableTriggeringInArmedPresence TriggeringInArmedPresence
        {
            // Offset 26 takes its choices from GetAlarmVariableTriggeringsInArmedPresence, which
            // depends on flash and vocal support.
            get { return GetByteAsEnum<TS.Enumeration.Alarm.AlarmVariableTriggeringInArmedPresence>(USERPARAMS_TRIGGERINGINARMEDPRESENCE_ADDR); }
            set { SetByte(USERPARAMS_TRIGGERINGINARMEDPRESENCE_ADDR, (byte)value); }
        }

        #endregion

        #region Intrusion Indication/localization

        /// <summary>
        /// Get / Set inrusion presence indication
        /// </summary>
        public TS.Enumeration.Alarm.AlarmIntrusionPresenceIndication IntrusionPresenceIndication
        {
            get { return GetByteAsEnum<TS.Enumeration.Alarm.AlarmIntrusionPresenceIndication>(USERPARAMS_INTRUSIONPRESENCEINDICATION_ADDR); }
            set { SetByte(USERPARAMS_INTRUSIONPRESENCEINDICATION_ADDR, (byte)value); }
        }

        /// <summary>
        /// Get / Set inrusion localization
        /// </summary>
        public TS.Enumeration.Alarm.AlarmIntrusionLocalization IntrusionLocalization
        {
            get { return GetByteAsEnum<TS.Enumeration.Alarm.AlarmIntrusionLocalization>(USERPARAMS_INTRUSIONLOCALIZATION_ADDR); }
            set { SetByte(USERPARAMS_INTRUSIONLOCALIZATION_ADDR, (byte)value); }
        }

        #endregion

        #region Indication Type

        /// <summary>
        /// Get / Set indication type warning
        /// </summary>
        public TS.Enumeration.Alarm.AlarmVariableIndicationType IndicationTypeWarning
        {
            // Offsets 33, 34 and 35 share one enum type. The choices for each come from
            // GetAlarmVariableIndicationTypes.
            get { return GetByteAsEnum<TS.Enumeration.Alarm.AlarmVariableIndicationType>(USERPARAMS_INDICATIONTYPEWARNING_ADDR); }
            set { SetByte(USERPARAMS_INDICATIONTYPEWARNING_ADDR, (byte)value); }
        }

        /// <summary>
        /// Get / Set indication type deterrence
        /// </summary>
        public TS.Enumeration.Alarm.AlarmVariableIndicationType IndicationTypeDeterrence
        {
            get { return GetByteAsEnum<TS.Enumeration.Alarm.AlarmVariableIndicationType>(USERPARAMS_INDICATIONTYPEDETERRENCE_ADDR); }
            set { SetByte(USERPARAMS_INDICATIONTYPEDETERRENCE_ADDR, (byte)value); }
        }

        /// <summary>
        /// Get / Set indication type prealarm
        /// </summary>
        public TS.Enumeration.Alarm.AlarmVariableIndicationType IndicationTypePrealarm
        {
            get { return GetByteAsEnum<TS.Enumeration.Alarm.AlarmVariableIndicationType>(USERPARAMS_INDICATIONTYPEPREALARM_ADDR); }
            set { SetByte(USERPARAMS_INDICATIONTYPEPREALARM_ADDR, (byte)value); }
        }

        #endregion

        #region Alarm Function Mode

        /// <summary>
        /// Get / Set alarm function mode
        /// </summary>
        public byte AlarmFunctionMode
        {
            // Offset 36 is exposed as a plain byte without a range or enum mapping, so any value
            // from 0 to 255 passes through.
            get { return GetByte(USERPARAMS_ALARMFUNCTIONMODE_ADDR); }
            set { SetByte(USERPARAMS_ALARMFUNCTIONMODE_ADDR, value); }
        }

        #endregion

        #endregion

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Create a BO
        /// </summary>
        /// <param name="content">Bytes of the read memory area</param>
        protected MemoryAreaAlarmUserParameters300Bo(byte[] content)
            : base(content)
        { }

        /// <summary>
        /// Create a BO
        /// </summary>
        /// <param name="memoryArea">Meory area content</param>
        protected MemoryAreaAlarmUserParameters300Bo(TSBo.MemoryAreaBo memoryArea)
            : base(memoryArea)
        { }

        /// <summary>
        /// Create a BO
        /// </summary>
        /// <param name="parameters">Parameters</param>
        protected MemoryAreaAlarmUserParameters300Bo(IDictionary<string, Object> parameters)
            : this(TSBo.MemoryAreaBo.GetParameterMemoryArea(parameters))
        {}

        #endregion
    }
}
