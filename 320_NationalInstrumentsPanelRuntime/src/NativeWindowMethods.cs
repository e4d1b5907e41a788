using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// The user32 calls that place a panel's window (Windows only, as DllImport).
    /// </summary>
    internal static class NativeWindowMethods
    {
        [DllImport("user32.dll", EntryPoint = "SetWindowPos", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPosition(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int width, int height, uint flags);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowPlacement(IntPtr hWnd, [In, Out] WindowPlacement placement);
    }

    /// <summary>
    /// The WINDOWPLACEMENT of a window: its state and its position when restored.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal sealed class WindowPlacement
    {
        public int Length = Marshal.SizeOf(typeof(WindowPlacement));
        public int Flags;
        public int ShowCommand;
        public NativePoint MinPosition;
        public NativePoint MaxPosition;
        public NativeRect NormalPosition;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct NativePoint
    {
        public int X;
        public int Y;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
