using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
	/// <summary>
	/// Define alarm system factory options 1.02 memory area business object.
	/// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(0x102)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaAlarmSystemFactoryOptions102Bo : MemoryAreaAlarmSystemFactoryOptionsBo
    {
    	#region Define constants
		/// <summary>
		/// Alarm system firmware version major address.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_FIRMWAREVERSION_MAJOR_ADDR = 0x10;
		/// <summary>
		/// Alarm system firmware version minor address.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_FIRMWAREVERSION_MINOR_ADDR = 0x11;
		/// <summary>
		/// Alarm system firmware version build address.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_FIRMWAREVERSION_BUILD_ADDR = 0x12;

		/// <summary>
		/// Alarm system parameters 1 locks address.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS1_ADDR = 0x2E;
		
		/// <summary>
		/// Alarm system parameters 2 locks address.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_ADDR = 0x2F;
		/// <summary>
		/// Alarm system parameters 2 locks sound indication level bit.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_SOUNDINDICATIONLEVEL_BIT = 0;
		/// <summary>
		/// Alarm system parameters 2 locks bell sounding intrusion duration bit.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_BELLSOUNDINGINTRUSIONDURATION_BIT = 1;
		/// <summary>
		/// Alarm system parameters 2 locks bell sounding delay bit.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_BELLSOUNDINGDELAY_BIT = 2;
		/// <summary>
		/// Alarm system parameters 2 locks wired entry programmation bit.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_WIREDENTRYPROGRAMMATION_BIT = 3;
		/// <summary>
		/// Alarm system parameters 2 locks relay configuration 2 bit.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_RELAYCONFIGURATION2_BIT = 4;
		/// <summary>
		/// Alarm system parameters 2 locks relay configuration 1 bit.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_RELAYCONFIGURATION1_BIT = 5;
		/// <summary>
		/// Alarm system parameters 2 locks access codes length bit.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_ACCESSCODESLENGTH_BIT = 7;

		/// <summary>
		/// Alarm system parameters 3 locks address.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_ADDR = 0x30;
		/// <summary>
		/// Alarm system parameters 3 locks radio anomaly handling bit
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_RADIOANOMALYHANDLING_BIT = 0;
		/// <summary>
		/// Alarm system parameters 3 locks starting blocking bit
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_STARTINGBLOCKING_BIT = 1;
		/// <summary>
		/// Alarm system parameters 3 locks radio anti tamper system bit
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_RADIOANTITAMPERSYSTEM_BIT = 3;
		/// <summary>
		/// Alarm system parameters 3 locks anti mask system bit
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_ANTIMASKSYSTEM_BIT = 4;
		/// <summary>
		/// Alarm system parameters 3 locks output delay bit
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_OUTPUTDELAY_BIT = 5;
		/// <summary>
		/// Alarm system parameters 3 locks input delay bit
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_INPUTDELAY_BIT = 6;
		/// <summary>
		/// Alarm system parameters 3 locks type of sound indication for intrusion protection commands bit
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_TYPEOFSOUNDINDICATIONFORINTRUSIONPROTECTIONCOMMANDS_BIT = 7;
		
		/// <summary>
		/// Alarm system parameters 4 locks address.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_ADDR = 0x31;
		/// <summary>
		/// Alarm system parameters 4 locks sound indication deterrence bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_SOUNDINDICATIONDETERRENCE_BIT = 0;
		/// <summary>
		/// Alarm system parameters 4 locks sound indication warning bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_SOUNDINDICATIONWARNING_BIT = 1;
		/// <summary>
		/// Alarm system parameters 4 locks group programmation bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_GROUPPROGRAMMATION_BIT = 2;
		/// <summary>
		/// Alarm system parameters 4 locks presence active zones bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_PRESACTIVEZONES_BIT = 4;
		/// <summary>
		/// Alarm system parameters 4 locks partialy active zones 2 bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_PARTACTIVEZONES2_BIT = 5;
		/// <summary>
		/// Alarm system parameters 4 locks partialy active zones 1 bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_PARTACTIVEZONES1_BIT = 6;
		/// <summary>
		/// Alarm system parameters 4 locks siren activation zone bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_SIRENACTIVATIONZONE_BIT = 7;

		/// <summary>
		/// Alarm system parameters 5 locks address.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_ADDR = 0x32;
		/// <summary>
		/// Alarm system parameters 5 locks siren triggering in armed presence bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_SIRENTRIGGERINGINARMEDPRESENCE_BIT = 0;
		/// <summary>
		/// Alarm system parameters 5 locks protection active warning bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_PROTECTIONACTIVEWARNING_BIT = 1;
		/// <summary>
		/// Alarm system parameters 5 locks bell sounding intrusion triggered bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_BELLSOUNDINGINTRUSIONTRIGGERED_BIT = 2;
		/// <summary>
		/// Alarm system parameters 5 locks exit route bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_EXITROUTE_BIT = 3;
		/// <summary>
		/// Alarm system parameters 5 locks entry route bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_ENTRYROUTE_BIT = 4;
		/// <summary>
		/// Alarm system parameters 5 locks installation mode ap transmission autorisation bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_INSTALLATIONMODEAPTRANSMISSIONAUTORISATION_BIT = 5;
		/// <summary>
		/// Alarm system parameters 5 locks relay ap autorisation bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_RELAYAPAUTHORISATION_BIT = 6;
		/// <summary>
		/// Alarm system parameters 5 locks sound indication prealarm bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_SOUNDINDICATIONPREALARM_BIT = 7;
		
		/// <summary>
		/// Alarm system parameters 6 locks address.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_ADDR = 0x33;
		/// <summary>
		/// Alarm system parameters 6 locks confirmation delay duration bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_CONFIRMATIONDELAYDURATION_BIT = 0;
		/// <summary>
		/// Alarm system parameters 6 locks vocal language bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_VOCALLANGUAGE_BIT = 1;
		/// <summary>
		/// Alarm system parameters 6 locks function key configuration bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_FUNCTIONKEYCONFIGURATION_BIT = 2;
		/// <summary>
		/// Alarm system parameters 6 locks manager rezset function bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_MANAGERRESETFUNCTION_BIT = 3;
		/// <summary>
		/// Alarm system parameters 6 locks dual band control bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_DUALBANDCONTROL_BIT = 4;
		/// <summary>
		/// Alarm system parameters 6 locks bell sounding pz inhibeition bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_BELLSOUNDINGPZINHIBITION_BIT = 5;
		/// <summary>
		/// Alarm system parameters 6 locks blue led signalization bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_BLUELEDSIGNALIZATION_BIT = 6;
		/// <summary>
		/// Alarm system parameters 6 locks activation on audible signal and doorbell bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_ACTIVATIONONAUDIBLESIGNALANDDOORBELL_BIT = 7;

		/// <summary>
		/// Alarm system parameters 7 locks address.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ADDR = 0x34;
		/// <summary>
		/// Alarm system parameters 7 locks active zones on exit closed bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ACTIVEZONESONEXITCLOSED_BIT = 4;
		/// <summary>
		/// Alarm system parameters 7 locks automatic on off function bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_AUTOMATICONOFF_BIT = 5;
		/// <summary>
		/// Alarm system parameters 7 locks line switching bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_LINESWITCHING_BIT = 6;
		/// <summary>
		/// Alarm system parameters 7 locks bell sounding attenuated power bit.
		/// </summary>
		protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_BELLSOUNDINGATTENUATEDPOWER_BIT = 7;
		#endregion
        #region Public Property
		#region Firmware software version
        /// <summary>
        /// Return the firmware software version
        /// </summary>
        public Version FirmwareSoftwareVersion
        {
            // The three bytes at 0x10, 0x11 and 0x12 become major, minor and build, so bytes 3, 7,
            // 12 give 3.7.12. Each part is one byte, so no part can exceed 255. The revision part
            // is left unset, which makes Version.Revision read as -1 and makes ToString print
            // three parts.
            get { return new Version(this.GetByte(FACTOOP_ALARMSYSTEM_FIRMWAREVERSION_MAJOR_ADDR), this.GetByte(FACTOOP_ALARMSYSTEM_FIRMWAREVERSION_MINOR_ADDR), this.GetByte(FACTOOP_ALARMSYSTEM_FIRMWAREVERSION_BUILD_ADDR)); }
        }
		#endregion
		#region Parameters locks
		#region Parameters locks 1
		#region Parameters locks 2
        /// <summary>
        /// Return true if the sound indication level has been changed
        /// </summary>
        public bool SoundIndicationLevelLock
        {
            // Lock byte 2 sits at offset 0x2F. Bit 6 of this byte has no property in this class,
            // so the seven properties here cover bits 0 to 5 and bit 7. This class has no property
            // reading lock byte 1 at 0x2E either.
            get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_SOUNDINDICATIONLEVEL_BIT); }
        }
        /// <summary>
        /// Return true if the bell sounding intrusion has been changed
        /// </summary>
        public bool BellSoundingIntrusionDurationLock
        {
            // Bit 1 of lock byte 2. The bit numbers here are positions inside the byte and must
            // match the layout the panel writes, so renumbering them changes which flag each
            // property reports.
            get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_BELLSOUNDINGINTRUSIONDURATION_BIT); }
        }
        /// <summary>
        /// Return true if the bell sounding has been changed
        /// </summary>
        public bool BellSoundingDelayLock
        {
            get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_BELLSOUNDINGDELAY_BIT); }
        }
        /// <summary>
        /// Return true if the wired entry programmation has been changed
        /// </summary>
        public bool WiredEntryProgrammationLock
        {
            // Bit 3 of lock byte 2.
            get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_WIREDENTRYPROGRAMMATION_BIT); }
        }
        /// <summary>
        /// Return true if the relay configuration 2 has been changed
        /// </summary>
        public bool RelayConfiguration2Lock
        {
            // Relay configuration 2 is on bit 4 and relay configuration 1 is on bit 5. The higher
            // number maps to the lower bit, so keep the two constants paired as they are when
            // editing.
            get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_RELAYCONFIGURATION2_BIT); }
        }
        /// <summary>
        /// Return true if the relay configuration 1 has been changed
        /// </summary>
        public bool RelayConfiguration1Lock
        {
            get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_RELAYCONFIGURATION1_BIT); }
        }
        /// <summary>
        /// Return true if the access codes length has been changed
        /// </summary>
        public bool AccessCodesLengthLock
        {
            // Access codes length is bit 7 of lock byte 2, the top bit of that byte.
            get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS2_ACCESSCODESLENGTH_BIT); }
        }
		#endregion
		#region Parameters locks 3
		/// <summary>
		/// Return true if the radio anomaly handling has been changed
		/// </summary>
		public bool RadioAnomalyHandlingLock
		{
			// Lock byte 3 sits at offset 0x30. Bit 2 of this byte has no property here, so the
			// flags are bits 0, 1 and 3 to 7.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_RADIOANOMALYHANDLING_BIT); }
		}
		/// <summary>
		/// Return true if the starting blocking has been changed
		/// </summary>
		public bool StartingBlockingLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_STARTINGBLOCKING_BIT); }
		}
		/// <summary>
		/// Return true if the radio anti tamper system has been changed
		/// </summary>
		public bool RadioAntiTamperSystemLock
		{
			// Bit 3 of lock byte 3. It follows bit 1 directly because bit 2 is not read.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_RADIOANTITAMPERSYSTEM_BIT); }
		}
		/// <summary>
		/// Return true if the anti mask system has been changed
		/// </summary>
		public bool AntiMaskSystemLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_ANTIMASKSYSTEM_BIT); }
		}
		/// <summary>
		/// Return true if the output delay has been changed
		/// </summary>
		public bool OutputDelayLock
		{
			// Output delay is bit 5 and input delay is bit 6 of lock byte 3.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_OUTPUTDELAY_BIT); }
		}
		/// <summary>
		/// Return true if the input delay has been changed
		/// </summary>
		public bool InputDelayLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_INPUTDELAY_BIT); }
		}
		/// <summary>
		/// Return true if the type of sound indication for intrusion protection commands has been changed
		/// </summary>
		public bool TypeOfSoundIndicationForIntrusionProtectionCommandsLock
		{
			// Bit 7 of lock byte 3, the top bit of that byte.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS3_TYPEOFSOUNDINDICATIONFORINTRUSIONPROTECTIONCOMMANDS_BIT); }
		}
		#endregion
		#region Parameters locks 4
		/// <summary>
		/// Return true if the sound indication deterrence has been changed
		/// </summary>
		public bool SoundIndicationDeterrenceLock
		{
			// Lock byte 4 sits at offset 0x31. Bit 3 of this byte has no property here, so the
			// flags are bits 0 to 2 and 4 to 7.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_SOUNDINDICATIONDETERRENCE_BIT); }
		}
		/// <summary>
		/// Return true if the sound indication warning has been changed
		/// </summary>
		public bool SoundIndicationWarningLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_SOUNDINDICATIONWARNING_BIT); }
		}
		/// <summary>
		/// Return true if the group programmation has been changed
		/// </summary>
		public bool GroupProgrammationLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_GROUPPROGRAMMATION_BIT); }
		}
		/// <summary>
		/// Return true if the presence active zones has been changed
		/// </summary>
		public bool PresenceActiveZonesLock
		{
			// Bit 4 of lock byte 4. It follows bit 2 directly because bit 3 is not read.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_PRESACTIVEZONES_BIT); }
		}
		/// <summary>
		/// Return true if the partially active zones 2 has been changed
		/// </summary>
		public bool PartiallyActiveZones2Lock
		{
			// Partially active zones 2 is on bit 5 and zones 1 is on bit 6. As with the relay
			// bits, the numbering runs opposite to the bit order.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_PARTACTIVEZONES2_BIT); }
		}
		/// <summary>
		/// Return true if the partially active zones 1 has been changed
		/// </summary>
		public bool PartiallyActiveZones1Lock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_PARTACTIVEZONES1_BIT); }
		}
		/// <summary>
		/// Return true if the siren activation zone has been changed
		/// </summary>
		public bool SirenActivationZoneLock
		{
			// Bit 7 of lock byte 4.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS4_SIRENACTIVATIONZONE_BIT); }
		}
		#endregion
		#region Parameters locks 5
		/// <summary>
		/// Return true if the siren triggering in armed presence has been changed
		/// </summary>
		public bool SirenTriggeringInArmedPresenceLock
		{
			// Lock byte 5 sits at offset 0x32. All eight bits, 0 to 7, are mapped to properties.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_SIRENTRIGGERINGINARMEDPRESENCE_BIT); }
		}
		/// <summary>
		/// Return true if the protection active warning has been changed
		/// </summary>
		public bool ProtectionActiveWarningLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_PROTECTIONACTIVEWARNING_BIT); }
		}
		/// <summary>
		/// Return true if the bell sounding intrusion triggered has been changed
		/// </summary>
		public bool BellSoundingIntrusionTriggeredLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_BELLSOUNDINGINTRUSIONTRIGGERED_BIT); }
		}
		/// <summary>
		/// Return true if the exit route has been changed
		/// </summary>
		public bool ExitRouteLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_EXITROUTE_BIT); }
		}
		/// <summary>
		/// Return true if the entry route has been changed
		/// </summary>
		public bool EntryRouteLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_ENTRYROUTE_BIT); }
		}
		/// <summary>
		/// Return true if the ap transmission auttorisation has been changed
		/// </summary>
		public bool InstallationModeAPTransmissionAutorisationLock
		{
			// Bit 5 of lock byte 5.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_INSTALLATIONMODEAPTRANSMISSIONAUTORISATION_BIT); }
		}
		/// <summary>
		/// Return true if the relay ap auttorisation has been changed
		/// </summary>
		public bool RelayAPAuthorisationLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_RELAYAPAUTHORISATION_BIT); }
		}
		/// <summary>
		/// Return true if the sound indication prealarm has been changed
		/// </summary>
		public bool SoundIndicationPrealarmLock
		{
			// Bit 7 of lock byte 5.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS5_SOUNDINDICATIONPREALARM_BIT); }
		}
		#endregion
		#region Parameters locks 6
		/// <summary>
		/// Return true if the confirmation delay duration has been changed
		/// </summary>
		public bool ConfirmationDelayDurationLock
		{
			// Lock byte 6 sits at offset 0x33. All eight bits, 0 to 7, are mapped to properties.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_CONFIRMATIONDELAYDURATION_BIT); }
		}
		/// <summary>
		/// Return true if the vocal language has been changed
		/// </summary>
		public bool VocalLanguageLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_VOCALLANGUAGE_BIT); }
		}
		/// <summary>
		/// Return true if the function key configuration has been changed
		/// </summary>
		public bool FunctionKeyConfigurationLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_FUNCTIONKEYCONFIGURATION_BIT); }
		}
		/// <summary>
		/// Return true if the manager reset function has been changed
		/// </summary>
		public bool ManagerResetFunctionLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_MANAGERRESETFUNCTION_BIT); }
		}
		/// <summary>
		/// Return true if the dual band control has been changed
		/// </summary>
		public bool DualBandControlLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_DUALBANDCONTROL_BIT); }
		}
		/// <summary>
		/// Return true if the bell sounding PZ inhibition has been changed
		/// </summary>
		public bool BellSoundingPZInhibitionLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_BELLSOUNDINGPZINHIBITION_BIT); }
		}
		/// <summary>
		/// Return true if the blue LED signaization has been changed
		/// </summary>
		public bool BlueLEDSignalizationLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_BLUELEDSIGNALIZATION_BIT); }
		}
		/// <summary>
		/// Return true if the activation on audible signal and doorbell has been changed
		/// </summary>
		public bool ActivationOnAudibleSignalAndDoorbellLock
		{
			// Bit 7 of lock byte 6.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS6_ACTIVATIONONAUDIBLESIGNALANDDOORBELL_BIT); }
		}
		#endregion
		#region Parameters locks 7
		/// <summary>
		/// Return true if the active zones on exit closed has been changed
		/// </summary>
		public bool ActiveZonesOnExitClosedLock
		{
			// Lock byte 7 sits at offset 0x34. Only bits 4 to 7 are read at this level. Subclasses
			// add bit 3 (11.02) and bit 2 (21.02) of the same byte.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ACTIVEZONESONEXITCLOSED_BIT); }
		}
		/// <summary>
		/// Return true if the automatic on off function has been changed
		/// </summary>
		public bool AutomaticOnOffFunctionLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_AUTOMATICONOFF_BIT); }
		}
		/// <summary>
		/// Return true if the line switching has been changed
		/// </summary>
		public bool LineSwitchingLock
		{
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_LINESWITCHING_BIT); }
		}
		/// <summary>
		/// Return true if the belle sounding attenuated power has been changed
		/// </summary>
		public bool BellSoundingAttenuatedPowerLock
		{
			// Bit 7 of lock byte 7.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_BELLSOUNDINGATTENUATEDPOWER_BIT); }
		}
		#endregion
		#endregion
		#endregion
		#endregion
		#region Transcap communication interface software version
        /// <summary>
        /// Version 1.02 stores no communication interface version, so this always returns 0.
        /// Subclasses override it to read the value from the memory area.
        /// </summary>
        public virtual int TranscapSoftwareVersion
        {
            get
            {
              // The 0 stands for "no version available" in this class.
              return 0;
            }
        }
        /// <summary>
        /// Wraps the integer version as the minor part of a Version, so a value of 5 becomes 0.5.0.
        /// Because the property is virtual, an override of TranscapSoftwareVersion in a subclass is
        /// picked up here automatically.
        /// </summary>
        public virtual Version NewTranscapSoftwareVersion
        {
            get
            {
                // Major and build are fixed at 0, so only the minor part carries information.
                return new Version(0, this.TranscapSoftwareVersion, 0);
            }
        }
		#endregion
		#region Constructors
		/// <summary>
		/// Memory area alarm system 1.02 bo constructor		
		/// </summary>
		/// <param name="content">Content of memory area</param>
		public MemoryAreaAlarmSystemFactoryOptions102Bo(byte[] content)
			: base(content)
		{
		}

		/// <summary>
		/// Memory area alarm system 1.02 bo constructor		
		/// </summary>
		/// <param name="memoryArea">Memory area business object</param>
		public MemoryAreaAlarmSystemFactoryOptions102Bo(MemoryAreaBo memoryArea)
			: base(memoryArea)
		{
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Constructor by Pooling
		/// </summary>
		/// <param name="parameters">Pooling parameters</param>
		public MemoryAreaAlarmSystemFactoryOptions102Bo(IDictionary<string, object> parameters)
			: this(MemoryAreaBo.GetParameterMemoryArea(parameters))
		{

		}
		#endregion
	}
}
