using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Declarations of native Windows functions.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Informs the system that the application is in use, preventing it from entering sleep or turning off the display.
        /// </summary>
        /// <param name="esFlags">The thread's execution requirements.</param>
        /// <returns>The previous thread execution state, or zero on failure.</returns>
        [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

        /// <summary>
        /// Execution requirements of a thread.
        /// </summary>
        [Flags]
        public enum EXECUTION_STATE : uint
        {
            /// <summary>
            /// Enables away mode.
            /// </summary>
            ES_AWAYMODE_REQUIRED = 0x00000040,

            /// <summary>
            /// The state remains in effect until the next call with this flag.
            /// </summary>
            ES_CONTINUOUS = 0x80000000,

            /// <summary>
            /// Forces the display to be on.
            /// </summary>
            ES_DISPLAY_REQUIRED = 0x00000002,

            /// <summary>
            /// Forces the system to be in the working state.
            /// </summary>
            ES_SYSTEM_REQUIRED = 0x00000001
        }
    }
}
