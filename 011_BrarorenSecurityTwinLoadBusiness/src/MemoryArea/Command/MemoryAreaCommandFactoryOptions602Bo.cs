/*
 * Decodes the factory options of a command device's memory area into read-only values. These are
 * two three-part versions from bytes 27-32, two soft limits from single bytes 22 and 23, and lock
 * flags packed as bits in bytes 16-19, plus a keyboard option bit in byte 26. Every property reads
 * straight from the content through GetByte or GetBit on each access, so nothing is cached and no
 * property writes back. The protected address and bit constants let derived classes reuse the same
 * layout.
 */
using System.Collections.Generic;
using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command
{
    [TypeDevice(TypeDevice.Command)]
    [Descriptor(1538)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaCommandFactoryOptions602Bo : MemoryAreaCommandFactoryOptionsBo
    {
        #region Fields

        /// <summary>
        /// The firmware version bytes sit directly before the transcap version bytes, so the two
        /// versions occupy the contiguous range 27-32.
        /// </summary>
        protected const int FACTOOP_COMMAND_FIRMWAREVERSION_MAJOR_ADDR = 27;
        protected const int FACTOOP_COMMAND_FIRMWAREVERSION_MINOR_ADDR = 28;
        protected const int FACTOOP_COMMAND_FIRMWAREVERSION_BUILD_ADDR = 29;

        protected const int FACTOOP_COMMAND_TRANSCAPVERSION_MAJOR_ADDR = 30;
        protected const int FACTOOP_COMMAND_TRANSCAPVERSION_MINOR_ADDR = 31;
        protected const int FACTOOP_COMMAND_TRANSCAPVERSION_BUILD_ADDR = 32;

        /// <summary>
        /// Each soft limit is a whole byte, read as an int between 0 and 255.
        /// </summary>
        protected const int FACTOOP_SERVICECODE_MAXNUMBER_SOFTLIMIT_ADDRESS = 22;
        protected const int FACTOOP_BADGES_MAXNUMBER_SOFTLIMIT_ADDRESS = 23;

        /// <summary>
        /// Bits 0 to 6 of byte 16 each flag one locked setting; bit 7 has no constant here.
        /// </summary>
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS1_ADDR = 16;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS1_ACCESSCODESLENGTH_BIT = 0;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS1_BACKLIGHT_BIT = 1;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS1_SOUNDINDICATIONLEVEL_BIT = 2;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS1_LEDFUNCTION_BIT = 3;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS1_VOCALLANGUAGE_BIT = 4;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS1_ENVELOPENUMBER_BIT = 5;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS1_MESSAGEORWARNINGFUNCTIONACTIVATION_BIT = 6;

        /// <summary>
        /// All eight bits of byte 17 are used, one per function key from 1 to 8.
        /// </summary>
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS2_ADDR = 17;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY1_BIT = 0;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY2_BIT = 1;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY3_BIT = 2;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY4_BIT = 3;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY5_BIT = 4;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY6_BIT = 5;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY7_BIT = 6;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY8_BIT = 7;

        /// <summary>
        /// Byte 18 uses bits 0, 1, 5 and 7; the other bits are not read by this class.
        /// </summary>
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS3_ADDR = 18;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS3_KEYBOARDGROUPASSOCIATION_BIT = 0;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS3_OLDRANGECOMPATIBILITY_BIT = 1;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS3_FROSTPROTECTIONFUNCTION_BIT = 5;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS3_WARNINGFUNCTION_BIT = 7;

        /// <summary>
        /// Byte 19 holds two zone lock flags, at bits 0 and 1.
        /// </summary>
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS4_ADDR = 19;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS4_PARTACTIVEZONES1_BIT = 0;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS4_PARTACTIVEZONES2_BIT = 1;

        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS5_ADDR = 20;

        /// <summary>
        /// Only bit 2 of the keyboard options byte is read here.
        /// </summary>
        protected const int FACTOOP_COMMAND_KEYBOARDOPTIONS_ADDR = 26;
        protected const int FACTOOP_COMMAND_KEYBOARDOPTIONS_PROXY_BIT = 2;

        #endregion

        #region Properties

        /// <summary>
        /// Builds the version from bytes 27, 28 and 29 as major, minor and build; for example,
        /// bytes 4, 0 and 12 give 4.0.12.
        /// </summary>
        public Version FirmwareSoftwareVersion
        {
            get { return new Version(GetByte(FACTOOP_COMMAND_FIRMWAREVERSION_MAJOR_ADDR), GetByte(FACTOOP_COMMAND_FIRMWAREVERSION_MINOR_ADDR), GetByte(FACTOOP_COMMAND_FIRMWAREVERSION_BUILD_ADDR)); }
        }

        public Version TranscapSoftwareVersion
        {
            // The arguments are passed in the order major, minor, build, so the bytes at 30, 31
            // and 32 fill the Version's major, minor and build parts; for example bytes 30=1,
            // 31=2, 32=3 give 1.2.3.
            get { return new Version(GetByte(FACTOOP_COMMAND_TRANSCAPVERSION_MAJOR_ADDR), GetByte(FACTOOP_COMMAND_TRANSCAPVERSION_MINOR_ADDR), GetByte(FACTOOP_COMMAND_TRANSCAPVERSION_BUILD_ADDR)); }
        }

        /// <summary>
        /// Widened from the byte at 22, so the result never exceeds 255.
        /// </summary>
        public int ServiceCodesMaxNumberSoftLimit
        {
            get { return GetByte(FACTOOP_SERVICECODE_MAXNUMBER_SOFTLIMIT_ADDRESS); }
        }

        public int BadgesMaxNumberSoftLimit
        {
            get { return GetByte(FACTOOP_BADGES_MAXNUMBER_SOFTLIMIT_ADDRESS); }
        }

        /// <summary>
        /// Each lock flag from here on passes an address and a bit position to GetBit and differs
        /// from the others only in those two constants, so moving a flag means changing its
        /// constant, not the property.
        /// </summary>
        public bool AccessCodesLengthLock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS1_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS1_ACCESSCODESLENGTH_BIT); }
        }

        public bool BacklightLock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS1_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS1_BACKLIGHT_BIT); }
        }

        public bool SoundIndicationLevelLock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS1_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS1_SOUNDINDICATIONLEVEL_BIT); }
        }

        public bool LEDFunctionLock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS1_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS1_LEDFUNCTION_BIT); }
        }

        public bool VocalLanguageLock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS1_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS1_VOCALLANGUAGE_BIT); }
        }

        public bool EnvelopeNumberLock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS1_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS1_ENVELOPENUMBER_BIT); }
        }

        /// <summary>
        /// Bit 6 is the highest bit of byte 16 that this class reads.
        /// </summary>
        public bool MessageOrWarningFunctionActivationLock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS1_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS1_MESSAGEORWARNINGFUNCTIONACTIVATION_BIT); }
        }

        /// <summary>
        /// Function key locks map key n to bit n - 1 of byte 17; for example, key 5 reads bit 4.
        /// </summary>
        public bool FunctionKeyConfiguration1Lock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS2_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY1_BIT); }
        }

        public bool FunctionKeyConfiguration2Lock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS2_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY2_BIT); }
        }

        public bool FunctionKeyConfiguration3Lock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS2_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY3_BIT); }
        }

        public bool FunctionKeyConfiguration4Lock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS2_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY4_BIT); }
        }

        public bool FunctionKeyConfiguration5Lock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS2_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY5_BIT); }
        }

        public bool FunctionKeyConfiguration6Lock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS2_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY6_BIT); }
        }

        public bool FunctionKeyConfiguration7Lock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS2_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY7_BIT); }
        }

        /// <summary>
        /// Bit 7 is the top bit of byte 17, so the eight key locks fill the whole byte.
        /// </summary>
        public bool FunctionKeyConfiguration8Lock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS2_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS2_FUNCTIONKEY8_BIT); }
        }

        /// <summary>
        /// Keyboard group association and old range compatibility share byte 18 with the frost
        /// protection and warning locks at bits 5 and 7.
        /// </summary>
        public bool KeyboardGroupAssociationLock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS3_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS3_KEYBOARDGROUPASSOCIATION_BIT); }
        }

        public bool OldRangeCompatibilityLock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS3_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS3_OLDRANGECOMPATIBILITY_BIT); }
        }

        /// <summary>
        /// Bits 2 to 4 and bit 6 of byte 18 are skipped between these flags, so exposing one of
        /// them needs only a new constant and property.
        /// </summary>
        public bool FrostProtectionFunctionLock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS3_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS3_FROSTPROTECTIONFUNCTION_BIT); }
        }

        public bool WarningFunctionLock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS3_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS3_WARNINGFUNCTION_BIT); }
        }

        /// <summary>
        /// Zone lock 1 reads bit 0 and zone lock 2 reads bit 1 of byte 19.
        /// </summary>
        public bool PartiallyActiveZones1Lock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS4_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS4_PARTACTIVEZONES1_BIT); }
        }

        public bool PartiallyActiveZones2Lock
        {
            get { return GetBit(FACTOOP_COMMAND_PARAMETERSLOCKS4_ADDR, FACTOOP_COMMAND_PARAMETERSLOCKS4_PARTACTIVEZONES2_BIT); }
        }

        /// <summary>
        /// Unlike the lock flags above, this reads byte 26, outside the 16-19 lock range.
        /// </summary>
        public bool KeyboardOptionsProxy
        {
            get { return GetBit(FACTOOP_COMMAND_KEYBOARDOPTIONS_ADDR, FACTOOP_COMMAND_KEYBOARDOPTIONS_PROXY_BIT); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Passes the raw bytes unchanged to the base constructor.
        /// </summary>
        public MemoryAreaCommandFactoryOptions602Bo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Wraps an existing memory area object; the dictionary constructor below routes through
        /// this one.
        /// </summary>
        public MemoryAreaCommandFactoryOptions602Bo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
        }

        /// <summary>
        /// Extracts the memory area from the parameter dictionary with GetParameterMemoryArea, then
        /// chains to the MemoryAreaBo constructor above.
        /// </summary>
        public MemoryAreaCommandFactoryOptions602Bo(IDictionary<string, object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
