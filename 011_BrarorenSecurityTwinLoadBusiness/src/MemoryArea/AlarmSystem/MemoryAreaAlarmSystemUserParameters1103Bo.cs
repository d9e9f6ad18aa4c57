/*
 * Extends the descriptor 0x103 alarm system user-parameter area with one more setting,
 * SystemRearmament, stored as a single bit, and tags the class with descriptor 0x1103. Its
 * constructors take raw bytes, an existing MemoryAreaBo, or a dictionary. The dictionary form
 * pulls the MemoryAreaBo out with GetParameterMemoryArea and passes it to the MemoryAreaBo
 * constructor.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
	[TypeMemoryArea(TypeMemoryArea.UserParameters)]
	[TypeDevice(TypeDevice.AlarmSystem)]
	[Descriptor(0x1103)]
	public class MemoryAreaAlarmSystemUserParameters1103Bo : MemoryAreaAlarmSystemUserParameters103Bo
	{
		#region Constants

		/// <summary>
		/// Byte 121, bit 0 holds the rearm flag; the 0x2103 subclass adds its own flag at byte 122,
		/// so the two do not share a bit.
		/// </summary>
		protected const int USERPARAMS_SYSTEMREARMAMENT_ADDR = 121;
		protected const int USERPARAMS_SYSTEMREARMAMENT_BIT = 0;

		#endregion

		#region Properties

		public AlarmSystemFunctionState SystemRearmament
		{
			// A set bit reads as Active and a clear bit as Inactive; the setter sets the bit only
			// for Active, so any other value clears it.
			get { return GetBit(USERPARAMS_SYSTEMREARMAMENT_ADDR, USERPARAMS_SYSTEMREARMAMENT_BIT) ? AlarmSystemFunctionState.Active : AlarmSystemFunctionState.Inactive; }
			set { SetBit(USERPARAMS_SYSTEMREARMAMENT_ADDR, USERPARAMS_SYSTEMREARMAMENT_BIT, value == AlarmSystemFunctionState.Active); }
		}

		#endregion

		#region Methods public
		#region Constructors

		public MemoryAreaAlarmSystemUserParameters1103Bo(Byte[] content)
				: base(content)
		{
		}

		public MemoryAreaAlarmSystemUserParameters1103Bo(MemoryAreaBo memoryArea)
			: base(memoryArea)
		{
		}

		/// <summary>
		/// Goes through the MemoryAreaBo overload, so building from a dictionary works the same as
		/// passing the area directly.
		/// </summary>
		public MemoryAreaAlarmSystemUserParameters1103Bo(IDictionary<String, Object> parameters)
			: this(MemoryAreaBo.GetParameterMemoryArea(parameters))
		{
		}

		#endregion
		#endregion
	}
}
