/*
 * Wraps a native session pointer in a SafeHandle that owns it, so disposal or finalization closes
 * it through NativeMethods.CloseSession, with a zero pointer treated as invalid and left unclosed.
 */
namespace NationalInstruments.Restricted.SystemApi.Hardware
{
    using System;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides a safe handle for a native session.
    /// </summary>
    internal sealed class SessionHandle : SafeHandle
    {
        private SessionHandle()
            : base(IntPtr.Zero, true)
        {
        }

        internal SessionHandle(IntPtr handle)
            : this()
        {
            SetHandle(handle);
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            int status = NativeMethods.CloseSession(handle);
            handle = IntPtr.Zero;
            // A negative status from CloseSession reports a failed release; zero or positive
            // counts as success.
            return status >= 0;
        }
    }
}
