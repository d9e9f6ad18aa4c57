/*
 * Declares the export and the import of a device's typical configuration. Each call takes an
 * address, a TypeDevice, a refCom and an isEdited flag. The Transmittor variants add a second
 * reference, refComSecondary.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract
{
    /// <summary>
    /// Creates (exports) and imports the typical configuration file of a device.
    /// </summary>
    public interface IImportExportTypicalConfigurationService
    {
        void CreateTypicalConfiguration(string addressInova, TypeDevice typeDevice, string refCom, bool isEdited);

        void CreateTypicalConfigurationTransmittor(string addressInova, TypeDevice typeDevice, string refCom, string refComSecondary, bool isEdited);

        void ImportTypicalConfiguration(string addressInova, TypeDevice typeDevice, string refCom, bool isEdited);

        void ImportTypicalConfigurationTransmittor(string addressInova, TypeDevice typeDevice, string refCom, string refComSecondary, bool isEdited);
    }
}
