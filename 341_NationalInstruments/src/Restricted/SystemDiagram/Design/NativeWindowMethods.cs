using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// The window calls of user32 this part makes (405's are internal to it).
    /// </summary>
    internal static class NativeWindowMethods
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr windowHandle);
    }
}
