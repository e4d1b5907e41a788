using System.Runtime.InteropServices;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The Windows common dialogs (comdlg32).
    /// </summary>
    internal static class NativeWindowMethods
    {
        [DllImport("comdlg32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetOpenFileName([In, Out] OpenFileName options);

        [DllImport("comdlg32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetSaveFileName([In, Out] OpenFileName options);
    }
}
