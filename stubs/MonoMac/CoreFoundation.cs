// Stand-in for MonoMac.CoreFoundation (see MonoMac.csproj): run loops and strings with nil native handles.
using System;

namespace MonoMac.CoreFoundation
{
    /// <summary>
    /// A CoreFoundation string.
    /// </summary>
    public class CFString
    {
        private readonly string _value;

        public CFString()
        {
        }

        public CFString(string str)
        {
            _value = str;
        }

        public IntPtr Handle { get; protected set; }

        public override string ToString()
        {
            return _value;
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
