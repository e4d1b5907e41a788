using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    /// <summary>
    /// Represents a safe handle to the driver's instrument session.
    /// </summary>
    internal sealed class FgenHandle : SafeHandle
    {
        /// <summary>
        /// The base gets IntPtr.Zero and the real value is set afterwards. With ownsHandle false,
        /// ReleaseHandle never runs and the session stays open.
        /// </summary>
        internal FgenHandle(IntPtr handle, bool ownsHandle)
            : base(IntPtr.Zero, ownsHandle)
        {
            base.SetHandle(handle);
        }

        /// <summary>
        /// Overridden. Gets a value indicating whether the handle value is invalid.
        /// </summary>
        /// <value>
        /// <c>true</c> If the handle is not valid; otherwise, <c>false</c>.
        /// </value>
        public override bool IsInvalid
        {
            // SafeHandle skips ReleaseHandle for an invalid handle, so a zero handle is never
            // closed.
            get { return handle == IntPtr.Zero; }
        }

        /// <summary>
        /// ToInt32 throws OverflowException if the value needs more than 32 bits. The unchecked
        /// cast maps negatives high, e.g. -1 becomes 4294967295.
        /// </summary>
        internal uint ToUInt32() => (uint)handle.ToInt32();

        /// <summary>
        /// Overridden. When implemented in a derived class, executes the
        ///     code required to free the handle.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the handle is released successfully; otherwise,
        ///     in the event of a catastrophic failure, <c>false</c>.
        ///     In this case, it generates a ReleaseHandleFailed Managed Debugging Assistant.
        /// </returns>
        [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.MayFail)]
        protected override bool ReleaseHandle()
        {
            // A zero or positive status counts as released. A negative one returns false.
            return FgenNativeMethods.Close(ToUInt32()) >= 0;
        }
    }
}
