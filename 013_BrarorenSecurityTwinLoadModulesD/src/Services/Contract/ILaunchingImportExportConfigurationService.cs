using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Saves the vocal messages of the installation and restores a saved configuration.
    /// </summary>
    public interface ILaunchingImportExportConfigurationService
    {
        void LaunchSaveVocalMessagesManual(TypeDevice typeDevice);

        void LaunchSaveVocalMessagesWarning(TypeDevice typeDevice);

        void LaunchConfigurationRestoration(IAlarmSystemDeviceBo currentAlarmSystem);
    }
}
