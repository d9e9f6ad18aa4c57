/*
 * Gives the command devices their own service-code parameter view model type, adding no behaviour
 * of its own. Every constructor argument is passed unchanged to ServiceCodeParameterViewModel.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels
{
    internal class CommandServiceCodeParameterViewModel : ServiceCodeParameterViewModel
    {
        /// <summary>
        /// Adds no state or checks. Unlike the badge variants, it also forwards the list of
        /// identification numbers already taken, and the base decides how that list is used.
        /// </summary>
        public CommandServiceCodeParameterViewModel(string title, string description, AlarmSystemServiceCode genericCode, string validationString,
            int charNumber, IAlarmSystemDeviceBo alarmSystem, IDeviceWithServiceCodes deviceWithGenericCodes, int maximumCharNumber, IList<byte> identificationNumberTakenValues, IList<NumberFunctionKeyExtended> availableFunctionKeys)
         : base(title, description, genericCode, validationString, charNumber, alarmSystem, deviceWithGenericCodes, maximumCharNumber, identificationNumberTakenValues, availableFunctionKeys)
        {
        }
    }
}
