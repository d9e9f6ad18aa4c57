/*
 * Extends the inherited detector device with one extra alarm indication setting kept in the
 * user-parameters memory area, and reports that its video firmware cannot be updated. The setting
 * is reached only when UserParameters holds a MemoryAreaDetectorUserParameters0E04Bo. With any
 * other area, reads give a fixed default and writes are dropped. Constructors forward to the base
 * type, and a typed visibility lookup turns a property selector into member info for the inherited
 * visibility check.
 */
#region using directives

using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;

#endregion

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector
{
    /// <summary>
    /// The attributes attach the device kind, the descriptor value and the firmware-name filters to
    /// the type, and nothing in this class reads them.
    /// </summary>
    [TypeDevice(TypeDevice.Detector)]
    [Descriptor(2048 + 1024 + 512 + 4)]
    [FilterPrincipalFirmware(".Det-Ext-Basic", false)]
    [FilterRadioFirmware(".Radio-Det-Ext")]
    [FilterVideoFirmware(".Video-Det-Ext")]
    public class DetectorDevice0E04Bo : DetectorDevice704Bo
    {
        /// <summary>
        /// Fixed to false for every instance, whatever memory areas are loaded.
        /// </summary>
        public override Boolean IsVideoFirmwareUpdatable
        {
            get
            {
                return false;
            }
        }

        #region properties

            #region IndicationTypeAlarmExtended

        [ParameterLockingAttribute("IndicationTypeAlarmLock", TypeMemoryArea.UserParameters)]
            public DetectorIndicationTypeAlarmExtended IndicationTypeAlarmExtended
            {
                get
                {
                    // The type test guards the cast, because only the 0E04 user-parameters layout
                    // has this field. Any other area type, or a null UserParameters (for which
                    // `is` is false), falls through to the FourFlash default.
                    if (UserParameters is MemoryAreaDetectorUserParameters0E04Bo)
                    {
                        return ((MemoryAreaDetectorUserParameters0E04Bo) UserParameters).IndicationTypeAlarmExtended;
                    }
                    return DetectorIndicationTypeAlarmExtended.FourFlash;
                }
                set
                {
                    // Writes only when the area has the right type and the value actually differs,
                    // so an equal value never reaches the memory area's setter. With another area
                    // type the assignment is silently ignored.
                    if (UserParameters is MemoryAreaDetectorUserParameters0E04Bo
                        && ((MemoryAreaDetectorUserParameters0E04Bo) UserParameters).IndicationTypeAlarmExtended != value)
                    {
                        ((MemoryAreaDetectorUserParameters0E04Bo) UserParameters).IndicationTypeAlarmExtended = value;
                    }
                }
            }
            #endregion

        #endregion

        #region constructors

        public DetectorDevice0E04Bo(Guid id
                                , Guid installationId
                                , int deviceIndex
                                , string addressInova
                                , DateTime dateLastLogin
                                , IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas
                                , bool loaded
            )
            : base(id
                   , installationId
                   , deviceIndex
                   , addressInova
                   , dateLastLogin
                   , memoryAreas
                   , loaded)
        {}

        /// <summary>
        /// Builds a device from a loose parameter dictionary. Both ids become Guid.Empty and the
        /// address is the fixed string shown, while index, last login, memory areas and the loaded
        /// flag come from the inherited GetParameter helpers.
        /// </summary>
        public DetectorDevice0E04Bo(IDictionary<String, Object> parameters)
            : this(
                Guid.Empty
                , Guid.Empty
                , GetParameterDeviceIndex(parameters)
                , "000000"
                , GetParameterDateLastLogin(parameters)
                , GetParameterMemoryAreas(parameters)
                , GetParameterLoaded(parameters))
        {}

        public DetectorDevice0E04Bo(DetectorDeviceBo device)
            : base(device)
        {}

        #endregion

        #region public methods

            #region visibility methods

            /// <summary>
            /// Lets callers name a property by lambda, for example GetParameterVisibility(d =&gt;
            /// d.IndicationTypeAlarmExtended). The selector is turned into member info and handed
            /// to the inherited non-generic overload.
            /// </summary>
            public ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<DetectorDevice0E04Bo, TValue>> selector)
            {
                return GetParameterVisibility(selector.GetMemberInfo());
            }
            #endregion

        #endregion
    }
}
