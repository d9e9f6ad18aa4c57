/*
 * Adds two one-byte settings to the command device's user-parameters layout inherited from the 601
 * variant, and moves its function-key relay table. Each setting is read from its fixed offset as
 * an AlarmSystemFunctionState and written back as the enum's value cast to a byte. The two
 * overrides replace the inherited relay accessors, placing each key's relay byte at 0x38 plus the
 * key number.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Command;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command
{
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    [Descriptor(2304)]
    [TypeDevice(TypeDevice.Command)]
    public class MemoryAreaCommandUserParameters900Bo : MemoryAreaCommandUserParameters601Bo
    {
        /// <summary>
        /// Relay table base with one byte per key, so keys 0 to 7 occupy 0x38 to 0x3F, just below
        /// the 0x40 backlight setting; a larger key number lands on those settings bytes.
        /// </summary>
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_RELAY_START              = 0x0038;
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_RELAY_LENGTH             = 0x0001;
        protected const int USERPARAMS_BACKLIGHTONIRDETECTION_ADDR                       = 0x0040;
        protected const int USERPARAMS_NORMALMODEVOCALELANGUAGEACTIVATION_ADDR           = 0x0041;

       public AlarmSystemFunctionState BacklightOnIrDetection
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_BACKLIGHTONIRDETECTION_ADDR); }
            // The Byte cast keeps only the low eight bits of the enum value.
            set { SetByte(USERPARAMS_BACKLIGHTONIRDETECTION_ADDR, (Byte)value); }
        }

        public AlarmSystemFunctionState NormalModeVocaleLanguageActivation
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_NORMALMODEVOCALELANGUAGEACTIVATION_ADDR); }
            set { SetByte(USERPARAMS_NORMALMODEVOCALELANGUAGEACTIVATION_ADDR, (Byte)value); }
        }
        
        public MemoryAreaCommandUserParameters900Bo(byte[] content)
            : base(content) { }

        public MemoryAreaCommandUserParameters900Bo(MemoryAreaBo memoryArea)
            : base(memoryArea) { }

        public MemoryAreaCommandUserParameters900Bo(IDictionary<String, Object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters)) { }

        protected override GateFunctionKeyRelay GetFunctionKeyConfigurationRelay(int functionKey)
        {
            int offset = functionKey + USERPARAMS_FUNCTIONKEYCONFIGURATION_RELAY_START;
            return GetByteAsEnum<GateFunctionKeyRelay>(offset);
        }

        protected override void SetFunctionKeyConfigurationRelay(NumberFunctionKeyExtended functionKeyExtended, GateFunctionKeyRelay relay)
        {
            // The extended key enum's numeric value serves as the key number, so it has to match
            // the int key the getter receives for the same slot. For example, value 3 writes
            // offset 0x3B.
            var offset = (int)functionKeyExtended + USERPARAMS_FUNCTIONKEYCONFIGURATION_RELAY_START;
            SetByte(offset, (Byte)relay);
        }
    }
}
