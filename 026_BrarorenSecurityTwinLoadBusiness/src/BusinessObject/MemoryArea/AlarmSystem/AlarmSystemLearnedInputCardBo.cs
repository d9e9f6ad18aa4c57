using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business class representing a learning learned input card of the alarm system.
    /// </summary>
    [TypeLearnedDevice(TypeDevice.InputCard)]
    public class AlarmSystemLearnedInputCardBo : AlarmSystemLearnedDeviceBo
    {
        /// <summary>
        /// Constructor of AlarmSystemLearnedInputCardBo.
        /// </summary>
        /// <param name="inovaId">Inova id.</param>
        /// <param name="refCode">Ref code.</param>
        /// <param name="name">Name.</param>
        /// <param name="manufacturingDate">Manufacturing date.</param>
        /// <param name="deviceIndex">Device index.</param>
        public AlarmSystemLearnedInputCardBo(String inovaId, Int32 refCode, String name, Int32 manufacturingDate, Int32 deviceIndex)
            : base(inovaId, refCode, name, manufacturingDate, deviceIndex)
        {
        }
    }
}
