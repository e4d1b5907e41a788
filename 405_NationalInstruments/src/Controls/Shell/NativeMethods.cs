using System;
using System.Runtime.InteropServices;

namespace NationalInstruments
{
    /// <summary>
    /// Native helpers of this assembly. Partial: other groups of the assembly add the ones they call.
    /// </summary>
    internal static partial class NativeMethods
    {
        private const uint GetAncestorRoot = 2;

        /// <summary>
        /// Gets the top-level window under the mouse pointer, or IntPtr.Zero when there is none.
        /// </summary>
        internal static IntPtr GetWindowUnderMouse()
        {
            NativePoint point;
            if (!GetCursorPos(out point))
            {
                return IntPtr.Zero;
            }

            var window = WindowFromPoint(point);
            return window == IntPtr.Zero ? IntPtr.Zero : GetAncestor(window, GetAncestorRoot);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct NativePoint
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetCursorPos(out NativePoint point);

        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(NativePoint point);

        [DllImport("user32.dll")]
        private static extern IntPtr GetAncestor(IntPtr window, uint flags);
    }
}
