// Stands in for the COM class "HNetCfg.FwMgr" of the Windows Firewall (the pre-Vista manager): local
// policy, current profile, its on/off switch and its globally opened ports.
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using NetFwTypeLib;

namespace HNetCfg
{
    /// <summary>
    /// The firewall manager. The program creates it from its ProgID, which is also its full name.
    /// </summary>
    [ProgId("HNetCfg.FwMgr")]
    public class FwMgr : INetFwMgr
    {
        public INetFwPolicy LocalPolicy
        {
            get { return new FwPolicy(); }
        }
    }

    /// <summary>
    /// The local policy: gives the current profile.
    /// </summary>
    public class FwPolicy : INetFwPolicy
    {
        public INetFwProfile CurrentProfile
        {
            get { return new FwProfile(); }
        }
    }

    /// <summary>
    /// The current profile: the firewall switch and the globally opened ports.
    /// </summary>
    public class FwProfile : INetFwProfile
    {
        /// <summary>
        /// Whether the firewall of the current profile is on, one switch per process. Off by default.
        /// </summary>
        private static volatile bool s_FirewallEnabled;

        public bool FirewallEnabled
        {
            get { return s_FirewallEnabled; }
            set { s_FirewallEnabled = value; }
        }

        public INetFwOpenPorts GloballyOpenPorts
        {
            get { return new FwOpenPorts(); }
        }
    }

    /// <summary>
    /// The globally opened ports: none. Like the system's collection, Item fails with "file not
    /// found" when no port matches.
    /// </summary>
    public class FwOpenPorts : INetFwOpenPorts
    {
        public INetFwOpenPort Item(int portNumber, NET_FW_IP_PROTOCOL_ ipProtocol)
        {
            throw new FileNotFoundException("No opened port " + portNumber + " for protocol " + ipProtocol + ".");
        }

        public IEnumerator GetEnumerator()
        {
            return new object[0].GetEnumerator();
        }
    }
}
