/*
 * Wraps a native VISA session handle in a SafeHandle, so the runtime closes it with viClose during
 * disposal or finalization. A zero handle counts as invalid.
 */
namespace NationalInstruments.Visa.Internal
{
    using NationalInstruments;
    using Ivi.Visa;
    using System;
    using System.Runtime.InteropServices;

    [Serializable]
    internal class SafeVisaHandle : SafeHandle
    {
        /// <summary>
        /// A private parameterless constructor lets interop marshaling create instances; here it
        /// produces the zero, invalid handle.
        /// </summary>
        private SafeVisaHandle()
            : this(IntPtr.Zero)
        {
        }

        internal SafeVisaHandle(IntPtr handle)
            : base(handle, true)
        {
        }

        public override bool IsInvalid
        {
            get
            {
                // Because zero is invalid, SafeHandle never runs ReleaseHandle for an empty
                // handle.
                return handle == IntPtr.Zero;
            }
        }

        protected override bool ReleaseHandle()
        {
            // viClose's status is not examined; release is reported as successful regardless.
            NativeMethods.viClose(handle);
            return true;
        }

        internal static SafeVisaHandle GetEmptyHandle()
        {
            return new SafeVisaHandle();
        }
    }
}
