/*
 * Builds the input card device object for descriptor 0, with three ways to make it: from explicit
 * field values, from a parameter dictionary, or by copying another InputCardDeviceBo. The
 * dictionary constructor starts with empty ids and the address "000000". It then replaces that
 * address with the InovaId of the alarm system's first input card when the dictionary's alarm
 * system reports a connected card.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device
{
	[TypeDevice(TypeDevice.InputCard)]
	[Descriptor(0)]
	public sealed class InputCardDevice000Bo : InputCardDeviceBo
	{
		#region Methods public
		#region Constructors

		public InputCardDevice000Bo(
			Guid id,
			Guid installationId,
			int deviceIndex,
			string addressInova,
			DateTime dateLastLogin,
			IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas,
			Boolean loaded)
			: base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
		{
		}

		public InputCardDevice000Bo(IDictionary<string, object> parameters)
			: this(
			Guid.Empty,
	        Guid.Empty,
	        GetParameterDeviceIndex(parameters),
	        "000000",
	        GetParameterDateLastLogin(parameters),
			GetParameterMemoryAreas(parameters),
			GetParameterLoaded(parameters))
		{
			// The `as` cast gives null when the parameter is missing or is not an
			// IAlarmSystemDeviceBo, and the next check handles that case.
			var alarmSystem = GetParameterAlarmSystem(parameters) as IAlarmSystemDeviceBo;
			// The checks run left to right, so the null tests happen before Any() is called; if
			// any check fails, the address stays "000000".
			if (alarmSystem != null && alarmSystem.IsInputCardConnected && alarmSystem.InputCardDevices != null && alarmSystem.InputCardDevices.Any())
			{
				// Only the first listed input card is used, even when several are present.
				AddressInova = alarmSystem.InputCardDevices.First().InovaId;
			}
		}

		public InputCardDevice000Bo(InputCardDeviceBo device)
			: base(device)
		{
		}

		#endregion
		#endregion
	}
}
