namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps the nimxl session returned from the NIMXLCMethods CreateSession function for automatic destruction
    /// via SafeHandle IDisposable.
    /// </summary>
    internal class SessionHandle : SafeHandle
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        internal SessionHandle()
            : this(IntPtr.Zero)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SafeHandle class with the specified invalid handle value.
        /// Subclasses must call this constructor with an appropriate invalid handle value. This method is
        /// protected.
        /// </summary>
        /// <param name="handle">The pointer to unmanaged memory. The handle will be destroyed if this is not IntPtr.Zero.</param>
        internal SessionHandle(IntPtr handle)
            : base(handle, true)
        {
        }

        /// <inheritdoc />
        public override bool IsInvalid
        {
            // Zero is the only value treated as invalid, which is also what a failed native create
            // is expected to return.
            get { return this.handle == System.IntPtr.Zero; }
        }

        /// <inheritdoc />
        protected override bool ReleaseHandle()
        {
            // The handle is zeroed after destroy, so a second release sees an invalid handle.
            NIMXLCMethods.DestroySession(this.handle);
            this.handle = IntPtr.Zero;
            return true;
        }
    }
}
