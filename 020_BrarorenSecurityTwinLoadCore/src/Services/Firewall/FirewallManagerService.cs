using System;
using System.Diagnostics;
using Microsoft.Practices.Prism.Logging;

using NetFwTypeLib;
using System.IO;

using Braroren.Security.TwinLoad.Core.Services.Enumeration;
using System.Security.Principal;

namespace Braroren.Security.TwinLoad.Core.Services.Firewall
{
    /// <summary>
    /// Provides the service to manage the firewall.
    /// </summary>
    public class FirewallManagerService : IFirewallManagerService
    {

#region Private Constant Fields

        /// <summary>
        /// TwinLoad firewall port name for UPnP discovery.
        /// </summary>
        private const string TWINLOAD_UPNP_DISCOVERY_PORT_NAME = "TwinLoad for UPnP discovery";
        
        /// <summary>
        /// TwinLoad firewall port number for UPnP discovery.
        /// </summary>
        private const int TWINLOAD_UPNP_DISCOVERY_PORT = 1900;

        /// <summary>
        /// Identifier of the old firewall manager.
        /// </summary>
        private const string PROGID_FWMGR = "HNetCfg.FwMgr";
        
        /// <summary>
        /// Identifier of the new firewall manager from Windows Vista.
        /// </summary>
        private const string PROGID_FW2MGR = "HNetCfg.FwPolicy2";

#endregion


#region Private Fields

        /// <summary>
        /// The logger service.
        /// </summary>
        private readonly ILoggerFacade m_LoggerService;
        
#endregion


#region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FirewallManagerService"/> class.
        /// </summary>
        /// <param name="loggerService">Reference to the logger service.</param>
        public FirewallManagerService(ILoggerFacade loggerService)
        {
            // Check the input parameter
            if (loggerService == null)
            {
                throw new ArgumentNullException("loggerService", "The parameter 'loggerService' is null");
            }

            // Every catch block logs through this field, so it must never be null.
            m_LoggerService = loggerService;
        }

#endregion


#region Public Methods

        /// <summary>
        /// Returns if the current user is an administrator or not.
        /// </summary>
        /// <returns><see langword="true"/> when the user is an administrator otherwise <see langword="false"/>.</returns>
        public bool IsUserAdministrator()
        {
            // Stays false unless the role check succeeds. A missing identity or any exception
            // gives false.
            bool bReturn = false;

            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                if (null != identity)
                {
                    WindowsPrincipal principal = new WindowsPrincipal(identity);
                    // Under UAC a non-elevated administrator token is filtered, so this returns
                    // false until the process runs elevated.
                    bReturn = principal.IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Log entry
                string sMessage = this.GetType().Name + " - Method IsUserAdministrator - An unauthorized access exception occurs: - " + ex.Message;
                m_LoggerService.Log(sMessage, Category.Exception, Priority.Medium);
                bReturn = false;
            }
            catch (global::System.Exception ex)
            {
                // Log entry
                string sMessage = this.GetType().Name + " - Method IsUserAdministrator - An exception occurs: - " + ex.Message;
                m_LoggerService.Log(sMessage, Category.Exception, Priority.Medium);
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Closes the TwinLoad UPnP discovery port 1900 in the firewall.
        /// </summary>
        /// <returns><see langword="true"/> when the port could not be closed otherwise <see langword="false"/>.</returns>
        public bool CloseTwinLoadUPnPDiscoveryPort()
        {
            // The return value is inverted compared with TwinLoadUPnPDiscoveryPortOpened: true
            // here means the close failed.
            return ClosePort(TWINLOAD_UPNP_DISCOVERY_PORT_NAME, TWINLOAD_UPNP_DISCOVERY_PORT, FirewallPortProtocol.Udp);
        }

        /// <summary>
        /// Opens the TwinLoad UPnP discovery port 1900 in the firewall.
        /// </summary>
        /// <returns><see langword="true"/> when the port could not be opened otherwise <see langword="false"/>.</returns>
        public bool OpenTwinLoadUPnPDiscoveryPort()
        {
            // True means the open failed. With the Vista path the port is opened in both
            // directions.
            return OpenPort(TWINLOAD_UPNP_DISCOVERY_PORT_NAME, TWINLOAD_UPNP_DISCOVERY_PORT, FirewallPortProtocol.Udp);
        }

        /// <summary>
        /// Returns if the TwinLoad discovery port 1900 is opened in the firewall.
        /// </summary>
        /// <returns><see langword="true"/> when the port is opened otherwise <see langword="false"/>.</returns>
        public bool TwinLoadUPnPDiscoveryPortOpened()
        {
            // No protocol is passed. The Vista path matches by name and the older path matches by
            // port 1900 with any protocol.
            return PortOpened(TWINLOAD_UPNP_DISCOVERY_PORT_NAME, TWINLOAD_UPNP_DISCOVERY_PORT);
        }

#endregion


#region Private Methods

        /// <summary>
        /// Closes the specified port.
        /// </summary>
        /// <param name="portName">The name of the port to close.</param>
        /// <param name="portNumber">The number of the port to close.</param>
        /// <param name="portProtocol">The protocol of the port to close.</param>
        /// <returns><see langword="true"/> when the port could not be closed otherwise <see langword="false"/>.</returns>
        private bool ClosePort(string portName, int portNumber, string portProtocol)
        {
            bool bReturn = false;
            // Major version 6 and above uses the advfirewall context. Anything lower uses the
            // older firewall context, which takes a different argument layout.
            Version osVersion = Environment.OSVersion.Version;

            try
            {
                string sArgument;

                // Use Windows 7 API
                if (osVersion.Major >= 6)
                {
                    // The delete matches on name, protocol and port, so one call removes both the
                    // inbound and the outbound rule that OpenPort adds under the same name.
                    sArgument = string.Format("advfirewall firewall delete rule name=\"{0}\" protocol={1} localport={2}", portName
                        , portProtocol, portNumber);
                }
                // Use Windows XP API
                else
                {
                    // The old netsh firewall context deletes by protocol and port only. Any
                    // opening on that port is removed, whatever its name.
                    sArgument = string.Format("firewall delete portopening {0} {1}", portProtocol, portNumber);
                }

                ProcessStartInfo processStartInfo = new ProcessStartInfo("netsh", sArgument);
                processStartInfo.RedirectStandardOutput = false;
                processStartInfo.UseShellExecute = true;
                processStartInfo.CreateNoWindow = true;
                processStartInfo.Verb = "runas";

                // The call returns as soon as netsh has started. The exit code and output are
                // never read, so false only means the process was launched, not that the rule was
                // removed.
                Process.Start(processStartInfo);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Log entry
                string sMessage = this.GetType().Name + " - Method ClosePort - An unauthorized access exception occurs: - " + ex.Message;
                m_LoggerService.Log(sMessage, Category.Exception, Priority.Medium);
                // An access failure is treated like any other failure: it is logged and true is
                // returned.
                bReturn = true;
            }
            catch (global::System.Exception ex)
            {
                // Log entry
                string sMessage = this.GetType().Name + " - Method ClosePort - An exception occurs: - " + ex.Message;
                m_LoggerService.Log(sMessage, Category.Exception, Priority.Medium);
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Returns if the firewall is enabled.
        /// </summary>
        /// <returns><see langword="true"/> when the firewall is enabled otherwise <see langword="false"/>.</returns>
        public bool IsFirewallEnabled()
        {
            INetFwMgr fwMgr;
            Type type;

            // This always uses the older manager ProgID, whatever the OS version. Unlike the other
            // methods, any COM or activation exception is not caught here and reaches the caller.
            type = GetTypeFromProgID(PROGID_FWMGR);
            fwMgr = (INetFwMgr)Activator.CreateInstance(type);

            // The result reflects only the current profile, not every profile.
            return fwMgr.LocalPolicy.CurrentProfile.FirewallEnabled;
        }

        /// <summary>
        /// Opens the specified port.
        /// </summary>
        /// <param name="portName">The name of the port to open.</param>
        /// <param name="portNumber">The number of the port to open.</param>
        /// <param name="portProtocol">The protocol of the port to open.</param>
        /// <returns><see langword="true"/> when the port could not be opened otherwise <see langword="false"/>.</returns>
        private bool OpenPort(string portName, int portNumber, string portProtocol)
        {
            bool bReturn = false;
            // The same version split as in ClosePort decides which netsh context the rules are
            // written to.
            Version osVersion = Environment.OSVersion.Version;

            try
            {
                // Use Windows 7 API
                if (osVersion.Major >= 6)
                {
                    // Add the inbound rule
                    string arg1 = string.Format("advfirewall firewall add rule name=\"{0}\" dir=in action=allow protocol={1} localport={2}"
                        , portName, portProtocol, portNumber);

                    ProcessStartInfo processStartInfo1 = new ProcessStartInfo("netsh", arg1);
                    processStartInfo1.RedirectStandardOutput = false;
                    processStartInfo1.UseShellExecute = true;
                    processStartInfo1.CreateNoWindow = true;
                    processStartInfo1.Verb = "runas";

                    // Neither netsh call is awaited, so the outbound rule can be started before
                    // the inbound one has been written. A false result only means both processes
                    // were launched.
                    Process.Start(processStartInfo1);

                    // Add the outbound rule
                    string arg2 = string.Format("advfirewall firewall add rule name=\"{0}\" dir=out action=allow protocol={1} localport={2}"
                        , portName, portProtocol, portNumber);

                    ProcessStartInfo processStartInfo2 = new ProcessStartInfo("netsh", arg2);
                    processStartInfo2.RedirectStandardOutput = false;
                    processStartInfo2.UseShellExecute = true;
                    processStartInfo2.CreateNoWindow = true;
                    processStartInfo2.Verb = "runas";

                    Process.Start(processStartInfo2);
                }
                // Use Windows XP API
                else
                {
                    // The old syntax takes the protocol, then the port, then the quoted name. A
                    // name containing a quote would break the argument.
                    string arg = string.Format("firewall add portopening {0} {1} \"{2}\"", portProtocol, portNumber, portName);

                    ProcessStartInfo processStartInfo = new ProcessStartInfo("netsh", arg);
                    processStartInfo.RedirectStandardOutput = false;
                    processStartInfo.UseShellExecute = true;
                    processStartInfo.CreateNoWindow = true;
                    processStartInfo.Verb = "runas";

                    Process.Start(processStartInfo);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Log entry
                string sMessage = this.GetType().Name + " - Method OpenPort - An unauthorized access exception occurs: - " + ex.Message;
                m_LoggerService.Log(sMessage, Category.Exception, Priority.Medium);
                // As in ClosePort, true signals that starting netsh failed.
                bReturn = true;
            }
            catch (global::System.Exception ex)
            {
                // Log entry
                string sMessage = this.GetType().Name + " - Method OpenPort - An exception occurs: - " + ex.Message;
                m_LoggerService.Log(sMessage, Category.Exception, Priority.Medium);
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Returns if the specified port is opened.
        /// </summary>
        /// <param name="portName">The name of the port to check.</param>
        /// <param name="portNumber">The number of the port to check.</param>
        /// <returns><see langword="true"/> when the port is opened otherwise <see langword="false"/>.</returns>
        private bool PortOpened(string portName, int portNumber)
        {
            // Get the OS version
            Version osVersion = Environment.OSVersion.Version;

            // Every failure, including a missing COM class, is logged and reported as "not
            // opened", so callers cannot tell an error from a closed port.
            try
            {
                // Use windows vista or higher
                if (osVersion.Major >= 6)
                {
                    INetFwPolicy2 fwPolicy2;
                    Type type;

                    // Get the type from the ProgID
                    type = GetTypeFromProgID(PROGID_FW2MGR);

                    // Create an instance of the firewall object
                    fwPolicy2 = (INetFwPolicy2)Activator.CreateInstance(type);

                    try
                    {
                        // INetFwRules.Item throws rather than returning null when no rule has that
                        // name, and that arrives as FileNotFoundException, so it is caught here
                        // and reported as closed. The lookup is by name only: either the inbound
                        // or the outbound rule added by OpenPort counts, and the port number and
                        // protocol are not compared.
                        return fwPolicy2.Rules.Item(portName) != null;
                    }
                    catch (FileNotFoundException ex)
                    {
                        string sMessage = this.GetType().Name + " - Method PortOpened - A file not found exception occurs: - " + ex.Message;
                        m_LoggerService.Log(sMessage, Category.Exception, Priority.Medium);
                        return false;
                    }
                }
                // Use windows XP or lower
                else
                {
                    INetFwMgr fwmgr;
                    INetFwOpenPort openEport;
                    Type type;

                    // Get the type from the ProgID
                    type = GetTypeFromProgID(PROGID_FWMGR);

                    // Create an instance of the firewall object
                    fwmgr = (INetFwMgr)Activator.CreateInstance(type);

                    // On the older API the lookup is by port number with any protocol, so the name
                    // is never used. An entry that exists but is disabled is reported as closed.
                    openEport = fwmgr.LocalPolicy.CurrentProfile.GloballyOpenPorts.Item(portNumber, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY);
                    if ((null != openEport) && (openEport.Enabled))
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Log entry
                string sMessage = this.GetType().Name + " - Method PortOpened - An unauthorized access exception occurs: - " + ex.Message;
                m_LoggerService.Log(sMessage, Category.Exception, Priority.Medium);
                // Access failures are reported as a closed port rather than being rethrown.
                return false;
            }
            catch (global::System.Exception ex)
            {
                // Log entry
                string sMessage = this.GetType().Name + " - Method PortOpened - An exception occurs: - " + ex.Message;
                m_LoggerService.Log(sMessage, Category.Exception, Priority.Medium);
                return false;
            }
        }

        /// <summary>
        /// Returns the type of the COM class registered under the ProgID. A runtime without COM
        /// activation (Mono) raises NotImplementedException; the class is then the managed one whose
        /// full name is the ProgID, in the assembly named by the ProgID's first part (the firewall
        /// stand-in HNetCfg.dll beside the program), or null when there is none.
        /// </summary>
        /// <param name="progId">The ProgID, e.g. "HNetCfg.FwMgr".</param>
        /// <returns>The type to create.</returns>
        private static Type GetTypeFromProgID(string progId)
        {
            try
            {
                return Type.GetTypeFromProgID(progId);
            }
            catch (NotImplementedException)
            {
                return Type.GetType(progId + ", " + progId.Substring(0, progId.IndexOf('.')));
            }
        }

#endregion

    }
}
