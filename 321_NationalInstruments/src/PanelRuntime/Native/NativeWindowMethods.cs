using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.PanelRuntime.Native
{
   /// <summary>
   /// The user32 calls with which the runtime window manager disables and re-enables windows under a modal one
   /// (Windows only, as DllImport).
   /// </summary>
   internal static class NativeWindowMethods
   {
      [DllImport("user32.dll")]
      [return: MarshalAs(UnmanagedType.Bool)]
      public static extern bool IsWindow(IntPtr hWnd);

      [DllImport("user32.dll")]
      [return: MarshalAs(UnmanagedType.Bool)]
      public static extern bool IsWindowEnabled(IntPtr hWnd);

      [DllImport("user32.dll")]
      [return: MarshalAs(UnmanagedType.Bool)]
      public static extern bool EnableWindow(IntPtr hWnd, [MarshalAs(UnmanagedType.Bool)] bool enable);
   }
}
