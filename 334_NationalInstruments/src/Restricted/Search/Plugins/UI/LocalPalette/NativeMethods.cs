using System;
using System.Runtime.InteropServices;

// Written new: the native helper the palette search's pull-down list calls (NativeMethods.PlatformGetDoubleClickTime).
// PlatformFramework holds one of the same name, internal to it; this assembly's own copy is this one.
namespace NationalInstruments
{
    /// <summary>The native helpers of the search plug-ins.</summary>
    internal static class NativeMethods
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
}
