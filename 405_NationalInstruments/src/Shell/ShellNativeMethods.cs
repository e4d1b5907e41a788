using System;
using System.Runtime.InteropServices;

namespace NationalInstruments
{
    /// <summary>The native helpers the Shell group calls.</summary>
    internal static partial class NativeMethods
    {
        /// <summary>Gets the double-click time of the system in milliseconds (500 where user32 is not there).</summary>
        internal static uint PlatformGetDoubleClickTime()
        {
            try
            {
                return GetDoubleClickTime();
            }
            catch (DllNotFoundException)
            {
                return 500;
            }
            catch (EntryPointNotFoundException)
            {
                return 500;
            }
        }

        [DllImport("user32.dll")]
        private static extern uint GetDoubleClickTime();
    }

    /// <summary>The user32 window functions the Shell group calls.</summary>
    internal static partial class NativeWindowMethods
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr windowHandle);
    }
}
