/*
 * Wraps a native session handle as a SafeHandle that treats the value zero as invalid and releases
 * the handle through ScopeNativeMethods.Close.
 */
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    using Microsoft.Win32.SafeHandles;
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [SecurityCritical]
    internal class ScopeHandle : SafeHandle
    {
        /// <summary>
        /// The base class is given zero as its invalid value, and then the real handle is stored.
        /// When ownsHandle is false, the runtime does not call ReleaseHandle.
        /// </summary>
        internal ScopeHandle(IntPtr handle, bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
        {
            this.SetHandle(handle);
        }

        public override bool IsInvalid
        {
            [SecurityCritical]
            get { return handle == System.IntPtr.Zero; }
        }

        internal UInt32 ToUInt32()
        {
            // In a 64-bit process, IntPtr.ToInt32 throws OverflowException if the pointer value
            // does not fit in 32 bits.
            return (UInt32)(this.handle.ToInt32());
        }

        [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.MayFail)]
        [SecurityCritical]
        protected override bool ReleaseHandle()
        {
            // A Close result of zero or above counts as success; a negative result makes the
            // release report failure.
            return ScopeNativeMethods.Close(this.ToUInt32()) >= 0;
        }
    }
}
