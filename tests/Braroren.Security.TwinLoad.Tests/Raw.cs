using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>Raw bytes as a device holds them.</summary>
    internal static class Raw
    {
        /// <summary>A memory area: 16-byte header (0x01 type, 0x02-0x04 size, 0x08-0x0A read/write, structure,
        /// version, 0x0B-0x0C descriptor), then the content.</summary>
        public static byte[] Area(TypeMemoryArea type, int descriptor, int size)
        {
            var b = new byte[size];
            b[0x01] = (byte)type;
            b[0x02] = (byte)(size >> 16); b[0x03] = (byte)(size >> 8); b[0x04] = (byte)size;
            b[0x08] = 1; b[0x09] = 1; b[0x0A] = 1;
            b[0x0B] = (byte)(descriptor >> 8); b[0x0C] = (byte)descriptor;
            return b;
        }
    }
}
