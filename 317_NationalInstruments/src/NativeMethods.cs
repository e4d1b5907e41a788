using System;
using System.Runtime.InteropServices;

namespace NationalInstruments
{
    /// <summary>The Windows window calls the embedded browser makes (user32).</summary>
    internal static class NativeMethods
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);
    }
}

namespace NationalInstruments.Restricted.Controls
{
    /// <summary>Positions and sizes native windows, such as the browser's developer tools (user32).</summary>
    internal static class NativeWindowMethods
    {
        [DllImport("user32.dll", EntryPoint = "SetWindowPos", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPosition(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int width, int height, uint flags);
    }
}
