/*
 * Ties the common service code parameter view model to alarm-system types by taking an
 * AlarmSystemServiceCode and an IAlarmSystemDeviceBo. It adds no fields or behaviour, so all
 * state, validation and editing stay in the base class.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
	internal class AlarmSystemServiceCodeParameterViewModel : Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels.ServiceCodeParameterViewModel
	{
		#region Constructors

		/// <summary>
		/// Each argument goes to the base constructor in the same order. The
		/// identificationNumberTakenValues list is the one argument the hand-badge view model does
		/// not take.
		/// </summary>
		public AlarmSystemServiceCodeParameterViewModel(
			String title,
			String description,
			AlarmSystemServiceCode genericCode,
			String validationString,
			Int32 charNumber,
			IAlarmSystemDeviceBo alarmSystem,
			IDeviceWithServiceCodes deviceWithGenericCodes,
			Int32 maximumCharNumber,
			IList<Byte> identificationNumberTakenValues,
			IList<NumberFunctionKeyExtended> availableFunctionKeys)
			: base(title, description, genericCode, validationString, charNumber, alarmSystem, deviceWithGenericCodes, maximumCharNumber, identificationNumberTakenValues, availableFunctionKeys)
		{ }

		#endregion // Constructors
	}
}
