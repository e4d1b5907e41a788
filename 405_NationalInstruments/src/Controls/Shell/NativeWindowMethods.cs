using System;
using System.Runtime.InteropServices;
using NationalInstruments.Core;

namespace NationalInstruments
{
    /// <summary>
    /// The user32 window functions this assembly calls. Partial: other groups of the assembly add the ones they call.
    /// </summary>
    internal static partial class NativeWindowMethods
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ShowWindow(IntPtr windowHandle, ShowWindowCommand command);

        [DllImport("user32.dll", SetLastError = true)]
        internal static extern uint GetWindowThreadProcessId(IntPtr windowHandle, out uint processId);
    }
}
