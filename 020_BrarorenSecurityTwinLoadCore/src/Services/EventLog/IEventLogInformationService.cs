using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.EventLog;

namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
  /// <summary>
  /// Interface definition of the service managing the information of the event-log (extracting of labels, etc.).
  /// </summary>
  public interface IEventLogInformationService
  {
    /// <summary>
    /// Converts the memoryArea data extracted from the device of the System to a EventLogSynthesisViewModel object.
    /// </summary>
    /// <param name="memoryArea">The memory Area.</param>
    /// <param name="type">The type.</param>
    /// <param name="addressInova">The Inova address.</param>
    /// <param name="modeDebug">Set to true if the export is for debugging purpose.</param>
    /// <returns>The EventLogSynthesisViewModel object.</returns>
    EventLogSynthesisViewModel ConvertToEventLogSynthesisViewModel(MemoryAreaBo memoryArea, TypeDevice type, string addressInova, bool modeDebug = false);

    /// <summary>
    /// Updates the labels of a EventLogSynthesisItem.
    /// </summary>
    /// <param name="synthesisItem">The synthesisItem to update.</param>
    /// <param name="modeDebug">Set to true if the export is for debugging purpose.</param>
    void UpdateLabels(EventLogSynthesisItem synthesisItem, bool modeDebug = false);
  }
}
