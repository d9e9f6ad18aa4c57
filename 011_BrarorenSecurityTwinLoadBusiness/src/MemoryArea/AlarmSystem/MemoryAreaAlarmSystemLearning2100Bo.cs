using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business object matchs 'AlarmSystemLearning' memory area and its descriptors '2100'.<br/>
    /// Device system learning withdrawn. Information about learning options (alarm system special options and detectors can rooms options).<br/>
    /// Alarm system special options, system bit matchs: '0' {option refused} or '1' {option accepted}.<br/>
    /// Detectors options, detector bit matchs: '0' {detector present in secured area} or '1' {detector absent in secured area}, detector bits are used in 'Taupe' memory area.
    /// </summary>
    [TypeMemoryAreaAttribute(TypeMemoryArea.Learning)]
    [DescriptorAttribute(0x2100)]
    [TypeDeviceAttribute(TypeDevice.AlarmSystem)]
    public class MemoryAreaAlarmSystemLearning2100Bo : MemoryAreaAlarmSystemLearning1100Bo
    {
        #region CONST - INFORMATIONS & EXTENDED INFORMATIONS

        /// <summary>'AlarmSystem' learning 'Informations & ExtendedInformations' battery presence bit.</summary>
        protected const int LEARNING_ALARMSYSTEM_INFO_EXT_BATTERY_PRESENCE_BIT = 7;
        #endregion

        #region PROPERTIES - INFORMATIONS & EXTENDED INFORMATIONS

        /// <summary>'AlarmSystem' learning 'Informations & ExtendedInformations' battery presence bit.</summary>
        public override bool BatteryPresence
        {
            // The flag is read from byte 16, bit 7, and overrides the base class definition of
            // BatteryPresence for this descriptor. The byte address is written inline, so a layout
            // change means editing this literal.
            get { return GetBit(16, MemoryAreaAlarmSystemLearning2100Bo.LEARNING_ALARMSYSTEM_INFO_EXT_BATTERY_PRESENCE_BIT); }
        }
        #endregion

        #region CTOR
        /// <summary>Constructor.</summary>
        /// <param name="content">Memory content.</param>
        public MemoryAreaAlarmSystemLearning2100Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="memoryArea">Memory area.</param>
        public MemoryAreaAlarmSystemLearning2100Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="parameters">Services parameters.</param>
        public MemoryAreaAlarmSystemLearning2100Bo(IDictionary<string, object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }
        #endregion
    }
}
