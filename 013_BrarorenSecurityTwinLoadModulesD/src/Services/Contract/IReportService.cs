/*
 * Declares report generation in two overloads: one returns nothing, and the other also takes a
 * file name and returns a bool.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Generates the installation report (PDF).
    /// </summary>
    public interface IReportService
    {
        void GenerateInstallationReport(bool addInstallationSummary, bool addDetailedConfiguration);

        bool GenerateInstallationReport(bool addInstallationSummary, bool addDetailedConfiguration, string fileName);
    }
}
