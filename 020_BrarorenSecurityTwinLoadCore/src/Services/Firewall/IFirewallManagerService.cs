namespace Braroren.Security.TwinLoad.Core.Services.Firewall
{
  /// <summary>
  /// Interface definition of the service used to manage the user policy in the context of the firewall security.
  /// </summary>
  public interface IFirewallManagerService
  {
    /// <summary>
    /// Determines whether the connected user is administrator.
    /// </summary>
    /// <returns></returns>
    bool IsUserAdministrator();

    /// <summary>
    /// Determines whether the firewall is enabled.
    /// </summary>
    /// <returns></returns>
    bool IsFirewallEnabled();

    /// <summary>
    /// Closes the TwinLoad UPnP discovery port.
    /// </summary>
    /// <returns></returns>
    bool CloseTwinLoadUPnPDiscoveryPort();

    /// <summary>
    /// Opens the TwinLoad UPnP discovery port.
    /// </summary>
    /// <returns></returns>
    bool OpenTwinLoadUPnPDiscoveryPort();

    /// <summary>
    /// Determines whether the TwinLoad UPnP discovery port is opened.
    /// </summary>
    /// <returns></returns>
    bool TwinLoadUPnPDiscoveryPortOpened();
  }
}
