using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    /// <summary>
    /// Represents a safe handle to the driver's instrument session.
    /// </summary>
    internal sealed class SwitchHandle : SafeHandle
    {
        /// <summary>
        /// With ownsHandle false (a handle the caller opened), ReleaseHandle never runs and the session stays open.
        /// </summary>
        internal SwitchHandle(IntPtr handle, bool ownsHandle)
            : base(IntPtr.Zero, ownsHandle)
        {
            SetHandle(handle);
        }

        /// <summary>
        /// A zero handle is no session, and SafeHandle never closes it.
        /// </summary>
        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        /// <summary>
        /// The session number that every native entry point but Close takes.
        /// </summary>
        internal uint ToUInt32() => (uint)handle.ToInt32();

        /// <summary>
        /// Closes the driver session; a negative status is a failure.
        /// </summary>
        protected override bool ReleaseHandle()
        {
            return SwitchNativeMethods.Close(handle) >= 0;
        }
    }
}
