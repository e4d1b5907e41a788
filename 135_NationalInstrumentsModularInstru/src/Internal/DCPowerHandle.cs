using System;
using System.Runtime.InteropServices;
using System.Security;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    /// <summary>
    /// Owns the native session handle. Zero is the invalid value, so a zero handle is never passed to Close.
    /// </summary>
    [SecurityCritical]
    internal sealed class DCPowerHandle : SafeHandle
    {
        internal DCPowerHandle(IntPtr handle, bool ownsHandle)
            : base(IntPtr.Zero, ownsHandle)
        {
            SetHandle(handle);
        }

        /// <summary>Wraps a session value that the native driver handed out to other code.</summary>
        internal static DCPowerHandle CreateFromCHandle(IntPtr handle, bool ownsHandle)
        {
            return new DCPowerHandle(handle, ownsHandle);
        }

        public override bool IsInvalid
        {
            [SecurityCritical]
            get { return handle == IntPtr.Zero; }
        }

        /// <summary>The native session value; a negative Int32 wraps to a large UInt32.</summary>
        internal uint ToUInt32()
        {
            return (uint)handle.ToInt32();
        }

        /// <summary>Only a negative Close status counts as a failed release.</summary>
        [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.MayFail)]
        [SecurityCritical]
        protected override bool ReleaseHandle()
        {
            return DCPowerNativeMethods.Close(ToUInt32()) >= 0;
        }
    }
}
