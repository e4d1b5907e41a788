/*
 * Declares a P/Invoke binding to user32's GetDesktopWindow, which returns the desktop window
 * handle.
 */
using System;
using System.Runtime.InteropServices;
namespace NationalInstruments.Controls.Direct3D.Internal
{
internal static class NativeMethods
{
[DllImport("user32.dll")]
public static extern System.IntPtr GetDesktopWindow();
}
}
