namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Exports the online-warranty file of the installation.
    /// </summary>
    public interface IExportOnlineWarrantyService
    {
        void ExportOnlineWarrantyFile();
    }
}
