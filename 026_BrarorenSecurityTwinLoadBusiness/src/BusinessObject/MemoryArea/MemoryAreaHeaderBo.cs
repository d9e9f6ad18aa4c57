/*
 * Carries the header fields of a memory area: sizes, type, a read/write byte, structure, version
 * and descriptor. Values are set once through the internal constructor, so only code in the same
 * assembly can create a header. The private setters keep the values unchanged afterwards.
 */
using System;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea
{
    public class MemoryAreaHeaderBo
    {
        
        public Int32 Size { get; private set; }

        public Int32 ExtensibleSize { get; private set; }

        public TypeMemoryArea Type { get; private set; }

        public Byte ReadWrite { get; private set; }

        public Int32 Structure { get; private set; }

        public Int32 Version { get; private set; }

        public Int32 Descriptor { get; private set; }

        /// <summary>
        /// Copies each argument into its property as given, with no range checks.
        /// </summary>
        internal MemoryAreaHeaderBo(Int32 size, Int32 extensibleSize, TypeMemoryArea type, Byte readWrite, Int32 structure, Int32 version, Int32 descriptor)
        {
            Size = size;
            ExtensibleSize = extensibleSize;
            Type = type;
            ReadWrite = readWrite;
            Structure = structure;
            Version = version;
            Descriptor = descriptor;
        }


        /// <summary>
        /// Lists each field in brackets after the full type name, and Type prints through its enum
        /// ToString.
        /// </summary>
        public override String ToString()
        {
            return GetType().ToString()
                   + " with parameters ["
                   + "Size : " + Size + "] ["
                   + "ExtensibleSize : " + ExtensibleSize + "] ["
                   + "Type : " + Type + "] ["
                   + "ReadWrite : " + ReadWrite + "] ["
                   + "Structure : " + Structure + "] ["
                   + "Version : " + Version + "] ["
                   + "Descriptor : " + Descriptor + "] ";
        }
    }
}
