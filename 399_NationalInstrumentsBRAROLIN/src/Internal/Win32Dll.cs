/*
 * Declares kernel32 LoadLibrary and GetProcAddress, which load a library by name and look up an
 * exported address. Both return IntPtr.Zero on failure.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace NationalInstruments.BRAROLIN.Internal
{
    [SuppressUnmanagedCodeSecurity]
    internal sealed class Win32Dll
    {
        [DllImport("kernel32.dll", SetLastError = false)]
        internal static extern IntPtr LoadLibrary(String libName);
        [DllImport("kernel32.dll", SetLastError = false)]
        internal static extern IntPtr GetProcAddress(IntPtr module, String procName);
    }
}
