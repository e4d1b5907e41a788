using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Native operating system calls.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Informs the system that the application is in use, preventing sleep or display turn-off.
        /// </summary>
        /// <param name="esFlags">The requested execution state.</param>
        /// <returns>The previous execution state, or zero on failure.</returns>
        [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

        /// <summary>
        /// Thread execution state flags.
        /// </summary>
        [Flags]
        public enum EXECUTION_STATE : uint
        {
            /// <summary>
            /// Must be combined with ES_CONTINUOUS to take effect.
            /// </summary>
            ES_AWAYMODE_REQUIRED = 0x00000040,
            /// <summary>
            /// Without this flag the request only resets the idle timer once. With it the state
            /// holds until the next call that passes ES_CONTINUOUS.
            /// </summary>
            ES_CONTINUOUS = 0x80000000,
            ES_DISPLAY_REQUIRED = 0x00000002,
            /// <summary>
            /// Keeps the system awake but lets the display turn off unless ES_DISPLAY_REQUIRED is
            /// also set.
            /// </summary>
            ES_SYSTEM_REQUIRED = 0x00000001,
        }
    }
}
