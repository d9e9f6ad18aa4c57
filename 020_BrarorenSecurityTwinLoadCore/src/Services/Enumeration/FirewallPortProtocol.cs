namespace Braroren.Security.TwinLoad.Core.Services.Enumeration
{
    /// <summary>
    /// Provides the firewall port protocol.
    /// </summary>
    public class FirewallPortProtocol
    {
        /// <summary>
        /// TCP port.
        /// </summary>
        public const string Tcp = "TCP";

        /// <summary>
        /// UDP port.
        /// </summary>
        public const string Udp = "UDP";
    }
}
