/*
 * Copies count bytes from source to destination by turning both IntPtr values into byte pointers
 * and calling the C runtime memcpy from msvcrt.dll with the cdecl convention. The pointer memcpy
 * returns is discarded.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    internal static class NativeMethods
    {
        public unsafe static void CopyMemory(IntPtr destination, IntPtr source, IntPtr count)
        {
            var dest = (byte*)destination.ToPointer();
            var src = (byte*)source.ToPointer();
            memcpy(dest, src, count);
        }

        [SuppressUnmanagedCodeSecurity]
        [DllImport("msvcrt.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern void* memcpy(void* destination, void* source, IntPtr count);
    }
}
