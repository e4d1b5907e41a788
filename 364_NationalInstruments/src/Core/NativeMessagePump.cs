using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The Windows message queue of the current thread (user32).
    /// </summary>
    public static class NativeMessagePump
    {
        private const uint QS_INPUT = 0x0407;
        private const uint QS_ALLINPUT = 0x04FF;
        private const uint PM_NOREMOVE = 0x0000;

        public const uint WM_CLOSE = 0x0010;
        public const uint WM_QUIT = 0x0012;
        public const uint WM_NCMOUSEMOVE = 0x00A0;
        public const uint WM_NCLBUTTONDOWN = 0x00A1;
        public const uint WM_NCLBUTTONUP = 0x00A2;
        public const uint WM_NCLBUTTONDBLCLK = 0x00A3;
        public const uint WM_NCRBUTTONDOWN = 0x00A4;
        public const uint WM_NCRBUTTONUP = 0x00A5;
        public const uint WM_NCRBUTTONDBLCLK = 0x00A6;
        public const uint WM_NCMBUTTONDOWN = 0x00A7;
        public const uint WM_NCMBUTTONUP = 0x00A8;
        public const uint WM_NCMBUTTONDBLCLK = 0x00A9;
        public const uint WM_KEYFIRST = 0x0100;
        public const uint WM_KEYDOWN = 0x0100;
        public const uint WM_KEYUP = 0x0101;
        public const uint WM_IME_STARTCOMPOSITION = 0x010D;
        public const uint WM_IME_ENDCOMPOSITION = 0x010E;
        public const uint WM_IME_COMPOSITION = 0x010F;
        public const uint WM_SYSCOMMAND = 0x0112;
        public const uint WM_MOUSEFIRST = 0x0200;
        public const uint WM_MOUSEMOVE = 0x0200;
        public const uint WM_LBUTTONDOWN = 0x0201;
        public const uint WM_LBUTTONUP = 0x0202;
        public const uint WM_RBUTTONDOWN = 0x0204;
        public const uint WM_RBUTTONUP = 0x0205;
        public const uint WM_MOUSEWHEEL = 0x020A;
        public const uint WM_XBUTTONUP = 0x020C;
        public const uint WM_MOUSEHWHEEL = 0x020E;
        public const uint WM_IME_SETCONTEXT = 0x0281;
        public const uint WM_IME_NOTIFY = 0x0282;
        public const uint WM_IME_CONTROL = 0x0283;
        public const uint WM_IME_COMPOSITIONFULL = 0x0284;
        public const uint WM_IME_SELECT = 0x0285;
        public const uint WM_IME_CHAR = 0x0286;
        public const uint WM_IME_REQUEST = 0x0288;
        public const uint WM_IME_KEYDOWN = 0x0290;
        public const uint WM_IME_KEYUP = 0x0291;
        public const uint VK_CONTROL = 0x11;

        /// <summary>The wheel delta of one notch of a mouse wheel.</summary>
        public const int WHEEL_DELTA = 120;

        /// <summary>
        /// Turns a mouse wheel delta into whole notches (<see cref="WHEEL_DELTA"/> each); <paramref name="delta"/>
        /// keeps the part that makes no whole notch.
        /// </summary>
        public static int GetMouseWheelIncrements(ref int delta)
        {
            int increments = delta / WHEEL_DELTA;
            delta -= increments * WHEEL_DELTA;
            return increments;
        }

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
        /// Gets whether input, or a message numbered <paramref name="inputMessage"/> (a registered message that stands
        /// for input), waits in the thread's queue.
        /// </summary>
        public static bool CheckForPendingInputEvents(bool includeAllMessages, uint inputMessage)
        {
            return CheckForPendingInputEvents(includeAllMessages) ||
                (OSPlatformHelper.IsPlatformWindows() && PeekMessage(out _, IntPtr.Zero, inputMessage, inputMessage, PM_NOREMOVE));
        }

        /// <summary>
        /// Gets the element of the window of <paramref name="message"/> under the point where the message was posted,
        /// or null when the window is no WPF window or nothing is there.
        /// </summary>
        public static FrameworkElement GetVisualAtPosition(MSG message)
        {
            var root = HwndSource.FromHwnd(message.hwnd)?.RootVisual;
            if (root == null)
            {
                return null;
            }
            DependencyObject hit = VisualTreeHelper.HitTest(root, root.PointFromScreen(new Point(message.pt_x, message.pt_y)))?.VisualHit;
            while (hit != null && !(hit is FrameworkElement))
            {
                hit = VisualTreeHelper.GetParent(hit);
            }
            return (FrameworkElement)hit;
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

        /// <summary>
        /// Puts a message in the queue of the thread that owns <paramref name="windowHandle"/>, without waiting.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr windowHandle, uint message, IntPtr wParam, IntPtr lParam);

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
