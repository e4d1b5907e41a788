// Stand-in for MonoMac.CoreFoundation (see MonoMac.csproj): run loops and strings with nil native handles.
using System;

namespace MonoMac.CoreFoundation
{
    /// <summary>
    /// A CoreFoundation string. One made from a native handle keeps the handle but has no text here,
    /// since no CoreFoundation stands behind this stand-in to read it.
    /// </summary>
    public class CFString : IDisposable
    {
        private readonly string _value;

        public CFString()
        {
        }

        public CFString(string str)
        {
            _value = str;
        }

        public CFString(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; protected set; }

        public override string ToString()
        {
            return _value;
        }

        /// <summary>
        /// Lets go of the native handle.
        /// </summary>
        public void Dispose()
        {
            Handle = IntPtr.Zero;
        }
    }

    /// <summary>
    /// The run loop of the current thread.
    /// </summary>
    public class CFRunLoop
    {
        private static readonly CFString _commonModes = new CFString();

        public static CFRunLoop Current
        {
            get { return new CFRunLoop(); }
        }

        /// <summary>
        /// The pseudo-mode that stands for all common run-loop modes.
        /// </summary>
        public static CFString CFRunLoopCommonModes
        {
            get { return _commonModes; }
        }

        public IntPtr Handle { get; private set; }
    }
}
