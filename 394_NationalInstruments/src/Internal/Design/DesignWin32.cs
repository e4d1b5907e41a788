using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Internal.Design
{
    /// <summary>
    /// Win32 constants, native methods and COM interfaces used by the designers.
    /// </summary>
    internal sealed partial class DesignWin32
    {
        /// <summary>
        /// Window message identifiers kept as decimal values.
        /// </summary>
        public const int WM_SETCURSOR = 32;
        public const int WM_NCHITTEST = 132;
        public const int WM_HSCROLL = 276;
        public const int WM_VSCROLL = 277;

        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        public static extern IntPtr GetFocus();

        [DllImport("user32.dll", EntryPoint = "SetFocus")]
        public static extern IntPtr SetFocus(HandleRef hWnd);

        /// <summary>
        /// Prevents a default instance of the DesignWin32 class from being created.
        /// </summary>
        private DesignWin32()
        {
        }

        /// <summary>
        /// Gets the low-order word of the specified value.
        /// </summary>
        /// <param name="param">Value to split.</param>
        /// <returns>The low-order word.</returns>
        public static int GetLOWORD(int param)
        {
            // Example: 0x00030005 gives 5.
            return param & 0xFFFF;
        }

        /// <summary>
        /// Gets the high-order word of the specified value.
        /// </summary>
        /// <param name="param">Value to split.</param>
        /// <returns>The high-order word.</returns>
        public static int GetHIWORD(int param)
        {
            // Masked after the shift so a negative input, whose sign bits are pulled in by the
            // arithmetic shift, still gives 0 to 65535; 0x00030005 gives 3.
            return (param >> 16) & 0xFFFF;
        }

        /// <summary>
        /// COM interface of the DataSocket Server Manager.
        /// </summary>
        [ComImport]
        [Guid("10C2D662-8B04-11D2-860C-006097B7CE79")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IAxDataSocketServerManager
        {
            /// <summary>
            /// Dispatch ids must match those the COM server exposes; member order must also match
            /// its vtable for the dual interface.
            /// </summary>
            [DispId(1610809344)]
            void About();

            [DispId(1610809345)]
            void Quit();
        }
    }
}
