namespace Braroren.Security.TwinLoad.Core.Services.System
{
  /// <summary>
  /// Interface definition of the service that manage the controller of the system.
  /// </summary>
  public interface ISystemService
  {
    /// <summary>
    /// Determines the state of the system.
    /// </summary>
    /// <returns>The state of the system.</returns>
    string GetSystemState();

    /// <summary>
    /// Determines the state of the system.
    /// </summary>
    /// <param name="withGroupsManagement">A boolean indicating if the groups management is activated.</param>
    /// <returns>The state of the system.</returns>
    string GetSystemState(bool withGroupsManagement);
  }
}
