/*
 * Gives the command devices their own hand-badge parameter view model type, adding no behaviour of
 * its own. Every constructor argument is passed unchanged to HandBadgeParameterViewModel.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels
{
    internal class CommandHandBadgeParameterViewModel : HandBadgeParameterViewModel
    {
        /// <summary>
        /// Adds no state or checks. Whatever the base does with the validation string, the
        /// character counts and the available function keys applies unchanged to command devices.
        /// </summary>
        public CommandHandBadgeParameterViewModel(string title, string description, AlarmSystemServiceCode genericCode, string validationString,
            int charNumber, IAlarmSystemDeviceBo alarmSystem, IDeviceWithServiceCodes deviceWithGenericCodes, int maximumCharNumber, IList<NumberFunctionKeyExtended> availableFunctionKeys)
         : base(title, description, genericCode, validationString, charNumber, alarmSystem, deviceWithGenericCodes, maximumCharNumber, availableFunctionKeys)
        {
        }
    }
}
