// Stands in for the COM class "HNetCfg.FwPolicy2" of the Windows Firewall (Vista and later): the
// firewall rules, looked up by name.
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using NetFwTypeLib;

namespace HNetCfg
{
    /// <summary>
    /// The firewall policy. The program creates it from its ProgID, which is also its full name.
    /// </summary>
    [ProgId("HNetCfg.FwPolicy2")]
    public class FwPolicy2 : INetFwPolicy2
    {
        public INetFwRules Rules
        {
            get { return new FwRules(); }
        }
    }

    /// <summary>
    /// The firewall rules: none. Like the system's collection, Item fails with "file not found" when
    /// no rule has that name.
    /// </summary>
    public class FwRules : INetFwRules
    {
        public INetFwRule Item(string Name)
        {
            throw new FileNotFoundException("No firewall rule named '" + Name + "'.");
        }

        public IEnumerator GetEnumerator()
        {
            return new object[0].GetEnumerator();
        }
    }
}
