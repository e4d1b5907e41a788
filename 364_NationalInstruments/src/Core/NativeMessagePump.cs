using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The Windows message queue of the current thread (user32).
    /// </summary>
    public static class NativeMessagePump
    {
        private const uint QS_INPUT = 0x0407;
        private const uint QS_ALLINPUT = 0x04FF;

        /// <summary>
        /// Gets whether input (or, with <paramref name="includeAllMessages"/>, any message) waits in the thread's queue.
        /// Always false off Windows, which has no such queue.
        /// </summary>
        public static bool CheckForPendingInputEvents(bool includeAllMessages)
        {
            if (!OSPlatformHelper.IsPlatformWindows())
            {
                return false;
            }
            return (GetQueueStatus(includeAllMessages ? QS_ALLINPUT : QS_INPUT) >> 16) != 0;
        }

        /// <summary>
        /// Gets the state of every key of the keyboard.
        /// </summary>
        public static KeyboardState GetKeyboardState()
        {
            var keys = new byte[256];
            GetKeyboardState(keys);
            return new KeyboardState(keys);
        }

        /// <summary>
        /// Restores the state of the keyboard taken by <see cref="GetKeyboardState()"/>.
        /// </summary>
        public static void SetKeyboardState(KeyboardState state)
        {
            SetKeyboardState(state.Keys);
        }

        /// <summary>
        /// Gets the message number of <paramref name="message"/>, the same for every caller.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint RegisterWindowMessage(string message);

        /// <summary>
        /// Looks at (and with <paramref name="removeMessage"/> removes) the next message of the thread's queue.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PeekMessage(out MSG message, IntPtr windowHandle, uint filterMin, uint filterMax, uint removeMessage);

        [DllImport("user32.dll")]
        private static extern uint GetQueueStatus(uint flags);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetKeyboardState(byte[] keys);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetKeyboardState(byte[] keys);
    }

    /// <summary>
    /// The state of the 256 virtual keys of the keyboard.
    /// </summary>
    public sealed class KeyboardState
    {
        internal KeyboardState(byte[] keys)
        {
            Keys = keys;
        }

        internal byte[] Keys { get; }
    }
}
