#region References

using System;
using System.Linq;
using System.Runtime.InteropServices;

using log4net;
using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct;

#endregion

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle
{
    /// <summary>
    /// Class which contains some methods used for memory copy.
    /// </summary>
    public static class Unmanaged
    {
        #region Attributes

        /// <summary>
        /// Object used for logging our program.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Communication.Concrete.Dongle");

        #endregion

        #region Methods

        /// <summary>
        /// Copies the struct to unmanaged memory from an array.
        /// </summary>
        /// <typeparam name="T">the type of objects that wil be copied</typeparam>
        /// <param name="obj">an objects to be copied to unmanaged memory</param>
        /// <returns>the pointer to the unmanaged memory</returns>
        public static IntPtr CopyStructToUnmanagedMemory<T>(this T[] obj) where T : struct
        {
            if (obj == null)
            {
                string error = "Unmanaged - Method CopyStructToUnmanagedMemory - The parameter 'obj' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("obj", "the parameter obj is null");
            }

            if (obj.Length == 0)
            {
                string error = "Unmanaged - Method CopyStructToUnmanagedMemory - The parameter 'obj' is empty.";
                m_Logger.Error(error);
                throw new ArgumentException("the parameter obj is empty", "obj");
            }

            // One block holds all elements back to back, for example 3 elements of 8 bytes take 24
            // bytes at offsets 0, 8 and 16. The caller owns it and must release it with Free.
            IntPtr structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)) * obj.Length);
            // A separate cursor walks the block so that structPtr still points at its start when
            // returned.
            IntPtr tempPtr = structPtr;

            //Thanks !!! -> http://social.msdn.microsoft.com/Forums/en-US/clr/thread/1ee1fea6-d6c4-40bf-a401-d69830a4c2f9
            for (int i = 0; i < obj.Length; i++)
            {
                // The block is freshly allocated and holds no old structure, so nothing is
                // released before writing.
                Marshal.StructureToPtr(obj[i], tempPtr, false);
                // Advance by the marshaled size of T, not the managed size, to reach the next
                // element slot.
                tempPtr = IntPtr.Add(tempPtr, Marshal.SizeOf(typeof(T)));
            }
            return structPtr;
        }

        /// <summary>
        /// Copies the struct to unmanaged memory.
        /// </summary>
        /// <typeparam name="T">the type of the object to be copied</typeparam>
        /// <param name="obj">the object to be copied</param>
        /// <returns>the pointer to the unmanaged memory</returns>
        public static IntPtr CopyStructToUnmanagedMemory<T>(this T obj) where T : struct
        {
            if ((object)obj == null)
            {
                string error = "Unmanaged - Method CopyStructToUnmanagedMemory - The parameter 'obj' is null.";
                m_Logger.Error(error);
                throw new ArgumentNullException("obj", "the parameter obj is null");
            }

            // The caller owns this block and must release it with Free.
            IntPtr structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
            // The memory is new, so there is no previous structure to release.
            Marshal.StructureToPtr(obj, structPtr, false);
            return structPtr;
        }

        /// <summary>
        /// Copies the unmanaged memory to an array of struct given in parameter.
        /// </summary>
        /// <typeparam name="T">the type of result to be copied from unmanaged memory</typeparam>
        /// <param name="pnt">the pointer to the unmanaged memory</param>
        /// <param name="numberElements">the number of elements to be copied</param>
        /// <returns>the array containing the objects copied</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">If the parameter numberElements is less 
        /// than or equal to 0.</exception>
        public static T[] CopyUnmanagedMemoryToStruct<T>(this IntPtr pnt, int numberElements) where T : struct
        {
            // Zero or negative counts are rejected, so an empty result array is never returned.
            if (numberElements <= 0)
            {
                string error = "Unmanaged - Method CopyUnmanagedMemoryToStruct - the parameter numberElements is less than or equal to 0.";
                m_Logger.Error(error);
                throw new ArgumentOutOfRangeException("numberElements", "the parameter numberElements is less than or equal to 0");
            }

            // Reading walks a copy of the pointer, and the memory behind pnt is neither modified
            // nor freed here.
            IntPtr structPtr = pnt;
            T[] obj = new T[numberElements];
            for (int i = 0; i < obj.Length; ++i)
            {
                // The caller must ensure pnt covers numberElements contiguous elements of T in
                // marshaled layout.
                obj[i] = (T)Marshal.PtrToStructure(structPtr, typeof(T));
                structPtr = IntPtr.Add(structPtr, Marshal.SizeOf(typeof(T)));
            }
            return obj;
        } 
        
        /// <summary>
        /// Copies the unmanaged memory to the struct given in parameter.
        /// </summary>
        /// <typeparam name="T">the type of result to be copied from unmanaged memory</typeparam>
        /// <param name="pnt">the pointer to the unmanaged memory</param> 
        /// <returns>the object copied</returns>
        public static T CopyUnmanagedMemoryToStruct<T>(this IntPtr pnt) where T : struct
        {
            // The pointer is not checked, so a zero pointer is passed straight to the marshaler.
            return (T)Marshal.PtrToStructure(pnt, typeof(T));
        }

        /// <summary>
        /// Free the pointer on unmanaged memoory which has been allocated before.
        /// </summary>
        /// <param name="pnt">the pointer we have to free</param>
        public static void Free(this IntPtr pnt)
        {
            // A zero pointer is rejected with an exception rather than ignored.
            if (pnt == IntPtr.Zero)
            {
                string error = "Unmanaged - Method Free - the parameter pnt equals zero.";
                m_Logger.Error(error);
                throw new ArgumentNullException("pnt", "the parameter pnt equals zero");
            }

            try
            {
                // Only blocks from AllocHGlobal, such as those returned by the copy methods above,
                // belong here.
                Marshal.FreeHGlobal(pnt);
            }
            catch (COMException ex)
            {
                // A COM failure is logged and swallowed, so callers are not told the block may
                // still be allocated.
                string error = "Unmanaged - Method Free - the parameter pnt could not be freed due to a COM exception : " + ex.Message;
                m_Logger.Error(error);
            }
        }

        #endregion
    }
}
