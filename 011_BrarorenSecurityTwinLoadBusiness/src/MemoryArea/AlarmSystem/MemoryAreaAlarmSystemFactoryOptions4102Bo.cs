using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business object matchs 'AlarmSystemFactoryOptions' memory area and its descriptor '4102'.<br/>
    /// Device system factory options, withdrawn. Represents all base factory settings.<br/>
    /// Each system bit matchs: '0' {unlocked or not activated} or '1' {locked or activated}.
    /// </summary>
    [TypeMemoryAreaAttribute(TypeMemoryArea.FactoryOptions)]
    [DescriptorAttribute(0x4102)]
    [TypeDeviceAttribute(TypeDevice.AlarmSystem)]
    public class MemoryAreaAlarmSystemFactoryOptions4102Bo : MemoryAreaAlarmSystemFactoryOptions3102Bo
    {
        #region CONST
        /// <summary> 'AlarmSystem' factory options 'ParametersLocks7' system parameters locks 'AnomalySoundSignalization' bit. </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ANOMALYSOUNDSIGNALIZATION_BIT = 1;
        #endregion

        #region CONST - GENERIC INFORMATIONS

        /// <summary> 'UserParams' factory options 'OriginalInovaId' start address. </summary>
        protected const int USERPARAMS_ORIGINALINOVAID_START = 58;
        /// <summary> 'UserParams' factory options 'OriginalInovaId' length. </summary>
        protected const int USERPARAMS_ORIGINALINOVAID_LENGTH = 3;
        #endregion

        #region PROPERTIES
        /// <summary>'AlarmSystem' factory options 'ParametersLocks7' system parameters locks 'AnomalySoundSignalization' bit (unlock = 0 | lock = 1).</summary>
        public bool AnomalySoundSignalizationLock
        {
            get
            {
                // The lock sits at byte 52, bit 1, and is read-only here. A bit value of 1 means
                // the user parameter 'AnomalySoundSignalization' is locked, and 0 means it is
                // unlocked. The byte address is written inline rather than as a constant, so if
                // the layout moves, this literal has to be changed by hand.
                return GetBit(52, MemoryAreaAlarmSystemFactoryOptions4102Bo.FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ANOMALYSOUNDSIGNALIZATION_BIT);
            }
        }

        /// <summary>'UserParams' factory options 'OriginalInovaId' variable datas (58 to 60).</summary>
        public byte[] OriginalInovaId
        {
            // Returns the 3 bytes at offsets 58, 59 and 60 as raw bytes, with no conversion to a
            // number. Callers that compare identifiers should compare all three bytes in order.
            // The address and length constants must stay in step with the range given in the
            // summary.
            get { return GetBytes(USERPARAMS_ORIGINALINOVAID_START, USERPARAMS_ORIGINALINOVAID_LENGTH); }
        }
        #endregion

        #region CTOR
        /// <summary>Constructor.</summary>
        /// <param name="content">Memory content.</param>
        public MemoryAreaAlarmSystemFactoryOptions4102Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="memoryArea">Memory area.</param>
        public MemoryAreaAlarmSystemFactoryOptions4102Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="parameters">Services parameters.</param>
        public MemoryAreaAlarmSystemFactoryOptions4102Bo(IDictionary<string, object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }
        #endregion
    }
}
