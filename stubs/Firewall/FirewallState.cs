// Stands in for the state the Windows Firewall service keeps (hnetcfg.dll): whether the firewall of the
// current profile is on, its named rules and its globally opened ports. One state per process; the
// firewall is off until something turns it on.
using System;
using System.Collections.Generic;

namespace HNetCfg
{
    /// <summary>
    /// The firewall of this machine as the stand-in classes see it.
    /// </summary>
    internal static class FirewallState
    {
        internal static readonly object SyncRoot = new object();

        /// <summary>
        /// Whether the firewall of the current profile is on. Off by default.
        /// </summary>
        internal static bool FirewallEnabled;

        /// <summary>
        /// Named rules, by name (the lookup ignores case, as Windows does).
        /// </summary>
        internal static readonly Dictionary<string, FwRule> Rules = new Dictionary<string, FwRule>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Globally opened ports, by port number and IANA protocol number.
        /// </summary>
        internal static readonly Dictionary<Tuple<int, int>, FwOpenPort> OpenPorts = new Dictionary<Tuple<int, int>, FwOpenPort>();
    }
}
