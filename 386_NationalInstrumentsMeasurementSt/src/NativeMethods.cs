using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.MeasurementStudio
{
    /// <summary>
    /// The Win32 functions that the Measurement Studio classes call.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr LoadLibrary(string fileName);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetActiveWindow();
    }
}
