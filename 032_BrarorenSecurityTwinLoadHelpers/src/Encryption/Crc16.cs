namespace Braroren.Security.TwinLoad.Helpers.Encryption
{
    /// <summary>
    /// CRC-16 checksum (polynomial 0x8005 taken bit-reversed as 0xA001, initial value 0).
    /// </summary>
    public class Crc16
    {
        private const ushort POLYNOMIAL = 0xA001;

        private readonly ushort[] m_Table = new ushort[256];

        /// <summary>
        /// Initializes a new instance of the <see cref="Crc16"/> class.
        /// </summary>
        public Crc16()
        {
            for (ushort i = 0; i < m_Table.Length; i++)
            {
                ushort value = 0;
                ushort temp = i;
                for (byte j = 0; j < 8; j++)
                {
                    if (((value ^ temp) & 0x0001) != 0)
                    {
                        value = (ushort)((value >> 1) ^ POLYNOMIAL);
                    }
                    else
                    {
                        value >>= 1;
                    }
                    temp >>= 1;
                }
                m_Table[i] = value;
            }
        }

        /// <summary>
        /// Calculates the checksum of the bytes.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>The checksum.</returns>
        public ushort calculateChecksum(byte[] bytes)
        {
            ushort crc = 0;
            foreach (byte b in bytes)
            {
                byte index = (byte)(crc ^ b);
                crc = (ushort)((crc >> 8) ^ m_Table[index]);
            }
            return crc;
        }
    }
}
