using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Declarations from natively exported methods. Used by the rest of the code for calling the native methods. Don't
    /// call these methods directly unless you have a good reason.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The native side writes an ANSI string into the caller's builder, so the builder needs
        /// enough capacity before the call. The return is a 64-bit status.
        /// </summary>
        [DllImport("nise.dll", EntryPoint = "lvGetRootPlaceholderGUIDString", CharSet = CharSet.Ansi, BestFitMapping = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern long GetSwitchExecutiveGuidValue(StringBuilder value);
    }
}
