/*
 * Wraps a pointer to a native analysis buffer so that closing the handle releases the buffer
 * through NianlysNative.ReleaseBuffer.
 */
using System;
using System.Security.Permissions;

using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Provides an unmanaged handle to a native analysis buffer.
    /// </summary>
    internal class NativeHandle : UnmanagedHandle
    {
        public NativeHandle(IntPtr preexistingHandle)
            : base(preexistingHandle)
        {
        }

        protected override void CloseHandle()
        {
            IntPtr session = this.ToHandle();
            // A zero pointer owns no buffer, so the release is skipped.
            if (session != IntPtr.Zero)
                NianlysNative.ReleaseBuffer(session);
        }
    }
}
