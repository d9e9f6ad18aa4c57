using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business object matchs 'AlarmSystemUserParameters' memory area and its descriptors '3103'.<br/>
    /// Device system user parameters withdrawn. Information about user parameters.<br/>
    /// </summary>
    [TypeMemoryAreaAttribute(TypeMemoryArea.UserParameters)]
    [DescriptorAttribute(0x3103)]
    [TypeDeviceAttribute(TypeDevice.AlarmSystem)]
    public class MemoryAreaAlarmSystemUserParameters3103Bo : MemoryAreaAlarmSystemUserParameters2103Bo
    {
        #region CONST - PARAMETERS

        /// <summary>'UserParams' parameters 'AnomalySoundSignalization' address in memory.</summary>
        protected const int USERPARAMS_ANOMALYSOUNDSIGNALIZATION_ADDR = 0x007B;
        /// <summary>'UserParams' parameters 'SoundIndicationLevelExtended' min value in memory.</summary>
        protected const int USERPARAMS_SOUNDINDICATIONLEVELEXTENDED_MINVALUE = 0x00;
        #endregion

        #region PROPERTIES - PARAMETERS

        /// <summary>'UserParams' parameters 'AnomalySoundSignalization' value (disabled = 0x00 | enabled = 0x01).</summary>
        public AlarmSystemFunctionState AnomalySoundSignalization
        {
            // Reads the single byte at 0x7B (123) and converts it to the enum. A byte value with
            // no matching enum member is not rejected here.
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_ANOMALYSOUNDSIGNALIZATION_ADDR); }
            // Writes the underlying value of the enum truncated to one byte at the same address,
            // so enum values must fit in 0 to 255.
            set { SetByte(USERPARAMS_ANOMALYSOUNDSIGNALIZATION_ADDR, (byte)value); }
        }
        #endregion

        #region PROPERTIES - EXTENDED PARAMETERS

        /// <summary>'UserParams' parameters 'SoundIndicationLevelExtended' value in memory.</summary>
        public override byte SoundIndicationLevel
        {
            // The level lives in byte 28, with 8 as the upper bound and 0 as the lower bound. This
            // override replaces the base class range with the extended one for this descriptor.
            get { return GetByteAsBoundedValue(28, 8, USERPARAMS_SOUNDINDICATIONLEVELEXTENDED_MINVALUE); }
            set
            {
                // The setter uses the same address and the same bounds as the getter, so reading
                // back a written value stays consistent.
                SetByteAsBoundedValue(28, 8, USERPARAMS_SOUNDINDICATIONLEVELEXTENDED_MINVALUE, value);
            }
        }

        /// <summary>'UserParams' parameters 'SoundIndicationLevelExtended' min value in memory, from memory.</summary>
        public static byte SoundIndicationLevelExtendedMin
        {
            // Exposes the same minimum that the getter and setter use, so user interfaces can
            // build their range from it.
            get { return MemoryAreaAlarmSystemUserParameters3103Bo.USERPARAMS_SOUNDINDICATIONLEVELEXTENDED_MINVALUE; }
        }

        /// <summary>'UserParams' parameters 'SoundIndicationLevelExtended' max value in memory, from memory.</summary>
        public static byte SoundIndicationLevelExtendedMax
        {
            // This value must stay equal to the literal 8 passed to the getter and setter above.
            // Otherwise the advertised range and the range actually stored will disagree.
            get { return 8; }
        }
        #endregion

        #region CTOR
        /// <summary>Constructor.</summary>
        /// <param name="content">Memory content.</param>
        public MemoryAreaAlarmSystemUserParameters3103Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="memoryArea">Memory area.</param>
        public MemoryAreaAlarmSystemUserParameters3103Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="parameters">Services parameters.</param>
        public MemoryAreaAlarmSystemUserParameters3103Bo(IDictionary<string, object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }
        #endregion
    }
}
