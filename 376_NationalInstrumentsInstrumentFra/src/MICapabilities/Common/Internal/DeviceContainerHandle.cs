namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps the DeviceContainer obtained from nimxl session for automatic destruction
    /// via SafeHandle IDisposable.
    /// </summary>
    internal class DeviceContainerHandle : SafeHandle
    {
        /// <summary>
        /// Constructor for this handle, forces the user to specify a value.
        /// 
        /// This function calls another overload of this constructor to set the
        /// handle to null.
        /// </summary>
        internal DeviceContainerHandle(IntPtr handle)
            : base(handle, true)
        {
        }

        /// <summary>
        /// The parameterless constructor exists so the marshaller can create the handle when a
        /// native call returns one.
        /// </summary>
        private DeviceContainerHandle()
            : this(IntPtr.Zero)
        {
        }

        /// <summary>
        /// Gets a reference as to whether or not the handle value is invalid.
        /// </summary>
        public override bool IsInvalid
        {
            get { return this.handle == System.IntPtr.Zero; }
        }

        /// <inheritdoc />
        protected override bool ReleaseHandle()
        {
            // Destroying the container happens here. Iterators taken from it must not be used
            // after the using block that owns the handle ends.
            NIMXLCMethods.DeviceContainer_destroy(this.handle);
            this.handle = IntPtr.Zero;
            return true;
        }
    }
}
