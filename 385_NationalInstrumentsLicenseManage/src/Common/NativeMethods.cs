// The Windows calls with which the wizard window finds its owner, which no part holds.
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        internal static extern IntPtr GetActiveWindow();

        [DllImport("user32.dll")]
        internal static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        internal static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);
    }
}
