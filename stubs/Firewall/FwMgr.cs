// Stands in for the COM class "HNetCfg.FwMgr" of the Windows Firewall (the pre-Vista manager): local
// policy, current profile, its on/off switch and its globally opened ports.
using System.Collections;
using System.IO;
using System.Linq;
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
        public bool FirewallEnabled
        {
            get { lock (FirewallState.SyncRoot) { return FirewallState.FirewallEnabled; } }
            set { lock (FirewallState.SyncRoot) { FirewallState.FirewallEnabled = value; } }
        }

        public INetFwOpenPorts GloballyOpenPorts
        {
            get { return new FwOpenPorts(); }
        }
    }

    /// <summary>
    /// The globally opened ports. Like the system's collection, Item fails with "file not found" when
    /// no port matches; NET_FW_IP_PROTOCOL_ANY matches either protocol.
    /// </summary>
    public class FwOpenPorts : INetFwOpenPorts
    {
        public INetFwOpenPort Item(int portNumber, NET_FW_IP_PROTOCOL_ ipProtocol)
        {
            lock (FirewallState.SyncRoot)
            {
                FwOpenPort port = FirewallState.OpenPorts
                    .Where(entry => entry.Key.Item1 == portNumber && (ipProtocol == NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY || entry.Key.Item2 == (int)ipProtocol))
                    .Select(entry => entry.Value)
                    .FirstOrDefault();
                if (port == null)
                {
                    throw new FileNotFoundException("No opened port " + portNumber + " for protocol " + ipProtocol + ".");
                }

                return port;
            }
        }

        public IEnumerator GetEnumerator()
        {
            lock (FirewallState.SyncRoot)
            {
                return FirewallState.OpenPorts.Values.ToList().GetEnumerator();
            }
        }
    }

    /// <summary>
    /// A globally opened port.
    /// </summary>
    public class FwOpenPort : INetFwOpenPort
    {
        public bool Enabled { get; set; }
    }
}
