using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
	/// <summary>
	/// Define alarm system factory options 21.02 memory area business object.
	/// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(0x2102)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaAlarmSystemFactoryOptions2102Bo : MemoryAreaAlarmSystemFactoryOptions1102Bo
    {
    	#region Define constants
		/// <summary>
		/// Alarm system parameters 7 locks active zones signalization bit.
		/// </summary>
        protected const int FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ACTIVEZONESSIGNALIZATION_BIT = 2;
		#endregion
        #region Public Property
		#region Parameters locks 7
		/// <summary>
		/// Return true if the active zones signalization has been changed
		/// </summary>
		public bool ActiveZonesSignalizationLock
		{
			// Bit 2 of lock byte 7. With this flag the mapped bits of that byte become 2 to 7, and
			// bits 0 and 1 are still not read.
			get { return this.GetBit(FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ADDR, FACTOOP_ALARMSYSTEM_PARAMETERSLOCKS7_ACTIVEZONESSIGNALIZATION_BIT); }
		}
		#endregion
		#endregion
		#region Constructors
		/// <summary>
		/// Memory area alarm system 21.02 bo constructor		
		/// </summary>
		/// <param name="content">Content of memory area</param>
		public MemoryAreaAlarmSystemFactoryOptions2102Bo(byte[] content)
			: base(content)
		{
		}

		/// <summary>
		/// Memory area alarm system 21.02 bo constructor		
		/// </summary>
		/// <param name="memoryArea">Memory area business object</param>
		public MemoryAreaAlarmSystemFactoryOptions2102Bo(MemoryAreaBo memoryArea)
			: base(memoryArea)
		{
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Constructor by Pooling
		/// </summary>
		/// <param name="parameters">Pooling parameters</param>
		public MemoryAreaAlarmSystemFactoryOptions2102Bo(IDictionary<string, object> parameters)
			: this(MemoryAreaBo.GetParameterMemoryArea(parameters))
		{

		}
		#endregion
    }
}
