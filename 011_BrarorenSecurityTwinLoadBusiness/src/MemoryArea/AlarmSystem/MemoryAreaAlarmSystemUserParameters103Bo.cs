/*
 * Exposes the alarm-system user-parameters memory area as typed properties and methods, each bound
 * to a fixed byte offset in the content held by the base class. Most members pass their offset,
 * and bounds where they have them, to base helpers that read or write a byte, a bit, an enum or a
 * bounded value. Repeated structures (per-group delays, per-exit zone pairs, per-key triples,
 * per-relay quadruples) get their address from a start offset plus index times record length.
 * Exit-zone pairs and function-key triples are decoded once into lists that serve later reads;
 * each matching setter writes the bytes and then drops its list so the next read decodes memory
 * again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;
using log4net;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Every property and method below reads or writes the inherited memory-area content at one of
    /// the offsets declared in the constants region.
    /// </summary>
    [DescriptorAttribute(259)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    [TypeDevice(Services.ServicesContract.Enumeration.TypeDevice.AlarmSystem)]
    public class MemoryAreaAlarmSystemUserParameters103Bo
        : MemoryAreaAlarmSystemUserParametersBo
    {
        #region Constants

        /// <summary>
        /// Zone count byte at 0x30, read only through WorkingZonesNumber with bounds 2 to 8.
        /// </summary>
        protected const int USERPARAMS_WORKINGZONESNUMBER_ADDR                                 = 0x30;
        protected const int USERPARAMS_WORKINGZONESNUMBER_MAXVALUE                             = 8;
        protected const int USERPARAMS_WORKINGZONESNUMBER_MINVALUE                             = 2;

        /// <summary>
        /// One byte per group, starting at 0x1E; eight groups occupy 0x1E to 0x25, each kept in the
        /// range 0 to 90.
        /// </summary>
        protected const int USERPARAMS_INPUTDELAY_START                                        = 0x1E;
        protected const int USERPARAMS_INPUTDELAY_MAXNUMBER                                    = 8;
        protected const int USERPARAMS_INPUTDELAY_LENGTH                                       = 1;
        protected const int USERPARAMS_INPUTDELAY_MAXVALUE                                     = 90;
        protected const int USERPARAMS_INPUTDELAY_MINVALUE                                     = 0;

        /// <summary>
        /// Output delays sit directly after the input delays, eight one-byte entries from 0x26 to
        /// 0x2D with the same 0 to 90 range.
        /// </summary>
        protected const int USERPARAMS_OUTPUTDELAY_START                                       = 0x26;
        protected const int USERPARAMS_OUTPUTDELAY_MAXNUMBER                                   = 8;
        protected const int USERPARAMS_OUTPUTDELAY_LENGTH                                      = 1;
        protected const int USERPARAMS_OUTPUTDELAY_MAXVALUE                                    = 90;
        protected const int USERPARAMS_OUTPUTDELAY_MINVALUE                                    = 0;

        /// <summary>
        /// Single enum byte; its setter writes the enum's numeric value without a range check in
        /// this class.
        /// </summary>
        protected const int USERPARAMS_VOCALLANGUAGE_ADDR                                      = 0x55;

        /// <summary>
        /// Each of these offsets holds one whole byte that a property below reads as an enum or as
        /// a zone bit mask.
        /// </summary>
        protected const int USERPARAMS_STARTINGBLOCKING_ADDR                                   = 0x31;
        protected const int USERPARAMS_PARTACTIVEZONES1_ADDR                                   = 0x34;
        protected const int USERPARAMS_PARTACTIVEZONES2_ADDR                                   = 0x35;
        protected const int USERPARAMS_PRESACTIVEZONES_ADDR                                    = 0x36;
        protected const int USERPARAMS_GROUPPROGRAMMATIONCOMMON_ADDR                           = 0x38;
        protected const int USERPARAMS_GROUPPROGRAMMATIONASSOCIATED_ADDR                       = 0x39;
        protected const int USERPARAMS_ENTRYROUTE_ADDR                                         = 0x3F;
        protected const int USERPARAMS_EXITROUTE_ADDR                                          = 0x40;
        protected const int USERPARAMS_LINESWITCHING_ADDR                                      = 0x58;
        protected const int USERPARAMS_INSTALLATIONMODEAPTRANSMISSIONAUTORISATION_ADDR         = 0x3E;
        protected const int USERPARAMS_RADIOANOMALYHANDLING_ADDR                               = 0x32;
        protected const int USERPARAMS_CONFIRMATIONDELAYDURATION_ADDR                          = 0x56;
        protected const int USERPARAMS_MANAGERRESETFUNCTION_ADDR                               = 0x48;
        protected const int USERPARAMS_BLUELEDSIGNALIZATION_ADDR                               = 0x45;
        protected const int USERPARAMS_DUALBANDCONTROL_ADDR                                    = 0x47;

        /// <summary>
        /// Eight two-byte records from 0x5A to 0x69: the first byte is the detector number and the
        /// second (gap 1) is the associated-zones mask. The loops below use a stride of 2 and an
        /// offset of 1, equal to these length and gap values.
        /// </summary>
        protected const int USERPARAMS_ACTIVEZONESONEXITCLOSED_START                           = 0x5A;
        protected const int USERPARAMS_ACTIVEZONESONEXITCLOSED_LENGTH                          = 2;
        protected const int USERPARAMS_ACTIVEZONESONEXITCLOSED_ASSOCIATEDZONES_GAP             = 1;

        /// <summary>
        /// Code length byte at 0x10, kept within 4 to 6 by the bounded accessors.
        /// </summary>
        protected const int USERPARAMS_ACCESSCODESLENGTH_ADDR                                  = 0x10;
        protected const int USERPARAMS_ACCESSCODESLENGTH_MAXVALUE                              = 6;
        protected const int USERPARAMS_ACCESSCODESLENGTH_MINVALUE                              = 4;

        /// <summary>
        /// Four consecutive bytes, one per access-code type; GetAccessCodeSetValue and
        /// SetAccessCodeSetValue use only bit 0 of each.
        /// </summary>
        protected const int USERPARAMS_MASTERACCESSCODESET_ADDR                                = 0x74;
        protected const int USERPARAMS_INSTALLERACCESSCODESET_ADDR                             = 0x75;
        protected const int USERPARAMS_MONITORINGOPERATORACCESSCODESET_ADDR                    = 0x76;
        protected const int USERPARAMS_VIDEOACCESSCODESET_ADDR                                 = 0x77;

        /// <summary>
        /// Level byte at 0x1C, bounded 1 to 8; the next byte, 0x1D, holds the sound-type enum.
        /// </summary>
        protected const int USERPARAMS_SOUNDINDICATIONLEVEL_ADDR                               = 0x1C;
        protected const int USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE                           = 8;
        protected const int USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE                           = 1;

        protected const int USERPARAMS_TYPEOFSOUNDINDICATIONFORINTRUSIONPROTECTIONCOMMANDS_ADDR = 0x1D;

        /// <summary>
        /// Whole-byte enum settings, each at its own offset.
        /// </summary>
        protected const int USERPARAMS_PROTECTIONACTIVEWARNING_ADDR                            = 0x42;
        protected const int USERPARAMS_SIRENTRIGGERINGINARMEDPRESENCE_ADDR                     = 0x43;
        protected const int USERPARAMS_SOUNDINDICATIONWARNING_ADDR                             = 0x3A;
        protected const int USERPARAMS_SOUNDINDICATIONDETERRENCE_ADDR                          = 0x3B;
        protected const int USERPARAMS_SOUNDINDICATIONPREALARM_ADDR                            = 0x3C;
        protected const int USERPARAMS_ACTIVATIONONAUDIBLESIGNALANDDOORBELL_ADDR               = 0x44;
        protected const int USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR                              = 0x2F;
        protected const int USERPARAMS_ANTIMASKSYSTEM_ADDR                                     = 0x2E;
        /// <summary>
        /// Bell delay is bounded 0 to 60; the intrusion duration at the next byte, 0x1B, is bounded
        /// 20 to 180.
        /// </summary>
        protected const int USERPARAMS_BELLSOUNDINGDELAY_ADDR                                  = 0x1A;
        protected const int USERPARAMS_BELLSOUNDINGDELAY_MAXVALUE                              = 60;
        protected const int USERPARAMS_BELLSOUNDINGDELAY_MINVALUE                              = 0;
        protected const int USERPARAMS_BELLSOUNDINGINTRUSIONDURATION_ADDR                      = 0x1B;
        protected const int USERPARAMS_BELLSOUNDINGINTRUSIONDURATION_MAXVALUE                  = 180;
        protected const int USERPARAMS_BELLSOUNDINGINTRUSIONDURATION_MINVALUE                  = 20;


        /// <summary>
        /// 0x33 holds a zone bit mask, 0x41 and 0x57 hold enum bytes; 0x46 is used bit by bit.
        /// </summary>
        protected const int USERPARAMS_SIRENACTIVATIONZONE_ADDR                                = 0x33;
        protected const int USERPARAMS_BELLSOUNDINGINTRUSIONTRIGGERED_ADDR                     = 0x41;
        /// <summary>
        /// Only bit 0 of this byte backs BellSoundingPZInhibition.
        /// </summary>
        protected const int USERPARAMS_BELLSOUNDINGPZINHIBITION_ADDR                           = 0x46;
        protected const int USERPARAMS_BELLSOUNDINGPZINHIBITION_BIT                            = 0;
        protected const int USERPARAMS_BELLSOUNDINGATTENUATEDPOWER_ADDR                        = 0x57;

        /// <summary>
        /// Four three-byte records from 0x49 to 0x54: access type at offset 0, function at gap 1,
        /// groups mask at gap 2. The last byte, 0x54, ends just below the vocal-language byte at
        /// 0x55.
        /// </summary>
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_START                          = 0x49;
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH                         = 3;
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_FUNCTION_GAP                   = 1;
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_GROUPS_GAP                     = 2;
        /// <summary>
        /// Enum bytes read and written whole.
        /// </summary>
        protected const int USERPARAMS_AUTOMATICONOFF_ADDR                                     = 0x59;
        protected const int USERPARAMS_RELAYAPAUTHORISATION_ADDR                               = 0x3D;
        protected const int USERPARAMS_WIREDENTRYPROGRAMMATION_ADDR                            = 0x19;

        /// <summary>
        /// Four bytes per relay starting at 0x11: activation type, on-event, off-event, activation
        /// duration. Indices 0 and 1 cover 0x11 to 0x18, ending just below the wired entry byte at
        /// 0x19.
        /// </summary>
        protected const int USERPARAMS_RELAYCONFIGURATION_START                                = 0x11;
        protected const int USERPARAMS_RELAYCONFIGURATION_LENGTH                               = 4;
        protected const int USERPARAMS_RELAYCONFIGURATION_ACTIVATIONTYPE_GAP                   = 0;
        protected const int USERPARAMS_RELAYCONFIGURATION_ONTRIGGEREVENT_GAP                   = 1;
        protected const int USERPARAMS_RELAYCONFIGURATION_OFFTRIGGEREVENT_GAP                  = 2;
        protected const int USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_GAP               = 3;
        /// <summary>
        /// Duration bounds 0 to 180 are what GetRelayConfiguration and SetRelayConfiguration pass.
        /// </summary>
        protected const int USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_MAXVALUE          = 180;
        protected const int USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_MINVALUE          = 0;
        /// <summary>
        /// The value 1 is only returned by RelayConfigurationActivationDurationMinTimer; no
        /// accessor here checks against it.
        /// </summary>
        protected const int USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_MINVALUE_TIMER    = 1;
        /// <summary>
        /// Bit mask with one bit per relay index; a clear bit makes GetRelayConfiguration report
        /// the relay as Inactive.
        /// </summary>
        protected const int USERPARAMS_RELAYISCONFIGURED_ADDR                                  = 0x73;

        /// <summary>
        /// One raw byte per group from 0x6B, with the product count byte at 0x6A just before it;
        /// neither is range-checked here.
        /// </summary>
        protected const int USERPARAMS_PERSONNALIZEDGROUPVALUE_START                           = 0x6B;
        protected const int USERPARAMS_PERSONNALIZEDGROUPVALUE_LENGTH                          = 1;
        protected const int USERPARAMS_PERSONNALIZEDPRODUCTNUMBER_ADDR                         = 0x6A;
        #endregion

        #region Attributes
        /// <summary>
        /// Decoded list of the eight exit records, built on the first GetActiveZonesOnExitClosed
        /// call and set back to null by SetActiveZonesOnExitClosed so the next read decodes memory
        /// again.
        /// </summary>
        private IList<AlarmSystemActiveZonesOnExitClosed> m_ActiveZonesOnExitClosed;
        /// <summary>
        /// Decoded list of the four function-key records, built on the first
        /// GetFunctionKeyConfiguration call and reset to null by SetFunctionKeyConfiguration.
        /// </summary>
        private IList<AlarmSystemFunctionKeyConfiguration> m_FunctionKeyConfigurations;
        #endregion

        #region Properties

        /// <summary>
        /// Read-only here: the class has no setter for the zone count byte. The read goes through
        /// the base bounded-value helper with bounds 2 to 8.
        /// </summary>
        public byte WorkingZonesNumber
        {
            get
            {
                return GetByteAsBoundedValue(USERPARAMS_WORKINGZONESNUMBER_ADDR, USERPARAMS_WORKINGZONESNUMBER_MAXVALUE, USERPARAMS_WORKINGZONESNUMBER_MINVALUE);
            }
        }

        /// <summary>
        /// Enum properties follow one pattern: the getter casts the stored byte to the enum, and
        /// the setter writes the enum's numeric value back as a byte.
        /// </summary>
        public AlarmSystemVocalLanguage VocalLanguage
        {
            get
            {
                return GetByteAsEnum<AlarmSystemVocalLanguage>(USERPARAMS_VOCALLANGUAGE_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_VOCALLANGUAGE_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Static bounds let callers read the allowed delay range without an instance; they return
        /// the same constants the group accessors pass.
        /// </summary>
        public static byte InputDelayMin
        {
            get
            {
                return USERPARAMS_INPUTDELAY_MINVALUE;
            }
        }

        public static byte InputDelayMax
        {
            get
            {
                return USERPARAMS_INPUTDELAY_MAXVALUE;
            }
        }

        public static byte OutputDelayMin
        {
            get
            {
                return USERPARAMS_OUTPUTDELAY_MINVALUE;
            }
        }

        /// <summary>
        /// Virtual, so a derived class can report a different maximum than the 90 used by
        /// GetOutputDelayGroup and SetOutputDelayGroup here.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Work on all device")]
        public virtual byte OutputDelayMax
        {
            get
            {
                return USERPARAMS_OUTPUTDELAY_MAXVALUE;
            }
        }

        public AlarmSystemStartingBlocking StartingBlocking
        {
            get
            {
                return GetByteAsEnum<AlarmSystemStartingBlocking>(USERPARAMS_STARTINGBLOCKING_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_STARTINGBLOCKING_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Each get wraps the current byte in a new BinaryZoneContainer, so changing the returned
        /// container does not touch memory. To store a change, assign the container back so the
        /// setter writes its Content byte.
        /// </summary>
        public BinaryZoneContainer PartiallyActiveZones1
        {
            get
            {
                return new BinaryZoneContainer(GetByte(USERPARAMS_PARTACTIVEZONES1_ADDR));
            }
            set
            {
                SetByte(USERPARAMS_PARTACTIVEZONES1_ADDR, value.Content);
            }
        }

        /// <summary>
        /// Same byte-to-container round trip as PartiallyActiveZones1, at offset 0x35.
        /// </summary>
        public BinaryZoneContainer PartiallyActiveZones2
        {
            get
            {
                return new BinaryZoneContainer(GetByte(USERPARAMS_PARTACTIVEZONES2_ADDR));
            }
            set
            {
                SetByte(USERPARAMS_PARTACTIVEZONES2_ADDR, value.Content);
            }
        }

        /// <summary>
        /// Zone mask at 0x36; as with the other containers, edits count only once assigned back.
        /// </summary>
        public BinaryZoneContainer PresenceActiveZones
        {
            get
            {
                return new BinaryZoneContainer(GetByte(USERPARAMS_PRESACTIVEZONES_ADDR));
            }
            set
            {
                SetByte(USERPARAMS_PRESACTIVEZONES_ADDR, value.Content);
            }
        }

        /// <summary>
        /// Group masks at 0x38 (common) and 0x39 (associated) use the same container round trip.
        /// </summary>
        public BinaryZoneContainer GroupProgrammationCommon
        {
            get
            {
                return new BinaryZoneContainer(GetByte(USERPARAMS_GROUPPROGRAMMATIONCOMMON_ADDR));
            }
            set
            {
                SetByte(USERPARAMS_GROUPPROGRAMMATIONCOMMON_ADDR, value.Content);
            }
        }

        public BinaryZoneContainer GroupProgrammationAssociated
        {
            get
            {
                return new BinaryZoneContainer(GetByte(USERPARAMS_GROUPPROGRAMMATIONASSOCIATED_ADDR));
            }
            set
            {
                SetByte(USERPARAMS_GROUPPROGRAMMATIONASSOCIATED_ADDR, value.Content);
            }
        }

        /// <summary>
        /// Entry and exit routes share the function-state enum but live at separate bytes, 0x3F and
        /// 0x40.
        /// </summary>
        public AlarmSystemFunctionState EntryRoute
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_ENTRYROUTE_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_ENTRYROUTE_ADDR, (byte)value);
            }
        }

        public AlarmSystemFunctionState ExitRoute
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_EXITROUTE_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_EXITROUTE_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Enum byte at 0x58.
        /// </summary>
        public AlarmSystemLineSwitching LineSwitching
        {
            get
            {
                return GetByteAsEnum<AlarmSystemLineSwitching>(USERPARAMS_LINESWITCHING_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_LINESWITCHING_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Enum byte at 0x3E.
        /// </summary>
        public AlarmSystemFunctionState InstallationModeAPTransmissionAutorisation
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_INSTALLATIONMODEAPTRANSMISSIONAUTORISATION_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_INSTALLATIONMODEAPTRANSMISSIONAUTORISATION_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Enum byte at 0x32.
        /// </summary>
        public AlarmSystemRadioAnomalyHandling RadioAnomalyHandling
        {
            get
            {
                return GetByteAsEnum<AlarmSystemRadioAnomalyHandling>(USERPARAMS_RADIOANOMALYHANDLING_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_RADIOANOMALYHANDLING_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Enum byte at 0x56.
        /// </summary>
        public AlarmSystemConfirmationDelayDuration ConfirmationDelayDuration
        {
            get
            {
                return GetByteAsEnum<AlarmSystemConfirmationDelayDuration>(USERPARAMS_CONFIRMATIONDELAYDURATION_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_CONFIRMATIONDELAYDURATION_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// The function-state properties at 0x48 and 0x45 each use a whole byte, unlike
        /// BellSoundingPZInhibition, which uses one bit.
        /// </summary>
        public AlarmSystemFunctionState ManagerResetFunction
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_MANAGERRESETFUNCTION_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_MANAGERRESETFUNCTION_ADDR, (byte)value);
            }
        }

        public AlarmSystemFunctionState BlueLEDSignalization
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_BLUELEDSIGNALIZATION_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_BLUELEDSIGNALIZATION_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Dual-band control uses its own enum type, stored at 0x47.
        /// </summary>
        public DualBandControlType DualBandControl
        {
            get
            {
                return GetByteAsEnum<DualBandControlType>(USERPARAMS_DUALBANDCONTROL_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_DUALBANDCONTROL_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Both directions pass bounds 4 and 6 to the base bounded helpers.
        /// </summary>
        public byte AccessCodesLength
        {
            get
            {
                return GetByteAsBoundedValue(USERPARAMS_ACCESSCODESLENGTH_ADDR, USERPARAMS_ACCESSCODESLENGTH_MAXVALUE, USERPARAMS_ACCESSCODESLENGTH_MINVALUE);
            }
            set
            {
                SetByteAsBoundedValue(USERPARAMS_ACCESSCODESLENGTH_ADDR, USERPARAMS_ACCESSCODESLENGTH_MAXVALUE, USERPARAMS_ACCESSCODESLENGTH_MINVALUE, value);
            }
        }

        /// <summary>
        /// Static copies of the 4 to 6 range for callers that have no instance.
        /// </summary>
        public static byte AccessCodesLengthMin
        {
            get
            {
                return USERPARAMS_ACCESSCODESLENGTH_MINVALUE;
            }
        }

        public static byte AccessCodesLengthMax
        {
            get
            {
                return USERPARAMS_ACCESSCODESLENGTH_MAXVALUE;
            }
        }

        /// <summary>
        /// Virtual, so a derived class can replace the 1 to 8 bounds used here.
        /// </summary>
        public virtual byte SoundIndicationLevel
        {
            get
            {
                return GetByteAsBoundedValue(USERPARAMS_SOUNDINDICATIONLEVEL_ADDR, USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE, USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE);
            }
            set
            {
                SetByteAsBoundedValue(USERPARAMS_SOUNDINDICATIONLEVEL_ADDR, USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE, USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE, value);
            }
        }

        /// <summary>
        /// Static range 1 to 8; an override of SoundIndicationLevel may not keep these values.
        /// </summary>
        public static byte SoundIndicationLevelMin
        {
            get
            {
                return USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE;
            }
        }

        public static byte SoundIndicationLevelMax
        {
            get
            {
                return USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE;
            }
        }

        /// <summary>
        /// Enum byte at 0x1D, right after the sound level byte.
        /// </summary>
        public AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands TypeOfSoundIndicationForIntrusionProtectionCommands
        {
            get
            {
                return GetByteAsEnum<AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands>(USERPARAMS_TYPEOFSOUNDINDICATIONFORINTRUSIONPROTECTIONCOMMANDS_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_TYPEOFSOUNDINDICATIONFORINTRUSIONPROTECTIONCOMMANDS_ADDR, (byte)value);
            }
        }

        public AlarmSystemFunctionState ProtectionActiveWarning
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_PROTECTIONACTIVEWARNING_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_PROTECTIONACTIVEWARNING_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Enum byte at 0x43.
        /// </summary>
        public AlarmSystemTriggeringSirenInArmedPresence SirenTriggeringInArmedPresence
        {
            get
            {
                return GetByteAsEnum<AlarmSystemTriggeringSirenInArmedPresence>(USERPARAMS_SIRENTRIGGERINGINARMEDPRESENCE_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_SIRENTRIGGERINGINARMEDPRESENCE_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Warning, deterrence and prealarm share one enum type, stored at consecutive bytes 0x3A,
        /// 0x3B and 0x3C.
        /// </summary>
        public AlarmSystemAudibleSoundIndication SoundIndicationWarning
        {
            get
            {
                return GetByteAsEnum<AlarmSystemAudibleSoundIndication>(USERPARAMS_SOUNDINDICATIONWARNING_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_SOUNDINDICATIONWARNING_ADDR, (byte)value);
            }
        }

        public AlarmSystemAudibleSoundIndication SoundIndicationDeterrence
        {
            get
            {
                return GetByteAsEnum<AlarmSystemAudibleSoundIndication>(USERPARAMS_SOUNDINDICATIONDETERRENCE_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_SOUNDINDICATIONDETERRENCE_ADDR, (byte)value);
            }
        }

        public AlarmSystemAudibleSoundIndication SoundIndicationPrealarm
        {
            get
            {
                return GetByteAsEnum<AlarmSystemAudibleSoundIndication>(USERPARAMS_SOUNDINDICATIONPREALARM_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_SOUNDINDICATIONPREALARM_ADDR, (byte)value);
            }
        }

        public AlarmSystemFunctionState ActivationOnAudibleSignalAndDoorbell
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_ACTIVATIONONAUDIBLESIGNALANDDOORBELL_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_ACTIVATIONONAUDIBLESIGNALANDDOORBELL_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Radio anti-tamper (0x2F) and anti-mask (0x2E) share one enum type at adjacent bytes.
        /// </summary>
        public AlarmSystemAntiTamperDetectionSystem RadioAntiTamperSystem
        {
            get
            {
                return GetByteAsEnum<AlarmSystemAntiTamperDetectionSystem>(USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR, (byte)value);
            }
        }

        public AlarmSystemAntiTamperDetectionSystem AntiMaskSystem
        {
            get
            {
                return GetByteAsEnum<AlarmSystemAntiTamperDetectionSystem>(USERPARAMS_ANTIMASKSYSTEM_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_ANTIMASKSYSTEM_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Bounded 0 to 60 in both directions.
        /// </summary>
        public byte BellSoundingDelay
        {
            get
            {
                return GetByteAsBoundedValue(USERPARAMS_BELLSOUNDINGDELAY_ADDR, USERPARAMS_BELLSOUNDINGDELAY_MAXVALUE, USERPARAMS_BELLSOUNDINGDELAY_MINVALUE);
            }
            set
            {
                SetByteAsBoundedValue(USERPARAMS_BELLSOUNDINGDELAY_ADDR, USERPARAMS_BELLSOUNDINGDELAY_MAXVALUE, USERPARAMS_BELLSOUNDINGDELAY_MINVALUE, value);
            }
        }


        /// <summary>
        /// These bell bounds are returned as int, while the other static bounds return byte.
        /// </summary>
        public static int BellSoundingDelayMin
        {
            get
            {
                return USERPARAMS_BELLSOUNDINGDELAY_MINVALUE;
            }
        }

        public static int BellSoundingDelayMax
        {
            get
            {
                return USERPARAMS_BELLSOUNDINGDELAY_MAXVALUE;
            }
        }

        /// <summary>
        /// Bounded 20 to 180; the minimum is not zero, unlike the bell delay.
        /// </summary>
        public byte BellSoundingIntrusionDuration
        {
            get
            {
                return GetByteAsBoundedValue(USERPARAMS_BELLSOUNDINGINTRUSIONDURATION_ADDR, USERPARAMS_BELLSOUNDINGINTRUSIONDURATION_MAXVALUE, USERPARAMS_BELLSOUNDINGINTRUSIONDURATION_MINVALUE);
            }
            set
            {
                SetByteAsBoundedValue(USERPARAMS_BELLSOUNDINGINTRUSIONDURATION_ADDR, USERPARAMS_BELLSOUNDINGINTRUSIONDURATION_MAXVALUE, USERPARAMS_BELLSOUNDINGINTRUSIONDURATION_MINVALUE, value);
            }
        }

        public static int BellSoundingIntrusionDurationMin
        {
            get
            {
                return USERPARAMS_BELLSOUNDINGINTRUSIONDURATION_MINVALUE;
            }
        }

        public static int BellSoundingIntrusionDurationMax
        {
            get
            {
                return USERPARAMS_BELLSOUNDINGINTRUSIONDURATION_MAXVALUE;
            }
        }

        /// <summary>
        /// Zone mask at 0x33; the returned container must be assigned back to store edits.
        /// </summary>
        public BinaryZoneContainer SirenActivationZone
        {
            get
            {
                return new BinaryZoneContainer(GetByte(USERPARAMS_SIRENACTIVATIONZONE_ADDR));
            }
            set
            {
                SetByte(USERPARAMS_SIRENACTIVATIONZONE_ADDR, value.Content);
            }
        }

        public AlarmSystemFunctionState BellSoundingIntrusionTriggered
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_BELLSOUNDINGINTRUSIONTRIGGERED_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_BELLSOUNDINGINTRUSIONTRIGGERED_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// The bit is stored inverted: a set bit reads as Inactive and a clear bit as Active, and
        /// the setter sets the bit only when given Inactive. Any value other than Inactive, Active
        /// included, clears it.
        /// </summary>
        public AlarmSystemFunctionState BellSoundingPZInhibition
        {
            get
            {
                return GetBit(USERPARAMS_BELLSOUNDINGPZINHIBITION_ADDR, USERPARAMS_BELLSOUNDINGPZINHIBITION_BIT) ? AlarmSystemFunctionState.Inactive : AlarmSystemFunctionState.Active;
            }
            set
            {
                SetBit(USERPARAMS_BELLSOUNDINGPZINHIBITION_ADDR, USERPARAMS_BELLSOUNDINGPZINHIBITION_BIT, value == AlarmSystemFunctionState.Inactive);
            }
        }

        /// <summary>
        /// Whole-byte enum at 0x57.
        /// </summary>
        public AlarmSystemFunctionState BellSoundingAttenuatedPower
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_BELLSOUNDINGATTENUATEDPOWER_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_BELLSOUNDINGATTENUATEDPOWER_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Whole-byte enum at 0x59.
        /// </summary>
        public AlarmSystemFunctionState AutomaticOnOffFunction
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_AUTOMATICONOFF_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_AUTOMATICONOFF_ADDR, (byte)value);
            }
        }

        /// <summary>
        /// Raw byte at 0x6A with no bounds applied in either direction.
        /// </summary>
        public byte PersonnalizedProductsNumber
        {
            get
            {
                return GetByte(USERPARAMS_PERSONNALIZEDPRODUCTNUMBER_ADDR);
            }
            set
            {
                SetByte(USERPARAMS_PERSONNALIZEDPRODUCTNUMBER_ADDR, value);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Memory Area constructor using the memory area content
        /// </summary>
        public MemoryAreaAlarmSystemUserParameters103Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Memory Area constructor using a memory area object
        /// </summary>
        /// <param name="memoryArea">The memory area that have to be analyzed</param>
        public MemoryAreaAlarmSystemUserParameters103Bo(Services.ServicesContract.BusinessObject.MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Memory Area constructor using a dictionary
        /// </summary>
        public MemoryAreaAlarmSystemUserParameters103Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Address is 0x1E plus the group's numeric value; for example a group valued 5 reads 0x23,
        /// bounded 0 to 90.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Parameter checked by GetByteAsBoundedValue method")]
        public byte GetInputDelayGroup(NumberGroup group)
        {
            return GetByteAsBoundedValue(USERPARAMS_INPUTDELAY_START + (int)group, USERPARAMS_INPUTDELAY_MAXVALUE, USERPARAMS_INPUTDELAY_MINVALUE);
        }

        /// <summary>
        /// Writes the same address GetInputDelayGroup reads, passing the 0 to 90 bounds to the base
        /// helper.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Parameter checked by SetByteAsBoundedValue method")]
        public void SetInputDelayGroup(NumberGroup group, byte inputDelay)
        {
            SetByteAsBoundedValue(USERPARAMS_INPUTDELAY_START + (int)group, USERPARAMS_INPUTDELAY_MAXVALUE, USERPARAMS_INPUTDELAY_MINVALUE, inputDelay);
        }

        /// <summary>
        /// Address is 0x26 plus the group's numeric value, so a group valued 5 maps to 0x2B.
        /// Virtual, so a derived class can change the address or bounds.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Work on all device")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Parameter checked by GetByteAsBoundedValue method")]
        public virtual byte GetOutputDelayGroup(NumberGroup group)
        {
            return GetByteAsBoundedValue(USERPARAMS_OUTPUTDELAY_START + (int)group, USERPARAMS_OUTPUTDELAY_MAXVALUE, USERPARAMS_OUTPUTDELAY_MINVALUE);
        }

        /// <summary>
        /// Mirrors GetOutputDelayGroup; an override of one usually needs a matching override of the
        /// other so both use the same address and bounds.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Work on all device")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Parameter checked by SetByteAsBoundedValue method")]
        public virtual void SetOutputDelayGroup(NumberGroup group, byte outputDelay)
        {
            SetByteAsBoundedValue(USERPARAMS_OUTPUTDELAY_START + (int)group, USERPARAMS_OUTPUTDELAY_MAXVALUE, USERPARAMS_OUTPUTDELAY_MINVALUE, outputDelay);
        }

        /// <summary>
        /// Returns an entry from the decoded exit list, building the list from memory first if it
        /// is null.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Throw an exception if the parameter customer is null")]
        public AlarmSystemActiveZonesOnExitClosed GetActiveZonesOnExitClosed(NumberExit exit)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetActiveZonesOnExitClosed called.");
            }

            // A null list means nothing has been decoded yet or a setter has reset it, so memory
            // is read again.
            if (null == m_ActiveZonesOnExitClosed)
            {
                m_ActiveZonesOnExitClosed = new List<AlarmSystemActiveZonesOnExitClosed>();
                // Always decodes eight records, 0 through 7, whatever the NumberExit enum holds.
                for (var numExit = 0; numExit <= 7; ++numExit)
                {
                    // Record n starts at 0x5A + 2n; for example exit 3 reads the detector byte at
                    // 0x60 and the zone mask at 0x61.
                    var detectorNumberAddr = numExit * 2 + USERPARAMS_ACTIVEZONESONEXITCLOSED_START;
                    var associatedZonesNumberAddr = numExit * 2 + USERPARAMS_ACTIVEZONESONEXITCLOSED_START + 1;
                    var detectorNumber = GetByte(detectorNumberAddr);
                    var associatedZones = new BinaryZoneContainer(GetByte(associatedZonesNumberAddr));
                    var alarmSystemActiveZonesOnExitClosed = new AlarmSystemActiveZonesOnExitClosed(detectorNumber, associatedZones);
                    m_ActiveZonesOnExitClosed.Add(alarmSystemActiveZonesOnExitClosed);
                }
            }
            // The exit's numeric value indexes the list; a value outside 0 to 7 makes the List
            // indexer throw ArgumentOutOfRangeException.
            return m_ActiveZonesOnExitClosed[(int)exit];    
        }

        /// <summary>
        /// Writes both bytes of one exit record and resets the decoded list, so later reads see
        /// what was written.
        /// </summary>
        public void SetActiveZonesOnExitClosed(NumberExit exit, AlarmSystemActiveZonesOnExitClosed activeZonesOnExitClosed)
        {
            // A null record is logged as an error and rejected before any byte is written.
            if (null == activeZonesOnExitClosed)
            {
                const string errorDescription = "{0} - Method SetActiveZonesOnExitClosed - The parameter 'activeZonesOnExitClosed' is null.";
                var errorMessage = String.Format(errorDescription, GetType().Name);
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("activeZonesOnExitClosed", "The parameter 'activeZonesOnExitClosed' is null");
            }

            // Same addressing as the reader: exit 3 writes 0x60 and 0x61.
            var detectorNumberAddr = (int)exit * 2 + USERPARAMS_ACTIVEZONESONEXITCLOSED_START;
            var associatedZonesNumberAddr = (int)exit * 2 + USERPARAMS_ACTIVEZONESONEXITCLOSED_START + 1;
            // DetectorNumber is cast to byte, so only its low eight bits are stored.
            SetByte(detectorNumberAddr, (byte)activeZonesOnExitClosed.DetectorNumber);
            SetByte(associatedZonesNumberAddr, activeZonesOnExitClosed.AssociatedZones.Content);
            // Resetting the list after the writes keeps GetActiveZonesOnExitClosed from returning
            // records decoded before this change.
            m_ActiveZonesOnExitClosed = null;
        }

        /// <summary>
        /// Adds one zone to every exit record whose detector number matches. Zones already set in a
        /// record are kept; this method never clears one.
        /// </summary>
        public void UpdateActiveZonesOnExitClosedDetectorAssociatedZone(int detectorNumber, byte detectorAssociatedZone)
        {
            // Iterates the values of the NumberExit enum, so the exits visited depend on that
            // enum's members rather than on the fixed count of eight in the decoder.
            foreach (NumberExit numberExit in Enum.GetValues(typeof(NumberExit)))
            {
                // Each SetActiveZonesOnExitClosed call below resets the list, so this call may
                // decode all eight records again on the next pass.
                var alarmSystemActiveZonesOnExitClosed = GetActiveZonesOnExitClosed(numberExit);
                if(alarmSystemActiveZonesOnExitClosed.DetectorNumber == detectorNumber)
                {
                    // detectorAssociatedZone is 1-based: passing 3 sets the group whose numeric
                    // value is 2.
                    alarmSystemActiveZonesOnExitClosed.AssociatedZones.SetValue((NumberGroup)(detectorAssociatedZone - 1), true);
                    // Writing the record back stores the updated zone mask in memory.
                    SetActiveZonesOnExitClosed(numberExit, alarmSystemActiveZonesOnExitClosed);
                }
            }
        }

        /// <summary>
        /// Reads bit 0 of the byte that matches the code type, at 0x74 to 0x77.
        /// </summary>
        public bool GetAccessCodeSetValue(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCodeSetValue called.");
            }

            switch (type)
            {
                case AccessCodeTypes.Master:
                    return GetBit(USERPARAMS_MASTERACCESSCODESET_ADDR, 0);
                case AccessCodeTypes.Installer:
                    return GetBit(USERPARAMS_INSTALLERACCESSCODESET_ADDR, 0);
                case AccessCodeTypes.MonitoringOperator:
                    return GetBit(USERPARAMS_MONITORINGOPERATORACCESSCODESET_ADDR, 0);
                case AccessCodeTypes.Video:
                    return GetBit(USERPARAMS_VIDEOACCESSCODESET_ADDR, 0);
            }

            // A type not matched by the switch returns false.
            return false;
        }

        /// <summary>
        /// Sets or clears bit 0 of the matching byte; a type not matched by the switch writes
        /// nothing.
        /// </summary>
        public void SetAccessCodeSetValue(AccessCodeTypes type, bool value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetAccessCodeSetValue called.");
            }

            switch (type)
            {
                case AccessCodeTypes.Master:
                    SetBit(USERPARAMS_MASTERACCESSCODESET_ADDR, 0, value);
                    break;
                case AccessCodeTypes.Installer:
                    SetBit(USERPARAMS_INSTALLERACCESSCODESET_ADDR, 0, value);
                    break;
                case AccessCodeTypes.MonitoringOperator:
                    SetBit(USERPARAMS_MONITORINGOPERATORACCESSCODESET_ADDR, 0, value);
                    break;
                case AccessCodeTypes.Video:
                    SetBit(USERPARAMS_VIDEOACCESSCODESET_ADDR, 0, value);
                    break;
            }
        }

        /// <summary>
        /// Returns an entry from the decoded function-key list, building it from memory first if it
        /// is null.
        /// </summary>
        public AlarmSystemFunctionKeyConfiguration GetFunctionKeyConfiguration(NumberFunctionKey functionKey)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetFunctionKeyConfiguration called.");
            }

            if (null == m_FunctionKeyConfigurations)
            {
                m_FunctionKeyConfigurations = new List<AlarmSystemFunctionKeyConfiguration>();
                // Always decodes four keys, 0 through 3, which covers offsets 0x49 to 0x54.
                for (var functionKeyNum = 0; functionKeyNum <= 3; ++functionKeyNum)
                {
                    // Key n starts at 0x49 + 3n; for example key 1 uses 0x4C for access type, 0x4D
                    // for function and 0x4E for the groups mask.
                    var functionKeyAccessTypeAddr = functionKeyNum * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH + USERPARAMS_FUNCTIONKEYCONFIGURATION_START;
                    var functionKeyFunctionAddr = functionKeyNum * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH + USERPARAMS_FUNCTIONKEYCONFIGURATION_START + USERPARAMS_FUNCTIONKEYCONFIGURATION_FUNCTION_GAP;
                    var functionKeyGroupsAddr = functionKeyNum * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH + USERPARAMS_FUNCTIONKEYCONFIGURATION_START + USERPARAMS_FUNCTIONKEYCONFIGURATION_GROUPS_GAP;
                    var functionKeyAccessType = GetByteAsEnum<AlarmSystemFunctionKeyAccessType>(functionKeyAccessTypeAddr);
                    var functionKeyFunction = GetByteAsEnum<AlarmSystemFunctionKey>(functionKeyFunctionAddr);
                    var functionKeyGroups = new BinaryZoneContainer(GetByte(functionKeyGroupsAddr));
                    var functionKeyConfiguration = new AlarmSystemFunctionKeyConfiguration(functionKeyAccessType, functionKeyFunction, functionKeyGroups);
                    m_FunctionKeyConfigurations.Add(functionKeyConfiguration);
                }
            }

            // The key's numeric value indexes the list; a value outside 0 to 3 makes the List
            // indexer throw ArgumentOutOfRangeException.
            return m_FunctionKeyConfigurations[(int)functionKey];
        }

        /// <summary>
        /// Writes the three bytes of one key and resets the decoded list so the next read reflects
        /// them.
        /// </summary>
        public void SetFunctionKeyConfiguration(NumberFunctionKey functionKey, AlarmSystemFunctionKeyConfiguration alarmSystemFunctionKeyConfiguration)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetFunctionKeyConfiguration called.");
            }

            // Rejects a null configuration with a logged error before any byte changes.
            if (null == alarmSystemFunctionKeyConfiguration)
            {
                const string errorDescription = "{0} - Method SetFunctionKeyConfiguration - The parameter 'alarmSystemFunctionKeyConfiguration' is null.";
                var errorMessage = String.Format(errorDescription, GetType().Name);
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("alarmSystemFunctionKeyConfiguration", "The parameter 'alarmSystemFunctionKeyConfiguration' is null");
            }

            // Same 0x49 + 3n addressing as the reader: key 2 writes 0x4F, 0x50 and 0x51.
            var functionKeyAccessTypeAddr = (int)functionKey * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH + USERPARAMS_FUNCTIONKEYCONFIGURATION_START;
            var functionKeyFunctionAddr   = (int)functionKey * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH + USERPARAMS_FUNCTIONKEYCONFIGURATION_START + USERPARAMS_FUNCTIONKEYCONFIGURATION_FUNCTION_GAP;
            var functionKeyGroupsAddr     = (int)functionKey * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH + USERPARAMS_FUNCTIONKEYCONFIGURATION_START + USERPARAMS_FUNCTIONKEYCONFIGURATION_GROUPS_GAP;

            SetByte(functionKeyAccessTypeAddr, (byte)alarmSystemFunctionKeyConfiguration.AccessType);
            SetByte(functionKeyFunctionAddr, (byte)alarmSystemFunctionKeyConfiguration.Function);
            SetByte(functionKeyGroupsAddr, alarmSystemFunctionKeyConfiguration.Groups.Content);
            // Without this reset, GetFunctionKeyConfiguration would keep returning the records
            // decoded before the write.
            m_FunctionKeyConfigurations = null;
        }

        /// <summary>
        /// Whole-byte enum at 0x3D, reached through a method pair rather than a property.
        /// </summary>
        public AlarmSystemFunctionState GetRelayAPAuthorisation()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetRelayAPAuthorisation called.");
            }

            const int relayAPAuthorisationAddr = USERPARAMS_RELAYAPAUTHORISATION_ADDR;
            return GetByteAsEnum<AlarmSystemFunctionState>(relayAPAuthorisationAddr);
        }

        /// <summary>
        /// Writes the enum's numeric value to 0x3D without a range check.
        /// </summary>
        public void SetRelayAPAuthorisation(AlarmSystemFunctionState relayAPAuthorisation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetRelayAPAuthorisation called.");
            }

            const int relayAPAuthorisationAddr = USERPARAMS_RELAYAPAUTHORISATION_ADDR;
            SetByte(relayAPAuthorisationAddr, (byte)relayAPAuthorisation);
        }

        /// <summary>
        /// Enum byte at 0x19, which sits right after the two relay records.
        /// </summary>
        public InputCardWiredEntryProgrammation GetWiredEntryProgrammation()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetWiredEntryProgrammation called.");
            }

            const int wiredEntryProgrammationAddr = USERPARAMS_WIREDENTRYPROGRAMMATION_ADDR;
            return GetByteAsEnum<InputCardWiredEntryProgrammation>(wiredEntryProgrammationAddr);
        }

        /// <summary>
        /// Writes the enum's numeric value to 0x19.
        /// </summary>
        public void SetWiredEntryProgrammation(InputCardWiredEntryProgrammation wiredEntryProgrammation)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetWiredEntryProgrammation called.");
            }

            const int wiredEntryProgrammationAddr = USERPARAMS_WIREDENTRYPROGRAMMATION_ADDR;
            SetByte(wiredEntryProgrammationAddr, (byte)wiredEntryProgrammation);
        }

        /// <summary>
        /// The relay index's numeric value picks which bit of the byte at 0x73 to read.
        /// </summary>
        public bool GetRelayIsConfigured(RelayConfiguration relayConfigurationIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetRelayIsConfigured called.");
            }

            return GetBit(USERPARAMS_RELAYISCONFIGURED_ADDR, (byte)relayConfigurationIndex);
        }

        /// <summary>
        /// Sets or clears only the relay's bit at 0x73; the relay's own four bytes are not touched.
        /// </summary>
        public void SetRelayIsConfigured(RelayConfiguration relayConfigurationIndex, bool isConfigured)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetRelayIsConfigured called.");
            }

            SetBit(USERPARAMS_RELAYISCONFIGURED_ADDR, (byte)relayConfigurationIndex, isConfigured);
        }

        /// <summary>
        /// Decodes a relay's four-byte record and combines it with its configured bit from 0x73.
        /// </summary>
        public InputCardRelayConfiguration GetRelayConfiguration(RelayConfiguration relayConfigurationIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetRelayConfiguration called.");
            }

            // Relay n starts at 0x11 + 4n; for example relay 1 reads 0x15 (type), 0x16 (on event),
            // 0x17 (off event) and 0x18 (duration).
            var activationTypeAddr = (byte)relayConfigurationIndex * USERPARAMS_RELAYCONFIGURATION_LENGTH + USERPARAMS_RELAYCONFIGURATION_START;
            var onTriggerEventAddr = (byte)relayConfigurationIndex * USERPARAMS_RELAYCONFIGURATION_LENGTH + USERPARAMS_RELAYCONFIGURATION_START + USERPARAMS_RELAYCONFIGURATION_ONTRIGGEREVENT_GAP;
            var offTriggerEventAddr = (byte)relayConfigurationIndex * USERPARAMS_RELAYCONFIGURATION_LENGTH + USERPARAMS_RELAYCONFIGURATION_START + USERPARAMS_RELAYCONFIGURATION_OFFTRIGGEREVENT_GAP;
            var activationDurationAddr = (byte)relayConfigurationIndex * USERPARAMS_RELAYCONFIGURATION_LENGTH + USERPARAMS_RELAYCONFIGURATION_START + USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_GAP;

            var activationType = GetByteAsEnum<InputCardRelayActivationType>(activationTypeAddr);
            var onTriggerEvent = GetByteAsEnum<InputCardRelayConfigurationOnEvent>(onTriggerEventAddr);
            var offTriggerEvent = GetByteAsEnum<InputCardRelayConfigurationOffEvent>(offTriggerEventAddr);
            // Duration passes bounds 0 to 180, not the timer minimum of 1.
            var activationDuration = GetByteAsBoundedValue(activationDurationAddr, USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_MAXVALUE, USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_MINVALUE);

            // A clear configured bit overrides the stored activation type with Inactive, so a type
            // byte left over from earlier is not reported. The event and duration bytes are
            // returned as stored.
            var inputCardRelayConfiguration = new InputCardRelayConfiguration(GetRelayIsConfigured(relayConfigurationIndex) ? activationType : InputCardRelayActivationType.Inactive,
                onTriggerEvent, offTriggerEvent, activationDuration);
            return inputCardRelayConfiguration;
        }

        /// <summary>
        /// Stores a relay's configuration; Inactive is expressed through the configured bit, not
        /// through the type byte.
        /// </summary>
        public void SetRelayConfiguration(RelayConfiguration relayConfigurationIndex, InputCardRelayConfiguration inputCardRelayConfiguration)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetRelayConfiguration called.");
            }

            // Rejects a null configuration with a logged error before writing.
            if (null == inputCardRelayConfiguration)
            {
                const string errorDescription = "{0} - Method SetRelayConfiguration - The parameter 'inputCardRelayConfiguration' is null.";
                var errorMessage = String.Format(errorDescription, GetType().Name);
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("inputCardRelayConfiguration", "The parameter 'inputCardRelayConfiguration' is null");
            }

            // Same 0x11 + 4n addressing as GetRelayConfiguration; relay 0 writes 0x11 to 0x14.
            var activationTypeAddr = (byte)relayConfigurationIndex * USERPARAMS_RELAYCONFIGURATION_LENGTH + USERPARAMS_RELAYCONFIGURATION_START;
            var onTriggerEventAddr = (byte)relayConfigurationIndex * USERPARAMS_RELAYCONFIGURATION_LENGTH + USERPARAMS_RELAYCONFIGURATION_START + USERPARAMS_RELAYCONFIGURATION_ONTRIGGEREVENT_GAP;
            var offTriggerEventAddr = (byte)relayConfigurationIndex * USERPARAMS_RELAYCONFIGURATION_LENGTH + USERPARAMS_RELAYCONFIGURATION_START + USERPARAMS_RELAYCONFIGURATION_OFFTRIGGEREVENT_GAP;
            var activationDurationAddr = (byte)relayConfigurationIndex * USERPARAMS_RELAYCONFIGURATION_LENGTH + USERPARAMS_RELAYCONFIGURATION_START + USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_GAP;

            // For Inactive only the configured bit is cleared and the old type byte stays, so
            // GetRelayConfiguration still reports Inactive through the bit. For any other type the
            // byte is written first and then the bit is set.
            if(inputCardRelayConfiguration.ActivationType == InputCardRelayActivationType.Inactive)
            {
                SetRelayIsConfigured(relayConfigurationIndex, false);
            }
            else
            {
                SetByte(activationTypeAddr, (byte)inputCardRelayConfiguration.ActivationType);
                SetRelayIsConfigured(relayConfigurationIndex, true);
            }
            

            // Event and duration bytes are written in both branches, even for an inactive relay.
            SetByte(onTriggerEventAddr, (byte)inputCardRelayConfiguration.OnTriggerEvent);
            SetByte(offTriggerEventAddr, (byte)inputCardRelayConfiguration.OffTriggerEvent);
            // Duration is stored through the base helper with bounds 0 to 180.
            SetByteAsBoundedValue(activationDurationAddr, USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_MAXVALUE, USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_MINVALUE, inputCardRelayConfiguration.ActivationDuration);
        }

        /// <summary>
        /// Static lower bound for activation duration, the same 0 passed by the relay accessors.
        /// </summary>
        public static byte RelayConfigurationActivationDurationMin()
        {
            return USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_MINVALUE;
        }

        /// <summary>
        /// Static timer minimum of 1; it is only returned here and is not checked by any accessor
        /// in this class.
        /// </summary>
        public static byte RelayConfigurationActivationDurationMinTimer()
        {
            return USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_MINVALUE_TIMER;
        }

        /// <summary>
        /// Static upper bound of 180, matching the relay accessors.
        /// </summary>
        public static byte RelayConfigurationActivationDurationMax()
        {
            return USERPARAMS_RELAYCONFIGURATION_ACTIVATIONDURATION_MAXVALUE;
        }

        /// <summary>
        /// Raw byte at 0x6B plus the group's numeric value; group 2 reads 0x6D. No bounds are
        /// applied.
        /// </summary>
        public byte GetPersonnalizedGroupValue(NumberGroup group)
        {
            return GetByte(USERPARAMS_PERSONNALIZEDGROUPVALUE_START + (int)group);
        }

        /// <summary>
        /// Writes the raw byte at 0x6B plus the group value without any range check.
        /// </summary>
        public void SetPersonnalizedGroupValue(NumberGroup group, byte value)
        {
            SetByte(USERPARAMS_PERSONNALIZEDGROUPVALUE_START + (int) group, value);
        }

        #endregion
    }
}
