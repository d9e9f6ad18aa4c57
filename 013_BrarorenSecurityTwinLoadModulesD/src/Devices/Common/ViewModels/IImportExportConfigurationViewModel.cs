using System.Windows.Input;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// Informations tab of a device that can create (export) and import a typical configuration.
    /// </summary>
    public interface IImportExportConfigurationViewModel
    {
        ICommand CreateTypicalConfigurationCommand { get; }

        ICommand ImportTypicalConfigurationCommand { get; }
    }
}
