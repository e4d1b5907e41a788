/*
 * Declares the user32 SendMessage import and the WM_SETREDRAW values the step control uses to
 * pause and resume repainting.
 */
using System.Runtime.InteropServices;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal static class Win32
    {
        private const string User32 = "user32.dll";

        public const int WM_SETREDRAW  =   11;
        /// <summary>
        /// For WM_SETREDRAW, any nonzero wParam turns redraw on.
        /// </summary>
        public const int TRUE          =   -1;
        public const int FALSE         =   0;

        [DllImport(User32, EntryPoint="SendMessage")]
        public static extern int SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);
    }
}
