using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
  /// <summary>
  /// Interface definition of the service used to export a event-log.
  /// </summary>
  public interface IExportEventLogService
  {
    /// <summary>
    /// Exports the event-log.
    /// </summary>
    /// <param name="addressInovaSelected">The current selected address in the Inova.</param>
    /// <param name="typeDeviceSelected">The currently selected device type.</param>
    /// <param name="refcodeDeviceSelected">The currently selected device refcode.</param>
    /// <param name="memoryArea">The memoryArea.</param>
    /// <param name="modeDebug">Set to true if the export is for debugging purpose.</param>
    void Export(string addressInovaSelected, TypeDevice typeDeviceSelected, int refcodeDeviceSelected, MemoryAreaBo memoryArea, bool modeDebug = false);

    /// <summary>
    /// Exports the event-log.
    /// </summary>
    /// <param name="addressInovaSelected">The current selected address in the Inova.</param>
    /// <param name="typeDeviceSelected">The currently selected device type.</param>
    /// <param name="refcodeDeviceSelected">The currently selected device refcode.</param>
    /// <param name="fileName">The name of the file to export.</param>
    /// <param name="memoryArea">The memoryArea.</param>
    /// <param name="modeDebug">Set to true if the export is for debugging purpose.</param>
    void Export(string addressInovaSelected, TypeDevice typeDeviceSelected, int refcodeDeviceSelected, string fileName, MemoryAreaBo memoryArea, bool modeDebug = false);
  }
}
