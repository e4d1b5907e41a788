/*
 * Holds a pointer to a native result object inside an UnmanagedHandle subclass so the base class
 * controls its release. When the base invokes CloseHandle, the pointer is handed to
 * NianlysNative.FreeResult unless it is zero.
 */
using System;
using System.Security;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Internal
{
    // NativeSignalHandle maintains a handle to a native result object and releases it.
    internal class NativeSignalHandle : NationalInstruments.Restricted.UnmanagedHandle
    {
        /// <include file='NationalInstruments.Restricted.xdoc' path='//member[@name="M:NationalInstruments.UnmanagedHandle.#ctor(System.IntPtr)"]/*' />
        public NativeSignalHandle(IntPtr handle)
            : base(handle)
        {
        }

        /// <include file='NationalInstruments.Restricted.xdoc' path='//member[@name="M:NationalInstruments.UnmanagedHandle.ReleaseHandle"]/*' />
        protected override void CloseHandle()
        {
            IntPtr ptr = base.ToHandle();
            // A zero pointer refers to no native result, so FreeResult is not called for it.
            if (ptr != IntPtr.Zero)
            {
                NianlysNative.FreeResult(ptr);
            }

            return;
        }
    }
}
