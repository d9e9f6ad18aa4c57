using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector
{
    /// <summary>
    /// Factory options area for the door detector. All of its behaviour comes from the base class,
    /// and this class only binds the descriptor and the memory area type.
    /// </summary>
    [Descriptor(1793)]
    [TypeDevice(TypeDevice.Detector)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaDetectorFactoryOptions701Bo : MemoryAreaDetectorFactoryOptionsBo
    {
        #region Constructor

        /// <summary>
        /// Public constructor (used to create business objects from file or with no content)
        /// </summary>
        public MemoryAreaDetectorFactoryOptions701Bo(System.Byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Builds the object from an area that has already been loaded.
        /// </summary>
        public MemoryAreaDetectorFactoryOptions701Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="parameters">The parameters values list</param>
        /// <exception cref="ArgumentNullException">Raised if the parameters value list is null</exception>
        /// <exception cref="ArgumentOutOfRangeException">Raised if one of the parameters value doesn't correspond to the specified list of parameters</exception>
        public MemoryAreaDetectorFactoryOptions701Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
