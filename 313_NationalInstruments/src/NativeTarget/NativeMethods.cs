/*
 * Windows P/Invoke declaration returning the system default locale identifier from kernel32.
 */
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        public static extern int GetSystemDefaultLCID();
    }
}
