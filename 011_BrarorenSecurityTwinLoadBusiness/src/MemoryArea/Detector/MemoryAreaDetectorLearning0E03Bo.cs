using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector
{
    /// <summary>
    /// Shares the EepromLearning703 area type and the whole service code layout with
    /// MemoryAreaDetectorLearning703Bo. Only the descriptor differs.
    /// </summary>
    [Descriptor(3587)]
    [TypeDevice(TypeDevice.Detector)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaDetectorLearning0E03Bo : MemoryAreaDetectorLearning703Bo
    {
        #region Constructor

        /// <summary>
        /// Public constructor (used to create business objects from file or with no content)
        /// </summary>
        public MemoryAreaDetectorLearning0E03Bo(System.Byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Builds the object from an area that has already been loaded.
        /// </summary>
        public MemoryAreaDetectorLearning0E03Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="parameters">The parameters values list</param>
        /// <exception cref="ArgumentNullException">Raised if the parameters value list is null</exception>
        /// <exception cref="ArgumentOutOfRangeException">Raised if one of the parameters value doesn't correspond to the specified list of parameters</exception>
        public MemoryAreaDetectorLearning0E03Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
