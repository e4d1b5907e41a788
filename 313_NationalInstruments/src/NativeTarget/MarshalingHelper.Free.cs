using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// The other half of the marshaling helper (written new: the tree holds only the half in MarshalingHelper.cs): frees
    /// what the native library allocated with the COM task allocator for the ActiveX type information structs.
    /// </summary>
    internal static partial class MarshalingHelper
    {
        /// <summary>
        /// Frees a COM task allocation and sets the pointer to zero, so it is freed once; a zero pointer is left as it is.
        /// </summary>
        /// <param name="allocation">The pointer to the allocation.</param>
        internal static void FreeComAllocationAndSetToZero(ref IntPtr allocation)
        {
            if (allocation != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(allocation);
                allocation = IntPtr.Zero;
            }
        }
    }
}
