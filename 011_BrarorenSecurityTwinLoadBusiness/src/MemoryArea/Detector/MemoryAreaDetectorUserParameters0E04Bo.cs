/*
 * Extends the detector user parameters area with one extra setting, held in the byte at offset 43
 * and exposed as a DetectorIndicationTypeAlarmExtended value.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector
{
    [Descriptor(3588)]
    [TypeDevice(TypeDevice.Detector)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaDetectorUserParameters0E04Bo : MemoryAreaDetectorUserParameters704Bo
    {
        #region Properties

        /// <summary>
        /// The getter turns byte 43 into the enum with GetByteAsEnum, and the setter stores the
        /// enum's numeric value cast to a byte, so both work on that single byte.
        /// </summary>
        public DetectorIndicationTypeAlarmExtended IndicationTypeAlarmExtended
        {
            get
            {
                return GetByteAsEnum<DetectorIndicationTypeAlarmExtended>(43);
            }
            set
            {
                SetByte(43, (byte)value);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Public constructor (used to create business objects from file or with no content)
        /// </summary>
        public MemoryAreaDetectorUserParameters0E04Bo(System.Byte[] content)
            : base(content)
        {
        }

        public MemoryAreaDetectorUserParameters0E04Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Builds a memory area from the parameter dictionary with GetParameterMemoryArea, then
        /// runs through the MemoryAreaBo constructor.
        /// </summary>
        public MemoryAreaDetectorUserParameters0E04Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
