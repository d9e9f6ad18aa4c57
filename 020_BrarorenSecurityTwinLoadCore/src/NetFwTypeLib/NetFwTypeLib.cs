/*
 * Declares the COM interop interfaces for the Windows Firewall API. Each one is bound to the
 * native object through its Guid and is reached through chained getters. A manager gives the local
 * policy, whose current profile reports whether the firewall is enabled and lists the globally
 * open ports. Those ports are looked up by port number plus protocol, using the enum below. A
 * second policy interface gives the rule collection, which is looked up by rule name.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
  [ComImport]
  [Guid("C0E9D7FA-E07E-430A-B19A-090CE82D92E2")]
  public interface INetFwOpenPorts : IEnumerable
  {
    /// <summary>
    /// The lookup key is the pair of port number and protocol, so a port has to be queried with the
    /// same protocol it was opened under.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Interface)]
    INetFwOpenPort Item([In] int portNumber, [In] NET_FW_IP_PROTOCOL_ ipProtocol);
  }

  [Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2")]
  [ComImport]
  public interface INetFwMgr
  {
    [DispId(1)]
    INetFwPolicy LocalPolicy { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
  }

  [Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC")]
  [ComImport]
  public interface INetFwPolicy
  {
    [DispId(1)]
    INetFwProfile CurrentProfile { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
  }

  [Guid("98325047-C671-4174-8D81-DEFCD3F03186")]
  [ComImport]
  public interface INetFwPolicy2
  {
    [DispId(7)]
    INetFwRules Rules { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }
  }

  [Guid("174A0DDA-E9F9-449D-993B-21AB667CA456")]
  [ComImport]
  public interface INetFwProfile
  {
    [DispId(2)]
    bool FirewallEnabled { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] set; }

    [DispId(8)]
    INetFwOpenPorts GloballyOpenPorts { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }

  [Guid("E0483BA0-47FF-4D9C-A6D6-7741D0B195F7")]
  [ComImport]
  public interface INetFwOpenPort
  {
    [DispId(7)]
    bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: In] set; }
  }

  /// <summary>
  /// A firewall rule; the callers only test whether a rule of a given name exists.
  /// </summary>
  [Guid("AF230D27-BABA-4E42-ACED-F524F22CFCE2")]
  [ComImport]
  public interface INetFwRule
  {
  }

  [ComImport]
  [Guid("9C4C6277-5027-441E-AFAE-CA1F542DA009")]
  public interface INetFwRules : IEnumerable
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Interface)]
    INetFwRule Item([In] [MarshalAs(UnmanagedType.BStr)] string Name);
  }

  public enum NET_FW_IP_PROTOCOL_
  {
    /// <summary>
    /// TCP and UDP use their standard IP protocol numbers, 6 and 17.
    /// </summary>
    NET_FW_IP_PROTOCOL_TCP = 6,
    NET_FW_IP_PROTOCOL_UDP = 17,
    /// <summary>
    /// 256 lies outside the 0–255 range of IP protocol numbers, so it cannot clash with a real
    /// protocol when it means any protocol.
    /// </summary>
    NET_FW_IP_PROTOCOL_ANY = 256
  }
}
