using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector
{
    /// <summary>
    ///   This class represents the factory settings memory area of index E02.
    /// </summary>
    [TypeDevice(TypeDevice.Detector)]
    [Descriptor(0xE02)]
    [TypeMemoryArea(TypeMemoryArea.FactorySettings)]
    public class MemoryAreaDetectorFactorySettings0E02Bo : MemoryAreaDetectorFactorySettings702Bo
    {
        #region Offset definition
        ///<summary>
        ///  FACTORY SETTINGS PARAMETERS LOCK 1 world offset address.
        ///</summary>
        protected const int FACTOST_PARAMETERSLOCKS1_ADDR = 68;
        ///<summary>
        ///  FACTORY SETTINGS PARAMETERS LOCK 2 world offset address.
        ///</summary>
        protected const int FACTOST_PARAMETERSLOCKS2_ADDR = 69;
        ///<summary>
        ///  FACTORY SETTINGS PARAMETERS LOCK 3 world offset address.
        ///</summary>
        protected const int FACTOST_PARAMETERSLOCKS3_ADDR = 70;
        ///<summary>
        ///  FACTORY SETTINGS PARAMETERS LOCK 4 world offset address.
        ///</summary>
        protected const int FACTOST_PARAMETERSLOCKS4_ADDR = 71;
        #endregion
        #region Override offset
        /// <summary>
        /// The lock bytes in this area sit at offsets 68 to 71. Each override points the base
        /// class's lock bit reads at these offsets.
        /// </summary>
        protected override int ParametersLocks1
        {
            get { return FACTOST_PARAMETERSLOCKS1_ADDR; }
        }


        /// <summary>
        /// The second lock byte is at 69, right after the first.
        /// </summary>
        protected override int ParametersLocks2
        {
            get { return FACTOST_PARAMETERSLOCKS2_ADDR; }
        }

        /// <summary>
        /// The third lock byte is at 70.
        /// </summary>
        protected override int ParametersLocks3
        {
            get { return FACTOST_PARAMETERSLOCKS3_ADDR; }
        }

        /// <summary>
        /// The fourth lock byte is at 71. The four lock bytes must stay contiguous with the
        /// constants above.
        /// </summary>
        protected override int ParametersLocks4
        {
            get { return FACTOST_PARAMETERSLOCKS4_ADDR; }
        }
        #endregion

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorFactorySettings0E02Bo" /> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaDetectorFactorySettings0E02Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorFactorySettings0E02Bo" /> class.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        public MemoryAreaDetectorFactorySettings0E02Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorFactorySettings0E02Bo" /> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaDetectorFactorySettings0E02Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
