using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug
{
    /// <summary>
    /// Network address, described by a set of 4 bytes
    /// </summary>
    public class PlugNetworkAddress
    {
        /// <summary>
        /// Gets the default plug network address
        /// </summary>
        public static readonly PlugNetworkAddress DefaultPlugNetworkAddress = new PlugNetworkAddress(0, 0, 0, 0);

        /// <summary>
        /// Logger
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        #region Constructor & Attribute

        private const string IP_STRING_FORMAT     = "{0}.{1}.{2}.{3}";
        private const int    IP_BLOCK_TOTAL_LENGTH = 3;
        private const char   IP_LEADING_CHARACTER = '0';

        /// <summary>
        /// Initializes a new instance of the <see cref="PlugNetworkAddress"/> class.
        /// </summary>
        /// <param name="block1">The block 1</param>
        /// <param name="block2">The block 2</param>
        /// <param name="block3">The block 3</param>
        /// <param name="block4">The block 4</param>
        public PlugNetworkAddress(byte block1, byte block2, byte block3, byte block4) {
            Block1 = block1;
            Block2 = block2;
            Block3 = block3;
            Block4 = block4;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlugNetworkAddress"/> class.
        /// </summary>
        /// <param name="hostNameOrAddress">The IP address (1.2.3.4) or host name</param>
        public PlugNetworkAddress(String hostNameOrAddress) 
            : this(hostNameOrAddress, false) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="PlugNetworkAddress"/> class.
        /// </summary>
        /// <param name="hostNameOrAddress">The IP address (1.2.3.4) or host name</param>
        /// <param name="readFromDns">Use DNS to determine the IP address of host name</param>
        public PlugNetworkAddress(String hostNameOrAddress, bool readFromDns) {
            // Both null and empty input raise ArgumentNullException, even though an empty string
            // is not null.
            if ((hostNameOrAddress == null) || (String.IsNullOrEmpty(hostNameOrAddress))) {
                var errorLabel = GetType().Name + " - Constructor PlugNetworkAddress - The parameter 'hostNameOrAddress' is null.";
                m_Logger.Error(errorLabel);
                throw new ArgumentNullException("hostNameOrAddress", "The parameter 'hostNameOrAddress' is null");
            }

            // Each failure below is logged and rethrown as an ArgumentException naming
            // 'hostNameOrAddress'. The ArgumentException thrown for fewer than four blocks is
            // itself caught by the last handler, so it surfaces with the "invalid IP address"
            // message.
            try {
                // Case 1 : Use the parameter sent
                String ipAddress = String.Empty;
                    
                // Case 2 : Use Dns to resolve host name
                if (readFromDns) {
                    // A name that cannot be resolved raises SocketException, which is caught
                    // below.
                    IPAddress[] addrList = Dns.GetHostAddresses(hostNameOrAddress);
                    if (addrList != null) {
                        // Only the first IPv4 result is used and IPv6 results are skipped. If none
                        // is found, ipAddress stays empty and the four-block check below rejects
                        // it.
                        IPAddress ipv4Address = addrList.FirstOrDefault(address => address.AddressFamily == AddressFamily.InterNetwork);
                        if (ipv4Address != null)
                            ipAddress = ipv4Address.ToString();
                    }
                }  else
                    ipAddress = hostNameOrAddress;

                // Split the IP address in 4 blocks
                String[] splitIpAddress = null;
                if (!String.IsNullOrEmpty(ipAddress)) {
                    splitIpAddress = ipAddress.Split('.');
                }

                // Raise an exception if the IP address is null or has less than 4 blocks
                if ((splitIpAddress != null) && (splitIpAddress.Length >= 4)) {
                    // Initialize from string block
                    Block1 = Byte.Parse(splitIpAddress[0]);
                    Block2 = Byte.Parse(splitIpAddress[1]);
                    Block3 = Byte.Parse(splitIpAddress[2]);
                    Block4 = Byte.Parse(splitIpAddress[3]);
                } else {
                    var errorLabel = GetType().Name + " - Constructor PlugNetworkAddress - The parameter 'hostNameOrAddress' leads to no IPv4 IP address once resolved.";
                    m_Logger.Error(errorLabel);
                    throw new ArgumentException("The parameter 'hostNameOrAddress' leads to no IPv4 IP address once resolved", "hostNameOrAddress");
                }
            } catch (FormatException) {
                var errorLabel = GetType().Name + " - Constructor PlugNetworkAddress - The parsed parameter 'hostNameOrAddress' is not formatted correctly.";
                m_Logger.Error(errorLabel);
                throw new ArgumentException("The parsed parameter 'hostNameOrAddress' is not formatted correctly", "hostNameOrAddress");
            } catch (OverflowException) {
                var errorLabel = GetType().Name + " - Constructor PlugNetworkAddress - The parsed parameter 'hostNameOrAddress' is overflowing.";
                m_Logger.Error(errorLabel);
                throw new ArgumentException("The parsed parameter 'hostNameOrAddress' is overflowing", "hostNameOrAddress");
            } catch (ArgumentOutOfRangeException) {
                // ArgumentOutOfRangeException derives from ArgumentException, so this handler must
                // stay above the ArgumentException handler or it would never run.
                var errorLabel = GetType().Name + " - Constructor PlugNetworkAddress - The parameter 'hostNameOrAddress' is out of range.";
                m_Logger.Error(errorLabel);
                throw new ArgumentException("The parameter 'hostNameOrAddress' is out of range", "hostNameOrAddress");
            } catch (SocketException) {
                var errorLabel = GetType().Name + " - Constructor PlugNetworkAddress - A socket exception happened when trying to resolve the parameter 'hostNameOrAddress'.";
                m_Logger.Error(errorLabel);
                throw new ArgumentException("A socket exception happened when trying to resolve the parameter 'hostNameOrAddress'", "hostNameOrAddress");
            } catch (ArgumentException) {
                var errorLabel = GetType().Name + " - Constructor PlugNetworkAddress - The parameter 'hostNameOrAddress' is an invalid IP address.";
                m_Logger.Error(errorLabel);
                throw new ArgumentException("The parameter 'hostNameOrAddress' is an invalid IP address", "hostNameOrAddress");
            }
        }

        /// <summary>
        /// Gets or sets the block1.
        /// </summary>
        public byte Block1 { get; set; }

        /// <summary>
        /// Gets or sets the block2.
        /// </summary>
        public byte Block2 { get; set; }

        /// <summary>
        /// Gets or sets the block3.
        /// </summary>
        public byte Block3 { get; set; }

        /// <summary>
        /// Gets or sets the block4.
        /// </summary>
        public byte Block4 { get; set; }

        /// <summary>
        /// To the string
        /// </summary>
        /// <returns>The ip address with padding "xxx.xxx.xxx.xxx"</returns>
        public override String ToString() {
            // The default text form is the padded one.
            return ToString(true);
        }

        /// <summary>
        /// To the string
        /// </summary>
        /// <param name="padding">if set to <c>true</c> set padding and format IP address (e.g. 192.168.001.001)</param>
        /// <returns>Returns IP address in a string</returns>
        public String ToString(bool padding) {
            // The invariant culture keeps the digits culture-independent.
            String block1 = Block1.ToString(CultureInfo.InvariantCulture);
            String block2 = Block2.ToString(CultureInfo.InvariantCulture);
            String block3 = Block3.ToString(CultureInfo.InvariantCulture);
            String block4 = Block4.ToString(CultureInfo.InvariantCulture);

            // Add padding to get strings with 3 characters : {000.000.000.000}
            if (padding) {
                block1 = block1.PadLeft(IP_BLOCK_TOTAL_LENGTH, IP_LEADING_CHARACTER);
                block2 = block2.PadLeft(IP_BLOCK_TOTAL_LENGTH, IP_LEADING_CHARACTER);
                block3 = block3.PadLeft(IP_BLOCK_TOTAL_LENGTH, IP_LEADING_CHARACTER);
                block4 = block4.PadLeft(IP_BLOCK_TOTAL_LENGTH, IP_LEADING_CHARACTER);
            }

            // Use an IP_STRING_FORMAT {block1.block2.block3.block4}
            return String.Format(IP_STRING_FORMAT, block1, block2, block3, block4);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c></returns>
        public override bool Equals(object obj) {
            // An object of another type becomes null here and therefore compares as not equal.
            var plugNetworkAddress = obj as PlugNetworkAddress;
            return Equals(plugNetworkAddress);
        }

        /// <summary>
        /// Determines whether the specified <see cref="PlugNetworkAddress"/> is equal with this instance
        /// </summary>
        /// <param name="address">The <see cref="PlugNetworkAddress"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="PlugNetworkAddress"/> is equal with this instance; otherwise, <c>false</c>.
        /// </returns>       
        public bool Equals(PlugNetworkAddress address) {
            // Null is never equal to an instance.
            if (address == null)
                return false;

            if (!Block1.Equals(address.Block1))
                return false;

            if (!Block2.Equals(address.Block2))
                return false;

            if (!Block3.Equals(address.Block3))
                return false;

            return Block4.Equals(address.Block4);
        }

        /// <summary>
        /// Returns the hashcode of this object
        /// </summary>
        /// <returns>Returns the hashcode of this object</returns>
        public override int GetHashCode() {
            return 397 * Block1.GetHashCode() ^ Block2.GetHashCode() ^ Block3.GetHashCode() ^ Block4.GetHashCode();
        }

        #endregion
    }
}
